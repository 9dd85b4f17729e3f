/*
 * Turns JSON number text into a decimal for the Jayrock number importer base.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;
    using System.Globalization;

    #endregion

    internal sealed class DecimalImporter : NumberImporterBase
    {
        public DecimalImporter() :
            base(typeof(decimal)) { }

        protected override object ConvertFromString(string s)
        {
            // Parses through double with invariant culture, so "1e3" gives 1000 and the decimal
            // separator is always a dot.
            return Convert.ToDecimal(Convert.ToDouble(s, CultureInfo.InvariantCulture));
        }
    }
}
