/*
 * Holds two static lookup tables of translated text, one for the game and one for the startup UGUI
 * screens. Each table is filled from a TextAsset of key=value lines and read through a shared
 * lookup that falls back to the key and optionally formats arguments into the text. A table must
 * be loaded before it is read; until then every lookup returns its key.
 */
using UnityEngine;
using System.Collections.Generic;

/* 
 * 语言类 
 */
public class Language 
{
	//当前语言字典
	public static Dictionary<string, string> mDictionary = new Dictionary<string, string>();

    //UGUI语言字典
    public static Dictionary<string, string> guiDictionary = new Dictionary<string, string>();

	public static string Get(string key, params object[] args)
	{
		return GetValue(mDictionary, key, args);
	}


	public static bool LoadData(TextAsset textAsset)
	{
		return LoadTextAsset(textAsset, mDictionary);
	}

	public static string GetFilePath(string fileName)
	{
		if (string.IsNullOrEmpty(fileName))
		{
			Debug.LogError("Key is Null");
			return string.Empty;
		}
		// A null or empty name logs an error and yields an empty string rather than a bare folder
		// path.
		return "/package_Txt/Lang_zhCN/" + fileName;
	}

    /// <summary>
    /// forUGUI
    /// </summary>
    public static string GetForUGUI(string key, params object[] args)
    {
        return GetValue(guiDictionary, key, args);
    }
    /// <summary>
    /// TextAsset
    /// </summary>
    public static bool LoadDataForUGUI(TextAsset textAsset)
    {
        return LoadTextAsset(textAsset, guiDictionary);
    }

    /// <summary>
    /// When Global.Lang is LANG_CHINESE the table is skipped and the trimmed key itself is the
    /// text, so keys are written in the source language; a missing or empty entry also falls back
    /// to the key. Formatting only runs when the count of '{' in the text equals the number of
    /// args. For example, "错误码:{0}" with one argument gets it substituted, while the same text with
    /// no arguments is logged and returned unformatted.
    /// </summary>
    private static string GetValue(Dictionary<string, string> dic, string key, params object[] args)
    {
        if (string.IsNullOrEmpty(key))
            return string.Empty;

        key = key.Trim();
        string str = string.Empty;
        if (Global.Lang != LangType.LANG_CHINESE && dic.TryGetValue(key, out str))
        {
            //空没加载到
            if (string.IsNullOrEmpty(str))
                str = key;
        }
        else
            str = key;

        int nSrCharCount = GetCountOfChar(str, '{');
        if (nSrCharCount != args.Length)
        {
            Debuger.LogError("多语言参数不匹配 key=" + key);

            return str;
        }

        string resultStr = string.Empty;
        try
        {
            // A text whose brace count passes the check above but is still malformed throws here,
            // and the raw text is returned instead.
            resultStr = string.Format(str, args);
        }
        catch (System.Exception)
        {
            Debuger.LogError("多语言参数有误 key=" + key);
            resultStr = str;
        }
        return resultStr;
    }

	/// <summary>
	/// Clears the table first, so loading again replaces earlier content. Lines are split on '\n'
	/// and trimmed, which also drops a trailing '\r'. Lines without '=' are skipped, and only the
	/// text between the first and second '=' becomes the value. For a repeated key the first entry
	/// is kept. Returns true even when no line produced an entry.
	/// </summary>
	private static bool LoadTextAsset(TextAsset textAsset, Dictionary<string, string> dic)
	{
		//加载失败
		if (textAsset == null || dic == null)
			return false;

		//init
		char[] lineseparator = new char[] { '\n' };
		char[] splitorsep = new char[] { '=' };

		//split
		string[] line_strings = textAsset.text.Split(lineseparator);

		//clear
		dic.Clear();
		for (int i = 0; i < line_strings.Length; i++)
		{
			string tempString = line_strings[i];
			string[] splitor_strings = tempString.Split(splitorsep);
			if (splitor_strings.Length < 2)
			{
				continue;
			}

			//key translate
			string key = splitor_strings[0].Trim();
			string translate = splitor_strings[1].Trim();
			if (!dic.ContainsKey(key))
			{
				dic.Add(key, translate);
			}
			else
			{
				Debuger.LogError(textAsset.name + "存在相同的key=" + key);
			}
		}

		return true;
	}

	private static int GetCountOfChar(string str, char ch)
	{
		int count = 0;
		for (int i = 0; i < str.Length; ++i)
		{
			if (ch == str[i])
				count++;
		}

		return count;
	}
}
