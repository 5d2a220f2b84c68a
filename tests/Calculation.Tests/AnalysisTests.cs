/*
 * Drives the analysis forms against the database. Each test inserts its own costing items with
 * plan and fact formulas, and plan and actual calculations on a random day. It then runs a form
 * and checks what the form saved or exported. The constructor sets the shared calculation unit to
 * 1000, and xUnit builds a new instance per test, so every test starts from that value even after
 * another test sets it to 0. NewItem supplies the formula ids that Calculation links results to,
 * and Prepare and Figures read the exported sheet back as plan, fact and deviation cells per
 * product and row.
 */
using System;
using System.Windows.Forms;
using Analysis;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using Xunit;

namespace Calculation.Tests
{
    // The analysis items (AnalysisItemsForm) and the deviation of the actual from the planned
    // costing per calculation unit (DeviationCalcForm) and for the output (DeviationReleaseForm).
    public class AnalysisTests
    {
        public AnalysisTests()
        {
            TestSupport.Init();
            // The unit the output figures are scaled against, as plan × GP / 1000: for example
            // 1500 × 400 / 1000 = 600. It is static, so each new test instance resets it here.
            _Common.ValueCalcEd = 1000;
            // The unit of measure every test product uses is added only when absent, so repeated
            // runs do not insert it twice.
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.SprEdIz (EdIzID, EdIz) SELECT 1431, 'кг' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = 1431)");
        }


        static int Id(string sql, params object[] args)
        {
            // The insert and SELECT @@IDENTITY run as one batch, so the identity read back is the
            // one this insert made.
            return Convert.ToInt32(TestSupport.Scalar(sql + "; SELECT @@IDENTITY", args));
        }

        // A day of its own for a test's calculations, so that the period holds only them.
        static DateTime Day()
        {
            // A random offset of up to 6999 days from the base date, with the generator seeded
            // from a fresh Guid so that instances created close together do not share a seed.
            return new DateTime(2000, 1, 1).AddDays(new Random(Guid.NewGuid().GetHashCode()).Next(7000));
        }

        /// <summary>
        /// Ids of one costing item: its tbStatPlan row and its plan and fact formula rows.
        /// </summary>
        class Item { public string Name; public int Stat, Plan, Fact; }

        // A costing item with its plan and actual formulas of the current production type; analysed when
        // okrugl (the rounding mode) is given.
        static Item NewItem(string name, int? okrugl)
        {
            int e = _Common.IdEnterprise;
            var it = new Item { Name = name };
            it.Stat = Id("INSERT INTO tbStatPlan (NameStatPlan) VALUES (@p0)", name);
            // The formula rows serve here for their ids; the results the forms read are inserted
            // by Calculation against these ids.
            it.Plan = Id("INSERT INTO tbFormRaschPlanCalc (IdEnterprise, IdStatPlan, Formula) VALUES (@p0, @p1, '$OS*0.1')", e, it.Stat);
            it.Fact = Id("INSERT INTO tbFormRaschFaktCalc (IdEnterprise, IdStatFaсt, Formula) VALUES (@p0, @p1, '$OSF*0.1')", e, it.Stat);
            // With okrugl null the item stays out of tbAnalysisItems, so the first test can add it
            // through the form.
            if (okrugl != null)
                TestSupport.Scalar("INSERT INTO tbAnalysisItems (IdEnterprise, IdStat, IdOkrugl, IdFormPlan, IdFormFact) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    e, it.Stat, okrugl, it.Plan, it.Fact);
            return it;
        }

        // A product's planned calculation (raw material os + ds per calculation unit) and its actual one on
        // day (osf + dsf for the output gp), with each item's plan and actual result: item, plan, fact, ...
        static void Calculation(DateTime day, string product, double os, double ds, double osf, double dsf, double gp, params object[] results)
        {
            // Each calculation is a chain of inserts: product, norm record caption, fact record
            // caption, planned calculation (OS, DS) and actual calculation (OSF, DSF, GP). Each
            // insert takes the id of the one before.
            int pnt = Id("INSERT INTO MainDataBase.dbo.SprTovar (NameT, EdIzID, Fasov) VALUES (@p0, 1431, 0.5)", product);
            int norm = Id("INSERT INTO tbNormRecCaption (IdEnterprise, PNT, DateDoc) VALUES (@p0, @p1, @p2)", _Common.IdEnterprise, pnt, day);
            int rec = Id("INSERT INTO tbFactRecCaption (IdNormRec, DateDoc) VALUES (@p0, @p1)", norm, day);
            int plan = Id("INSERT INTO tbRaschPlanCalc (IdFactRec, DatePlanCalc, OS, DS) VALUES (@p0, @p1, @p2, @p3)", rec, day, os, ds);
            int fact = Id("INSERT INTO tbRaschFactCalc (IdRaschPlanCalc, DateFactCalc, OSF, DSF, GP) VALUES (@p0, @p1, @p2, @p3, @p4)", plan, day, osf, dsf, gp);
            // results come in triples of item, plan result and fact result. A length that is not a
            // multiple of three ends in an index error, and a first element that is not an Item
            // ends in a cast error.
            for (int i = 0; i < results.Length; i += 3)
            {
                var it = (Item)results[i];
                // Plan results link to the planned calculation by the item's plan formula id, and
                // fact results link to the actual one by its fact formula id.
                TestSupport.Scalar("INSERT INTO tbDataPlanCalc (IdRaschPlanCalc, IdFormula, Result) VALUES (@p0, @p1, @p2)", plan, it.Plan, results[i + 1]);
                TestSupport.Scalar("INSERT INTO tbDataFactCalc (IdRaschFactCalc, IdFormula, Result) VALUES (@p0, @p1, @p2)", fact, it.Fact, results[i + 2]);
            }
        }

        // "Сформировать" for the period of one day; the sheet it exported.
        static string[][] Prepare(Form f, DateTime day, string product)
        {
            f.Show();
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = day;
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = day;
            // The private click handler is called directly; a successful run is expected to close
            // and dispose the form, as the next line checks.
            TestSupport.Call(f, "btnPrepare_Click", null, EventArgs.Empty);
            Assert.True(f.IsDisposed);
            return TestSupport.Sheet(product);
        }

        // Plan, fact and deviation of the product on the sheet's row named row.
        static string[] Figures(string[][] sheet, string product, string row)
        {
            // Row 4 holds the product headers. The plan column is the first header that starts
            // with the product name, and fact and deviation follow it. A missing product gives -1
            // and a missing row label (column 1) gives null, and each fails with an exception
            // rather than an assertion.
            int c = Array.FindIndex(sheet[4], x => x.StartsWith(product));
            string[] r = Array.Find(sheet, x => x[1] == row);
            return new[] { r[c], r[c + 1], r[c + 2] };
        }

        [Fact]
        public void AnalysisItems_AddEditDelete_AnItemNeedsItsFormulas()
        {
            Item wages = NewItem(TestSupport.Unique("Заработная плата"), null);
            int e = _Common.IdEnterprise;
            var f = new AnalysisItemsForm(false);
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            // Adds a grid row, which then gets the item, both formula ids and rounding mode 6
            // before the save handler writes tbAnalysisItems.
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue("IdStat", wages.Stat);
            grid.SetValue("IdFormPlan", wages.Plan);
            grid.SetValue("IdFormFact", wages.Fact);
            grid.SetValue("IdOkrugl", 6);
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            var saved = TestSupport.Table("SELECT IdEnterprise, IdOkrugl, IdFormPlan, IdFormFact FROM tbAnalysisItems WHERE IdStat = @p0", wages.Stat);
            Assert.Equal(1, saved.Rows.Count);
            // The saved row holds the current enterprise as well as the chosen values, compared as
            // ints in column order.
            Assert.Equal(new[] { e, 6, wages.Plan, wages.Fact }, Array.ConvertAll(saved.Rows[0].ItemArray, Convert.ToInt32));

            // Selects the last grid row, where the item just saved is expected, and changes only
            // its rounding mode, to 4.
            grid.MoveLast();
            grid.SetValue("IdOkrugl", 4);
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal(4, Convert.ToInt32(TestSupport.Scalar("SELECT IdOkrugl FROM tbAnalysisItems WHERE IdStat = @p0", wages.Stat)));

            // The Yes answer confirms the delete prompt, so the row must be gone afterwards.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbAnalysisItems WHERE IdStat = @p0", wages.Stat)));

            using (var box = TestSupport.Answer("OK"))
            {
                // A row with the item but no formulas is refused with a message, and nothing is
                // written.
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                grid.SetValue("IdStat", wages.Stat);
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Contains(box.Said, t => t.Contains("Укажите статью, формулы плановой и фактической калькуляции."));
            }
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbAnalysisItems WHERE IdStat = @p0", wages.Stat)));
            f.Dispose();
        }

        [Fact]
        public void DeviationPerCalculationUnit_PlanAsRead_FactBroughtToTheUnit()
        {
            DateTime day = Day();
            string bread = TestSupport.Unique("Хлеб");
            Item wages = NewItem(TestSupport.Unique("Заработная плата"), 6);
            // Bread: planned raw material 1500 per calculation unit, actual 700 for an output of
            // 400; wages planned 150, actual 62.
            Calculation(day, bread, 1500, 0, 700, 0, 400, wages, 150.0, 62.0);

            var sheet = Prepare(new DeviationCalcForm(false), day, bread);
            // The plan is shown as read and the fact is brought to the unit: 700 × 1000 / 400 =
            // 1750, deviation 1500 − 1750 = −250. Wages: 62 × 1000 / 400 = 155, deviation −5.
            Assert.Equal(new[] { "1500", "1750", "-250" }, Figures(sheet, bread, "Итого сырья"));
            Assert.Equal(new[] { "150", "155", "-5" }, Figures(sheet, bread, wages.Name));
        }

        [Fact]
        public void DeviationForTheOutput_PlanBroughtToTheOutput_NeedsTheCalculationUnit()
        {
            DateTime day = Day();
            string bread = TestSupport.Unique("Хлеб");
            Item wages = NewItem(TestSupport.Unique("Заработная плата"), 6);
            Calculation(day, bread, 1500, 0, 700, 0, 400, wages, 150.0, 62.0);

            var sheet = Prepare(new DeviationReleaseForm(false), day, bread);
            // Here the plan is brought to the output instead: 1500 × 400 / 1000 = 600 against the
            // actual 700, deviation −100. Wages: 150 × 0.4 = 60 against 62.
            Assert.Equal(new[] { "600", "700", "-100" }, Figures(sheet, bread, "Итого сырья"));
            Assert.Equal(new[] { "60", "62", "-2" }, Figures(sheet, bread, wages.Name));

            // Without a calculation unit the plan cannot be scaled, so a message is shown and the
            // form stays open, unlike in Prepare.
            _Common.ValueCalcEd = 0;
            var f = new DeviationReleaseForm(false);
            f.Show();
            using (var box = TestSupport.Answer("OK"))
            {
                TestSupport.Call(f, "btnPrepare_Click", null, EventArgs.Empty);
                Assert.Contains(box.Said, t => t.Contains("Не задана калькуляционная единица."));
            }
            Assert.False(f.IsDisposed);
            f.Dispose();
        }

        [Fact]
        public void DeviationForTheOutput_TwoProducts_ExtraRawMaterialApart_EachItemRoundedByItsMode()
        {
            DateTime day = Day();
            string bread = TestSupport.Unique("Хлеб"), loaf = TestSupport.Unique("Батон");
            Item wages = NewItem(TestSupport.Unique("Заработная плата"), 6), overhead = NewItem(TestSupport.Unique("Накладные расходы"), 4);
            // Bread: OS 2000 and DS 500 planned, OSF 1100 and DSF 240 actual, output 500, so the
            // plan scales by 0.5. That gives 1000 against 1100 for the main raw material, 250
            // against 240 for the extra one and 1250 against 1340 in total.
            Calculation(day, bread, 2000, 500, 1100, 240, 500, wages, 200.0, 110.0, overhead, 123.498, 55.25);
            Calculation(day, loaf, 1500, 0, 700, 0, 400, wages, 150.0, 62.0, overhead, 80.0, 33.6);

            var sheet = Prepare(new DeviationReleaseForm(false), day, bread);
            Assert.Equal(new[] { "1000", "1100", "-100" }, Figures(sheet, bread, "Всего основного сырья"));
            Assert.Equal(new[] { "250", "240", "10" }, Figures(sheet, bread, "Всего дополнительного сырья"));
            Assert.Equal(new[] { "1250", "1340", "-90" }, Figures(sheet, bread, "Итого сырья"));
            Assert.Equal(new[] { "100", "110", "-10" }, Figures(sheet, bread, wages.Name));
            // Overhead uses mode 4: the plan 123.498 × 0.5 = 61.749 is shown as 62 and the fact
            // 55.25 as 55. The expected deviation of 7 is the difference of the rounded figures.
            Assert.Equal(new[] { "62", "55", "7" }, Figures(sheet, bread, overhead.Name));

            Assert.Equal(new[] { "600", "700", "-100" }, Figures(sheet, loaf, "Всего основного сырья"));
            // The loaf has no extra raw material (DS and DSF are 0), so its cells in that row stay
            // empty.
            Assert.Equal(new[] { "", "", "" }, Figures(sheet, loaf, "Всего дополнительного сырья"));
            Assert.Equal(new[] { "600", "700", "-100" }, Figures(sheet, loaf, "Итого сырья"));
            Assert.Equal(new[] { "60", "62", "-2" }, Figures(sheet, loaf, wages.Name));
            // Loaf overhead: 80 × 0.4 = 32 planned against 33.6, shown as 34, deviation −2.
            Assert.Equal(new[] { "32", "34", "-2" }, Figures(sheet, loaf, overhead.Name));
        }
    }
}
