/*
 * A layout helper for the task map. GenerateXml gathers the child sprites, sorts them by name,
 * splits them into "line" and "task" groups, and writes their transforms to task.xml under the
 * project's Resources folder. GenerateUI removes the child sprites, then reads a named XML file
 * from that folder. It recreates each task entry as an empty GameObject at its stored local
 * position. The two lists are shared between these steps and are cleared before each fill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;

public class UITaskMapTool : MonoBehaviour
{
    private List<UISprite> _taskList = new List<UISprite>();
    private List<UISprite> _lineList = new List<UISprite>();

    public void GenerateXml()
    {
        // Without an argument, GetComponentsInChildren skips inactive objects. It includes a
        // UISprite on this object itself.
        UISprite[] listSprite = this.gameObject.GetComponentsInChildren<UISprite>();

        List<UISprite> childList = new List<UISprite>();
        foreach (UISprite sprite in listSprite)
        {
            childList.Add(sprite);
        }
        // The sort compares names as strings, not numbers, so "task10" comes before "task2". The
        // ids written later follow this order.
        childList.Sort(ChildSortByName);

        _taskList.Clear();
        _lineList.Clear();

        foreach(UISprite item in childList)
        {
            Debuger.Log("child:" + item.gameObject.name);
            // Sprites whose names start with neither "line" nor "task" are left out of the file.
            if (item.gameObject.name.StartsWith("line"))
            {
                _lineList.Add(item);
            }
            else if (item.gameObject.name.StartsWith("task"))
            {
                _taskList.Add(item);
            }
        }

        SaveToXml();
    }

    public void GenerateUI(string name)
    {
        UISprite[] listSprite = this.gameObject.GetComponentsInChildren<UISprite>();
        foreach (UISprite item in listSprite)
        {
            Destroy(item.gameObject);
        }

        ReadXml(name);
    }

    private int ChildSortByName(UISprite a, UISprite b)
    {
        return a.gameObject.name.CompareTo(b.gameObject.name);
    }

    void SaveToXml()
    {
        // The file always goes to the same task.xml path under Application.dataPath, replacing any
        // earlier output.
        XmlTextWriter writer = new XmlTextWriter(Application.dataPath + "/Resources/" + ResourcePath.RES_PATH_UI + "/package_UI/Task/task.xml", UnicodeEncoding.UTF8);
        writer.Formatting = Formatting.Indented;
        writer.Indentation = 4;

        writer.WriteStartDocument();
        writer.WriteStartElement("task");

        {
            writer.WriteStartElement("_taskList");

            for (int i = 0; i < _taskList.Count; i++)
            {
                writer.WriteStartElement("task");

                // The id is the entry's place in the sorted list, not a number taken from its
                // name.
                writer.WriteAttributeString("id", i.ToString());
                // Task positions are written as "x;y;z" from each float's ToString.
                writer.WriteAttributeString("position", _taskList[i].transform.localPosition.x.ToString() + ";" + _taskList[i].transform.localPosition.y.ToString() + ";" + _taskList[i].transform.localPosition.z.ToString());

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        {
            writer.WriteStartElement("_lineList");

            for (int i = 0; i < _lineList.Count; i++)
            {
                writer.WriteStartElement("line");

                writer.WriteAttributeString("id", i.ToString());
                // Line positions and rotations use Vector3's own ToString format, which differs
                // from the semicolon form used for tasks.
                writer.WriteAttributeString("position", _lineList[i].transform.localPosition.ToString());
                writer.WriteAttributeString("rotation", _lineList[i].transform.localRotation.eulerAngles.ToString());

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        writer.WriteEndElement();
        writer.WriteEndDocument();

        writer.Flush();
        writer.Close();
    }

    void ReadXml(string name)
    {
        // name is a file name inside the same Task folder. A missing file leaves the lists and
        // children untouched.
        FileInfo t = new FileInfo(Application.dataPath + "/Resources/" + ResourcePath.RES_PATH_UI + "/package_UI/Task/" + name);  
        if (t.Exists)
        {
            _taskList.Clear();
            _lineList.Clear();

            XmlDocument doc = new XmlDocument();
            // Setting XmlResolver to null stops the document from fetching external resources
            // while it loads.
            doc.XmlResolver = null;
            StreamReader stream = t.OpenText();
            doc.LoadXml(stream.ReadToEnd());
            stream.Close();
            XmlElement root = doc["task"];
            // The foreach casts each child node to XmlElement, so the file is expected to hold
            // only element children under the root.
            foreach (XmlElement item in root)
            {
                if (item.Name.CompareTo("_taskList") == 0)
                {
                    foreach (XmlElement one in item)
                    {
                        GameObject obj = new GameObject();
                        // Id 3 gives "task3". This keeps the rebuilt objects in the naming scheme
                        // that GenerateXml filters on.
                        obj.name = "task" + WSXmlTools.XmlGetInt(one, "id");
                        Debuger.Log("read:" + obj.name);
                        obj.transform.parent = this.gameObject.transform;
                        obj.transform.localPosition = WSXmlTools.XmlGetVector3(one, "position");
                    }
                }
            }
        }
    }
}
