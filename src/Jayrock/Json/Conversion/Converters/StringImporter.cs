/*
 * Imports JSON booleans, numbers and strings into a .NET string by taking the token's text as it
 * was read.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports


    #endregion

    internal sealed class StringImporter : ImporterBase
    {
        public StringImporter() :
            base(typeof(string)) { }

        protected override object ImportFromBoolean(ImportContext context, JsonReader reader)
        {
            // Routes booleans to the string path, so true imports as its token text instead of
            // failing.
            return ImportFromString(context, reader);
        }

        protected override object ImportFromNumber(ImportContext context, JsonReader reader)
        {
            // Numbers take the same path, keeping the token text as written rather than a parsed
            // value.
            return ImportFromString(context, reader);
        }

        protected override object ImportFromString(ImportContext context, JsonReader reader)
        {
            return ReadReturning(reader, reader.Text);
        }
    }
}
