using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads (and writes) the values of the game's XML config records.
///
/// Layout of a config file: a root element <list> holding one element per record; the record's
/// values are attributes of that element, e.g.
///     <list>
///         <item id="1" name="Guan Yu" dropId="101|102|103" pos="3,2" dragPos="1,0|1,1"/>
///     </list>
///
/// Separators (the same in every file):
///   - arrays and lists (int, float, string, positions): items separated by '|'
///       dropId="101|102|103"   names="a|b|c"
///   - a position (Vector2) is "x,y", a Vector3 is "x,y,z": components separated by ','
///       pos="3,2"   position="1.5,0,-2"
///   - an array of positions combines both: "x,y|x,y"
///       dragPos="1,0|1,1"
/// Numbers use '.' as the decimal point. Spaces around items are ignored; empty items are skipped.
///
/// A missing attribute reads as the type's empty value: 0, false, "", an empty array or list,
/// Vector2.zero / Vector3.zero. A bool is true for "1" or "true" (any case).
/// </summary>
public class WSXmlTools
{
    /// <summary>Separator between the items of an array or list.</summary>
    public const char ItemSeparator = '|';
    /// <summary>Separator between the components of a position or vector.</summary>
    public const char ComponentSeparator = ',';

    #region read

    public static string XmlGetStr(XmlElement element, string name)
    {
        if (element == null)
        {
            return string.Empty;
        }
        return element.GetAttribute(name);
    }

    public static int XmlGetInt(XmlElement element, string name)
    {
        return ParseInt(XmlGetStr(element, name));
    }

    public static float XmlGetFloat(XmlElement element, string name)
    {
        return ParseFloat(XmlGetStr(element, name));
    }

    public static bool XmlGetBool(XmlElement element, string name)
    {
        string value = XmlGetStr(element, name).Trim();
        return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }

    public static int[] XmlGetIntArray(XmlElement element, string name)
    {
        return XmlGetIntList(element, name).ToArray();
    }

    public static List<int> XmlGetIntList(XmlElement element, string name)
    {
        List<int> list = new List<int>();
        foreach (string item in SplitItems(XmlGetStr(element, name)))
        {
            list.Add(ParseInt(item));
        }
        return list;
    }

    public static float[] XmlGetFloatArray(XmlElement element, string name)
    {
        List<float> list = new List<float>();
        foreach (string item in SplitItems(XmlGetStr(element, name)))
        {
            list.Add(ParseFloat(item));
        }
        return list.ToArray();
    }

    public static List<string> XmlGetStrList(XmlElement element, string name)
    {
        return SplitItems(XmlGetStr(element, name));
    }

    public static Vector2 XmlGetPos(XmlElement element, string name)
    {
        return ParsePos(XmlGetStr(element, name));
    }

    public static Vector2[] XmlGetPosArray(XmlElement element, string name)
    {
        return XmlGetPosList(element, name).ToArray();
    }

    public static List<Vector2> XmlGetPosList(XmlElement element, string name)
    {
        List<Vector2> list = new List<Vector2>();
        foreach (string item in SplitItems(XmlGetStr(element, name)))
        {
            list.Add(ParsePos(item));
        }
        return list;
    }

    public static Vector3 XmlGetVector3(XmlElement element, string name)
    {
        float[] values = ParseComponents(XmlGetStr(element, name), 3);
        return new Vector3(values[0], values[1], values[2]);
    }

    #endregion

    #region write

    /// <summary>
    /// Writes one value of the record element that the writer has open, as an attribute,
    /// so that XmlGetStr reads it back.
    /// </summary>
    public static void AddXmlElement(XmlTextWriter writer, string name, string value)
    {
        writer.WriteAttributeString(name, value ?? string.Empty);
    }

    #endregion

    #region parsing

    private static List<string> SplitItems(string value)
    {
        List<string> items = new List<string>();
        if (string.IsNullOrEmpty(value))
        {
            return items;
        }
        foreach (string part in value.Split(ItemSeparator))
        {
            string item = part.Trim();
            if (item.Length > 0)
            {
                items.Add(item);
            }
        }
        return items;
    }

    private static Vector2 ParsePos(string value)
    {
        float[] values = ParseComponents(value, 2);
        return new Vector2(values[0], values[1]);
    }

    // Components missing from the text stay 0.
    private static float[] ParseComponents(string value, int count)
    {
        float[] values = new float[count];
        if (string.IsNullOrEmpty(value))
        {
            return values;
        }
        string[] parts = value.Split(ComponentSeparator);
        for (int i = 0; i < count && i < parts.Length; i++)
        {
            values[i] = ParseFloat(parts[i]);
        }
        return values;
    }

    private static int ParseInt(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return 0;
        }
        int result;
        if (int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        // a value written as "3.0" still reads as an int
        return (int)ParseFloat(value);
    }

    private static float ParseFloat(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return 0f;
        }
        float result;
        if (float.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return 0f;
    }

    #endregion
}
