// Replacement for LitJson: JsonData, a JSON value (object, array or scalar) that writes itself as JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LitJson
{
    public class JsonData
    {
        private enum Kind
        {
            None,
            Object,
            Array,
            String,
            Int,
            Long,
            Double,
            Boolean,
        }

        private Kind _kind = Kind.None;
        private readonly List<KeyValuePair<string, JsonData>> _fields = new List<KeyValuePair<string, JsonData>>();
        private readonly List<JsonData> _items = new List<JsonData>();
        private string _string;
        private long _long;
        private double _double;
        private bool _bool;

        public JsonData()
        {
        }

        public JsonData(string value)
        {
            _kind = Kind.String;
            _string = value;
        }

        public static implicit operator JsonData(string value)
        {
            return new JsonData(value);
        }

        /// <summary>Field of an object (setting one makes this value an object).</summary>
        public JsonData this[string name]
        {
            get
            {
                foreach (KeyValuePair<string, JsonData> f in _fields)
                {
                    if (f.Key == name)
                    {
                        return f.Value;
                    }
                }
                throw new KeyNotFoundException(name);
            }
            set
            {
                _kind = Kind.Object;
                for (int i = 0; i < _fields.Count; i++)
                {
                    if (_fields[i].Key == name)
                    {
                        _fields[i] = new KeyValuePair<string, JsonData>(name, value);
                        return;
                    }
                }
                _fields.Add(new KeyValuePair<string, JsonData>(name, value));
            }
        }

        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        public override string ToString()
        {
            switch (_kind)
            {
                case Kind.String: return _string;
                case Kind.Int:
                case Kind.Long: return _long.ToString(CultureInfo.InvariantCulture);
                case Kind.Double: return _double.ToString("R", CultureInfo.InvariantCulture);
                case Kind.Boolean: return _bool ? "True" : "False";
                case Kind.Object: return "JsonData object";
                case Kind.Array: return "JsonData array";
                default: return "";
            }
        }

        private void Write(StringBuilder sb)
        {
            switch (_kind)
            {
                case Kind.Object:
                    sb.Append('{');
                    for (int i = 0; i < _fields.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(',');
                        }
                        Quote(sb, _fields[i].Key);
                        sb.Append(':');
                        WriteValue(sb, _fields[i].Value);
                    }
                    sb.Append('}');
                    break;
                case Kind.Array:
                    sb.Append('[');
                    for (int i = 0; i < _items.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(',');
                        }
                        WriteValue(sb, _items[i]);
                    }
                    sb.Append(']');
                    break;
                case Kind.String:
                    if (_string == null)
                    {
                        sb.Append("null");
                    }
                    else
                    {
                        Quote(sb, _string);
                    }
                    break;
                case Kind.Int:
                case Kind.Long:
                    sb.Append(_long.ToString(CultureInfo.InvariantCulture));
                    break;
                case Kind.Double:
                    sb.Append(_double.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case Kind.Boolean:
                    sb.Append(_bool ? "true" : "false");
                    break;
                default:
                    sb.Append("null");
                    break;
            }
        }

        private static void WriteValue(StringBuilder sb, JsonData value)
        {
            if (value == null)
            {
                sb.Append("null");
            }
            else
            {
                value.Write(sb);
            }
        }

        private static void Quote(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
