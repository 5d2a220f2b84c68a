// Stand-in for Excel's automation objects (Microsoft.Office.Interop.Excel) as seven print/export
// jobs drive them (002 DeviationReleaseForm, 006 _zamen, 009 ReestrRoznCen, 011 CalcFactItemsForm,
// 011 FactRecipeForm, 017 NormRecipeForm, 018 ProductionForm): `new ApplicationClass()` or
// `new Application()`, `Workbooks.Add(xlWBATWorksheet)`, one sheet filled cell by cell, then
// `Visible = true` to hand it to the user, or `Quit()` when filling failed.
// Excel itself is not here: the application keeps the cells a job writes and, when it is made
// visible, saves each sheet as a CSV file (UTF-8) in the working folder and writes its path to the
// console.

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();
        private bool visible;

        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>Showing the application shows its workbooks: each sheet is saved as CSV.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (visible)
                    workbooks.Save();
            }
        }

        /// <summary>Closes the application without saving: its workbooks are dropped.</summary>
        public void Quit()
        {
            workbooks.Clear();
        }
    }

    public class ApplicationClass : Application
    {
    }
}
