// Stand-in for the Jayrock JSON library, written from WelbeNex's callers only.
// ExportContext: picks a registered exporter for the value's type, else writes built-in.

namespace Jayrock.Json.Conversion
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using Jayrock.Json.Conversion.Converters;

    public class ExportContext
    {
        private readonly Dictionary<Type, ExporterBase> _exporters = new Dictionary<Type, ExporterBase>();
        private readonly IDictionary<string, byte[]> _files;
        private readonly string _prefix;
        private string _path = string.Empty;

        public ExportContext(IDictionary<string, byte[]> files, string prefix)
        {
            _files = files;
            _prefix = prefix ?? string.Empty;
            Register(new StringExporter());
        }

        public void Register(ExporterBase exporter)
        {
            _exporters[exporter.InputType] = exporter;
        }

        public ExporterBase FindExporter(Type type)
        {
            ExporterBase exporter;
            return _exporters.TryGetValue(type, out exporter) ? exporter : null;
        }

        public void Export(object value, JsonWriter writer)
        {
            if (value == null || value is DBNull)
            {
                writer.WriteNull();
                return;
            }
            ExporterBase exporter = FindExporter(value.GetType());
            if (exporter != null)
            {
                exporter.Export(this, value, writer);
            }
            else
            {
                ExportBuiltIn(value, writer);
            }
        }

        private void ExportBuiltIn(object value, JsonWriter writer)
        {
            Type type = value.GetType();
            if (value is bool)
            {
                writer.WriteBoolean((bool)value);
            }
            else if (type.IsEnum || value is char || value is Guid || value is TimeSpan || value is Uri)
            {
                writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (type.IsPrimitive || value is decimal)
            {
                writer.WriteNumber(value);
            }
            else if (value is DateTime)
            {
                // This stub writes DateTime as yyyy-MM-dd HH:mm:ss with no T, fraction or offset,
                // whereas Jayrock writes ISO 8601 local time with its offset.
                writer.WriteString(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            }
            else if (value is byte[])
            {
                ExportBytes((byte[])value, writer);
            }
            else if (value is IDictionary)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    ExportMember(Convert.ToString(entry.Key, CultureInfo.InvariantCulture), entry.Value, writer, true);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                int index = 0;
                foreach (object item in (IEnumerable)value)
                {
                    ExportMember((index++).ToString(CultureInfo.InvariantCulture), item, writer, false);
                }
                writer.WriteEndArray();
            }
            else
            {
                writer.WriteStartObject();
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetGetMethod() != null && property.GetIndexParameters().Length == 0)
                    {
                        ExportMember(property.Name, property.GetValue(value, null), writer, true);
                    }
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    ExportMember(field.Name, field.GetValue(value), writer, true);
                }
                writer.WriteEndObject();
            }
        }

        private void ExportBytes(byte[] bytes, JsonWriter writer)
        {
            if (_files == null)
            {
                writer.WriteString(Convert.ToBase64String(bytes));
                return;
            }
            // When files is given, this stub stores the bytes under prefix plus the member path (a
            // repeated key gets #1, #2, and so on) and writes only that key. Jayrock writes every
            // byte array as Base64 text.
            string baseKey = _prefix + _path;
            string key = baseKey;
            for (int n = 1; _files.ContainsKey(key); n++)
            {
                key = baseKey + "#" + n.ToString(CultureInfo.InvariantCulture);
            }
            _files.Add(key, bytes);
            writer.WriteString(key);
        }

        /// <summary>Exports an object member or array item, extending the member path (e.g. "items.0.data").</summary>
        private void ExportMember(string name, object value, JsonWriter writer, bool writeName)
        {
            if (writeName)
            {
                writer.WriteMember(name);
            }
            string saved = _path;
            _path = saved.Length == 0 ? name : saved + "." + name;
            try
            {
                Export(value, writer);
            }
            finally
            {
                _path = saved;
            }
        }
    }
}
