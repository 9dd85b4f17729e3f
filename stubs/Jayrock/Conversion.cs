// Stand-in for the Jayrock JSON library, written from WelbeNex's callers only.
// Import/export entry points and the importer/exporter plumbing used by
// Jayrock.Json.Conversion.Converters (StringImporter, DecimalImporter, DoubleImporter, StringExporter).

namespace Jayrock.Json.Conversion
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Newtonsoft.Json.Linq;

    public static class JsonConvert
    {
        public static object Import(string text)
        {
            return Import(typeof(object), text, null);
        }

        public static object Import(Type type, string text, IDictionary<string, byte[]> files)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            return new ImportContext(files).Import(type, new JsonReader(Parse(text)));
        }

        public static string ExportToString(object value)
        {
            StringBuilder sb = new StringBuilder();
            Export(value, sb, null, null);
            return sb.ToString();
        }

        /// <summary>Writes value as JSON; byte[] values go into files (keyed by prefix + member path) when files is given.</summary>
        public static void Export(object value, StringBuilder sb, IDictionary<string, byte[]> files, string prefix)
        {
            using (StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture))
            {
                JsonWriter writer = new JsonWriter(sw);
                new ExportContext(files, prefix).Export(value, writer);
                writer.Flush();
            }
        }

        private static JToken Parse(string text)
        {
            using (Newtonsoft.Json.JsonTextReader reader = new Newtonsoft.Json.JsonTextReader(new StringReader(text)))
            {
                reader.DateParseHandling = Newtonsoft.Json.DateParseHandling.None;
                reader.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
                return JToken.ReadFrom(reader);
            }
        }
    }

    public abstract class ImporterBase
    {
        private readonly Type _outputType;

        protected ImporterBase(Type outputType)
        {
            _outputType = outputType;
        }

        public Type OutputType
        {
            get { return _outputType; }
        }

        public virtual object Import(ImportContext context, JsonReader reader)
        {
            switch (reader.TokenKind)
            {
                case JsonTokenKind.Null: return ImportFromNull(context, reader);
                case JsonTokenKind.Boolean: return ImportFromBoolean(context, reader);
                case JsonTokenKind.Number: return ImportFromNumber(context, reader);
                case JsonTokenKind.String: return ImportFromString(context, reader);
                case JsonTokenKind.Object: return ImportFromObject(context, reader);
                case JsonTokenKind.Array: return ImportFromArray(context, reader);
                default: throw new JsonException("Unexpected end of JSON input.");
            }
        }

        protected virtual object ImportFromNull(ImportContext context, JsonReader reader)
        {
            return ReadReturning(reader, null);
        }

        protected virtual object ImportFromBoolean(ImportContext context, JsonReader reader)
        {
            throw CannotImport(reader);
        }

        protected virtual object ImportFromNumber(ImportContext context, JsonReader reader)
        {
            throw CannotImport(reader);
        }

        protected virtual object ImportFromString(ImportContext context, JsonReader reader)
        {
            throw CannotImport(reader);
        }

        protected virtual object ImportFromObject(ImportContext context, JsonReader reader)
        {
            throw CannotImport(reader);
        }

        protected virtual object ImportFromArray(ImportContext context, JsonReader reader)
        {
            throw CannotImport(reader);
        }

        protected static object ReadReturning(JsonReader reader, object result)
        {
            reader.Read();
            return result;
        }

        private JsonException CannotImport(JsonReader reader)
        {
            return new JsonException(string.Format("Cannot import {0} into {1}.", reader.TokenKind, OutputType));
        }
    }

    public abstract class NumberImporterBase : ImporterBase
    {
        protected NumberImporterBase(Type outputType) :
            base(outputType) { }

        protected override object ImportFromNumber(ImportContext context, JsonReader reader)
        {
            return ReadReturning(reader, ConvertFromString(reader.Text));
        }

        protected override object ImportFromString(ImportContext context, JsonReader reader)
        {
            string text = reader.Text.Trim();
            return ReadReturning(reader, text.Length == 0 ? null : ConvertFromString(text));
        }

        protected abstract object ConvertFromString(string s);
    }

    public abstract class ExporterBase
    {
        private readonly Type _inputType;

        protected ExporterBase(Type inputType)
        {
            _inputType = inputType;
        }

        public Type InputType
        {
            get { return _inputType; }
        }

        public virtual void Export(ExportContext context, object value, JsonWriter writer)
        {
            // In this stub only a null reference becomes JSON null; Jayrock's ExporterBase also
            // writes null for DBNull.
            if (value == null)
            {
                writer.WriteNull();
            }
            else
            {
                ExportValue(context, value, writer);
            }
        }

        protected abstract void ExportValue(ExportContext context, object value, JsonWriter writer);
    }
}
