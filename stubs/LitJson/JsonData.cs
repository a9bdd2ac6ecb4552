// Replacement for LitJson: JsonData, a JSON value (an object of fields, or a string) that writes itself as JSON text.
using System.Collections.Generic;
using System.Text;

namespace LitJson
{
    /// <summary>
    /// Holds either a string or an ordered list of named fields, and writes itself as JSON text by
    /// recursing through nested values; only these two kinds exist in this stub, while LitJson's
    /// JsonData also holds arrays, numbers and booleans.
    /// </summary>
    public class JsonData
    {
        private enum Kind
        {
            None,
            Object,
            String,
        }

        private Kind _kind = Kind.None;
        private readonly List<KeyValuePair<string, JsonData>> _fields = new List<KeyValuePair<string, JsonData>>();
        private string _string;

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
                case Kind.Object: return "JsonData object";
                // A value never given a string or field returns an empty string here, where
                // LitJson returns "Uninitialized JsonData".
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
                        JSONObject.Quote(sb, _fields[i].Key);
                        sb.Append(':');
                        WriteValue(sb, _fields[i].Value);
                    }
                    sb.Append('}');
                    break;
                case Kind.String:
                    if (_string == null)
                    {
                        sb.Append("null");
                    }
                    else
                    {
                        JSONObject.Quote(sb, _string);
                    }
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
    }
}
