/*
 * Shows the crMovingRawMaterialByName report for a caller-supplied DataSet as soon as an instance
 * is built: the constructor reads the shared settings, then binds the data and opens a modal
 * viewer.
 */
using System.Data.SqlClient;
using System.Data;
using Reports;
using IXTEREN.WareHouse.Settings;

namespace WareHouse.Reports
{
    public class PrepareMovingRawReport
    {
        CrystalDecisions.CrystalReports.Engine.ReportDocument rpt;
        string conStr;
        public PrepareMovingRawReport(DataSet dsAccount)
        {
            getSettings _ptrSettings = getSettings.GetInstance();
            conStr = _ptrSettings.ConStr;
            string manufacturType = _ptrSettings.ManufactureType.ToString();

            // Runs inside the constructor, so the new expression does not return until the viewer
            // dialog is closed.
            printMovingReport(dsAccount);
        }

        private void printMovingReport(DataSet dsAccount)
        {
            
          
                rpt = new global::Reports.crMovingRawMaterialByName();
                rpt.SetDataSource(dsAccount);
                IXTEREN.WareHouse.Common.ReportForm frmReportViewer = new IXTEREN.WareHouse.Common.ReportForm(rpt);
                frmReportViewer.ShowDialog();
            
        }
    }
}
