/*
 * Converts JSON number text to a double for the number importer base.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;
    using System.Globalization;

    #endregion

    internal sealed class DoubleImporter : NumberImporterBase
    {
        public DoubleImporter() :
            base(typeof(double)) { }

        protected override object ConvertFromString(string s)
        {
            // Invariant culture keeps the dot as the decimal separator whatever the thread
            // culture, so "2.5" reads as 2.5.
            return Convert.ToDouble(s, CultureInfo.InvariantCulture);
        }
    }
}
