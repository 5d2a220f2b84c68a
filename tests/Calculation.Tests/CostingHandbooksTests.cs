/*
 * Exercises the costing-item, recipe-element, actual-item and shift handbooks against the
 * database. Each test opens a form and adds or edits rows through the form's private handlers or
 * toolbar buttons, called by name. It then writes grid values, saves, and checks the tables with
 * COUNT queries. Rows are found by value with IndexOf, and names from TestSupport.Unique keep runs
 * apart. Dialog answers are queued with TestSupport.Answer, whose Said list gathers the messages
 * shown, so a test can check both a refused save and the unchanged table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXTEREN.WareHouse.Handbook;
using Janus.Windows.GridEX;
using Xunit;

namespace Calculation.Tests
{
    // The handbooks of costing items (CalcItemsForm), recipe elements (ElReception, also as the
    // recipe forms' picker), actual-costing items (StatFact, named after a planned item through StatPlan)
    // and shifts (ShiftsForm).
    public class CostingHandbooksTests
    {
        public CostingHandbooksTests() { TestSupport.Init(); }


        /// <summary>
        /// Scans the rows in order and returns the first index whose cell equals value under
        /// object.Equals. The boxed types must therefore match: a short key does not equal an int.
        /// Throws when no row matches.
        /// </summary>
        static int IndexOf(GridEX grid, string key, object value)
        {
            for (int i = 0; i < grid.RecordCount; i++)
                if (Equals(grid.GetRow(i).Cells[key].Value, value)) return i;
            throw new ArgumentException("no row " + value);
        }

        /// <summary>
        /// Runs a scalar query and converts its result to int; used for the COUNT(*) checks.
        /// </summary>
        static int Count(string sql, params object[] args)
        {
            return Convert.ToInt32(TestSupport.Scalar(sql, args));
        }

        [Fact]
        public void CalcItems_AddEditDelete_ANamelessItemIsNotSaved()
        {
            string a = TestSupport.Unique("Сырьё"), b = TestSupport.Unique("Топливо"), a2 = TestSupport.Unique("Сырьё и материалы");
            var f = new CalcItemsForm();
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            foreach (string name in new[] { a, b })
            {
                // AddItem opens a new row, SetValue fills its name, and UpdateData ends the row
                // edit so the next AddItem starts a fresh row.
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                grid.SetValue("NameStatPlan", name);
                grid.UpdateData();
            }
            // One save writes both pending rows, so both names must then be in tbStatPlan.
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tbStatPlan WHERE NameStatPlan IN (@p0, @p1)", a, b));

            // Renaming a row and saving updates it in place: the new name appears once and the old
            // one is gone.
            grid.MoveTo(IndexOf(grid, "NameStatPlan", a));
            grid.SetValue("NameStatPlan", a2);
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbStatPlan WHERE NameStatPlan = @p0", a2));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbStatPlan WHERE NameStatPlan = @p0", a));

            // The Yes answer confirms the question that DeleteItem asks before deleting.
            using (var box = TestSupport.Answer("Yes"))
            {
                grid.MoveTo(IndexOf(grid, "NameStatPlan", b));
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbStatPlan WHERE NameStatPlan = @p0", b));

            // Counts names that are NULL, empty or only spaces, so the check holds however a blank
            // name might be stored.
            const string nameless = "SELECT COUNT(*) FROM tbStatPlan WHERE LTRIM(RTRIM(ISNULL(NameStatPlan, ''))) = ''";
            int all = Count(nameless);
            using (var box = TestSupport.Answer("OK"))
            {
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                // A name of two spaces counts as no name. The save shows the message, and the
                // blank-name count stays as it was.
                grid.SetValue("NameStatPlan", "  ");
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Contains(box.Said, t => t.Contains("Не задано наименование статьи."));
            }
            Assert.Equal(all, Count(nameless));
            f.Dispose();
        }

        // The units and grades the elements refer to.
        static void Lookups()
        {
            // Unit 1231 and grade 231 are inserted only where missing, so repeated runs against
            // one database do not clash.
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.SprEdIz (EdIzID, EdIz) SELECT 1231, 'л' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = 1231)");
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbSort (IdSort, NameSort) SELECT 231, 'высший' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.tbSort WHERE IdSort = 231)");
        }

        [Fact]
        public void ElReception_AddEditDelete_AnElementNeedsAUnit()
        {
            Lookups();
            string water = TestSupport.Unique("Вода"), leaven = TestSupport.Unique("Закваска"), salt = TestSupport.Unique("Соль");
            var f = new ElReception();
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue("NameElRec", water);
            // The casts match the column types: short for EdIzId and byte for IdSort. IndexOf and
            // the grid compare boxed values by type.
            grid.SetValue("EdIzId", (short)1231);
            grid.UpdateData();
            TestSupport.Call(f, "AddItem_LinkClicked", null, null);
            grid.SetValue("NameElRec", leaven);
            grid.SetValue("EdIzId", (short)1231);
            grid.SetValue("IdSort", (byte)231);
            grid.UpdateData();
            TestSupport.Call(f, "navSave_LinkClicked", null, null);

            // After saving, the row shows the unit and grade names looked up from EdIzId 1231 and
            // IdSort 231.
            var row = grid.GetRow(IndexOf(grid, "NameElRec", leaven));
            Assert.Equal("л", row.Cells["EdIz"].Value);
            Assert.Equal("высший", row.Cells["NameSort"].Value);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tbElRec WHERE NameElRec IN (@p0, @p1) AND EdIzId = 1231", water, leaven));

            string sour = TestSupport.Unique("Закваска ржаная");
            // The renamed element keeps its grade, as the count filtered on IdSort 231 shows.
            grid.MoveTo(IndexOf(grid, "NameElRec", leaven));
            grid.SetValue("NameElRec", sour);
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbElRec WHERE NameElRec = @p0 AND IdSort = 231", sour));

            using (var box = TestSupport.Answer("Yes"))
            {
                grid.MoveTo(IndexOf(grid, "NameElRec", water));
                TestSupport.Call(f, "DeleteItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbElRec WHERE NameElRec = @p0", water));

            using (var box = TestSupport.Answer("OK"))
            {
                // An element with a name but no unit is refused on save with the message, and
                // nothing is written.
                TestSupport.Call(f, "AddItem_LinkClicked", null, null);
                grid.SetValue("NameElRec", salt);
                grid.UpdateData();
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Contains(box.Said, t => t.Contains("Укажите наименование и единицу измерения элемента."));
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbElRec WHERE NameElRec = @p0", salt));
            f.Dispose();
        }

        [Fact]
        public void ElReception_AsPicker_HandsTheChosenElementBack()
        {
            Lookups();
            string name = TestSupport.Unique("Дрожжевая суспензия");
            // SELECT @@IDENTITY in the same batch returns the key given to the new row.
            int id = Convert.ToInt32(TestSupport.Scalar("INSERT INTO tbElRec (NameElRec, EdIzId, IdSort) VALUES (@p0, 1231, 231); SELECT @@IDENTITY", name));
            DataRowView picked = null;
            // Given a callback, the form acts as a picker, and SelectItem hands the current row's
            // DataRowView to it.
            var f = new ElReception(drv => picked = drv);
            // The action runs once the picker is visible, because ShowDialog below does not return
            // until the form closes.
            TestSupport.WhenVisible("ElReception", p =>
            {
                var grid = TestSupport.Get<GridEX>(p, "grid");
                grid.MoveTo(IndexOf(grid, "NameElRec", name));
                TestSupport.Call(p, "SelectItem_LinkClicked", null, null);
            });
            f.ShowDialog();
            // The picked view carries the element's id, name and unit code, plus the looked-up
            // EdIz and NameSort.
            Assert.NotNull(picked);
            Assert.Equal(id, Convert.ToInt32(picked["IdElRec"]));
            Assert.Equal(name, picked["NameElRec"]);
            Assert.Equal(1231, Convert.ToInt32(picked["EdIzId"]));
            Assert.Equal("л", picked["EdIz"]);
            Assert.Equal("высший", picked["NameSort"]);
            f.Dispose();
        }

        [Fact]
        public void StatFact_AddLinkToAPlannedItemDelete()
        {
            string fact = TestSupport.Unique("Факт. статья"), plan = TestSupport.Unique("Плановая статья");
            TestSupport.Scalar("INSERT INTO tbStatPlan (NameStatPlan) VALUES (@p0)", plan);
            var f = new StatFact();
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            // tbAdd, the name and tbApply save a new actual item, whose IdStatFact is then read
            // back by its name.
            TestSupport.PressTool(f, "tbAdd");
            grid.SetValue("NameStatFact", fact);
            TestSupport.PressTool(f, "tbApply");
            int id = Convert.ToInt32(TestSupport.Scalar("SELECT IdStatFact FROM tbStatFact WHERE NameStatFact = @p0", fact));

            grid.MoveTo(IndexOf(grid, "NameStatFact", fact));
            // tbChange puts the row in edit, and the column button then opens the StatPlan picker,
            // whose queued action selects the planned item. After tbApply the actual item carries
            // the planned item's name.
            TestSupport.PressTool(f, "tbChange");
            TestSupport.WhenVisible("StatPlan", p =>
            {
                var pg = TestSupport.Get<GridEX>(p, "grid");
                pg.MoveTo(IndexOf(pg, "NameStatPlan", plan));
                TestSupport.Call(p, "HandleSelection");
            });
            TestSupport.Call(f, "grid_ColumnButtonClick", grid, new ColumnActionEventArgs(grid.RootTable.Columns["NameStatFact"]));
            TestSupport.PressTool(f, "tbApply");
            Assert.Equal(plan, TestSupport.Scalar("SELECT NameStatFact FROM tbStatFact WHERE IdStatFact = @p0", id));
            // The picker with nothing in it stays open on Enter and returns nothing.
            var empty = new StatPlan(drv => Assert.True(false, "nothing to pick"));
            empty.Show();
            // Clearing the picker's table leaves no row, so Enter has nothing to hand to the
            // callback, which fails the test if called.
            TestSupport.Get<DataTable>(empty, "tbStatPlan").Clear();
            TestSupport.Call(empty, "grid_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.True(empty.Visible);
            empty.Dispose();

            using (var box = TestSupport.Answer("No"))
            {
                // The row is now found under the planned item's name.
                grid.MoveTo(IndexOf(grid, "NameStatFact", plan));
                TestSupport.PressTool(f, "tbChange");
                TestSupport.PressTool(f, "tbDelete");                   // ignored while editing
                Assert.Empty(box.Said);
                // After tbApply the delete asks once; answered No, the row stays in tbStatFact.
                TestSupport.PressTool(f, "tbApply");
                TestSupport.PressTool(f, "tbDelete");
                Assert.Single(box.Said);
            }
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbStatFact WHERE IdStatFact = @p0", id));
            // Yes confirms, and the row leaves the table.
            using (var box = TestSupport.Answer("Yes"))
                TestSupport.PressTool(f, "tbDelete");
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbStatFact WHERE IdStatFact = @p0", id));
            f.Dispose();
        }

        [Fact]
        public void Shifts_AddEditDeleteSave_AShiftNeedsAName()
        {
            string first = TestSupport.Unique("Первая"), second = TestSupport.Unique("Вторая"), day = TestSupport.Unique("Дневная"), night = TestSupport.Unique("Ночная");
            string timed = TestSupport.Unique("Вечерняя");
            // Takes the next free Id_Shift, so the inserted shift with hours 16:00 to 23:00 does
            // not clash with an existing code.
            int timedCode = Convert.ToInt32(TestSupport.Scalar("SELECT coalesce(max(Id_Shift), 0) + 1 FROM tbShifts"));
            TestSupport.Scalar("INSERT INTO tbShifts (Id_Shift, Name_Shift, Start_Working_Time, End_Working_Time) VALUES (@p0, @p1, @p2, @p3)",
                timedCode, timed, new DateTime(2000, 1, 1, 16, 0, 0), new DateTime(2000, 1, 1, 23, 0, 0));
            var f = new ShiftsForm(new SqlConnection(TestSupport.ConStr));
            f.Show();
            var grid = TestSupport.Get<GridEX>(f, "grid");
            foreach (string name in new[] { first, second })
            {
                // MoveToNewRecord opens the new-row line; col2 holds the shift name.
                grid.MoveToNewRecord();
                grid.SetValue("col2", name);
                grid.UpdateData();
            }
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            int code = Convert.ToInt32(TestSupport.Scalar("SELECT Id_Shift FROM tbShifts WHERE Name_Shift = @p0", first));
            // Two shifts added in one save get consecutive codes: the second is the first plus
            // one.
            Assert.Equal(code + 1, Convert.ToInt32(TestSupport.Scalar("SELECT Id_Shift FROM tbShifts WHERE Name_Shift = @p0", second)));

            grid.MoveTo(IndexOf(grid, "col2", first));
            grid.SetValue("col2", day);
            grid.UpdateData();
            grid.MoveTo(IndexOf(grid, "col2", second));
            // Delete removes the current row from the grid; the table loses it at the next save.
            grid.Delete();
            // A shift renamed keeps its working hours.
            grid.MoveTo(IndexOf(grid, "col2", timed));
            grid.SetValue("col2", timed + "!");
            grid.UpdateData();
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            // After the save, the renamed timed shift still ends at 23:00, the first shift holds
            // the new day name under its old code, and the deleted shift is gone.
            Assert.Equal(new DateTime(2000, 1, 1, 23, 0, 0), TestSupport.Scalar("SELECT End_Working_Time FROM tbShifts WHERE Id_Shift = @p0", timedCode));
            Assert.Equal(day, TestSupport.Scalar("SELECT Name_Shift FROM tbShifts WHERE Id_Shift = @p0", code));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbShifts WHERE Name_Shift = @p0", second));

            int all = Count("SELECT COUNT(*) FROM tbShifts");
            using (var box = TestSupport.Answer("OK"))
            {
                grid.MoveToNewRecord();
                // A shift with a null name fails to save with the write-error message, and the
                // table count stays the same.
                grid.SetValue("col2", DBNull.Value);
                grid.UpdateData();
                TestSupport.Call(f, "navSave_LinkClicked", null, null);
                Assert.Contains(box.Said, t => t.Contains("Ошибка записи в базу"));
            }
            Assert.Equal(all, Count("SELECT COUNT(*) FROM tbShifts"));
            // The refused row is still the last one in the grid; naming it and saving again stores
            // it once.
            grid.MoveTo(grid.RecordCount - 1);
            grid.SetValue("col2", night);
            grid.UpdateData();
            TestSupport.Call(f, "navSave_LinkClicked", null, null);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbShifts WHERE Name_Shift = @p0", night));
            f.Dispose();
        }
    }
}
