// Stand-in for Excel's worksheet (Microsoft.Office.Interop.Excel _Worksheet, Worksheet, PageSetup)
// as the print/export jobs call it: `Cells[row, col] = value` writes a cell, `Cells[row, col]` and
// `get_Range(...)` give ranges to format, `PageSetup` takes the orientation and margins. The sheet
// keeps the values written to its cells and saves them as CSV; page setup is kept, not printed.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        Range Cells { get; }
        Range get_Range(object Cell1, object Cell2);
        PageSetup PageSetup { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows =
            new SortedDictionary<int, SortedDictionary<int, object>>();
        private readonly PageSetup pageSetup = new PageSetup();

        internal Worksheet()
        {
        }

        /// <summary>All the cells of the sheet; indexed by (row, column), 1-based.</summary>
        public Range Cells { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

        public PageSetup PageSetup { get { return pageSetup; } }

        /// <summary>
        /// The range from Cell1 to Cell2. Each is a range or an address such as "A1" (or "A1:F2");
        /// Cell2 may be left out (Missing.Value).
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = ToRange(Cell1);
            if (Cell2 == null || Cell2 is System.Reflection.Missing)
                return first;
            Range second = ToRange(Cell2);
            return new Range(this,
                Math.Min(first.Row1, second.Row1), Math.Min(first.Column1, second.Column1),
                Math.Max(first.Row2, second.Row2), Math.Max(first.Column2, second.Column2));
        }

        private Range ToRange(object cell)
        {
            Range range = cell as Range;
            if (range != null)
                return range;
            string[] parts = Convert.ToString(cell).Split(':');
            int row1, col1, row2, col2;
            ParseAddress(parts[0], out row1, out col1);
            if (parts.Length > 1)
                ParseAddress(parts[1], out row2, out col2);
            else
            {
                row2 = row1;
                col2 = col1;
            }
            return new Range(this, row1, col1, row2, col2);
        }

        /// <summary>"B12" → row 12, column 2.</summary>
        private static void ParseAddress(string address, out int row, out int column)
        {
            address = address.Trim().Replace("$", "").ToUpperInvariant();
            int i = 0;
            column = 0;
            while (i < address.Length && address[i] >= 'A' && address[i] <= 'Z')
            {
                column = column * 26 + (address[i] - 'A' + 1);
                i++;
            }
            if (column == 0 || i == address.Length)
                throw new ArgumentException("Неверный адрес ячейки: " + address);
            row = int.Parse(address.Substring(i));
        }

        internal object GetValue(int row, int column)
        {
            SortedDictionary<int, object> cells;
            object value;
            if (rows.TryGetValue(row, out cells) && cells.TryGetValue(column, out value))
                return value;
            return null;
        }

        internal void SetValue(int row, int column, object value)
        {
            SortedDictionary<int, object> cells;
            if (!rows.TryGetValue(row, out cells))
            {
                cells = new SortedDictionary<int, object>();
                rows.Add(row, cells);
            }
            cells[column] = value;
        }

        /// <summary>Writes rows 1..last and columns 1..last as CSV (comma, UTF-8).</summary>
        internal void SaveCsv(string path)
        {
            int lastRow = 0, lastColumn = 0;
            foreach (KeyValuePair<int, SortedDictionary<int, object>> row in rows)
            {
                lastRow = Math.Max(lastRow, row.Key);
                foreach (int column in row.Value.Keys)
                    lastColumn = Math.Max(lastColumn, column);
            }
            StringBuilder csv = new StringBuilder();
            for (int r = 1; r <= lastRow; r++)
            {
                for (int c = 1; c <= lastColumn; c++)
                {
                    if (c > 1)
                        csv.Append(',');
                    csv.Append(CsvField(Convert.ToString(GetValue(r, c))));
                }
                csv.Append("\r\n");
            }
            File.WriteAllText(path, csv.ToString(), new UTF8Encoding(true));
        }

        private static string CsvField(string text)
        {
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) == -1)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }

    public class PageSetup
    {
        public XlPageOrientation Orientation { get; set; }
        public double HeaderMargin { get; set; }
        public double FooterMargin { get; set; }
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public double TopMargin { get; set; }
        public double BottomMargin { get; set; }
    }
}
