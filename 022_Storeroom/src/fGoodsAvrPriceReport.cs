/*
 * Builds an average-price report over a date range for the storeroom. It runs an average-price
 * calculation over all goods, or over the selected groups, subgroups, assortments or goods. It
 * puts the resulting table into a shared dataset and shows it in a modal preview together with
 * four report parameters. The load handler must run before any report method, because it creates
 * the dataset and the data adapter that both report paths use. Each run replaces the previous
 * result table, refills the adapter's table with the current dates and warehouse, then binds the
 * result table to a new listArrivedAvrPriseRep.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Ixteren.FormTemplates;

namespace Storeroom
{
    /// <summary>
    /// Overrides the inherited report hooks of fPrintReportData so that the all-goods, by-group and
    /// by-goods choices all produce the average-price report.
    /// </summary>
    public class fGoodsAvrPriceReport : fPrintReportData
    {
        /// <summary>
        /// Adapter for the average-price arrival list; it is obtained on load and refilled before
        /// every preview.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daListArrivedAvrPrise;
        /// <summary>
        /// Holds the calculated result table and the adapter's filled table; it stays null until
        /// the load handler runs.
        /// </summary>
        private StoreroomDataSet dsPrint;

        /// <summary>
        /// Passes every setting unchanged to the base form; this class's own fields are set later,
        /// on load.
        /// </summary>
        public fGoodsAvrPriceReport(DateTime startDate, DateTime endDate, string conStr, int enterpriseId,
                                    int warehouseId, int manufactureTypeId, string XmlFileName, int formType)
            : base(startDate, endDate, conStr, enterpriseId, warehouseId, manufactureTypeId, XmlFileName, formType)
        {
        }

        /// <summary>
        /// Disposes the inherited components container only on explicit disposal, then lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the dataset and obtains the prepared adapter on a new connection whose string is
        /// the base connection string with "Technolog" appended. A report method called before this
        /// would hit null fields.
        /// </summary>
        protected override void fPrintDoc_Load(Object sender, EventArgs e)
        {
            dsPrint = new StoreroomDataSet();
            daListArrivedAvrPrise = new System.Data.SqlClient.SqlDataAdapter();
            daListArrivedAvrPrise =
                IXTEREN.WareHouse.Common.dataBaseConnect.createDA_listArrivedAvrPrise(
                    new System.Data.SqlClient.SqlConnection(this.conStr + "Technolog"));
        }

        /// <summary>
        /// Unfiltered path: the calculation gets four empty code lists, so it spans all goods
        /// between the chosen dates.
        /// </summary>
        protected override void listAllArrivedGoodsReport()
        {
            ReportDocument resRep = null;
            ParameterFields parameters = null;

            WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains _calc = new WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains("", "", "", "");
            // Only the date part is passed, so a picker value at 14:30 on some day becomes
            // midnight of that day.
            _calc.StartDate = cbStartDate.Value.Date;
            _calc.EndDate = cbEndDate.Value.Date;
            DataTable _dt = _calc.startCalc();
            // Dropping the earlier result lets a repeat run add the new table without a name
            // clash, since the report later looks it up as tbGoods.
            if (dsPrint.Tables.Contains("tbGoods"))
                dsPrint.Tables.Remove("tbGoods");
            dsPrint.Tables.Add(_dt);
            BeforePrintListAvrPriseReport();
            resRep = new listArrivedAvrPriseRep();
            parameters = setReportParameters();
            // Only the calculated table feeds the report; the parameters travel to the preview
            // form alongside it.
            resRep.SetDataSource(dsPrint.Tables["tbGoods"]);
            IXTEREN.WareHouse.Common.ReportForm reportForm = new IXTEREN.WareHouse.Common.ReportForm(resRep, parameters);
            reportForm.Text = "Предварительный просмотр";
            // ShowDialog blocks until the preview is closed.
            reportForm.ShowDialog();
        }

        /// <summary>
        /// The group view takes the same filtered path as the by-goods view.
        /// </summary>
        protected override void listAllArrivedGoodsByGroupReport()
        {
            listByGoodsReport();
        }

        /// <summary>
        /// Filtered path: builds one code list from the current selection mode, runs the
        /// calculation with it and shows the same report.
        /// </summary>
        protected override void listByGoodsReport()
        {
            ReportDocument resRep = null;
            ParameterFields parameters = null;

            // Clearing all four lists first keeps codes from a previous run out of this one.
            codesGroups = "";
            codesSubGroups = "";
            codesAssortments = "";
            codesGoods = "";
            // Modes 1 to 4 pick groups, subgroups, assortments or single goods; for example, mode
            // 3 runs only createCodesAssortmentsParameter. Any other mode runs no builder, so the
            // calculation gets four empty lists, as in the unfiltered path.
            if (modeSelectedGoods == 1)
                createCodesGroupsParameter();
            if (modeSelectedGoods == 2)
                createCodesSubGroupsParameter();
            if (modeSelectedGoods == 3)
                createCodesAssortmentsParameter();
            if (modeSelectedGoods == 4)
                createGoodsParameter();

            WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains _calc = new WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains(codesGroups, codesSubGroups, codesAssortments, codesGoods);
            _calc.StartDate = cbStartDate.Value.Date;
            _calc.EndDate = cbEndDate.Value.Date;
            DataTable _dt = _calc.startCalc();
            if(dsPrint.Tables.Contains("tbGoods"))
                dsPrint.Tables.Remove("tbGoods");
            dsPrint.Tables.Add(_dt);
            BeforePrintListAvrPriseReport();
            resRep = new listArrivedAvrPriseRep();
            parameters = setReportParameters();
            resRep.SetDataSource(dsPrint.Tables["tbGoods"]);
            IXTEREN.WareHouse.Common.ReportForm reportForm = new IXTEREN.WareHouse.Common.ReportForm(resRep, parameters);
            reportForm.Text = "Предварительный просмотр";
            reportForm.ShowDialog();
        }

       

        /// <summary>
        /// Sets the adapter's select parameters and fills the listGoodsArrivedAvrPrise table in
        /// dsPrint. The four code filters are always empty here, so only the dates and the
        /// warehouse narrow the rows.
        /// </summary>
        private void BeforePrintListAvrPriseReport()
        {
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GROUPS"].Value = "";
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_SUBGR"].Value = "";
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_ASSORTMENT"].Value = "";
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GOODS"].Value = "";
            // Dates are passed without their time, the same way the calculation receives them.
            daListArrivedAvrPrise.SelectCommand.Parameters["@START_DATE"].Value = cbStartDate.Value.Date;
            daListArrivedAvrPrise.SelectCommand.Parameters["@END_DATE"].Value = cbEndDate.Value.Date;
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            daListArrivedAvrPrise.Fill(dsPrint, "listGoodsArrivedAvrPrise");
        }

        /// <summary>
        /// Builds one discrete value for each of startDate, endDate, Enterprise and warehouse.
        /// These names must match the parameter fields in listArrivedAvrPriseRep.
        /// </summary>
        private ParameterFields setReportParameters()
        {
            ParameterFields parameters = null;

            parameters = new ParameterFields();
            ParameterField pField_startDate = new ParameterField();
            ParameterDiscreteValue pDvalue_startDate = new ParameterDiscreteValue();
            // Unlike the calculation, this parameter gets the full picker value, time included.
            pDvalue_startDate.Value = cbStartDate.Value;
            pField_startDate.CurrentValues.Add(pDvalue_startDate);
            pField_startDate.ParameterFieldName = "startDate";
            parameters.Add(pField_startDate);

            ParameterField pField_endDate = new ParameterField();
            ParameterDiscreteValue pDvalue_endDate = new ParameterDiscreteValue();
            pDvalue_endDate.Value = cbEndDate.Value;
            pField_endDate.CurrentValues.Add(pDvalue_endDate);
            pField_endDate.ParameterFieldName = "endDate";
            parameters.Add(pField_endDate);

            ParameterField pField_Enterprise = new ParameterField();
            ParameterDiscreteValue pDvalue_Enterprise = new ParameterDiscreteValue();
            // enterprise and warehouse are inherited fields, separate from the warehouseId that
            // the adapter uses.
            pDvalue_Enterprise.Value = enterprise;
            pField_Enterprise.CurrentValues.Add(pDvalue_Enterprise);
            pField_Enterprise.ParameterFieldName = "Enterprise";
            parameters.Add(pField_Enterprise);

            ParameterField pField_warehouse = new ParameterField();
            ParameterDiscreteValue pDvalue_warehouse = new ParameterDiscreteValue();
            pDvalue_warehouse.Value = warehouse;
            pField_warehouse.CurrentValues.Add(pDvalue_warehouse);
            pField_warehouse.ParameterFieldName = "warehouse";
            parameters.Add(pField_warehouse);

            return parameters;
        }


        private void rbListArrivedGoods_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void navBarControl1_Click(object sender, EventArgs e)
        {

        }

       
        /// <summary>
        /// Loads the goods of the given group, subgroup and assortment for the chosen period and
        /// warehouse into the inherited tbGoods. It opens a new connection built the same way as
        /// the one on load.
        /// </summary>
        protected override void getGoods(int code_gr, int code_subgr, int code_assortment)
        {
            IXTEREN.WareHouse.Common.dataBaseConnect.getGoodsForReportTree(new System.Data.SqlClient.SqlConnection(this.conStr + "Technolog"),
                code_gr, code_subgr, code_assortment, cbStartDate.Value, cbEndDate.Value, tbGoods, warehouseId);
        }
    }
}
