// Stand-in for Excel's workbooks (Microsoft.Office.Interop.Excel Workbooks, Workbook, Sheets) as the
// print/export jobs call them: `Workbooks.Add(XlWBATemplate.xlWBATWorksheet)` gives a workbook of one
// worksheet, reached as `Worksheets[1]` or `Worksheets.get_Item(1)` (1-based). Each workbook is
// saved sheet by sheet as CSV files named after the time it was made and its number.

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private static int made;
        private readonly List<Workbook> list = new List<Workbook>();

        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(string.Format("Excel_{0:yyyyMMdd_HHmmss_fff}_Book{1}",
                DateTime.Now, Interlocked.Increment(ref made)));
            list.Add(book);
            return book;
        }

        internal void Save()
        {
            foreach (Workbook book in list)
                book.Save();
        }

        internal void Clear()
        {
            list.Clear();
        }
    }

    public class Workbook
    {
        private readonly string name;
        private readonly Sheets worksheets = new Sheets();

        internal Workbook(string name)
        {
            this.name = name;
            worksheets.Add(new Worksheet());
        }

        public Sheets Worksheets { get { return worksheets; } }

        internal void Save()
        {
            for (int i = 1; i <= worksheets.Count; i++)
            {
                string path = Path.Combine(Environment.CurrentDirectory, name + "_Sheet" + i + ".csv");
                ((Worksheet)worksheets.get_Item(i)).SaveCsv(path);
                Console.WriteLine(path);
            }
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        internal void Add(Worksheet sheet)
        {
            list.Add(sheet);
        }

        internal int Count { get { return list.Count; } }

        /// <summary>The sheet at a 1-based position.</summary>
        [IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        public object get_Item(object Index)
        {
            return list[Convert.ToInt32(Index) - 1];
        }
    }
}
