/*
 * Integration tests that drive the store's real forms and calculation classes against the
 * database. Each test inserts its own store, goods and one-line documents through the static
 * helpers, then opens a form in an MDI host or on its own, sets its dates, and checks the bound
 * tables, saved rows and report data. Every test calls NewStore first, because it sets the
 * Warehouse of the shared settings instance that later code runs under. Print paths are checked by
 * finding a window named ReportForm among the open forms and closing it, so no test waits for a
 * user.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;
using Janus.Windows.GridEX;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 020 / 001 / 008 / 022 / 021: the stock of the raw-material store (menu "Склад" of _Main): remains at a
    // date, the inventory, movement by name, the weighted average price, its register, the turnover sheet.
    // Every test makes its own store (the store of the settings) and goods, so it sees only its documents.
    public class StockTests
    {

        public StockTests()
        {
            // Runs for every test, because xUnit builds a new instance of the class per test; if
            // the enterprise is not already 1, it is set to 1 before the test body runs.
            T.Init();
            if (_Common.IdEnterprise != 1) _Common.IdEnterprise = 1;
        }

        // A new raw-material store (group "Склад сырья"), made the store of the settings.
        static int NewStore()
        {
            // The next key is the current maximum plus one, or 1 on an empty table. It is inserted
            // explicitly, so the table is not expected to generate it.
            int id = Convert.ToInt32(T.Scalar("SELECT coalesce(max(IdPredpr), 0) + 1 FROM MainDataBase.dbo.tbPredpr"));
            string name = T.Unique("Склад");
            // Group 29 marks the row as a raw-material store. The unique name goes into both the
            // full and the short column, and the turnover test reads the short one back as the
            // heading's store.
            T.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, namePredpr, namePredprShort, IdGrPredpr) VALUES (@p0, @p1, @p1, 29)", id, name);
            // From here on, the shared settings point at this store, so the forms and calculations
            // in the same test run under it.
            getSettings.GetInstance().Warehouse = id;
            return id;
        }

        static int NewSupplier(string name)
        {
            // Keys are made the same way as in NewStore, but no group is set, so this is a plain
            // enterprise row.
            int id = Convert.ToInt32(T.Scalar("SELECT coalesce(max(IdPredpr), 0) + 1 FROM MainDataBase.dbo.tbPredpr"));
            T.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, namePredpr, namePredprShort) VALUES (@p0, @p1, @p1)", id, name);
            return id;
        }

        static int NewItem(string name, int gr, int subGr)
        {
            // The name is made unique before the insert, so the max(PNT) lookup below can match
            // only the row just added, even when the database keeps goods from earlier runs.
            name = T.Unique(name);
            // PriznSyria '1' marks the item as raw material and KodVid is fixed at 1. The group
            // and subgroup decide where it falls in the production-type tree and the group tables
            // of the reports.
            T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, NameT, PriznSyria) VALUES (@p0, @p1, 1, @p2, '1')", gr, subGr, name);
            return Convert.ToInt32(T.Scalar("SELECT max(PNT) FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", name));
        }

        // A document of one line: operation group 1 arrival from a supplier, 2 return from production,
        // 4 issue to production, 5 return to the supplier; accounted = entered in a report of the store.
        static void Doc(int store, string date, int grOper, int pnt, decimal qty, decimal? price, int supplier = -1, bool accounted = false)
        {
            // The document kind is derived from the operation group: groups 4 and up (issue,
            // return to supplier) get VidDoc 2 and the rest get 1. For example, Doc(..., 5, ...)
            // writes VidDoc 2 and IdGrOper 5. NumOtch is 1 only for accounted documents and
            // otherwise NULL, and the supplier defaults to -1.
            T.Scalar("INSERT INTO tbDocCaption (NumDoc, DateDoc, VidDoc, KodSkl, IdGrOper, NumOtch, IdPredpr) VALUES (1, @p0, @p1, @p2, @p3, @p4, @p5)",
                DateTime.Parse(date), grOper >= 4 ? 2 : 1, store, grOper, accounted ? (object)1 : null, supplier);
            // The newest IdDoc of this store is the caption just inserted, because each test has a
            // store of its own.
            int doc = Convert.ToInt32(T.Scalar("SELECT max(IdDoc) FROM tbDocCaption WHERE KodSkl = @p0", store));
            // The price is passed as given, so issues to production store a NULL CenO.
            T.Scalar("INSERT INTO tbDocString (IdDoc, PNT, KolF, CenO) VALUES (@p0, @p1, @p2, @p3)", doc, pnt, qty, price);
        }

        // Flour of a store: +100 x 10, +50 x 13 (average 11), 60 issued to production, +30 x 15 (12),
        // 20 returned to the supplier at 15 (11.40); 100 left.
        static int Flour(int store, int month)
        {
            // Running sums behind the existing comment: 1000 for 100, then 1650 for 150 (11), 990
            // for 90 after the issue, 1440 for 120 (12), and 1140 for 100 after the return of 20 x
            // 15 = 300.
            int flour = NewItem("Мука пшеничная", 21, 1);
            // Builds a prefix such as "2021-03-", so each test can put the same five documents in
            // a month of its own.
            string m = "2021-" + month.ToString("00") + "-";
            Doc(store, m + "01", 1, flour, 100, 10m);
            Doc(store, m + "05", 1, flour, 50, 13m);
            Doc(store, m + "10", 4, flour, 60, null);
            Doc(store, m + "15", 1, flour, 30, 15m);
            Doc(store, m + "20", 5, flour, 20, 15m);
            return flour;
        }

        static MenuItem MenuItem(Menu menu, string text)
        {
            // Depth-first search over the menu tree that returns the first item whose Text matches
            // exactly, checking an item before its submenu. It returns null when nothing matches,
            // and the caller then throws on PerformClick.
            foreach (MenuItem mi in menu.MenuItems)
            {
                MenuItem found = mi.Text == text ? mi : MenuItem(mi, text);
                if (found != null) return found;
            }
            return null;
        }

        static Form Host()
        {
            // An MDI container is shown so the child forms can be opened as they are in the
            // application.
            Form host = new Form { IsMdiContainer = true };
            host.Show();
            return host;
        }

        static Form Child(Form host, Form f)
        {
            f.MdiParent = host;
            // Showing the form, then pumping the message queue once, lets its Load and shown
            // handlers fill its data before the test reads controls.
            f.Show();
            Application.DoEvents();
            return f;
        }

        // The weighted average prices of a month of 2021 worked out and saved for the store of the settings.
        static Form ClosedMonth(Form host, int month)
        {
            var f = Child(host, new Storeroom.fWeightPrise());
            // The range runs from the first to the last day of the month. DaysInMonth gives 30 or
            // 31 here, for example June 1 to June 30.
            T.Get<DateTimePicker>(f, "dtpStartDate").Value = new DateTime(2021, month, 1);
            T.Get<DateTimePicker>(f, "dtpEndDate").Value = new DateTime(2021, month, DateTime.DaysInMonth(2021, month));
            // Invokes the form's save handler by name, which works out the prices and writes them.
            T.Click(f, "bSaveAvrPrice_Click");
            return f;
        }

        static DataRow Row(DataTable t, string key, int pnt)
        {
            // Single throws when no row matches or when more than one does, so a good listed twice
            // fails the test just as a missing one does.
            return t.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r[key]) == pnt);
        }

        // Runs a print path and tells whether it showed the report window (which is closed then).
        static bool Previewed(Action print)
        {
            bool shown = false;
            // The timer ticks on the UI thread, including inside a modal loop that print may
            // enter, so it can find and close a report window even while print has not returned.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first, because closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f.GetType().Name == "ReportForm" && f.Visible) { shown = true; f.Close(); }
            };
            timer.Start();
            try
            {
                print();
                // After print returns, the message queue is pumped for up to 40 x 25 ms, about one
                // second, to give a non-modal report window time to appear. The loop stops as soon
                // as it is seen.
                for (int i = 0; i < 40 && !shown; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
            }
            finally
            {
                // Disposing the timer in finally stops it even when print throws, so it cannot
                // close report windows later in another test.
                timer.Dispose();
            }
            return shown;
        }

        // Runs a print path and gives the data the report window it showed was given.
        static DataSet Reported(Action print)
        {
            object data = null;
            // The handler is registered before print runs, so it is in place when the window
            // opens. It takes the report source's DataSource and closes the window.
            T.WhenShown("ReportForm", r =>
            {
                data = T.Get<object>(((ReportForm)r).crv.ReportSource, "DataSource");
                r.Close();
            });
            print();
            // If no report window appeared, data is still null and the cast returns null, so the
            // caller then fails on that null.
            return (DataSet)data;
        }

        // Runs body with the groups of the production type (Syrie.xml) set to these, then puts the file back.
        static void WithGroups(string groups, Action body)
        {
            // The file is read relative to the working directory and restored in finally, so a
            // failing assertion inside body still leaves the original groups in place.
            string syrie = File.ReadAllText("Syrie.xml");
            File.WriteAllText("Syrie.xml", "<Groups><_1>" + groups + "</_1></Groups>");
            try { body(); }
            finally { File.WriteAllText("Syrie.xml", syrie); }
        }

        [Fact]
        public void Remains_AtTheChosenDate_WithTotalsByTreeNode_AndPrint()
        {
            int store = NewStore();
            // Flour in March plus ten boxes at 2 from group 93. Both groups are put into the
            // production type below, so the remains list holds exactly the two goods.
            int flour = Flour(store, 3);
            int box = NewItem("Ящик картонный", 93, 0);
            Doc(store, "2021-03-02", 1, box, 10, 2m);
            WithGroups("<Group xmlns=\"21\" /><Group xmlns=\"93\" />", () =>
            {
                using (Form host = Host())
                {
                    var f = (Pririrex.Remains._Remains)Child(host, new Pririrex.Remains._Remains());
                    // On March 12 the documents of the 1st, 5th and 10th count: 100 + 50 - 60 = 90
                    // flour at 11, worth 990. The arrival of the 15th and the return of the 20th
                    // are left out.
                    T.Get<DateTimePicker>(f, "dtpDate").Value = new DateTime(2021, 3, 12);
                    Application.DoEvents();

                    DataTable goods = T.Get<WareHouse.DataSets.dsRemains>(f, "dsRemains").tbGoods;
                    Assert.Equal(2, goods.Rows.Count);
                    Assert.Equal(90m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AMOUNT"]);
                    Assert.Equal(11m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AVR_PRICE"]);
                    // The sum label shows 990, the flour alone. The ten boxes worth 10 x 2 = 20
                    // appear in the tare label instead.
                    Assert.Equal(990m, decimal.Parse(T.Get<Label>(f, "lbSumValue").Text));
                    Assert.Equal(20m, decimal.Parse(T.Get<Label>(f, "lbTare").Text));

                    TreeView tree = T.Get<TreeView>(f, "tvSyrie");
                    // Selecting the packaging node is expected to filter the grid to the single
                    // box row and to show 0 in the sum label.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Тара (упаковка)");
                    Assert.Equal(1, T.Get<GridEX>(f, "grRemains").RowCount);
                    Assert.Equal("0", T.Get<Label>(f, "lbSumValue").Text);

                    Assert.True(Previewed(() => T.Call(f, "Print")));
                }
            });
        }

        [Fact]
        public void Inventory_ListsTheBookRemainsOfTheDate_AndPrints()
        {
            int store = NewStore();
            int flour = Flour(store, 4);
            using (Form host = Host())
            {
                // The inventory takes the connection string directly, and April 30 is after all
                // five flour documents: 100 left at 11.40, worth 1140.
                var f = Child(host, new Pririrex.Accounts.Inventory(getSettings.GetInstance().ConStr));
                T.Get<DateTimePicker>(f, "dtpDate").Value = new DateTime(2021, 4, 30);
                Application.DoEvents();

                DataRow row = Row(T.Get<DataSet>(f, "dataRemains").Tables["tbGoods"], "PNT_AS_KEY", flour);
                Assert.Equal(100m, (decimal)row["AMOUNT"]);
                Assert.Equal(11.4m, (decimal)row["AVR_PRICE"]);
                Assert.Equal(1140m, (decimal)row["SumAc"]);
                Assert.True(Previewed(() => T.Call(f, "Print")));
            }
        }

        [Fact]
        public void MovingRawMaterialByName_ListsTheDocumentsOfThePeriod_AndSavesRunningTotals()
        {
            int store = NewStore();
            string supplierName = T.Unique("Мелькомбинат");
            int supplier = NewSupplier(supplierName);
            int flour = NewItem("Мука ржаная", 21, 2);
            // May: 40 arrive at 8 from the named supplier (320), and 10 are issued on the 10th.
            // The issue of June 1 lies outside the period and must not be listed.
            Doc(store, "2021-05-03", 1, flour, 40, 8m, supplier);
            Doc(store, "2021-05-10", 4, flour, 10, null);
            Doc(store, "2021-06-01", 4, flour, 5, null);
            var f = new Pririrex.Accounts.repMovingRawMaterialByName();
            f.Show();
            T.Get<DateTimePicker>(f, "dtpStartDate").Value = new DateTime(2021, 5, 1);
            T.Get<DateTimePicker>(f, "dtpEndDate").Value = new DateTime(2021, 5, 31);

            // The report is built by the create button's handler, and the window it shows is
            // closed by Previewed before the tables are read.
            Assert.True(Previewed(() => T.Click(f, "bCreate_Click")));
            var ds = T.Get<WareHouse.Reports.dsReportData>(f, "dsR");
            var moves = ds.tbGoodsTotals.Rows.Cast<DataRow>().Where(r => (int)r["PNTASKEY"] == flour).ToList();
            // The arrival row is expected before the issue row, with TYPE_DOC 1 and then 2.
            Assert.Equal(new[] { 1, 2 }, moves.Select(r => (int)r["TYPE_DOC"]));
            Assert.Equal(320m, (decimal)moves[0]["GOODS_SUM"]);
            Assert.Equal(supplierName, ds.tbEnterprise.Rows.Cast<DataRow>().Single(r => (int)r["ID_ENTERPRISE"] == supplier)["ENTERPRISE"]);
            Assert.Equal("Мука", ds.tbGroups.Rows.Cast<DataRow>().Single(r => (int)r["CODE_GR"] == 21)["NAME_GR"]);
            // Two running-total rows are expected for the store. The later one, by end date, holds
            // the 40 that arrived and the 10 that left.
            DataTable saved = T.Table("SELECT ARRIVED_AMOUNT, LEFT_AMOUNT FROM tbMovingTotals WHERE CODE_WAREHOUSE = @p0 ORDER BY END_DATE", store);
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(40d, (double)saved.Rows[1]["ARRIVED_AMOUNT"]);
            Assert.Equal(10d, (double)saved.Rows[1]["LEFT_AMOUNT"]);
            f.Close();
        }

        [Fact]
        public void WeightedPrice_ClosingAMonth_SavesPricesAndTotals_AndPrintsTheRegister()
        {
            int store = NewStore();
            int flour = Flour(store, 5);
            using (Form host = Host())
            {
                // Closes May. The final price 11.40 and remains of 100 come from the trace in
                // Flour.
                var f = ClosedMonth(host, 5);

                DataRow row = Row(T.Get<DataTable>(f, "tbGoods"), "PNTASKEY", flour);
                Assert.Equal(11.4m, (decimal)row["CENA"]);
                Assert.Equal(100m, (decimal)row["OSTATOK"]);
                // The saved price is keyed by the date of the last movement, May 20, when the
                // return brought the price to 11.40.
                Assert.Equal(11.4m, (decimal)T.Scalar("SELECT PRICE FROM ItemPrice WHERE CODE_WAREHOUSE = @p0 AND DATE_PRICE = @p1", store, new DateTime(2021, 5, 20)));
                // The price is read as a double here, so it is compared to six decimal places and
                // not exactly.
                Assert.Equal(11.4, (double)T.Scalar("SELECT WeightAveragePrice FROM AccountingOfGoods WHERE CODE_WAREHOUSE = @p0", store), 6);
                DataTable totals = T.Table("SELECT ARRIVED_AMOUNT, LEFT_AMOUNT, REMAINS FROM tbCalculatedTotals WHERE CODE_WAREHOUSE = @p0", store);
                // Totals of the month: arrivals 100 + 50 + 30 = 180, disposals 60 + 20 = 80,
                // remains 180 - 80 = 100.
                Assert.Equal(new[] { 180m, 80m, 100m }, totals.Rows[0].ItemArray.Cast<decimal>());

                Assert.True(Previewed(() => T.Click(f, "bPrint_Click")));
                DataRow printed = Row(T.Get<DataSet>(f, "dsPrint").Tables["tbGoods"], "PNTASKEY", flour);
                // The printed total is the remains times the price, 100 x 11.40 = 1140.
                Assert.Equal(1140m, (decimal)printed["TOTAL"]);
            }
        }

        [Fact]
        public void WeightedPrice_StockSoldOutThenBoughtAgain_TheRowsAfterAreStillCounted()
        {
            int store = NewStore();
            int salt = NewItem("Соль", 21, 1);
            // Ten arrive at 10 and all ten go back at 10, which leaves 0. A new arrival of 10 at
            // 12 must then give price 12 and remains 10, not a result thrown off by the zero stock
            // before it.
            Doc(store, "2021-09-01", 1, salt, 10, 10m);
            Doc(store, "2021-09-05", 5, salt, 10, 10m);
            Doc(store, "2021-09-10", 1, salt, 10, 12m);
            using (Form host = Host())
            {
                var f = ClosedMonth(host, 9);

                DataRow row = Row(T.Get<DataTable>(f, "tbGoods"), "PNTASKEY", salt);
                Assert.Equal(12m, (decimal)row["CENA"]);
                Assert.Equal(10m, (decimal)row["OSTATOK"]);
            }
        }

        [Fact]
        public void AveragePriceRegister_OfTheStore_ForThePeriod()
        {
            int store = NewStore();
            int flour = Flour(store, 6);
            var s = getSettings.GetInstance();
            using (Form host = Host())
            {
                // The register is given its period, connection, enterprise, store, production
                // type, the groups file and a mode of 1 explicitly, not only through the settings.
                var f = Child(host, new Storeroom.fGoodsAvrPriceReport(new DateTime(2021, 6, 1), new DateTime(2021, 6, 30),
                    s.ConStr, s.Enterprise, store, s.ManufactureType, "Syrie.xml", 1));
                Assert.Equal("Реестр средневзвешенных цен", f.Text);
                Assert.True(Previewed(() => T.Call(f, "listAllArrivedGoodsReport")));

                DataSet ds = T.Get<DataSet>(f, "dsPrint");
                DataRow row = Row(ds.Tables["tbGoods"], "PNTASKEY", flour);
                Assert.Equal(11.4m, (decimal)row["CENO"]);
                Assert.Equal(100m, (decimal)row["KOLF"]);
                // Flour is expected to appear exactly once in the list of arrived goods, even
                // though it arrived three times in June.
                Assert.Single(ds.Tables["listGoodsArrivedAvrPrise"].Rows.Cast<DataRow>().Where(r => (int)r["pnt_as_key"] == flour));
            }
        }

        [Fact]
        public void TurnoverBalanceSheet_OfAPeriod_ValuedAtTheAveragePrices()
        {
            int store = NewStore();
            int flour = Flour(store, 7);
            // Grade 251 is inserted only when missing, so repeated runs against the same database
            // do not collide on the key.
            T.Scalar("INSERT INTO MainDataBase.dbo.tbSort (IdSort, NameSort) SELECT 251, 'высший' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbSort WHERE IdSort = 251)");
            // The grade and moisture set here should show up once in the printed name. The
            // expected text writes the moisture as 14,5, with a decimal comma.
            T.Scalar("UPDATE MainDataBase.dbo.SprTovar SET IdSort = 251, Vlajn = 14.5 WHERE PNT = @p0", flour);
            // The sheet prints the groups chosen for the production type in Syrie.xml.
            WithGroups("<Group xmlns=\"21\" />", () =>
            {
                // The period dialog is answered before the menu is clicked, because clicking the
                // menu item opens it and the handler must already be in place.
                T.WhenShown("SelectPeriodForm", p =>
                {
                    ((RadioButton)T.Find(p, "rbInterval")).PerformClick();
                    ((DateTimePicker)T.Find(p, "dtpDateBegin")).Value = new DateTime(2021, 7, 15);
                    ((DateTimePicker)T.Find(p, "dtpDateEnd")).Value = new DateTime(2021, 7, 31);
                    ((Button)T.Find(p, "btnOK")).PerformClick();
                });
                // The sheet is reached through the main window's menu, found by its text. The main
                // window is closed once the report data is captured.
                var main = new _Main();
                main.Show();
                var ds = (WareHouse.Reports.dsReportData)Reported(() => MenuItem(main.Menu, "Оборотная ведомость").PerformClick());
                main.Close();

                DataRow row = Row(ds.tbGoods, "PNTASKEY", flour);
                // The name bears its grade and moisture once.
                Assert.Equal(T.Scalar("SELECT NameT FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", flour) + "  высший  14,5", row["NAMET"]);
                // The opening price on July 15 is 11, since the documents of the 1st, 5th and 10th
                // leave 90 worth 990. The closing price is 11.40.
                Assert.Equal(11m, (decimal)row["CENA"]);
                Assert.Equal(11.4m, (decimal)row["CENA_END"]);
                // Opening 90 worth 990, in 30 for 450, out 20 for 300; closing 100 x 11.40.
                Assert.Equal(new[] { 90m, 990m, 30m, 450m, 20m, 300m },
                    new[] { "COL2", "COL3", "COL4", "COL5", "COL6", "COL7" }.Select(c => (decimal)row[c]));
                Assert.Equal("Мука", ds.tbGroups.Rows[0]["NAME_GR"]);
                // The heading: the period, the production type and the store.
                object enterprise = T.Scalar("SELECT namePredpr FROM MainDataBase.dbo.tbPredpr WHERE IdPredpr = @p0", getSettings.GetInstance().Enterprise);
                DataRow param = ds.tbReportParam.Rows.Cast<DataRow>().Single();
                // The heading row must carry exactly the dates chosen in the period dialog.
                Assert.Equal(new DateTime(2021, 7, 15), param["startDate"]);
                Assert.Equal(new DateTime(2021, 7, 31), param["endDate"]);
                Assert.Equal(Convert.ToString(enterprise), Convert.ToString(param["enterprise"]));
                Assert.Equal(T.Scalar("SELECT namePredprShort FROM MainDataBase.dbo.tbPredpr WHERE IdPredpr = @p0", store), param["wareHouse"]);
            });
        }

        // The weighted average over the arrivals and disposals of a period: only what carries money (from and
        // back to the supplier) changes the price, issues to production only the quantity; the next month
        // goes on from the price and remains saved when the month was closed.
        [Fact]
        public void WeightedAverage_OverArrivalsAndDisposals_AndOnFromTheClosedMonth()
        {
            int store = NewStore();
            int flour = Flour(store, 8);
            // The procedure name and true are passed to the calculation, which here both returns
            // the month's table and writes the ItemPrice rows checked below.
            var close = new WareHouse.CalcAvrPrice.calcWeightAvrPrise("dbo.[countWeightedAveragePrice]", true);
            close.StartDate = new DateTime(2021, 8, 1);
            close.EndDate = new DateTime(2021, 8, 31);
            DataRow august = Row(close.startCalc(), "PNTASKEY", flour);
            Assert.Equal(11.4m, (decimal)august["CENA"]);
            Assert.Equal(100m, (decimal)august["OSTATOK"]);
            DataTable saved = T.Table("SELECT DATE_PRICE, PRICE, REMAINS FROM ItemPrice WHERE CODE_WAREHOUSE = @p0 ORDER BY DATE_PRICE", store);
            // One saved price per document, in date order: 10 after the first arrival, 11 after
            // the second, 11 after the issue (only the quantity changes), 12 after the third
            // arrival, and 11.40 after the return.
            Assert.Equal(new[] { 10m, 11m, 11m, 12m, 11.4m }, saved.Rows.Cast<DataRow>().Select(r => (decimal)r["PRICE"]));
            Assert.Equal(new[] { 100m, 150m, 90m, 120m, 100m }, saved.Rows.Cast<DataRow>().Select(r => (decimal)r["REMAINS"]));

            // September: +50 x 12 on the saved 100 x 11.40 gives 1740 / 150 = 11.60.
            Doc(store, "2021-09-02", 1, flour, 50, 12m);
            var goods = new WareHouse.DataSets.dsRemains().tbGoods;
            // The September calculation is expected to start from the closed August row, 100 at
            // 11.40. So 1140 + 50 x 12 = 1740, and 1740 / 150 = 11.60.
            new WareHouse.CalcAvrPrice.CalcAvrPriseForReport(new DateTime(2021, 9, 30), 0).startCalc(goods);
            // The row is expected to keep the date of the last saved price, August 20, not the
            // date of the September arrival.
            Assert.Equal(new DateTime(2021, 8, 20), (DateTime)Row(goods, "PNT_AS_KEY", flour)["DATE"]);
            Assert.Equal(11.6m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AVR_PRICE"]);
            Assert.Equal(150m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AMOUNT"]);
        }

        // Remains at a date count the documents up to the end of that day; accounting remains only those
        // entered in a report of the store; goods with nothing left are not listed.
        [Fact]
        public void RemainsAtADate_OperationalAndAccounting()
        {
            int store = NewStore();
            int flour = NewItem("Мука", 21, 1);
            int fat = NewItem("Маргарин", 8, 1);
            // Only the first arrival and the issue of the 5th are marked as entered in a report,
            // so the accounting remains see just 100 - 30.
            Doc(store, "2021-10-01", 1, flour, 100, 10m, accounted: true);
            Doc(store, "2021-10-05", 1, flour, 50, 16m);
            Doc(store, "2021-10-05", 4, flour, 30, null, accounted: true);
            Doc(store, "2021-10-06", 4, flour, 20, null);
            Doc(store, "2021-10-02", 1, fat, 5, 50m);
            Doc(store, "2021-10-04", 4, fat, 5, null);

            var goods = new WareHouse.DataSets.dsRemains().tbGoods;
            // Mode 0 on October 5 counts every document dated up to that day: flour 100 + 50 - 30
            // = 120 at (1000 + 800) / 150 = 12, and the issue of the 6th is excluded. Margarine
            // goes in 5 and out 5, leaves 0, and is dropped.
            new WareHouse.CalcAvrPrice.CalcAvrPriseForReport(new DateTime(2021, 10, 5), 0).startCalc(goods);
            Assert.Equal(120m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AMOUNT"]);
            Assert.Equal(12m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AVR_PRICE"]);
            Assert.DoesNotContain(goods.Rows.Cast<DataRow>(), r => (int)r["PNT_AS_KEY"] == fat);

            // The same table is filled again. Row's Single check means the flour must appear once,
            // not twice. Mode 1 counts only the accounted documents: 100 - 30 = 70 at 10.
            new WareHouse.CalcAvrPrice.CalcAvrPriseForReport(new DateTime(2021, 10, 31), 1).startCalc(goods);
            Assert.Equal(70m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AMOUNT"]);
            Assert.Equal(10m, (decimal)Row(goods, "PNT_AS_KEY", flour)["AVR_PRICE"]);
        }

        // The inventory: the counted quantity against the books gives a surplus (+) or a shortage (−), in
        // quantity and at the average price.
        [Fact]
        public void Inventory_SurplusAndShortage()
        {
            int store = NewStore();
            int flour = Flour(store, 11);
            int box = NewItem("Ящик картонный", 93, 0);
            Doc(store, "2021-11-02", 1, box, 10, 2m);
            using (Form host = Host())
            {
                var f = Child(host, new Pririrex.Accounts.Inventory(getSettings.GetInstance().ConStr));
                T.Get<DateTimePicker>(f, "dtpDate").Value = new DateTime(2021, 11, 30);
                Application.DoEvents();
                GridEX grid = T.Get<GridEX>(f, "grid");

                // Selects the grid row of a good by its key, sets the counted quantity, calls the
                // cell-edited handler directly so its recalculation runs, and then commits the
                // grid values into the bound row.
                Action<int, decimal> count = (pnt, counted) =>
                {
                    grid.Row = Enumerable.Range(0, grid.RowCount).Single(i => Convert.ToInt32(((DataRowView)grid.GetRow(i).DataRow)["PNT_AS_KEY"]) == pnt);
                    grid.SetValue("OstatokF", counted);
                    T.Call(f, "grid_CellEdited", grid, new ColumnActionEventArgs(grid.RootTable.Columns["OstatokF"]));
                    grid.UpdateData();
                };
                // The flour books show 100 at 11.40. Counting 97 gives a shortage of -3, a counted
                // value of 97 x 11.40 = 1105.8 and a difference of -3 x 11.40 = -34.2.
                count(flour, 97m);
                // The boxes book 10 at 2. Counting 12 gives a surplus of 2, a counted value of 24
                // and a difference of 4.
                count(box, 12m);

                DataTable goods = T.Get<DataSet>(f, "dataRemains").Tables["tbGoods"];
                DataRow shortage = Row(goods, "PNT_AS_KEY", flour), surplus = Row(goods, "PNT_AS_KEY", box);
                Assert.Equal(new[] { -3m, 1105.8m, -34.2m }, new[] { "DeficitSurplus", "SumF", "Sum" }.Select(c => (decimal)shortage[c]));
                Assert.Equal(new[] { 2m, 24m, 4m }, new[] { "DeficitSurplus", "SumF", "Sum" }.Select(c => (decimal)surplus[c]));
            }
        }
    }
}
