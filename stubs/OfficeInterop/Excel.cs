// Stand-in for Microsoft.Office.Interop.Excel (Excel's COM interop), which is not served and whose
// Excel cannot run here. Only the members that P1ClientCom.gftoexecl_ver2 and gftoexecl_ver3 call,
// written from those callers: a workbook keeps the cells they set, and SaveCopyAs writes it as an
// .xlsx through EPPlus. As typing into Excel does, a text that starts with ' is kept as text (without
// the '), and a text that reads as a number becomes a number.

namespace Microsoft.Office.Interop.Excel
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using OfficeOpenXml;

    public interface Application
    {
        Application Application { get; }

        Workbooks Workbooks { get; }

        Workbook ActiveWorkbook { get; }

        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks _workbooks;

        public ApplicationClass()
        {
            _workbooks = new Workbooks(this);
        }

        public Application Application { get { return this; } }

        public Workbooks Workbooks { get { return _workbooks; } }

        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>
        /// Empty here, while Excel's Quit shuts the application down.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private readonly ApplicationClass _application;

        internal Workbooks(ApplicationClass application)
        {
            _application = application;
        }

        /// <summary>
        /// Template is ignored and each workbook starts with one empty sheet, while in Excel the
        /// argument picks what the new workbook is based on.
        /// </summary>
        public Workbook Add(object Template)
        {
            var workbook = new Workbook();
            _application.ActiveWorkbook = workbook;
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly Worksheet _sheet = new Worksheet();

        public object ActiveSheet { get { return _sheet; } }

        public bool Saved { get; set; }

        public void SaveCopyAs(object Filename)
        {
            using (var package = new ExcelPackage())
            {
                ExcelWorksheet ws = package.Workbook.Worksheets.Add("Sheet1");
                foreach (KeyValuePair<long, object> cell in _sheet.Values)
                {
                    ws.Cells[(int)(cell.Key >> 16), (int)(cell.Key & 0xFFFF)].Value = cell.Value;
                }
                foreach (int col in _sheet.AutoFitColumns)
                {
                    if (ws.Dimension != null)
                        ws.Column(col).AutoFit();
                }
                package.SaveAs(new FileInfo((string)Filename));
            }
        }

        /// <summary>
        /// Empty body, so nothing is closed or saved, unlike Excel.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
        internal readonly HashSet<int> AutoFitColumns = new HashSet<int>();

        public Range Cells { get { return new Range(this, 1, 1, 1048576, 16384); } }

        public Range get_Range(object Cell1, object Cell2)
        {
            int row1, col1, row2, col2;
            ParseAddress((string)Cell1, out row1, out col1);
            ParseAddress((string)Cell2, out row2, out col2);
            return new Range(this, row1, col1, row2 - row1 + 1, col2 - col1 + 1);
        }

        internal void Set(int row, int col, object value)
        {
            long key = ((long)row << 16) | (uint)col;
            string text = value as string;
            if (text != null && text.StartsWith("'"))
            {
                value = text.Substring(1);
            }
            else if (text != null)
            {
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    value = number;
            }
            if (value == null)
                Values.Remove(key);
            else
                Values[key] = value;
        }

        private static void ParseAddress(string address, out int row, out int col)
        {
            col = 0;
            int i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
            {
                col = col * 26 + (char.ToUpperInvariant(address[i]) - 'A' + 1);
            }
            row = int.Parse(address.Substring(i), CultureInfo.InvariantCulture);
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _row, _col, _rows, _cols;

        internal Range(Worksheet sheet, int row, int col, int rows, int cols)
        {
            _sheet = sheet;
            _row = row;
            _col = col;
            _rows = rows;
            _cols = cols;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            set { _sheet.Set(_row + (int)RowIndex - 1, _col + (int)ColumnIndex - 1, value); }
        }

        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new Range(_sheet, _row, _col, (int)RowSize, (int)ColumnSize);
        }

        public object Value2
        {
            set
            {
                // Only an object[,] is accepted, and a single value throws InvalidCastException.
                // Excel's Value2 writes a single value into every cell of the range.
                var values = (object[,])value;
                for (int r = 0; r < _rows && r < values.GetLength(0); r++)
                {
                    for (int c = 0; c < _cols && c < values.GetLength(1); c++)
                    {
                        _sheet.Set(_row + r, _col + c, values[r, c]);
                    }
                }
            }
        }

        public Range EntireColumn { get { return new Range(_sheet, 1, _col, 1048576, _cols); } }

        /// <summary>
        /// Columns are only noted here and fitted when SaveCopyAs writes the file, while Excel fits
        /// them at once.
        /// </summary>
        public object AutoFit()
        {
            for (int c = _col; c < _col + _cols; c++)
            {
                _sheet.AutoFitColumns.Add(c);
            }
            return true;
        }
    }
}
