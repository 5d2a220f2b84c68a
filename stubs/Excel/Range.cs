// Stand-in for Excel's cell range (Microsoft.Office.Interop.Excel Range, Font, Borders) as the
// print/export jobs call it: `Cells[row, col]` (get a one-cell range, set a cell's value), `Value2`
// to write, and the formatting they set: ColumnWidth, RowHeight, HorizontalAlignment,
// VerticalAlignment, WrapText, NumberFormat, MergeCells / Merge(false), Font.Bold/Italic/Size and
// Borders.LineStyle (an int or an XlBorderWeight, so typed object). Values go to the sheet;
// formatting is kept on the range object and not rendered (a CSV has no formatting).

using System;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int Row1, Column1, Row2, Column2;
        private readonly Font font = new Font();
        private readonly Borders borders = new Borders();

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            Row1 = row1;
            Column1 = column1;
            Row2 = row2;
            Column2 = column2;
        }

        /// <summary>The cell at (row, column), counted from this range's first cell, 1-based.</summary>
        [IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Row1 + Convert.ToInt32(RowIndex) - 1;
                int column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
            set
            {
                sheet.SetValue(Row1 + Convert.ToInt32(RowIndex) - 1, Column1 + Convert.ToInt32(ColumnIndex) - 1, value);
            }
        }

        /// <summary>The value of the first cell; setting it writes every cell of the range.</summary>
        public object Value2
        {
            get { return sheet.GetValue(Row1, Column1); }
            set
            {
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Column1; c <= Column2; c++)
                        sheet.SetValue(r, c, value);
            }
        }

        public object ColumnWidth { get; set; }
        public object RowHeight { get; set; }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object WrapText { get; set; }
        public object NumberFormat { get; set; }
        public object MergeCells { get; set; }

        public Font Font { get { return font; } }
        public Borders Borders { get { return borders; } }

        public void Merge(object Across)
        {
            MergeCells = true;
        }
    }

    public class Font
    {
        public object Bold { get; set; }
        public object Italic { get; set; }
        public object Size { get; set; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }
}
