/*
 * Holds a version string and a list of per-file records (name, MD5 hash, length, version), parses
 * that version as an integer and resets both.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFile
{
    public string _fileName;
    public string _md5;
    public long _length;
    public string _version;
}

public class SFileConfig
{
    public string _version;
    public List<SFile> _sFileList = new List<SFile>();

    public int GetIntVersion()
    {
        if (!string.IsNullOrEmpty(_version))
        {
            // A non-numeric version makes int.Parse throw, while a null or empty version returns
            // 0.
            return int.Parse(_version);
        }
		
        return 0;
    }

    public void Clear()
    {
        _version = string.Empty;
        _sFileList.Clear();
    }
}
