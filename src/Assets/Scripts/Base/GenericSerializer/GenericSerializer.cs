/*
 * Writes and reads a single object, or a List of objects, of type T to a file path, either as XML
 * or with BinaryFormatter, chosen once in the constructor. A file must be read with the format it
 * was written in, since each read method picks its deserializer from that field alone. XML mode
 * needs T to be public with a public parameterless constructor, and binary mode needs T marked
 * Serializable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Xml.Serialization;

public class GenericSerializer<T>
{
    public enum Format
    {
        XML, // human-readable text format. size is usually big and security is not good.
        Binary, // binary format. size is small and security is not good.
    }
    // which serializeing method to use
    Format format;

    public GenericSerializer(Format f=Format.XML)
    {
        format = f;
    }

    public void Serialize(string path, T item)
    {
        if (format == Format.XML)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // A StreamWriter opened on a path creates the file, or overwrites it if it exists.
            StreamWriter writter = new StreamWriter(path);
            serializer.Serialize(writter, item);
            writter.Close();
        }
        else
        {
            // FileMode.Create truncates an existing file, and FileShare.None blocks other opens
            // while the write is in progress.
            Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, item);
            stream.Close();
        }
    }

    public T DeSerialize(string path)
    {
        // The stream is opened before the format check, so a missing file throws before any format
        // is used.
        FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        if (format == Format.XML)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            T t = (T)serializer.Deserialize(stream);
            stream.Close();
            return t;
        }
        else
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The cast throws InvalidCastException if the stored object is not a T.
            T t = (T)formatter.Deserialize(stream);
            stream.Close();
            return t;
        }
    }

    public void SerializeList(string path, List<T> list)
    {
        if (format == Format.XML)
        {
            // This uses a List<T> serializer, so files from Serialize and SerializeList cannot be
            // read by each other's read method.
            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
            StreamWriter writter = new StreamWriter(path);
            serializer.Serialize(writter, list);
            writter.Close();
        }
        else
        {
            Stream stream = new FileStream(path, FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, list);
            stream.Close();
        }
    }

    public List<T> DeSerializeList(string path)
    {
        FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        if (format == Format.XML)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
            List<T> l = (List<T>)serializer.Deserialize(stream);
            stream.Close();
            return l;
        }
        else
        {
            BinaryFormatter formatter = new BinaryFormatter();
            List<T> l = (List<T>)formatter.Deserialize(stream);
            stream.Close();
            return l;
        }
    }
}


/// <summary>
/// BinaryFormatter skips sex, so after a binary read it is null because field initializers do not
/// run; XmlSerializer ignores NonSerialized and writes it.
/// </summary>
[Serializable]
public class Person
{
    public string name = "robin";
    public int age = 28;
    [NonSerialized]public string sex = "Male";
}
