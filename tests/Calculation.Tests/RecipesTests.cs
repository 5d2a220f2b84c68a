/*
 * Tests that drive the normative recipe form (NormRecipeForm) and the production recipe form
 * (FactRecipeForm) by calling their handlers, then check the rows written to the database, the
 * grid state and the printed sheets. The data each test needs is inserted straight into the
 * database: Goods adds goods rows, Picked reads a goods row back, and NewNormRecipe and
 * NewFactRecipe add recipe captions and lines. Any window a handler opens modally is acted on by a
 * WhenVisible callback, which must be registered before the handler call that opens it. Message
 * boxes are answered by an Answer scope that is open around the call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FactRecipe;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using NormRecipe;
using Xunit;

namespace Calculation.Tests
{
    // Normative recipes (NormRecipeForm) and production recipes (FactRecipeForm); the next
    // document number, the copy of a normative recipe into a production one, a material's substitution.
    public class RecipesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. The NOT
        /// EXISTS guards keep the unit row 1331 and the sort row 232 from being inserted twice
        /// across tests and runs, and every goods row Goods inserts refers to both of them.
        /// </summary>
        public RecipesTests()
        {
            TestSupport.Init();
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.SprEdIz (EdIzID, EdIz) SELECT 1331, 'кг' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = 1331)");
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbSort (IdSort, NameSort) SELECT 232, '1 сорт' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbSort WHERE IdSort = 232)");
        }


        static int Id(string sql, params object[] args)
        {
            // The identity query is added to the same batch, so the scalar returned is the
            // identity produced by the insert and not the insert's empty result.
            return Convert.ToInt32(TestSupport.Scalar(sql + "; SELECT @@IDENTITY", args));
        }

        // A product (no raw-material sign) or a raw material of group kodGr with sign prizn.
        static int Goods(string name, int kodGr = 0, string prizn = null)
        {
            // All goods share unit 1331, sort 232, Fasov 0.5, Jirn 3.5 and Vlajn 14. A null prizn
            // goes in as DBNull, because Scalar maps null arguments to DBNull.
            return Id("INSERT INTO MainDataBase.dbo.SprTovar (NameT, EdIzID, IdSort, Fasov, KodGr, Jirn, Vlajn, PriznSyria) VALUES (@p0, 1331, 232, 0.5, @p1, 3.5, 14, @p2)",
                name, kodGr, prizn);
        }

        // The goods row as the product and raw-material pickers hand it over.
        static DataRowView Picked(int pnt)
        {
            // The left joins still return the goods row when the unit or sort row is missing.
            // DefaultView[0] throws if no goods row has this PNT.
            return TestSupport.Table("SELECT t.PNT, t.NameT, t.Fasov, t.PriznSyria, t.Jirn, t.Vlajn, t.KodGr, e.EdIz, s.NameSort FROM MainDataBase.dbo.SprTovar t " +
                "LEFT JOIN MainDataBase.dbo.SprEdIz e ON e.EdIzID = t.EdIzID LEFT JOIN MainDataBase.dbo.tbSort s ON s.IdSort = t.IdSort WHERE t.PNT = @p0", pnt).DefaultView[0];
        }

        static int NewNormRecipe(int pnt, int numDoc, double normVyhoda)
        {
            // The recipe is dated today, so it falls inside a period that covers today. IdEdRasch
            // is 0 and Fasov is 0.5.
            return Id("INSERT INTO tbNormRecCaption (IdEnterprise, NumDoc, PNT, DateDoc, NormVyhoda, IdEdRasch, Fasov) VALUES (@p0, @p1, @p2, @p3, @p4, 0, 0.5)",
                _Common.IdEnterprise, numDoc, pnt, DateTime.Today, normVyhoda);
        }

        static int NewFactRecipe(int pnt, params object[] pntRash)
        {
            // Each production recipe gets its own normative recipe, with NumDoc 0 and NormVyhoda
            // 100, and its caption has an output (Vyhod) of 100.
            int idFact = Id("INSERT INTO tbFactRecCaption (IdNormRec, DateDoc, Vyhod) VALUES (@p0, @p1, 100)", NewNormRecipe(pnt, 0, 100), DateTime.Today);
            // pntRash holds pairs of PNT and Rash. For example, (pFlour, 50.0) adds one line with
            // PNT pFlour, Rash 50, Data 0 and IdPriznSyria 1. An odd count makes the last pair
            // index past the end.
            for (int i = 0; i < pntRash.Length; i += 2)
                TestSupport.Scalar("INSERT INTO tbFactRecString (IdFactRec, PNT, Rash, Data, IdPriznSyria) VALUES (@p0, @p1, @p2, 0, 1)", idFact, pntRash[i], pntRash[i + 1]);
            return idFact;
        }

        static void MoveTo(GridEX grid, string key, object value)
        {
            // The norm recipe test relies on this throwing ArgumentException when no row in the
            // grid has that value under key.
            grid.MoveTo(CostingData.Row(grid, key, value));
        }

        static FactRecipeForm OpenFactRecipes()
        {
            // The period is set to today only. That covers the captions NewFactRecipe inserts and
            // the captions RecipeNewItem creates, both of which are dated today.
            var f = new FactRecipeForm(false, true);
            TestSupport.Get<DateTimePicker>(f, "DateBegin").Value = DateTime.Today;
            TestSupport.Get<DateTimePicker>(f, "DateEnd").Value = DateTime.Today;
            f.Show();
            return f;
        }

        [Fact]
        public void NormRecipe_AddWithLines_ChoosePeriod_Copy_Print_Delete_TheOutputNormIsAskedFor()
        {
            string bread = TestSupport.Unique("Хлеб"), flour = TestSupport.Unique("Мука"), yeast = TestSupport.Unique("Дрожжи");
            // Flour belongs to group 8 with sign "1" and yeast to group 21 with sign "2". The
            // later check that the yeast line has IdPriznSyria 2 shows that the sign is carried
            // into the recipe line.
            int pBread = Goods(bread), pFlour = Goods(flour, 8, "1"), pYeast = Goods(yeast, 21, "2");
            var f = new NormRecipeForm(false, true);
            f.Show();
            var gm = TestSupport.Get<GridEX>(f, "gridMaster");
            var gd = TestSupport.Get<GridEX>(f, "gridDetail");
            // Handing the picked product to ProductionCallback creates a new normative recipe, and
            // that recipe becomes the current master row.
            TestSupport.Call(f, "ProductionCallback", Picked(pBread));
            Assert.Equal(pBread, Convert.ToInt32(gm.GetValue("PNT")));
            int id = Convert.ToInt32(gm.GetValue("IdNormRec"));
            TestSupport.Call(f, "RawCallback", Picked(pFlour), 0);
            // NormVyhoda is still empty at this point, so adding a raw material brings up a box
            // asking for the output norm. The box is answered OK, and frmRawMaterialCalc is closed
            // if it appears.
            using (var box = TestSupport.Answer("OK"))
            {
                TestSupport.WhenVisible("frmRawMaterialCalc", p => p.Close());
                TestSupport.Call(f, "RawAddItem_LinkClicked", null, null);
                Assert.Contains(box.Said, t => t.Contains("Введите норму выхода."));
            }
            gm.SetValue("NormVyhoda", 140.0);
            // Pressing Return in the master grid commits NormVyhoda 140, and the query below reads
            // that value from tbNormRecCaption.
            TestSupport.Call(f, "gridMaster_KeyUp", gm, new KeyEventArgs(Keys.Return));
            TestSupport.Call(f, "RawCallback", Picked(pYeast), 0);
            gd.SetValue("NormRash", 2.5);
            TestSupport.Call(f, "gridDetail_KeyUp", gd, new KeyEventArgs(Keys.Return));
            Assert.Equal(140.0, Convert.ToDouble(TestSupport.Scalar("SELECT NormVyhoda FROM tbNormRecCaption WHERE IdNormRec = @p0", id)));
            // The lines are ordered by PNT. Yeast was inserted after flour, so it has the larger
            // identity and is Rows[1].
            var lines = TestSupport.Table("SELECT PNT, NormRash, IdPriznSyria FROM tbNormRecString WHERE IdNormRec = @p0 ORDER BY PNT", id);
            Assert.Equal(2, lines.Rows.Count);
            Assert.Equal(new object[] { pYeast, 2.5, 2 }, new object[] { Convert.ToInt32(lines.Rows[1][0]), Convert.ToDouble(lines.Rows[1][1]), Convert.ToInt32(lines.Rows[1][2]) });

            var begin = TestSupport.Get<DateTimePicker>(f, "DateBegin");
            var end = TestSupport.Get<DateTimePicker>(f, "DateEnd");
            // With the period set to yesterday only, the recipe dated today drops out of the grid
            // after the reload. Moving to it must then throw, until the end date is put back to
            // today.
            begin.Value = end.Value = DateTime.Today.AddDays(-1);
            TestSupport.Call(f, "DateBegin_CloseUp", null, null);
            Assert.Throws<ArgumentException>(() => MoveTo(gm, "IdNormRec", id));
            end.Value = DateTime.Today;
            TestSupport.Call(f, "DateBegin_CloseUp", null, null);
            MoveTo(gm, "IdNormRec", id);

            // Copying adds a new caption with the same product and the same lines, and it becomes
            // the current row. The copy is what gets deleted further down.
            TestSupport.Call(f, "RecipeCopyItem_LinkClicked", null, null);
            int copy = Convert.ToInt32(gm.GetValue("IdNormRec"));
            Assert.NotEqual(id, copy);
            Assert.Equal(pBread, Convert.ToInt32(TestSupport.Scalar("SELECT PNT FROM tbNormRecCaption WHERE IdNormRec = @p0", copy)));
            Assert.Equal(2.5, Convert.ToDouble(TestSupport.Scalar("SELECT NormRash FROM tbNormRecString WHERE IdNormRec = @p0 AND PNT = @p1", copy, pYeast)));

            TestSupport.Call(f, "PrintItem_LinkClicked", null, null);
            // Sheet returns the newest saved sheet that holds this product name. sheet[2][0] is
            // row 3, column 1, where the heading is expected.
            var sheet = TestSupport.Sheet("Наименование продукции: " + bread);
            Assert.StartsWith("НОРМАТИВНАЯ РЕЦЕПТУРА № ", sheet[2][0]);
            Assert.Contains(sheet, r => Array.Exists(r, c => c.StartsWith(yeast)));

            // The current row is the copy, so the Yes answer deletes only the copy and its lines.
            // The original recipe must remain.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "RecipeDeleteItem_LinkClicked", null, null);
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbNormRecCaption WHERE IdNormRec = @p0", copy)));
            Assert.Equal(0, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbNormRecString WHERE IdNormRec = @p0", copy)));
            Assert.Equal(1, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbNormRecCaption WHERE IdNormRec = @p0", id)));
            f.Dispose();
        }

        [Fact]
        public void FactRecipe_AddCopyDeleteLines_AddAnElement_Print()
        {
            string bread = TestSupport.Unique("Батон"), flour = TestSupport.Unique("Мука"), yeast = TestSupport.Unique("Дрожжи"), water = TestSupport.Unique("Вода");
            int pFlour = Goods(flour, 8, "1"), pYeast = Goods(yeast, 21, "2");
            int idFact = NewFactRecipe(Goods(bread), pFlour, 50.0);
            // Water is a recipe element stored in tbElRec, not a goods row. Its identity later
            // shows up as the PNT of an element line.
            int idEl = Id("INSERT INTO tbElRec (NameElRec, EdIzId, IdSort) VALUES (@p0, 1331, 232)", water);
            var f = OpenFactRecipes();
            var gm = TestSupport.Get<GridEX>(f, "gridMaster");
            var gd = TestSupport.Get<GridEX>(f, "gridDetail");
            MoveTo(gm, "IdFactRec", idFact);

            TestSupport.Call(f, "RawCallback", Picked(pYeast), 0);
            // The element picker opens modally from RawAddElemItem. The callback moves its grid to
            // the water element and selects it.
            TestSupport.WhenVisible("ElReception", p =>
            {
                MoveTo(TestSupport.Get<GridEX>(p, "grid"), "IdElRec", idEl);
                TestSupport.Call(p, "SelectItem_LinkClicked", null, null);
            });
            TestSupport.Call(f, "RawAddElemItem_LinkClicked", null, null);
            MoveTo(gd, "PNT", pFlour);
            TestSupport.Call(f, "RawCopyItem_LinkClicked", null, null);
            // Copying the current flour line leaves two identical lines, each with PNT pFlour and
            // Rash 50.
            Assert.Equal(2, Convert.ToInt32(TestSupport.Scalar("SELECT COUNT(*) FROM tbFactRecString WHERE IdFactRec = @p0 AND PNT = @p1 AND Rash = 50", idFact, pFlour)));
            // Deleting the current line removes one of the two flour lines. That leaves three
            // lines: flour, yeast and the water element.
            using (TestSupport.Answer("Yes"))
                TestSupport.Call(f, "RawDeleteItem_LinkClicked", null, null);

            // Ordering by ElemRecipe puts the element line last, since its ElemRecipe is checked
            // to be 1. The two goods lines then sort by PNT, flour before yeast.
            var lines = TestSupport.Table("SELECT PNT, ElemRecipe FROM tbFactRecString WHERE IdFactRec = @p0 ORDER BY ElemRecipe, PNT", idFact);
            Assert.Equal(3, lines.Rows.Count);
            Assert.Equal(new[] { pFlour, pYeast, idEl }, new[] { Convert.ToInt32(lines.Rows[0][0]), Convert.ToInt32(lines.Rows[1][0]), Convert.ToInt32(lines.Rows[2][0]) });
            Assert.Equal(1, Convert.ToInt32(lines.Rows[2][1]));

            TestSupport.Call(f, "RecipePrintItem_LinkClicked", null, null);
            var sheet = TestSupport.Sheet("Наименование продукции: " + bread);
            Assert.StartsWith("ПРОИЗВОДСТВЕННАЯ РЕЦЕПТУРА № ", sheet[2][0]);
            // The element's name must appear on the printed sheet as a whole cell.
            Assert.Contains(sheet, r => Array.Exists(r, c => c == water));
            f.Dispose();
        }

        [Fact]
        public void FactRecipe_AsPicker_InPlannedMode_HandsTheRecipeBack()
        {
            int idFact = NewFactRecipe(Goods(TestSupport.Unique("Рогалик")));
            DataRowView picked = null;
            // The callback stores the row the form hands back in picked, which the assertions
            // below read.
            var f = new FactRecipeForm(drv => picked = drv, DateTime.Today, DateTime.Today, false, true, true);
            f.Show();
            MoveTo(TestSupport.Get<GridEX>(f, "gridMaster"), "IdFactRec", idFact);
            // Selecting hands the current recipe to the callback and sets DialogResult to OK.
            TestSupport.Call(f, "RecipeSelectItem_LinkClicked", null, null);
            Assert.Equal(idFact, Convert.ToInt32(picked["IdFactRec"]));
            Assert.Equal(DialogResult.OK, f.DialogResult);
            f.Dispose();
        }

        [Fact]
        public void NextDocumentNumber_FollowsTheLargestOfTheSameEnterprise()
        {
            int e = _Common.IdEnterprise;
            int pnt = Goods(TestSupport.Unique("Булка"));
            // top is 100 above this enterprise's largest NumDoc. For example, a current maximum of
            // 7 gives a top of 107.
            int top = Convert.ToInt32(TestSupport.Scalar("SELECT ISNULL(MAX(NumDoc), 0) FROM tbNormRecCaption WHERE IdEnterprise = @p0", e)) + 100;
            // A second enterprise gets the larger number, top + 50 (157 in the example). The
            // expected next number is top + 1 (108), which shows the numbering ignores other
            // enterprises.
            TestSupport.Scalar("INSERT INTO tbNormRecCaption (IdEnterprise, NumDoc, PNT, DateDoc) VALUES (@p0, @p1, @p2, '2001-01-01'), (@p3, @p4, @p2, '2001-01-01')",
                e, top, pnt, e + 1000, top + 50);
            Assert.Equal(top + 1, Convert.ToInt32(TestSupport.Scalar("SELECT dbo.GetNormRecNumDoc(@p0)", e)));

            var f = new NormRecipeForm(false, true);
            f.Show();
            // A recipe created through the form must take the same next number, both in the grid
            // and in the stored caption.
            TestSupport.Call(f, "ProductionCallback", Picked(pnt));
            var gm = TestSupport.Get<GridEX>(f, "gridMaster");
            Assert.Equal(top + 1, Convert.ToInt32(gm.GetValue("NumDoc")));
            Assert.Equal(top + 1, Convert.ToInt32(TestSupport.Scalar("SELECT NumDoc FROM tbNormRecCaption WHERE IdNormRec = @p0", gm.GetValue("IdNormRec"))));
            f.Dispose();
        }

        [Fact]
        public void ProductionRecipe_CopiesTheNormativeOnePickedInNormRecipeForm()
        {
            int pBread = Goods(TestSupport.Unique("Хлеб")), pFlour = Goods(TestSupport.Unique("Мука"), 8, "1"), pSugar = Goods(TestSupport.Unique("Сахар"), 21, "2");
            int idNorm = NewNormRecipe(pBread, 0, 140);
            // The normative recipe has an output norm of 140 and two lines: flour at 100.5 with
            // sign 1 and sugar at 1.25 with sign 2.
            TestSupport.Scalar("INSERT INTO tbNormRecString (IdNormRec, PNT, NormRash, IdPriznSyria) VALUES (@p0, @p1, 100.5, 1), (@p0, @p2, 1.25, 2)", idNorm, pFlour, pSugar);
            var f = OpenFactRecipes();
            // RecipeNewItem opens NormRecipeForm as a picker. The callback moves to the seeded
            // recipe and selects it.
            TestSupport.WhenVisible("NormRecipeForm", p =>
            {
                MoveTo(TestSupport.Get<GridEX>(p, "gridMaster"), "IdNormRec", idNorm);
                TestSupport.Call(p, "RecipeSelectItem_LinkClicked", null, null);
            });
            TestSupport.Call(f, "RecipeNewItem_LinkClicked", null, null);

            var caption = TestSupport.Table("SELECT IdFactRec, DateDoc, Vyhod FROM tbFactRecCaption WHERE IdNormRec = @p0", idNorm);
            Assert.Equal(1, caption.Rows.Count);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(caption.Rows[0]["DateDoc"]));
            // The new caption copies NormVyhoda 140 into Vyhod and is dated today.
            Assert.Equal(140.0, Convert.ToDouble(caption.Rows[0]["Vyhod"]));
            var lines = TestSupport.Table("SELECT PNT, Rash, Data, IdPriznSyria, PriznakCalcWater, ElemRecipe FROM tbFactRecString WHERE IdFactRec = @p0 ORDER BY IdPriznSyria",
                caption.Rows[0]["IdFactRec"]);
            Assert.Equal(2, lines.Rows.Count);
            // Each line copies NormRash into Rash and the sign into IdPriznSyria, with Data 0,
            // PriznakCalcWater false and ElemRecipe 0.
            Assert.Equal(new object[] { pFlour, 100.5, 0.0, 1, false, 0 }, Values(lines.Rows[0]));
            Assert.Equal(new object[] { pSugar, 1.25, 0.0, 2, false, 0 }, Values(lines.Rows[1]));
            f.Dispose();
        }

        static object[] Values(DataRow r)
        {
            // The cells are converted to int, double and bool because Assert.Equal compares the
            // boxed array elements with Equals. A SQL decimal 100.5, for example, would not equal
            // the double 100.5.
            return new object[] { Convert.ToInt32(r[0]), Convert.ToDouble(r[1]), Convert.ToDouble(r[2]), Convert.ToInt32(r[3]), Convert.ToBoolean(r[4]), Convert.ToInt32(r[5]) };
        }

        [Fact]
        public void Substitution_TakesTheOtherMaterial_AndTheQuantityTimesTheCoefficient()
        {
            int pFlour = Goods(TestSupport.Unique("Мука пшеничная"), 8, "1"), pRye = Goods(TestSupport.Unique("Мука ржаная"), 8, "1");
            int idFact = NewFactRecipe(Goods(TestSupport.Unique("Хлеб")), pFlour, 5.0);
            // The substitution maps wheat flour to rye flour with a coefficient of 1.2.
            TestSupport.Scalar("INSERT INTO tbZamen (PNT1, PNT2, Koeff) VALUES (@p0, @p1, 1.2)", pFlour, pRye);
            var f = OpenFactRecipes();
            MoveTo(TestSupport.Get<GridEX>(f, "gridMaster"), "IdFactRec", idFact);
            var gd = TestSupport.Get<GridEX>(f, "gridDetail");
            MoveTo(gd, "PNT", pFlour);
            // The substitution picker selects whichever row is current. The test expects that row
            // to be the rye entry seeded above.
            TestSupport.WhenVisible("_Zamen", z => TestSupport.Call(z, "SelectItem_LinkClicked", null, null));
            TestSupport.Call(f, "ExchangeItem_LinkClicked", null, null);
            // Pressing Return in the detail grid stores the substituted line.
            TestSupport.Call(f, "gridDetail_KeyUp", gd, new KeyEventArgs(Keys.Return));

            var line = TestSupport.Table("SELECT PNT, Rash FROM tbFactRecString WHERE IdFactRec = @p0", idFact).Rows[0];
            Assert.Equal(pRye, Convert.ToInt32(line["PNT"]));
            // The stored quantity is 5 × 1.2 = 6, compared to six decimal places because the
            // product is floating point.
            Assert.Equal(6.0, Convert.ToDouble(line["Rash"]), 6);
            f.Dispose();
        }
    }
}
