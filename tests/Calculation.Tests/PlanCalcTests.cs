/*
 * Drives the planned-costing windows, the formula editor and the retail-price register against a
 * live database and checks what they save. CostingData switches _Common.IdEnterprise to a random
 * enterprise for one test, inserts shared reference rows only when they are absent, and offers
 * inserts for products, raw materials, recipes, items, formulas and costings; Dispose puts the old
 * enterprise back. Each test builds its data and opens a form. It invokes the form's private
 * handlers through TestSupport.Call, answers message boxes through TestSupport.Answer, and
 * registers TestSupport.WhenVisible handlers before the call that opens a dialog. Finally it reads
 * the tables back with SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Calculation;
using FactRecipe;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using Xunit;

namespace Calculation.Tests
{
    // What the costing jobs (planned and actual) work on, entered as the other jobs enter it: a production
    // type of its own (so its formulas, which every costing of the type copies, stay apart from other
    // tests'), products, raw materials priced in the catalogue, recipes, costing items and formulas.
    internal sealed class CostingData : IDisposable
    {
        /// <summary>
        /// Enterprise id in force before the constructor switched it; Dispose writes it back so
        /// later code sees the old value.
        /// </summary>
        readonly int was;
        /// <summary>
        /// Random enterprise from 100000 to 899999: the hash modulo 800000 lies in -799999..799999
        /// and its absolute value in 0..799999, so a hash of -1234567 gives -434567, then 534567.
        /// Products, recipes and formulas entered below carry it, so tests sharing the database see
        /// only their own formulas unless two draws collide.
        /// </summary>
        public readonly int Ent;

        public CostingData()
        {
            // Init runs first because everything after it goes through TestSupport and _Common.
            TestSupport.Init();
            // Saved before Ent is assigned to _Common.IdEnterprise, or Dispose would restore the
            // random id.
            was = _Common.IdEnterprise;
            Ent = 100000 + Math.Abs(Guid.NewGuid().GetHashCode() % 800000);
            _Common.IdEnterprise = Ent;
            // Each reference row is inserted only when its key is missing, so the constructor can
            // run for every test against the same database; unit 1441 is written by Product and
            // Raw, sort 241 by Product.
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.SprEdIz (EdIzID, EdIz) SELECT 1441, 'шт' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = 1441)");
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbSort (IdSort, NameSort) SELECT 241, 'в/с' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbSort WHERE IdSort = 241)");
            // The enterprise name the costing reads when it is not entered by hand.
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, NamePredpr) SELECT 9341, 'Хлебозавод' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbPredpr WHERE IdPredpr = 9341)");
            // Settings row for enterprise 9341, added the same way as its name row above.
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbNastrPredpr (IdPredpr) SELECT 9341 WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbNastrPredpr WHERE IdPredpr = 9341)");
        }

        public void Dispose() { _Common.IdEnterprise = was; }


        public static int Id(string sql, params object[] args)
        {
            return Convert.ToInt32(TestSupport.Scalar(sql + "; SELECT @@IDENTITY", args));
        }

        // A product of this production type.
        public int Product(string name, double fasov = 0.7, double nds = 20)
        {
            // Catalogue row with unit 1441 and sort 241, then the tbProd row that puts it under
            // Ent; the NDS default of 20 is what the planned costing later shows.
            int pnt = Id("INSERT INTO MainDataBase.dbo.SprTovar (NameT, EdIzID, IdSort, Fasov, NDS, Sertif, Jirn, Vlajn) VALUES (@p0, 1441, 241, @p1, @p2, 'СТБ 1009-96', 1.5, 40)", name, fasov, nds);
            TestSupport.Scalar("INSERT INTO Technolog.dbo.tbProd (PNT, IdEnterprise) VALUES (@p0, @p1)", pnt, Ent);
            return pnt;
        }

        // A raw material of the sign prizn ("1" main, "2" additional) at its catalogue price.
        public static int Raw(string prizn, double cenO)
        {
            // Not tied to Ent: raw materials go into the shared catalogue under group 21 with a
            // unique name, and prizn is written as PriznSyria.
            return Id("INSERT INTO MainDataBase.dbo.SprTovar (NameT, EdIzID, CenO, PriznSyria, KodGr) VALUES (@p0, 1441, @p1, @p2, 21)", TestSupport.Unique("Сырьё"), cenO, prizn);
        }

        // A production recipe of the product dated today: lines of (raw material, quantity, IdPriznSyria).
        public int Recipe(int pnt, params object[] lines)
        {
            // Norm-recipe caption for Ent with output 98, then a fact-recipe caption on it, both
            // dated today.
            int idNorm = Id("INSERT INTO tbNormRecCaption (IdEnterprise, NumDoc, PNT, DateDoc, NormVyhoda, IdEdRasch, Fasov) VALUES (@p0, 1, @p1, @p2, 98, 0, 0.7)", Ent, pnt, DateTime.Today);
            int idFact = Id("INSERT INTO tbFactRecCaption (IdNormRec, DateDoc, Vyhod) VALUES (@p0, @p1, 98)", idNorm, DateTime.Today);
            // lines is read as flat triples, so its length must be a multiple of three: (flour,
            // 400.0, 1, yeast, 10.0, 2) gives two lines, and with no arguments the recipe has no
            // lines at all.
            for (int i = 0; i < lines.Length; i += 3)
                TestSupport.Scalar("INSERT INTO tbFactRecString (IdFactRec, PNT, Rash, Data, IdPriznSyria) VALUES (@p0, @p1, @p2, 0, @p3)", idFact, lines[i], lines[i + 1], lines[i + 2]);
            // The fact-recipe key is what costings refer to as IdFactRec.
            return idFact;
        }

        /// <summary>
        /// Costing item with the given name; its key goes into formulas as IdStatPlan.
        /// </summary>
        public static int Item(string name)
        {
            return Id("INSERT INTO tbStatPlan (NameStatPlan) VALUES (@p0)", name);
        }

        // Planned-costing formulas of this type, in this order: (formula, rounding mode) pairs, each of a new item.
        public int[] PlanFormulas(params object[] formulaMode)
        {
            // One formula per (formula, mode) pair, any odd trailing argument being ignored:
            // twelve arguments give six formulas.
            int[] ids = new int[formulaMode.Length / 2];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = Id("INSERT INTO tbFormRaschPlanCalc (IdEnterprise, IdStatPlan, Formula, IdOkrugl, UchInDoc) VALUES (@p0, @p1, @p2, @p3, true)",
                    Ent, Item(TestSupport.Unique("Статья")), formulaMode[2 * i], formulaMode[2 * i + 1]);
            return ids;
        }

        /// <summary>
        /// Costing row for the fact recipe on the given date with OS and DS as given and OSF, DSF
        /// and GP at zero; no item results are written.
        /// </summary>
        public static int PlanCosting(int idFactRec, DateTime date, double os = 0, double ds = 0)
        {
            return Id("INSERT INTO tbRaschPlanCalc (IdFactRec, DatePlanCalc, OS, DS, OSF, DSF, GP) VALUES (@p0, @p1, @p2, @p3, 0, 0, 0)", idFactRec, date, os, ds);
        }

        public static int Row(GridEX grid, string key, object value)
        {
            // A missing row (-1) becomes an exception naming the value, so the test fails here
            // rather than on a later MoveTo(-1).
            int i = TestSupport.RowOf(grid, key, value);
            if (i < 0) throw new ArgumentException("no row " + value);
            return i;
        }

        public static double?[] Results(string sql, object id)
        {
            // First column of every row, DBNull kept as null and numbers rounded to six places, so
            // binary noise in a stored float still compares equal to the literal expected.
            DataTable t = TestSupport.Table(sql, id);
            var r = new double?[t.Rows.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = t.Rows[i][0] == DBNull.Value ? (double?)null : Math.Round(Convert.ToDouble(t.Rows[i][0]), 6);
            return r;
        }
    }

    // The planned-costing formulas (FormRaschPlanCalc), the planned costing (CalcPlanItemsForm
    // with DataPlanCalcForm computing each item through the script control) and the retail-price
    // register (ReestrRoznCen).
    public class PlanCalcTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test gets its own enterprise and gives it
        /// back through Dispose below.
        /// </summary>
        readonly CostingData db = new CostingData();

        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// Result of each item of one costing in formula-insertion order; the percent test swaps
        /// d.Result for d.Data to read the entered values in the same order.
        /// </summary>
        const string Results = "SELECT d.Result FROM tbDataPlanCalc d JOIN tbFormRaschPlanCalc f ON f.IdFormula = d.IdFormula WHERE d.IdRaschPlanCalc = @p0 ORDER BY f.IdFormula";

        [Fact]
        public void Formulas_AddEditDelete_AFormulaWithoutItsItemIsNotSaved()
        {
            // Two items not yet used by any formula of the fresh enterprise.
            int a = CostingData.Item(TestSupport.Unique("Сырьё и материалы")), b = CostingData.Item(TestSupport.Unique("Прибыль"));
            var f = new FormRaschPlanCalc(false);
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            // First formula: item a, rounding mode 6, counted in the document; UpdateData commits
            // the row before the second is added.
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue("IdStatPlan", a);
            grid.SetValue("Formula", "$OS+$DS");
            grid.SetValue("IdOkrugl", 6);
            grid.SetValue("UchInDoc", true);
            grid.UpdateData();
            // The second formula is saved without IdOkrugl or UchInDoc being set, and the
            // assertions below expect 0 and false for them.
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue("IdStatPlan", b);
            grid.SetValue("Formula", "%$C01");
            grid.SetValue("Reestr", true);
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            const string saved = "SELECT IdStatPlan, Formula, IdOkrugl, UchInDoc, Reestr FROM tbFormRaschPlanCalc WHERE IdEnterprise = @p0 ORDER BY IdFormula";
            DataTable t = TestSupport.Table(saved, db.Ent);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(new object[] { a, "$OS+$DS", 6, true, false }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { b, "%$C01", 0, false, true }, t.Rows[1].ItemArray);

            // Editing the saved row of a and saving again updates that row instead of adding one.
            grid.MoveTo(CostingData.Row(grid, "IdStatPlan", a));
            grid.SetValue("Formula", "($OS+$DS)*1.2");
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal("($OS+$DS)*1.2", TestSupport.Table(saved, db.Ent).Rows[0]["Formula"]);

            grid.MoveTo(CostingData.Row(grid, "IdStatPlan", b));
            // The Yes answer confirms the delete; b's formula goes and a's stays.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            Assert.Equal(1, TestSupport.Table(saved, db.Ent).Rows.Count);

            // A formula with no item: saving reports the message once and writes nothing, so one
            // row remains.
            using (var box = TestSupport.Answer("OK"))
            {
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                grid.SetValue("Formula", "$C01*2");
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Single(box.Said, s => s.Contains("Не выбрана статья калькуляции."));
            }
            Assert.Equal(1, TestSupport.Table(saved, db.Ent).Rows.Count);
            f.Dispose();
        }

        [Fact]
        public void PlannedCosting_AddForARecipe_Calculate_Copy_Delete()
        {
            string bread = TestSupport.Unique("Хлеб пшеничный");
            // Flour at 0.5 is main raw material (sign 1), yeast at 2.5 additional (sign 2).
            int flour = CostingData.Raw("1", 0.5), yeast = CostingData.Raw("2", 2.5);
            // Recipe lines of 400 flour and 10 yeast, so OS = 400 × 0.5 = 200 and DS = 10 × 2.5 =
            // 25.
            int idFact = db.Recipe(db.Product(bread), flour, 400.0, 1, yeast, 10.0, 2);
            // $Cnn names the nn-th formula in this order: C01 = OS+DS, C02 empty so its value is
            // typed in, C03 a percent of C01, C04 the sum rounded with mode 9, C05 VAT on C04 from
            // the product's NDS, C06 the total with mode 0.
            db.PlanFormulas("$OS+$DS", 6, "", 6, "%$C01", 6, "$C01+$C02+$C03", 9, "$C04*$NDS/100", 6, "$C04+$C05", 0);
            var f = new CalcPlanItemsForm(false, true);
            // The period is today only; the copy checked below is dated today as well.
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = DateTime.Today;
            f.Show();
            var gm = TestSupport.Get<GridEX>(f, "gridMaster");
            var printed = new System.Collections.Generic.List<string>();

            // Handler for the recipe picker, registered before RecipeNewItem opens it: it moves to
            // this test's recipe and confirms the choice.
            TestSupport.WhenVisible("FactRecipeForm", p =>
            {
                var pg = TestSupport.Get<GridEX>(p, "gridMaster");
                pg.MoveTo(CostingData.Row(pg, "IdFactRec", idFact));
                TestSupport.Call(p, "RecipeSelectItem_LinkClicked", null, null);
            });
            TestSupport.Call(f, "RecipeNewItem_LinkClicked", null, null);
            // The new costing becomes the current master row.
            int id = Convert.ToInt32(gm.GetValue("IdRaschPlanCalc"));
            Assert.Equal(20m, Convert.ToDecimal(gm.GetValue("NDS")));
            Assert.Equal(idFact, Convert.ToInt32(TestSupport.Scalar("SELECT IdFactRec FROM tbRaschPlanCalc WHERE IdRaschPlanCalc = @p0", id)));
            // Status-bar sums of the current costing, 200 main, 25 additional and 225 in all, with
            // a comma as decimal separator.
            Assert.Equal("Всего основного сырья: 200,00", TestSupport.Get<StatusBarPanel>(f, "sbp1").Text);
            Assert.Equal("Всего дополнительного сырья: 25,00", TestSupport.Get<StatusBarPanel>(f, "sbp2").Text);
            Assert.Equal("Итого: 225,00", TestSupport.Get<StatusBarPanel>(f, "sbp3").Text);

            // In the costing window row 1, the empty formula, gets 12.5 and row 2, the percent
            // formula, gets 15; the cursor then returns to row 0, leaving the edited row before
            // calculating.
            TestSupport.WhenVisible("DataPlanCalcForm", d =>
            {
                var g = TestSupport.Get<GridEX>(d, "grid");
                g.MoveTo(1);
                g.SetValue("Data", 12.5);
                g.MoveTo(2);
                g.SetValue("Data", 15.0);
                g.MoveTo(0);
                TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
                // The print preview is caught before PrintItem opens it; the text of every section
                // of every band of each element of report is collected, then the preview is
                // closed.
                TestSupport.WhenVisible("SimpleReport", r =>
                {
                    printed = ((IXTEREN.WareHouse.Common.SimpleReport)r).report.SelectMany(p => p.Bands).SelectMany(b => b.Sections).Select(s => s.Text).ToList();
                    r.Close();
                });
                TestSupport.Call(d, "PrintItem_LinkClicked", null, null);
                d.Close();
            });
            // Opens the costing window for the current costing; the handler above fills it, prints
            // and closes it.
            TestSupport.Call(f, "RecipeCalcItem_LinkClicked", null, null);
            // The preview of "Печать" shows the computed items.
            Assert.Contains(printed, t => t != null && t.EndsWith(". Итого сырья"));
            Assert.Contains("225,00", printed);
            Assert.Contains("324,00", printed);
            // 225; 12.5 entered; 15 % of 225; 271.25 to tens; its VAT 20 %; and the sum.
            Assert.Equal(new double?[] { 225, 12.5, 33.75, 270, 54, 324 }, CostingData.Results(Results, id));
            // The costing's OS stays the recipe's 200.
            Assert.Equal(200.0, Convert.ToDouble(TestSupport.Scalar("SELECT OS FROM tbRaschPlanCalc WHERE IdRaschPlanCalc = @p0", id)));

            // F9 on the master grid copies the current costing and makes the copy current.
            TestSupport.Call(f, "gridMaster_KeyDown", gm, new KeyEventArgs(Keys.F9));
            int copy = Convert.ToInt32(gm.GetValue("IdRaschPlanCalc"));
            Assert.NotEqual(id, copy);
            DataRow c = TestSupport.Table("SELECT IdFactRec, OS, DS, DatePlanCalc FROM tbRaschPlanCalc WHERE IdRaschPlanCalc = @p0", copy).Rows[0];
            // The copy keeps the recipe, OS 200, DS 25 and today's date.
            Assert.Equal(new object[] { idFact, 200.0, 25.0, DateTime.Today }, new object[] { Convert.ToInt32(c[0]), Convert.ToDouble(c[1]), Convert.ToDouble(c[2]), Convert.ToDateTime(c[3]) });

            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "gridMaster_KeyDown", gm, new KeyEventArgs(Keys.Delete | Keys.Control));
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbRaschPlanCalc WHERE IdRaschPlanCalc = @p0", copy)));
            Assert.Equal(1, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbRaschPlanCalc WHERE IdRaschPlanCalc = @p0", id)));
            f.Dispose();
        }

        [Fact]
        public void PreliminaryCalculation_CostsTheLinesAtTheEnteredPrice()
        {
            // Flour 260 × 0.5 = 130 main; butter 12 × 9.2 = 110.4 additional.
            int flour = CostingData.Raw("1", 0.5), butter = CostingData.Raw("2", 9.2);
            int idFact = db.Recipe(db.Product(TestSupport.Unique("Батон")), flour, 260.0, 1, butter, 12.0, 2);
            // The costing is inserted directly, not through the form, so the test starts from the
            // list.
            int id = CostingData.PlanCosting(idFact, DateTime.Today);
            var f = new CalcPlanItemsForm(false, true);
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = DateTime.Today;
            f.Show();
            var gm = TestSupport.Get<GridEX>(f, "gridMaster");
            var gd = TestSupport.Get<GridEX>(f, "gridDetail");
            gm.MoveTo(CostingData.Row(gm, "IdRaschPlanCalc", id));
            Assert.Equal("Всего основного сырья: 130,00", TestSupport.Get<StatusBarPanel>(f, "sbp1").Text);

            // Ticking pre-calculation writes the catalogue price 0.5 into the recipe lines' Price.
            TestSupport.Get<CheckBox>(f, "cbPreCalculate").Checked = true;
            Assert.Equal(0.5, Convert.ToDouble(TestSupport.Scalar("SELECT Price FROM tbFactRecString WHERE IdFactRec = @p0 AND PNT = @p1", idFact, flour)));
            gd.MoveTo(CostingData.Row(gd, "PNT", flour));
            // The price 0.55 typed into the detail grid is saved on UpdateData and recosts the
            // sums: 260 × 0.55 = 143 main, and 143 + 110.4 = 253.40 in all.
            gd.SetValue("Price", 0.55);
            gd.UpdateData();
            Assert.Equal(0.55, Convert.ToDouble(TestSupport.Scalar("SELECT Price FROM tbFactRecString WHERE IdFactRec = @p0 AND PNT = @p1", idFact, flour)));
            Assert.Equal("Всего основного сырья: 143,00", TestSupport.Get<StatusBarPanel>(f, "sbp1").Text);
            Assert.Equal("Итого: 253,40", TestSupport.Get<StatusBarPanel>(f, "sbp3").Text);
            f.Dispose();
        }

        // The costing window for a costing of the period, as CalcPlanItemsForm opens it, with the recipe's sums.
        DataPlanCalcForm Open(double os, double ds, out int id)
        {
            // Product and recipe of their own with no lines; the costing of today is opened with a
            // new dsCalcPlanItems.
            id = CostingData.PlanCosting(db.Recipe(db.Product(TestSupport.Unique("Рогалик"))), DateTime.Today);
            var d = new DataPlanCalcForm(id, new dsCalcPlanItems());
            // OS and DS are set on the window before Show, so the formulas see these values; the
            // recipe has no lines to give sums.
            d.OS = os;
            d.DS = ds;
            d.Show();
            return d;
        }

        [Fact]
        public void Formula_IsRoundedInEachMode()
        {
            // Every mode applied to OS = 2567.45678 and three of them to DS = 125: by the expected
            // values mode 0 leaves the value, 1 to 4 round to thousands, hundreds, tens and units,
            // 5 to 8 to one to four decimals, and 9 to tens.
            db.PlanFormulas("$OS", 0, "$OS", 1, "$OS", 2, "$OS", 3, "$OS", 4, "$OS", 5, "$OS", 6, "$OS", 7, "$OS", 8, "$OS", 9,
                "$DS", 1, "$DS", 3, "$DS", 9, "$DS/50", 4);
            int id;
            var d = Open(2567.45678, 125, out id);
            TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
            // Midpoints go to the even neighbour: 125 to tens gives 120 and 125/50 = 2.5 in mode 4
            // gives 2, while 125 to thousands is 0.
            Assert.Equal(new double?[] { 2567.45678, 3000, 2600, 2570, 2567, 2567.5, 2567.46, 2567.457, 2567.4568, 2570,
                0, 120, 120, 2 }, CostingData.Results(Results, id));
            d.Dispose();
        }

        [Fact]
        public void PercentForm_TakesTheEnteredValueAsPercentOfTheFormula()
        {
            // Two percent formulas: the value typed into a row with a % formula is the percentage
            // taken of the expression after %.
            db.PlanFormulas("$OS+$DS", 6, "", 6, "%$C01", 6, "%($C01+$C02)", 4);
            int id;
            var d = Open(382.5, 26.6, out id);
            var g = TestSupport.Get<GridEX>(d, "grid");
            g.MoveTo(1);
            g.SetValue("Data", 12.5);
            g.MoveTo(2);
            g.SetValue("Data", 12.0);
            g.MoveTo(3);
            g.SetValue("Data", 7.5);
            g.MoveTo(0);
            // C01 = 382.5 + 26.6 = 409.1; the percent results are rounded by mode 6 to 49.09 and
            // by mode 4 to 32.
            TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
            // 12 % of 409.1 = 49.092; 7.5 % of 421.6 = 31.62.
            Assert.Equal(new double?[] { 409.1, 12.5, 49.09, 32 }, CostingData.Results(Results, id));
            // Entered values are kept in Data; the first formula had none, so it reads null.
            Assert.Equal(new double?[] { null, 12.5, 12, 7.5 }, CostingData.Results(Results.Replace("d.Result", "d.Data"), id));
            d.Dispose();
        }

        [Fact]
        public void FailingFormula_MarksItsRow_SavesNothing_UntilItIsMended()
        {
            // %$C01 with no entered percent cannot be computed, and $C02*2 depends on it.
            db.PlanFormulas("$OS", 6, "%$C01", 6, "$C02*2", 6);
            int id;
            var d = Open(100, 0, out id);
            var g = TestSupport.Get<GridEX>(d, "grid");
            TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
            // After the failing run only row 0 has a result in the grid, one format condition
            // marks the failure, printing is off and no result reaches the table, not even row 0's
            // 100.
            Assert.Equal(100.0, g.GetRow(0).Cells["Result"].Value);
            Assert.Equal(DBNull.Value, g.GetRow(1).Cells["Result"].Value);
            Assert.Equal(DBNull.Value, g.GetRow(2).Cells["Result"].Value);
            Assert.Single(TestSupport.Get<System.Collections.IList>(g.RootTable.FormatConditions, "conditions"));
            Assert.False(TestSupport.Get<DevExpress.XtraNavBar.NavBarItem>(d, "PrintItem").Enabled);
            Assert.Equal(new double?[] { null, null, null }, CostingData.Results(Results, id));

            // With 10 % entered, C02 = 10 % of 100 = 10 and C03 = 20; the condition goes, printing
            // returns and all three results are saved.
            g.MoveTo(1);
            g.SetValue("Data", 10.0);
            g.MoveTo(0);
            TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
            Assert.Empty(TestSupport.Get<System.Collections.IList>(g.RootTable.FormatConditions, "conditions"));
            Assert.True(TestSupport.Get<DevExpress.XtraNavBar.NavBarItem>(d, "PrintItem").Enabled);
            Assert.Equal(new double?[] { 100, 10, 20 }, CostingData.Results(Results, id));
            d.Dispose();
        }

        [Fact]
        public void RetailPriceRegister_AddProducts_ChangeACosting_DeleteALine_Export_EmptyOnesGoOnClosing()
        {
            string bun = TestSupport.Unique("Булка"), loaf = TestSupport.Unique("Батон");
            int pBun = db.Product(bun), pLoaf = db.Product(loaf);
            // Two formulas, OS with mode 0 and a percent of it; Reestr true makes their items
            // columns of the register, named by item key.
            int[] f1 = db.PlanFormulas("$OS", 0, "%$C01", 0);
            TestSupport.Scalar("UPDATE tbFormRaschPlanCalc SET Reestr = true WHERE IdEnterprise = @p0", db.Ent);
            // Item keys of the two formulas, used as detail-grid column names.
            int[] items = { Convert.ToInt32(TestSupport.Scalar("SELECT IdStatPlan FROM tbFormRaschPlanCalc WHERE IdFormula = @p0", f1[0])),
                Convert.ToInt32(TestSupport.Scalar("SELECT IdStatPlan FROM tbFormRaschPlanCalc WHERE IdFormula = @p0", f1[1])) };
            // The bun has a costing of today, the loaf one of yesterday only.
            int cBun = CostingData.PlanCosting(db.Recipe(pBun), DateTime.Today);
            int cLoaf = CostingData.PlanCosting(db.Recipe(pLoaf), DateTime.Today.AddDays(-1));
            // Results written straight into tbDataPlanCalc, bun 41 and 5, loaf 300 and 45, so no
            // calculation is needed.
            TestSupport.Scalar("INSERT INTO tbDataPlanCalc (IdRaschPlanCalc, IdFormula, Result) VALUES (@p0, @p2, 41), (@p0, @p3, 5), (@p1, @p2, 300), (@p1, @p3, 45)",
                cBun, cLoaf, f1[0], f1[1]);
            // Register number; the saved register is found by it together with enterprise and
            // date.
            int num = new Random().Next(100000, 999999);
            // The production type's product groups are set (none chosen: every product of the type).
            var groups = new System.Xml.XmlDocument();
            // Produce.xml in the working folder gets an empty element named after the enterprise
            // with an underscore and is saved back in place.
            groups.Load("Produce.xml");
            groups.DocumentElement.AppendChild(groups.CreateElement("_" + db.Ent));
            groups.Save("Produce.xml");

            var f = new ReestrRoznCen(false, true);
            // Registers are listed from yesterday to today, while costings are looked up only for
            // today, which is why the loaf gets none.
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = DateTime.Today.AddDays(-1);
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateBeginCalc").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateEndCalc").Value = DateTime.Today;
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            var gd = TestSupport.Get<GridEX>(f, "gridDetail");
            grid.Focus();
            // tbAdd acts on the focused grid: with the caption grid focused it adds a register,
            // and Return on its KeyUp saves it.
            TestSupport.PressTool(f, "tbAdd");
            grid.SetValue("NumReestr", num);
            TestSupport.Call(f, "grid_KeyUp", grid, new KeyEventArgs(Keys.Return));
            int reg = Convert.ToInt32(TestSupport.Scalar("SELECT IdReestrCenRoz FROM tbReestrCenRozCaption WHERE NumReestr = @p0 AND IdEnterprise = @p1 AND DateReestr = @p2", num, db.Ent, DateTime.Today));

            // Any box raised while adding lines is answered OK; the product picker's handler ticks
            // both products and confirms, and tbAdd runs with the detail grid focused so lines are
            // added.
            using (TestSupport.Answer("OK"))
            {
                TestSupport.WhenVisible("ProductionForm", p =>
                {
                    var pg = TestSupport.Get<GridEX>(p, "grid");
                    pg.GetRow(CostingData.Row(pg, "PNT", pBun)).Cells["Selector"].Value = true;
                    pg.GetRow(CostingData.Row(pg, "PNT", pLoaf)).Cells["Selector"].Value = true;
                    TestSupport.Call(p, "SelectItem_LinkClicked", null, null);
                });
                gd.Focus();
                TestSupport.PressTool(f, "tbAdd");
            }
            const string lines = "SELECT PNT, IdRaschPlanCalc FROM tbReestrCenRozString WHERE IdReestrCenRoz = @p0 ORDER BY IdReestrCenRozStr";
            DataTable t = TestSupport.Table(lines, reg);
            Assert.Equal(2, t.Rows.Count);
            // The bun line links today's costing; the loaf line has no costing.
            Assert.Equal(cBun, Convert.ToInt32(t.Select("PNT = " + pBun)[0]["IdRaschPlanCalc"]));
            Assert.Equal(DBNull.Value, t.Select("PNT = " + pLoaf)[0]["IdRaschPlanCalc"]);
            // Detail cells show results as text under the item-key column.
            Assert.Equal("41", gd.GetRow(CostingData.Row(gd, "PNT", pBun)).Cells[items[0].ToString()].Value);

            gd.MoveTo(CostingData.Row(gd, "PNT", pLoaf));
            // The DatePlanCalc column button opens the costing picker, where the loaf's costing of
            // yesterday is chosen; Return on KeyUp then saves the line.
            TestSupport.WhenVisible("CalcPlanItemsForm", p =>
            {
                var pg = TestSupport.Get<GridEX>(p, "gridMaster");
                pg.MoveTo(CostingData.Row(pg, "IdRaschPlanCalc", cLoaf));
                TestSupport.Call(p, "RecipeSelectItem_LinkClicked", null, null);
            });
            TestSupport.Call(f, "gridDetail_ColumnButtonClick", gd, new ColumnActionEventArgs(gd.RootTable.Columns["DatePlanCalc"]));
            TestSupport.Call(f, "gridDetail_KeyUp", gd, new KeyEventArgs(Keys.Return));
            Assert.Equal(cLoaf, Convert.ToInt32(TestSupport.Table(lines, reg).Select("PNT = " + pLoaf)[0]["IdRaschPlanCalc"]));
            // The loaf line now shows its second item's 45.
            Assert.Equal("45", gd.GetRow().Cells[items[1].ToString()].Value);

            gd.MoveTo(CostingData.Row(gd, "PNT", pBun));
            gd.Focus();
            // Deleting the focused bun line after Yes leaves one line.
            using (TestSupport.Answer("Yes"))
                TestSupport.PressTool(f, "tbDelete");
            Assert.Equal(1, TestSupport.Table(lines, reg).Rows.Count);

            // tbPrint exports the register; the sheet is found by its title with number and date.
            TestSupport.PressTool(f, "tbPrint");
            var sheet = TestSupport.Sheet("Реестр розничных цен № " + num + " от " + DateTime.Today.ToShortDateString());
            // The loaf row starts with its name and has 300 and 45 in later columns (index above
            // 0); the deleted bun is absent.
            Assert.Contains(sheet, r => r[0].StartsWith(loaf) && Array.IndexOf(r, "300") > 0 && Array.IndexOf(r, "45") > 0);
            Assert.DoesNotContain(sheet, r => r[0].StartsWith(bun));

            grid.Focus();
            // A second, empty register is added and becomes current.
            TestSupport.PressTool(f, "tbAdd");
            int empty = Convert.ToInt32(grid.GetValue("IdReestrCenRoz"));
            Assert.NotEqual(reg, empty);
            // Closing the form removes the register without lines and keeps the one that has a
            // line.
            f.Close();
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbReestrCenRozCaption WHERE IdReestrCenRoz = @p0", empty)));
            Assert.Equal(1, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbReestrCenRozCaption WHERE IdReestrCenRoz = @p0", reg)));
            f.Dispose();
        }
    }
}
