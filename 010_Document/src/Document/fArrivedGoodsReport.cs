/*
 * Builds and previews Crystal Reports of goods received at one warehouse between two dates, on top
 * of the fPrintReportData form whose report hooks it overrides. fPrintDoc_Load must run first,
 * because it creates both typed datasets and the average-price adapter. Each report method resets
 * the four code filter strings and lets the base fill one of them according to modeSelectedGoods.
 * It then pushes those filters, the dates and warehouseId into a SqlDataAdapter and fills a
 * GoodsArrivalDataSet table. Finally it binds that table to a report with date, enterprise and
 * warehouse parameters and shows it in a modal ReportForm.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Storeroom;
using Reports;
using Fenrator.Common;
using Ixteren.FormTemplates;
using ReportForm = IXTEREN.WareHouse.Common.ReportForm;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Document
{
    /// <summary>
    /// The form state it relies on comes from the base class: the date pickers, the code filter
    /// strings, modeSelectedGoods and the enterprise and warehouse values.
    /// </summary>
    public class fArrivedGoodsReport : fPrintReportData
    {
        SqlDataAdapter sqlDataAdapter1;//данные по поступившему товару за отчётный период
        SqlDataAdapter daListArrivedAvrPrise;//данные по сумме ндс,суммы без ндс и сумме с ндс в каждой записи.
        /// <summary>
        /// Holds the listGoodsArrived table for both list reports; it is created in fPrintDoc_Load,
        /// so the list reports need the form loaded first.
        /// </summary>
        Storeroom.GoodsArrivalDataSet ds1;
        /// <summary>
        /// Holds tbGoods and listGoodsArrivedAvrPrise for the average-price report.
        /// </summary>
        Storeroom.GoodsArrivalDataSet dsPrint;

        /// <summary>
        /// All arguments go straight to the base form; this class keeps no extra constructor state.
        /// </summary>
        public
            fArrivedGoodsReport(DateTime startDate, DateTime endDate, string conStr, int enterpriseId, int warehouseId, int manufactureTypeId, string XmlFileName, int formType)

            : base(startDate, endDate, conStr, enterpriseId, warehouseId, manufactureTypeId, XmlFileName, formType)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void listAllArrivedGoodsByGroupReport()
        {
            // A new adapter and connection are built on every call, with "Technolog" appended to
            // the stored connection string.
            sqlDataAdapter1 = dataBaseConnect.createDA_listArrivedGoods(new SqlConnection(conStr + "Technolog"));

            ReportDocument rp = null;
            ParameterFields reportParameters = null;

            // Reset all four filters so codes chosen in an earlier run cannot leak into this
            // query; at most one of them is refilled below.
            codesGroups = "";
            codesSubGroups = "";
            codesAssortments = "";
            codesGoods = "";

            // Modes 1 to 4 select groups, subgroups, assortments or single goods; any other value
            // leaves all four filters empty when they reach the query.
            if (modeSelectedGoods == 1)
                base.createCodesGroupsParameter();

            if (modeSelectedGoods == 2)
                base.createCodesSubGroupsParameter();

            if (modeSelectedGoods == 3)
                base.createCodesAssortmentsParameter();

            if (modeSelectedGoods == 4)
                base.createGoodsParameter();


            // The fill has to happen before SetDataSource, since the report reads the table as it
            // is when bound.
            BeforePrintListArrivedReport();

            rp = new listGoods();

            reportParameters = setReportParameters();

            rp.SetDataSource(ds1.Tables["listGoodsArrived"]);

            ReportForm reportForm = new ReportForm(rp, reportParameters);
            reportForm.Text = "Предварительный просмотр";
            reportForm.ShowDialog();
            // Fill appends rows to an existing table, so clearing it after the preview closes
            // keeps the next run from showing duplicates.
            ds1.Tables["listGoodsArrived"].Clear();
        }

        protected override void listAllArrivedGoodsReport()
        {
            sqlDataAdapter1 = dataBaseConnect.createDA_listArrivedGoods(new SqlConnection(conStr + "Technolog"));

            ReportDocument rp = null;
            ParameterFields reportParameters = null;

            // The table is filled and bound only while the list radio button is checked, and here
            // the filters stay empty, so the query runs without code restrictions.
            if (rbListArrivedGoods.Checked)
            {
                codesGroups = "";
                codesSubGroups = "";
                codesAssortments = "";
                codesGoods = "";
                BeforePrintListArrivedReport();
                // Rows are ordered by group name, then document date, then goods name on the
                // table's default view.
                ds1.Tables["listGoodsArrived"].DefaultView.Sort = "namegr,datedoc,namet";
                rp = new listGoods();
                reportParameters = setReportParameters();
                rp.SetDataSource(ds1.Tables["listGoodsArrived"]);
            }

            ReportForm reportForm = new ReportForm(rp, reportParameters);
            reportForm.Text = "Предварительный просмотр";
            reportForm.ShowDialog();
            ds1.Tables["listGoodsArrived"].Clear();
        }

        //отобрать данные из складских документов,отвечающих критериям выборки
        protected override void listByGoodsReport()//запуск на расчёт
        {
            // Unlike the list reports, this one takes its rows from CalcAvrPriseOfRemains rather
            // than from sqlDataAdapter1.
            ReportDocument rp = null;
            ParameterFields reportParameters = null;

            codesGroups = "";
            codesSubGroups = "";
            codesAssortments = "";
            codesGoods = "";


            if (modeSelectedGoods == 1)
                base.createCodesGroupsParameter();

            if (modeSelectedGoods == 2)
                base.createCodesSubGroupsParameter();

            if (modeSelectedGoods == 3)
                base.createCodesAssortmentsParameter();

            if (modeSelectedGoods == 4)
                base.createGoodsParameter();


            // The calculator gets the same filter strings the base just built, and .Date drops the
            // time of day from both pickers.
            WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains avrP = 
                new WareHouse.CalcAvrPrice.CalcAvrPriseOfRemains(codesGroups, codesSubGroups, codesAssortments, codesGoods);
            avrP.StartDate = cbStartDate.Value.Date;
            avrP.EndDate = cbEndDate.Value.Date;
            System.Data.DataTable dt = avrP.startCalc();

            
            // A table from an earlier run is removed so the freshly calculated one can be added;
            // the report later looks it up by the name "tbGoods".
            if (dsPrint.Tables.Contains("tbGoods"))
                dsPrint.Tables.Remove("tbGoods");

            dsPrint.Tables.Add(dt);

            // This also fills listGoodsArrivedAvrPrise in dsPrint, with the same filters and dates
            // as the calculation above.
            BeforePrintListAvrPriseReport();

            rp = new listArrivedAvrPriseRep();

            reportParameters = setReportParameters();

            rp.SetDataSource(dsPrint.Tables["tbGoods"]);

            ReportForm reportForm = new ReportForm(rp, reportParameters);
            reportForm.Text = "Предварительный просмотр";
            reportForm.ShowDialog();
        }
        //Функция вызывает процедуру, для расчёта суммы поступившего товара без ндс и с ндс
        private void BeforePrintListAvrPriseReport()
        {
            // The adapter's select command must already define all seven named parameters, or the
            // indexer throws before the query runs.
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GROUPS"].Value = codesGroups;
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_SUBGR"].Value = codesSubGroups;
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_ASSORTMENT"].Value = codesAssortments;
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GOODS"].Value = codesGoods;
            daListArrivedAvrPrise.SelectCommand.Parameters["@START_DATE"].Value = cbStartDate.Value.Date;
            daListArrivedAvrPrise.SelectCommand.Parameters["@END_DATE"].Value = cbEndDate.Value.Date;
            daListArrivedAvrPrise.SelectCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            //трафик запускается
            daListArrivedAvrPrise.Fill(dsPrint, "listGoodsArrivedAvrPrise");
        }

        private void BeforePrintListArrivedReport()
        {
            // Same seven parameters as the average-price query, so both reports filter by
            // identical codes, dates and warehouse.
            sqlDataAdapter1.SelectCommand.Parameters["@CODES_GROUPS"].Value = codesGroups;
            sqlDataAdapter1.SelectCommand.Parameters["@CODES_SUBGR"].Value = codesSubGroups;
            sqlDataAdapter1.SelectCommand.Parameters["@CODES_ASSORTMENT"].Value = codesAssortments;
            sqlDataAdapter1.SelectCommand.Parameters["@CODES_GOODS"].Value = codesGoods;
            sqlDataAdapter1.SelectCommand.Parameters["@START_DATE"].Value = cbStartDate.Value.Date;
            sqlDataAdapter1.SelectCommand.Parameters["@END_DATE"].Value = cbEndDate.Value.Date;
            sqlDataAdapter1.SelectCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            //трафик запускается
            sqlDataAdapter1.Fill(ds1, "listGoodsArrived");

        }

        /// <summary>
        /// The four parameter names must match the parameter fields defined in the report files, or
        /// the report will not receive them.
        /// </summary>
        private CrystalDecisions.Shared.ParameterFields setReportParameters()
        {
            CrystalDecisions.Shared.ParameterFields reportParameters = null;

            reportParameters = new CrystalDecisions.Shared.ParameterFields();

            CrystalDecisions.Shared.ParameterField startDate = new CrystalDecisions.Shared.ParameterField();
            CrystalDecisions.Shared.ParameterDiscreteValue parameterDiscreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            // Only the date part is passed, matching the dates used in the queries.
            parameterDiscreteValue.Value = cbStartDate.Value.Date;
            startDate.CurrentValues.Add(parameterDiscreteValue);
            startDate.ParameterFieldName = "startDate";
            reportParameters.Add(startDate);

            CrystalDecisions.Shared.ParameterField endDate = new CrystalDecisions.Shared.ParameterField();
            CrystalDecisions.Shared.ParameterDiscreteValue parameterDiscreteValue1 = new CrystalDecisions.Shared.ParameterDiscreteValue();
            parameterDiscreteValue1.Value = cbEndDate.Value.Date;
            endDate.CurrentValues.Add(parameterDiscreteValue1);
            endDate.ParameterFieldName = "endDate";
            reportParameters.Add(endDate);

            CrystalDecisions.Shared.ParameterField enterpriseParameter = new CrystalDecisions.Shared.ParameterField();
            CrystalDecisions.Shared.ParameterDiscreteValue parameterDiscreteValue2 = new CrystalDecisions.Shared.ParameterDiscreteValue();
            // enterprise and warehouse come from the base form, unlike the numeric warehouseId
            // used in the queries.
            parameterDiscreteValue2.Value = enterprise;
            enterpriseParameter.CurrentValues.Add(parameterDiscreteValue2);
            enterpriseParameter.ParameterFieldName = "Enterprise";
            reportParameters.Add(enterpriseParameter);

            CrystalDecisions.Shared.ParameterField warehouseParameter = new CrystalDecisions.Shared.ParameterField();
            CrystalDecisions.Shared.ParameterDiscreteValue parameterDiscreteValue3 = new CrystalDecisions.Shared.ParameterDiscreteValue();
            parameterDiscreteValue3.Value = warehouse;
            warehouseParameter.CurrentValues.Add(parameterDiscreteValue3);
            warehouseParameter.ParameterFieldName = "warehouse";
            reportParameters.Add(warehouseParameter);

            return reportParameters;

        }

        protected override void fPrintDoc_Load(object sender, EventArgs e)
        {
            // Runs when the form loads; the list adapter is rebuilt on each list report, while the
            // average-price adapter is created once here and reused.
            ds1 = new Storeroom.GoodsArrivalDataSet();

            sqlDataAdapter1 = new SqlDataAdapter();
            daListArrivedAvrPrise = new SqlDataAdapter();

            daListArrivedAvrPrise = 
                dataBaseConnect.createDA_listArrivedAvrPrise(new SqlConnection(conStr + "Technolog"));

            // A separate dataset keeps the average-price tables apart from the list tables in ds1.
            dsPrint = new Storeroom.GoodsArrivalDataSet();
        }

        private void rbListArrivedGoods_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void navBarControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the goods for the selection tree under the given group, subgroup and assortment
        /// into tbGoods for this warehouse. It passes the full picker values, time of day included,
        /// where the report queries use only their dates.
        /// </summary>
        protected override void getGoods(int code_gr, int code_subgr, int code_assortment)
        {
            
            dataBaseConnect.getGoodsForReportTree(new SqlConnection(conStr + "Technolog"), 
                code_gr, code_subgr, code_assortment, cbStartDate.Value, cbEndDate.Value, 
                tbGoods, warehouseId);
            
        }
    }
}
