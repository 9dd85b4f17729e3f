// Stand-in for the Jayrock JSON library, written from WelbeNex's callers only.
// Jayrock is not served by NuGet; this small replacement is compiled into WelbeNex
// and hands JSON reading/writing to Newtonsoft.Json.

namespace Jayrock.Json
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using Jayrock.Json.Conversion;
    using Newtonsoft.Json.Linq;

    /// <summary>Kind of the value a <see cref="JsonReader"/> is positioned on.</summary>
    public enum JsonTokenKind
    {
        Null,
        Boolean,
        Number,
        String,
        Object,
        Array,
        EOF
    }

    public class JsonException : Exception
    {
        public JsonException(string message) :
            base(message) { }

        public JsonException(string message, Exception inner) :
            base(message, inner) { }
    }

    /// <summary>JSON object: string keys kept in insertion order, missing keys read as null.</summary>
    public class JsonObject : OrderedDictionary
    {
        public JsonObject() :
            this(false) { }

        public JsonObject(bool ignoreCase) :
            base(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal) { }

        public JsonObject(IDictionary members, bool ignoreCase) :
            this(ignoreCase)
        {
            if (members != null)
            {
                foreach (DictionaryEntry entry in members)
                {
                    this[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
                }
            }
        }

        public object this[string name]
        {
            get { return base[(object)name]; }
            set { base[(object)name] = value; }
        }

        public bool Contains(string name)
        {
            return base.Contains(name);
        }

        public void Remove(string name)
        {
            base.Remove(name);
        }

        public string[] GetNamesArray()
        {
            string[] names = new string[Count];
            Keys.CopyTo(names, 0);
            return names;
        }

        public override string ToString()
        {
            return JsonConvert.ExportToString(this);
        }
    }

    /// <summary>JSON array.</summary>
    public class JsonArray : ArrayList
    {
        public JsonArray() { }

        public JsonArray(IEnumerable items)
        {
            if (items != null)
            {
                foreach (object item in items)
                {
                    Add(item);
                }
            }
        }

        public int GetInt32(int index)
        {
            return Convert.ToInt32(this[index], CultureInfo.InvariantCulture);
        }

        public string GetString(int index)
        {
            return Convert.ToString(this[index], CultureInfo.InvariantCulture);
        }

        public double GetDouble(int index)
        {
            return Convert.ToDouble(this[index], CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return JsonConvert.ExportToString(this);
        }
    }

    /// <summary>Reader positioned on one parsed JSON value; Read() moves past it.</summary>
    public sealed class JsonReader
    {
        private JToken _token;

        internal JsonReader(JToken token)
        {
            _token = token;
        }

        internal JToken Token
        {
            get { return _token; }
        }

        public JsonTokenKind TokenKind
        {
            get
            {
                if (_token == null)
                {
                    return JsonTokenKind.EOF;
                }
                switch (_token.Type)
                {
                    case JTokenType.Null:
                    case JTokenType.Undefined:
                        return JsonTokenKind.Null;
                    case JTokenType.Boolean:
                        return JsonTokenKind.Boolean;
                    case JTokenType.Integer:
                    case JTokenType.Float:
                        return JsonTokenKind.Number;
                    case JTokenType.Object:
                        return JsonTokenKind.Object;
                    case JTokenType.Array:
                        return JsonTokenKind.Array;
                    default:
                        return JsonTokenKind.String;
                }
            }
        }

        /// <summary>Text of the current scalar value (invariant culture; "true"/"false" for booleans).</summary>
        public string Text
        {
            get
            {
                JValue value = _token as JValue;
                if (value == null || value.Value == null)
                {
                    return null;
                }
                if (value.Value is bool)
                {
                    return (bool)value.Value ? "true" : "false";
                }
                return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Read only clears the token, so TokenKind turns EOF after one value. Jayrock's reader
        /// steps through a stream token by token, giving member names and end-of-object and
        /// end-of-array tokens. This reader never reports those, since it holds a whole object or
        /// array as one token.
        /// </summary>
        public void Read()
        {
            _token = null;
        }
    }

    /// <summary>Compact JSON writer over Newtonsoft's JsonTextWriter.</summary>
    public sealed class JsonWriter
    {
        private readonly Newtonsoft.Json.JsonTextWriter _writer;

        public JsonWriter(TextWriter writer)
        {
            _writer = new Newtonsoft.Json.JsonTextWriter(writer);
            _writer.Formatting = Newtonsoft.Json.Formatting.None;
            _writer.CloseOutput = false;
        }

        public void WriteNull()
        {
            _writer.WriteNull();
        }

        public void WriteString(string value)
        {
            _writer.WriteValue(value);
        }

        public void WriteBoolean(bool value)
        {
            _writer.WriteValue(value);
        }

        public void WriteNumber(object number)
        {
            if ((number is double && (double.IsNaN((double)number) || double.IsInfinity((double)number)))
                || (number is float && (float.IsNaN((float)number) || float.IsInfinity((float)number))))
            {
                _writer.WriteValue(number);
                return;
            }
            string text = number is double ? ((double)number).ToString("R", CultureInfo.InvariantCulture)
                : number is float ? ((float)number).ToString("R", CultureInfo.InvariantCulture)
                : Convert.ToString(number, CultureInfo.InvariantCulture);
            _writer.WriteRawValue(text);
        }

        public void WriteStartObject()
        {
            _writer.WriteStartObject();
        }

        public void WriteMember(string name)
        {
            _writer.WritePropertyName(name);
        }

        public void WriteEndObject()
        {
            _writer.WriteEndObject();
        }

        public void WriteStartArray()
        {
            _writer.WriteStartArray();
        }

        public void WriteEndArray()
        {
            _writer.WriteEndArray();
        }

        public void Flush()
        {
            _writer.Flush();
        }
    }
}
