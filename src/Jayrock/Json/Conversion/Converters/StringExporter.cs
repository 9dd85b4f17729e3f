/*
 * Writes any value as a JSON string using its ToString text.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;

    #endregion

    internal sealed class StringExporter : ExporterBase
    {
        public StringExporter() :
            this(typeof(string)) { }

        /// <summary>
        /// A value of another type given through this overload is still written via ToString, so 42
        /// becomes the string "42".
        /// </summary>
        public StringExporter(Type type) :
            base(type) { }

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            writer.WriteString(value.ToString());
        }
    }
}
