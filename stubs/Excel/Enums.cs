// Stand-in for the Excel enumerations (Microsoft.Office.Interop.Excel) that the print/export jobs
// pass: the workbook template, page orientation, alignments and border weights they name.

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet
    }

    public enum XlPageOrientation
    {
        xlLandscape
    }

    public enum XlHAlign
    {
        xlHAlignCenter,
        xlHAlignRight
    }

    public enum XlVAlign
    {
        xlVAlignCenter,
        xlVAlignTop
    }

    public enum XlBorderWeight
    {
        xlHairline,
        xlThin
    }
}
