/*
 * Exercises the actual-costing formulas, the actual costings built on a planned one, and the
 * static calculation that fills each value line, all against a test database. The form tests
 * create items and products through CostingData and TestSupport, drive the forms by invoking their
 * private handlers by name, and check what was written with SQL. A handler may open a modal
 * dialog, and it does not return until that dialog closes. Those dialogs are therefore handled by
 * callbacks registered beforehand with WhenVisible or Answer. The last two tests call
 * calcFactCalculation.Calculate directly on tables built in memory, so they need no form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calculation;
using FactRecipe;
using Janus.Windows.GridEX;
using Xunit;

namespace Calculation.Tests
{
    // The actual-costing formulas (FormRaschFactCalc), the actual costing (CalcFactItemsForm with
    // DataFactCalc, "Перерасчёт" and the export) and calcFactCalculation.Calculate they rest on.
    public class FactCalcTests : IDisposable
    {
        /// <summary>
        /// A fresh CostingData for each test, since xUnit builds a new instance of the class per
        /// test and disposes it afterwards; db.Ent is the IdEnterprise the saved formulas are read
        /// under.
        /// </summary>
        readonly CostingData db = new CostingData();

        public void Dispose() { db.Dispose(); }

        // The item column of the formulas, spelled with a Cyrillic "с" as the code's SQL spells it.
        const string IdStatFact = "IdStatFa\u0441t";
        /// <summary>
        /// The assertions read rows by position, so they rely on IdFormula ordering the lines as
        /// they were added.
        /// </summary>
        const string Saved = "SELECT IdStatFa\u0441t, Formula, IdOkrugl, UchInDoc FROM tbFormRaschFaktCalc WHERE IdEnterprise = @p0 ORDER BY IdFormula";

        [Fact]
        public void Formulas_AddEditDelete_ALineWithoutItsItemIsNotSaved()
        {
            int a = CostingData.Item(TestSupport.Unique("Сырьё")), b = CostingData.Item(TestSupport.Unique("Наценка"));
            var f = new FormRaschFactCalc(false);
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            // The first line gets all four fields, and UpdateData commits it before the second
            // line is added.
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue(IdStatFact, a);
            grid.SetValue("Formula", "$OS + $DS");
            grid.SetValue("IdOkrugl", 6);
            grid.SetValue("UchInDoc", true);
            grid.UpdateData();
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            // The second line leaves rounding and UchInDoc unset; the save stores them as 0 and
            // true, as the second row's assertion shows.
            grid.SetValue(IdStatFact, b);
            grid.SetValue("Formula", "%$C01");
            // The line still being edited is saved without an UpdateData call.
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            DataTable t = TestSupport.Table(Saved, db.Ent);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(new object[] { a, "$OS + $DS", 6, true }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { b, "%$C01", 0, true }, t.Rows[1].ItemArray);

            // Editing a saved line and saving again rewrites that line's formula.
            grid.MoveTo(CostingData.Row(grid, IdStatFact, b));
            grid.SetValue("Formula", "%($C01 + $GP)");
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal("%($C01 + $GP)", TestSupport.Table(Saved, db.Ent).Rows[1]["Formula"]);

            grid.MoveTo(CostingData.Row(grid, IdStatFact, a));
            // Answer("Yes") confirms the delete question the handler asks.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            t = TestSupport.Table(Saved, db.Ent);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(b, t.Rows[0][0]);
            // The line after the deleted one is numbered again.
            Assert.Equal(1, Convert.ToInt32(grid.GetRow(CostingData.Row(grid, IdStatFact, b)).Cells["Numbers"].Value));

            // A line with a formula but no item is refused with a message, answered OK. Nothing
            // more is saved: the table still holds the one line.
            using (var box = TestSupport.Answer("OK"))
            {
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                grid.SetValue("Formula", "$C01 * 2");
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Contains(box.Said, s => s.Contains("Не выбрана статья калькуляции."));
            }
            Assert.Equal(1, TestSupport.Table(Saved, db.Ent).Rows.Count);
            f.Dispose();
        }

        /// <summary>
        /// Results of one actual costing in formula order, so they line up with the three lines
        /// inserted below.
        /// </summary>
        const string SavedResults = "SELECT d.Result FROM tbDataFactCalc d JOIN tbFormRaschFaktCalc f ON f.IdFormula = d.IdFormula WHERE d.IdRaschFactCalc = @p0 ORDER BY f.IdFormula";

        [Fact]
        public void ActualCosting_AddForAPlannedOne_Calculate_Export_RecalculateAll_Copy_Delete()
        {
            string bread = TestSupport.Unique("Хлеб ржаной");
            // The planned costing is dated today, matching the DateBegin and DateEnd set below.
            int plan = CostingData.PlanCosting(db.Recipe(db.Product(bread)), DateTime.Today);
            string[] names = { TestSupport.Unique("Сырьё"), TestSupport.Unique("Наценка"), TestSupport.Unique("Цена") };
            // Pairs of formula and rounding mode for the three items: $OS+$DS, a percentage of
            // $C01, and $C01+$C02.
            object[] formulas = { "$OS+$DS", 6, "%$C01", 6, "$C01+$C02", 4 };
            for (int i = 0; i < 3; i++)
                TestSupport.Scalar("INSERT INTO tbFormRaschFaktCalc (IdEnterprise, IdStatFa\u0441t, Formula, IdOkrugl, UchInDoc) VALUES (@p0, @p1, @p2, @p3, true)",
                    db.Ent, CostingData.Item(names[i]), formulas[2 * i], formulas[2 * i + 1]);
            var f = new CalcFactItemsForm(false, true);
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = DateTime.Today;
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");

            // Registered before AddItem, because the add handler opens the planned-costing list
            // modally; this picks the plan made above and selects it.
            TestSupport.WhenVisible("CalcPlanItemsForm", p =>
            {
                var pg = TestSupport.Get<GridEX>(p, "gridMaster");
                pg.MoveTo(CostingData.Row(pg, "IdRaschPlanCalc", plan));
                TestSupport.Call(p, "RecipeSelectItem_LinkClicked", null, null);
            });
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            // The new row's id; the assertion checks it was stored against the chosen plan.
            int id = Convert.ToInt32(grid.GetValue("IdRaschFactCalc"));
            Assert.Equal(plan, Convert.ToInt32(TestSupport.Scalar("SELECT IdRaschPlanCalc FROM tbRaschFactCalc WHERE IdRaschFactCalc = @p0", id)));
            // The figures $OS and $DS read, 1250.5 + 310.25 = 1560.75; ApplyChanges saves them.
            grid.SetValue("OS", 1250.5);
            grid.SetValue("DS", 310.25);
            grid.SetValue("GP", 1000.0);
            TestSupport.Call(f, "ApplyChanges");

            // Opened modally by CalcItem. It enters 5 on the second line, the percentage one, then
            // moves to the first line so the edit is finished before Calculate runs.
            TestSupport.WhenVisible("DataFactCalc", d =>
            {
                var g = TestSupport.Get<GridEX>(d, "grid");
                g.MoveTo(1);
                g.SetValue("Data", 5.0);
                g.MoveTo(0);
                TestSupport.Call(d, "CalculateItem_LinkClicked", null, null);
                d.Close();
            });
            TestSupport.Call(f, "CalcItem_LinkClicked", null, null);
            // 1560.75; 5 % of it; the sum to whole roubles.
            Assert.Equal(new double?[] { 1560.75, 78.04, 1639 }, CostingData.Results(SavedResults, id));

            TestSupport.Call(f, "ExportItem_LinkClicked", null, null);
            var sheet = TestSupport.Sheet(bread);
            Assert.Equal("ФАКТИЧЕСКАЯ КАЛЬКУЛЯЦИЯ", sheet[1][0]);
            Assert.StartsWith(bread, sheet[3][1]);
            Assert.Equal(new[] { " 01. Всего основного сырья", "1250,5", "1250,5" }, Cells(sheet[4]));
            Assert.Equal(new[] { " 03. Итого сырья", "1560,75", "1560,75" }, Cells(sheet[6]));
            Assert.Equal(new[] { " 05. " + names[1], "78,04", "78,04" }, Cells(sheet[8]));
            Assert.Equal(new[] { " 06. " + names[2], "1639", "1639" }, Cells(sheet[9]));

            // Changing OS and recalculating all costings asks one question, answered Yes, and
            // recomputes with the entered percentage kept.
            grid.SetValue("OS", 1500.5);
            TestSupport.Call(f, "ApplyChanges");
            using (var box = TestSupport.Answer("Yes"))
            {
                TestSupport.Call(f, "reCalcItem_LinkClicked", null, null);
                Assert.Single(box.Said);
            }
            // The entered 5 % stays: 1810.75, 90.5375, 1810.75 + 90.54.
            Assert.Equal(new double?[] { 1810.75, 90.54, 1901 }, CostingData.Results(SavedResults, id));

            // The copy becomes the current row; it keeps the plan and the figures, stored in OSF,
            // DSF and GP.
            TestSupport.Call(f, "CopyItem_LinkClicked", null, null);
            int copy = Convert.ToInt32(grid.GetValue("IdRaschFactCalc"));
            Assert.NotEqual(id, copy);
            DataRow c = TestSupport.Table("SELECT IdRaschPlanCalc, OSF, DSF, GP FROM tbRaschFactCalc WHERE IdRaschFactCalc = @p0", copy).Rows[0];
            Assert.Equal(new object[] { plan, 1500.5, 310.25, 1000.0 }, new object[] { Convert.ToInt32(c[0]), Convert.ToDouble(c[1]), Convert.ToDouble(c[2]), Convert.ToDouble(c[3]) });

            // Deleting the current row, the copy, leaves the original in place.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbRaschFactCalc WHERE IdRaschFactCalc = @p0", copy)));
            Assert.Equal(1, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbRaschFactCalc WHERE IdRaschFactCalc = @p0", id)));
            f.Dispose();
        }

        /// <summary>
        /// The first three cells of an exported row, the item label and its two amounts; any later
        /// cells are ignored.
        /// </summary>
        static string[] Cells(string[] row)
        {
            return new[] { row[0], row[1], row[2] };
        }

        // The value lines of a costing as selDataFactCalc gives them: (formula, entered value, rounding mode).
        static dsDataFactCalc.tbDataFactCalcDataTable Lines(params object[] formulaDataMode)
        {
            // Each triple of arguments becomes one row, and a null entered value becomes DBNull,
            // as a database row would hold it.
            var t = new dsDataFactCalc().tbDataFactCalc;
            for (int i = 0; i < formulaDataMode.Length; i += 3)
            {
                DataRow r = t.NewRow();
                // Ids follow the argument position (1, 4, 7, ...): unique but not consecutive.
                r["IdDataFactCalc"] = i + 1;
                r["Formula"] = formulaDataMode[i];
                r["Data"] = formulaDataMode[i + 1] ?? DBNull.Value;
                r["IdOkrugl"] = formulaDataMode[i + 2];
                t.Rows.Add(r);
            }
            return t;
        }

        static double?[] Results(DataTable t)
        {
            var r = new double?[t.Rows.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = t.Rows[i]["Result"] == DBNull.Value ? (double?)null : Math.Round((double)t.Rows[i]["Result"], 6);
            return r;
        }

        [Fact]
        public void Calculate_ComputesEachItemFromTheFiguresAndTheItemsAbove_RoundedByItsMode()
        {
            // Traced: $OS+$DS = 1560.75; 5 % of it is 78.0375, which mode 6 gives as 78.04; the
            // entered 215.37 under mode 4 gives 215; the sum 1853.79 under mode 1 gives 2000.
            // Later lines use that rounded 2000: 6600, and 2000/7 = 285.714..., which modes 3 and
            // 9 give as 290 and mode 8 as 285.7143.
            var t = Lines("$OS+$DS", null, 6, "%$C01", 5.0, 6, "", 215.37, 4, "$C01+$C02+$C03", null, 1, "$C04*3.3", null, 2,
                "$C04/7", null, 3, "$C04/7", null, 9, "$C04/7", null, 8, "$WG*$GP*(1+$NDS/100)", null, 5, "$c01-$C02", null, 0);
            // The first two figures feed $OS and $DS, and the next three give the last-but-one
            // formula 0.5 * 1000 * (1 + 10/100) = 550. The lower-case $c01 is read like $C01:
            // 1560.75 - 78.04 = 1482.71 under mode 0.
            calcFactCalculation.Calculate(t, 1250.5, 310.25, 1000, 0.5, 10, new AxMSScriptControl.AxScriptControl());
            Assert.Equal(new double?[] { 1560.75, 78.04, 215, 2000, 6600, 290, 290, 285.7143, 550, 1482.71 }, Results(t));
            // Only the percentage line and the line with an empty formula are marked open to
            // entry; the formula lines leave AllowEnter empty.
            Assert.Equal(new object[] { DBNull.Value, true, true, DBNull.Value }, new[] { t.Rows[0]["AllowEnter"], t.Rows[1]["AllowEnter"], t.Rows[2]["AllowEnter"], t.Rows[3]["AllowEnter"] });
        }

        [Fact]
        public void Calculate_AFailingFormula_IsReported_AndItAndTheItemsAfterItStayEmpty()
        {
            // The second formula is cut off, so its evaluation fails.
            var t = Lines("$OS", null, 0, "$C01 * (", null, 0, "$C01", null, 0);
            using (var box = TestSupport.Answer("OK"))
            {
                // The failure is shown once. The line before it keeps its result, while the
                // failing line and every line after it keep none.
                calcFactCalculation.Calculate(t, 1250.5, 0, 0, 0, 0, new AxMSScriptControl.AxScriptControl());
                Assert.Single(box.Said);
            }
            Assert.Equal(new double?[] { 1250.5, null, null }, Results(t));
        }
    }
}
