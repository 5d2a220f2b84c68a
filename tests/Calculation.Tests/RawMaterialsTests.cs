/*
 * Tests the raw-materials handbook, its picker, the enterprise's raw-material list and the
 * substitution handbook by driving their forms and checking the Technolog and MainDataBase tables.
 * The constructor puts _Common on enterprise 1, store 5 and valuation method 1, writes Syrie.xml
 * and makes sure group 52 with subgroup 1 and kind 1, unit 1 and markup sign 1 exist. Material and
 * Doc insert the catalogue rows, list links and store documents a test needs, with names and
 * numbers kept apart by Uniq and the shared seq counter. Dialogs are driven by WhenOnScreen
 * handlers registered before the call that shows them, and the handbook's non-public actions run
 * through CallSyrie.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Produce;
using Janus.Windows.GridEX;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 006 / 018: the raw-materials handbook (and picker), the enterprise's raw-material list, the
    // substitutions (menu "Справочники" of _Main).
    public class RawMaterialsTests
    {
        /// <summary>
        /// Group code of the test tree; materials go under its subgroup 1, kind 1.
        /// </summary>
        const int Gr = 52;
        /// <summary>
        /// Shared by Uniq and Doc and incremented with Interlocked, so two calls in the same
        /// millisecond still differ.
        /// </summary>
        static int seq;

        public RawMaterialsTests()
        {
            T.Init();
            // The queries below count links for enterprise 1, so the tests run as enterprise 1.
            if (_Common.IdEnterprise != 1) _Common.IdEnterprise = 1;
            // Store 5 is the one whose remains the handbook shows under method 1; documents of
            // store 6 are left out there.
            _Common.IdStock = 5;
            _Common.MetodOcenki = 1;
            // The raw materials of every group, as shipped.
            File.WriteAllText("Syrie.xml", "<Groups><_1 /></Groups>");
            // Group, subgroup and kind give the tree path 52 / 1 / 1 that the handbook test
            // selects; all these rows are inserted only when missing.
            Ensure("SprGrup", "KodGr = @p0", "KodGr, NameGr", Gr, "Молочное сырье");
            Ensure("SprPGrup", "KodGr = @p0 AND KodPGr = @p1", "KodGr, KodPGr, NamePGr", Gr, 1, "Молоко");
            Ensure("SprVid", "KodGr = @p0 AND KodPGr = @p1 AND KodVid = @p2", "KodGr, KodPGr, KodVid, NameVid", Gr, 1, 1, "Молоко сухое");
            Ensure("SprEdIz", "EdIzID = @p0", "EdIzID, EdIz", (short)1, "кг");
            Ensure("tbPriznNac", "IdPriznNac = @p0", "IdPriznNac, NamePriznNac", (byte)1, "Торговая наценка");
        }

        static void Ensure(string table, string key, string cols, params object[] values)
        {
            string ps = string.Join(", ", values.Select((v, i) => "@p" + i));
            T.Scalar("INSERT INTO MainDataBase.dbo." + table + " (" + cols + ") SELECT " + ps +
                " WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo." + table + " WHERE " + key + ")", values);
        }

        static int Count(string sql, params object[] args)
        {
            return Convert.ToInt32(T.Scalar(sql, args));
        }

        /// <summary>
        /// Milliseconds of the clock modulo 1 000 000 with the counter appended as text: 123456 and
        /// counter 7 give "1234567".
        /// </summary>
        static string Uniq()
        {
            return (DateTime.Now.Ticks / 10000 % 1000000).ToString() + System.Threading.Interlocked.Increment(ref seq);
        }

        // A raw material of the catalogue, on enterprise 1's list when listed.
        static int Material(string name, decimal price, bool listed)
        {
            // Catalogue row under group 52 / 1 / 1 with unit 1, sign '1' and the name as both
            // NameT and NameTov.
            T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, NameTov, EdIzID, CenO, PriznSyria) VALUES (@p0, 1, 1, 0, 0, @p1, @p1, 1, @p2, '1')",
                Gr, name, price);
            // The key is read back by name, so the name must be unique, which Uniq provides.
            int pnt = Convert.ToInt32(T.Scalar("SELECT PNT FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", name));
            // Only a listed material gets its tbSyrie link to enterprise 1.
            if (listed) T.Scalar("INSERT INTO Technolog.dbo.tbSyrie (PNT, IdEnterprise) VALUES (@p0, 1)", pnt);
            return pnt;
        }

        // A store document (1 arrival, 2 issue) of yesterday with one line.
        static void Doc(int vid, int store, int pnt, decimal kol, decimal price)
        {
            // Document number from the clock's ticks modulo 100 000 000 plus the counter; the
            // caption is then found by number and store, so that pair must be unique.
            int num = (int)(DateTime.Now.Ticks % 100000000) + System.Threading.Interlocked.Increment(ref seq);
            // Dated yesterday; arrivals use operation group 1, any other kind 4.
            T.Scalar("INSERT INTO Technolog.dbo.tbDocCaption (NumDoc, DateDoc, VidDoc, KodSkl, IdGrOper) VALUES (@p0, @p1, @p2, @p3, @p4)",
                num, DateTime.Today.AddDays(-1), vid, store, vid == 1 ? 1 : 4);
            object id = T.Scalar("SELECT IdDoc FROM Technolog.dbo.tbDocCaption WHERE NumDoc = @p0 AND KodSkl = @p1", num, store);
            T.Scalar("INSERT INTO Technolog.dbo.tbDocString (IdDoc, PNT, KolF, CenO) VALUES (@p0, @p1, @p2, @p3)", id, pnt, kol, price);
        }

        /// <summary>
        /// Expands the node before reading its children and returns the one whose Tag is the int
        /// tag, or throws naming the node's path.
        /// </summary>
        static TreeNode Child(TreeNode node, int tag)
        {
            node.Expand();
            foreach (TreeNode n in node.Nodes)
                if (n.Tag is int && (int)n.Tag == tag) return n;
            throw new ArgumentException("no node " + tag + " under " + node.FullPath);
        }

        // Runs a handler of the raw-materials handbook's base form _Syrie.
        static object CallSyrie(object form, string method)
        {
            // The method is looked up on _Syrie itself, since reflection on a derived form's type
            // does not return a base class's private methods. A TargetInvocationException is
            // unwrapped and its inner exception rethrown with its stack; the trailing throw is
            // never reached and only closes the catch.
            try { return typeof(_Syrie).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null); }
            catch (System.Reflection.TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // As TestSupport.WhenShown, but only once the dialog is on the screen: the form may be listed
        // among the open forms while its caller still prepares it.
        static void WhenOnScreen(string formName, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, so it fires inside the dialog's own
            // message loop while ShowDialog blocks the test; every 50 ms it looks for a visible
            // modal form matching by Name or type name.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because act may open or close forms while the loop
                // would still be enumerating.
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if ((f.Name == formName || f.GetType().Name == formName) && f.Visible && f.Modal)
                    {
                        // Stopped and disposed before act runs, so the handler fires once only.
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
            };
            timer.Start();
        }

        static void Write(Control c)
        {
            // Writes each bound control's current value into its data source, so values set in
            // code arrive there without the control having to be validated.
            foreach (Binding b in c.DataBindings) b.WriteValue();
        }

        // The handbook as _Main opens it, an MDI child.
        static frmRawMaterialCalc OpenHandbook(Form host)
        {
            // Built from the _Common settings; the first flag is true only under valuation method
            // 4, and the form runs as an MDI child of host.
            var f = new frmRawMaterialCalc((_Common.MetodOcenki == 4), false,
                _Common.IdEnterprise, _Common.IdStock, _Common.MetodOcenki, false);
            f.MdiParent = host;
            f.Show();
            return f;
        }

        static Form MdiHost()
        {
            // MDI container that each test closes at its end; closing it closes its child forms as
            // well.
            var host = new Form { IsMdiContainer = true, Width = 1200, Height = 900 };
            host.Show();
            return host;
        }

        static void Pick(int pnt)
        {
            // Picker handler: moves to the material's row and runs Check, which hands that row
            // back; the caller opens the picker after registering it.
            WhenOnScreen("frmRawMaterialCalc", f =>
            {
                var g = T.Get<GridEX>(f, "grid");
                g.MoveTo(T.RowOf(g, "PNT", pnt));
                CallSyrie(f, "Check");
            });
        }

        [Fact]
        public void RawMaterialsHandbook_AddChangeDelete_UnderAKindOfTheTree()
        {
            string u = Uniq();
            var host = MdiHost();
            var f = OpenHandbook(host);
            var tree = T.Get<TreeView>(f, "tree");
            var grid = T.Get<GridEX>(f, "grid");
            // Selects kind 1 under subgroup 1 of group 52, so the added material belongs there.
            tree.SelectedNode = Child(Child(Child(tree.Nodes[0], Gr), 1), 1);

            // Registered before Add shows the dialog: name, first unit, then on the second tab the
            // first markup sign and a price typed with a comma, each written to its binding before
            // btnAdd.
            WhenOnScreen("ChangeSyrie", d =>
            {
                var cs = (Production.ChangeSyrie)d;
                cs.tbNameProduce.Text = "сухое цельное " + u;
                Write(cs.tbNameProduce);
                cs.cbEdIzm.SelectedIndex = 0;
                Write(cs.cbEdIzm);
                T.Get<TabControl>(cs, "tabControl1").SelectedIndex = 1;
                cs.cbPriznNac.SelectedIndex = 0;
                Write(cs.cbPriznNac);
                cs.dbCenO.Text = "4,5";
                Write(cs.dbCenO);
                T.Get<Button>(cs, "btnAdd").PerformClick();
            });
            CallSyrie(f, "Add");
            // The entered name is stored in NameTov; the new material is on enterprise 1's list
            // and is the current grid row.
            object pnt = T.Scalar("SELECT PNT FROM MainDataBase.dbo.SprTovar WHERE NameTov = @p0", "сухое цельное " + u);
            Assert.NotNull(pnt);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT = @p0 AND IdEnterprise = 1", pnt));
            Assert.Equal(Convert.ToInt32(pnt), Convert.ToInt32(grid.GetValue("PNT")));

            // Change dialog: only the name is replaced, and the change is checked in NameT.
            WhenOnScreen("ChangeSyrie", d =>
            {
                var cs = (Production.ChangeSyrie)d;
                cs.tbNameProduce.Text = "сухое обезжиренное " + u;
                Write(cs.tbNameProduce);
                T.Get<Button>(cs, "btnAdd").PerformClick();
            });
            grid.MoveTo(T.RowOf(grid, "PNT", pnt));
            CallSyrie(f, "Change");
            Assert.Equal("сухое обезжиренное " + u, T.Scalar("SELECT NameT FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", pnt));

            // Yes confirms; the material leaves every enterprise's list and the grid.
            using (T.Answer("Yes"))
            {
                grid.MoveTo(T.RowOf(grid, "PNT", pnt));
                CallSyrie(f, "Delete");
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT = @p0", pnt));
            Assert.Equal(-1, T.RowOf(grid, "PNT", pnt));
            host.Close();
        }

        [Fact]
        public void RawMaterialsPicker_HandsBackTheCurrentRow_OrTheCheckedRows()
        {
            string u = Uniq();
            int a = Material("Сливки " + u, 3m, true), b = Material("Масло " + u, 7m, true);
            DataRowView one = null;
            // Pick's handler runs inside ShowDialog below and returns b's row through the
            // single-row callback.
            Pick(b);
            new frmRawMaterialCalc(new _Syrie.Callback((drv, op) => one = drv), true, false, 1, 5, 1, true).ShowDialog();
            Assert.Equal(b, Convert.ToInt32(one["PNT"]));

            DataRowView[] many = null;
            // With both rows ticked in Selector, Check hands back the ticked rows through
            // Callback2; both sides are sorted, so their order does not matter.
            WhenOnScreen("frmRawMaterialCalc", f =>
            {
                var g = T.Get<GridEX>(f, "grid");
                g.GetRow(T.RowOf(g, "PNT", a)).Cells["Selector"].Value = true;
                g.GetRow(T.RowOf(g, "PNT", b)).Cells["Selector"].Value = true;
                CallSyrie(f, "Check");
            });
            new frmRawMaterialCalc(new _Syrie.Callback2((drvs, op) => many = drvs), true, false, 1, 5, 1, true).ShowDialog();
            Assert.Equal(new[] { a, b }.OrderBy(x => x), many.Select(d => Convert.ToInt32(d["PNT"])).OrderBy(x => x));
        }

        [Fact]
        public void Remains_ByValuationMethod_StoreAverageOrAllStoresAtThePlannedPrice()
        {
            string u = Uniq();
            // Store 5 gets arrivals of 10 at 1.5 and 30 at 2.5 and an issue of 15; store 6 gets
            // 100 at 9.
            int pnt = Material("Молоко сухое " + u, 3m, true);
            Doc(1, 5, pnt, 10, 1.5m);
            Doc(1, 5, pnt, 30, 2.5m);
            Doc(2, 5, pnt, 15, 0);
            Doc(1, 6, pnt, 100, 9m);
            var host = MdiHost();

            _Common.MetodOcenki = 1;
            var f = OpenHandbook(host);
            var grid = T.Get<GridEX>(f, "grid");
            GridEXRow row = grid.GetRow(T.RowOf(grid, "PNT", pnt));
            Assert.True(grid.RootTable.Columns["Remains"].Visible);
            // Method 1 shows store 5's remains 10 + 30 − 15 = 25 at the arrivals' average (10 ×
            // 1.5 + 30 × 2.5) / 40 = 90 / 40 = 2.25; store 6 is not counted.
            Assert.Equal(25m, Convert.ToDecimal(row.Cells["Remains"].Value));
            Assert.Equal(2.25m, Convert.ToDecimal(row.Cells["CenO"].Value));
            f.Close();

            // Method 4 hides Remains, queries with @KodSkl = -1 and shows the catalogue price 3.
            _Common.MetodOcenki = 4;
            f = OpenHandbook(host);
            grid = T.Get<GridEX>(f, "grid");
            row = grid.GetRow(T.RowOf(grid, "PNT", pnt));
            Assert.False(grid.RootTable.Columns["Remains"].Visible);
            Assert.Equal(-1, T.Get<SqlDataAdapter>(f, "daTovar").SelectCommand.Parameters["@KodSkl"].Value);
            Assert.Equal(3m, Convert.ToDecimal(row.Cells["CenO"].Value));
            host.Close();
            // Put back for whatever runs next; the constructor also sets it to 1 for each test.
            _Common.MetodOcenki = 1;
        }

        [Fact]
        public void EnterprisesRawMaterialList_AddsCheckedItems_DeletesAnUnusedOne()
        {
            string u = Uniq();
            int a = Material("Сахар " + u, 1m, false), b = Material("Соль " + u, 0.5m, false);
            var host = MdiHost();
            // The form shows catalogue materials in grid and the enterprise's list in gridTarget;
            // neither material starts on the list.
            var f = new Production.ExportRawMaterialsForm();
            f.MdiParent = host;
            f.Show();
            var grid = T.Get<GridEX>(f, "grid");
            var target = T.Get<GridEX>(f, "gridTarget");
            grid.GetRow(T.RowOf(grid, "PNT", a)).Cells["Sel"].Value = true;
            grid.GetRow(T.RowOf(grid, "PNT", b)).Cells["Sel"].Value = true;
            // Both materials ticked in Sel are added to enterprise 1's list.
            T.Call(f, "AddTargetItem_LinkClicked", null, null);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT IN (@p0, @p1) AND IdEnterprise = 1", a, b));

            // Yes confirms removing a from the list; b stays.
            using (T.Answer("Yes"))
            {
                target.MoveTo(T.RowOf(target, "PNT", a));
                T.Call(f, "DeleteTargetItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT = @p0", a));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT = @p0", b));
            host.Close();
        }

        [Fact]
        public void UsageCheck_AMaterialUsedInRecipesOrSubstitutionsIsNotDeleted()
        {
            string u = Uniq();
            int inZamen = Material("Изюм " + u, 5m, true), inRecipe = Material("Мак " + u, 6m, true);
            // inZamen is the first material of a substitution, inRecipe a line of a norm recipe of
            // enterprise 1; the recipe's number is the negated key so it can be found again.
            T.Scalar("INSERT INTO Technolog.dbo.tbZamen (PNT1, PNT2, Koeff) VALUES (@p0, 0, 1)", inZamen);
            T.Scalar("INSERT INTO Technolog.dbo.tbNormRecCaption (IdEnterprise, NumDoc, PNT) VALUES (1, @p0, @p1)", -inRecipe, inRecipe);
            object idRec = T.Scalar("SELECT IdNormRec FROM Technolog.dbo.tbNormRecCaption WHERE NumDoc = @p0", -inRecipe);
            T.Scalar("INSERT INTO Technolog.dbo.tbNormRecString (IdNormRec, PNT, NormRash) VALUES (@p0, @p1, 1)", idRec, inRecipe);
            var host = MdiHost();

            var f = new Production.ExportRawMaterialsForm();
            f.MdiParent = host;
            f.Show();
            var target = T.Get<GridEX>(f, "gridTarget");
            // Yes answers the confirmation and OK each refusal; box collects the refusal texts,
            // one for substitutions and one for production documents.
            using (T.Answer("Yes"))
            using (var box = T.Answer("OK"))
            {
                target.MoveTo(T.RowOf(target, "PNT", inZamen));
                T.Call(f, "DeleteTargetItem_LinkClicked", null, null);
                Assert.Contains(box.Said, s => s.Contains("Удаление невозможно. Сырье используется, в справочнике замен."));
                target.MoveTo(T.RowOf(target, "PNT", inRecipe));
                T.Call(f, "DeleteTargetItem_LinkClicked", null, null);
                Assert.Contains(box.Said, s => s.Contains("Удаление невозможно. Сырье используется в документах производства."));
            }
            // Both refused materials stay on the list.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT IN (@p0, @p1) AND IdEnterprise = 1", inZamen, inRecipe));

            var h = OpenHandbook(host);
            var grid = T.Get<GridEX>(h, "grid");
            using (T.Answer("Yes"))
            using (var box = T.Answer("OK"))
            {
                // The handbook refuses too, with its own message, and keeps the row.
                grid.MoveTo(T.RowOf(grid, "PNT", inZamen));
                CallSyrie(h, "Delete");
                Assert.Contains(box.Said, s => s.Contains("Удаление невозможно !!!"));
            }
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbSyrie WHERE PNT = @p0 AND IdEnterprise = 1", inZamen));
            Assert.NotEqual(-1, T.RowOf(grid, "PNT", inZamen));
            host.Close();
        }

        [Fact]
        public void Substitutions_AddAPairThroughThePicker_ChangeTheSecond_SetTheCoefficient_CopyPrintDelete()
        {
            string u = Uniq();
            int a = Material("Маргарин " + u, 4m, true), b = Material("Масло сливочное " + u, 9m, true);
            // One second back, so the write-time filter below does not miss this run's exported
            // file.
            DateTime start = DateTime.Now.AddSeconds(-1);
            var host = MdiHost();
            var z = new _Zamen(false);
            z.MdiParent = host;
            z.Show();
            var grid = T.Get<GridEX>(z, "grid");

            // The picker opened by AddString returns a, which becomes PNT1 of a new row; the
            // highest IdZamen with that PNT1 is that row.
            Pick(a);
            T.Call(z, "AddString");
            object id = T.Scalar("SELECT MAX(IdZamen) FROM Technolog.dbo.tbZamen WHERE PNT1 = @p0", a);
            Assert.NotNull(id);
            Assert.Equal(Convert.ToInt32(id), Convert.ToInt32(grid.GetValue("IdZamen")));

            // With NameT2 current, the column button opens the picker for the second material b;
            // Koeff 0.8 is then set and ApplyUpdates saves the row.
            grid.CurrentColumn = grid.RootTable.Columns["NameT2"];
            Pick(b);
            T.Call(z, "grid_ColumnButtonClick", grid, new ColumnActionEventArgs(grid.RootTable.Columns["NameT2"]));
            grid.SetValue("Koeff", 0.8);
            T.Call(z, "ApplyUpdates");
            DataTable t = T.Table("SELECT PNT2, Koeff FROM Technolog.dbo.tbZamen WHERE IdZamen = @p0", id);
            Assert.Equal(b, Convert.ToInt32(t.Rows[0]["PNT2"]));
            Assert.Equal(0.8, Convert.ToDouble(t.Rows[0]["Koeff"]), 6);

            // CopyString duplicates the current pair, so two rows have a, b and 0.8.
            T.Call(z, "CopyString");
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Technolog.dbo.tbZamen WHERE PNT1 = @p0 AND PNT2 = @p1 AND Koeff = 0.8", a, b));

            // Printing writes Excel_*_Sheet1.csv into the working folder; this run's file is the
            // one written since start that contains b's name.
            T.Call(z, "PrintItem_LinkClicked", null, null);
            string csv = Directory.GetFiles(Environment.CurrentDirectory, "Excel_*_Sheet1.csv")
                .Where(p => File.GetLastWriteTime(p) >= start).Select(File.ReadAllText)
                .FirstOrDefault(s => s.Contains("Масло сливочное " + u));
            Assert.NotNull(csv);
            Assert.Contains("СПРАВОЧНИК ЗАМЕН", csv);

            // Deleting the original by key leaves the copy.
            using (T.Answer("Yes"))
            {
                grid.MoveTo(T.RowOf(grid, "IdZamen", id));
                T.Call(z, "DeleteString");
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Technolog.dbo.tbZamen WHERE IdZamen = @p0", id));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbZamen WHERE PNT1 = @p0", a));
            host.Close();
        }

        [Fact]
        public void SubstitutionsPicker_HandsBackTheChosenPair()
        {
            string u = Uniq();
            int a = Material("Дрожжи прессованные " + u, 2m, true), b = Material("Дрожжи сухие " + u, 8m, true);
            T.Scalar("INSERT INTO Technolog.dbo.tbZamen (PNT1, PNT2, Koeff) VALUES (@p0, @p1, 0.3)", a, b);
            DataRowView got = null;
            // Picker mode: the constructor gets a callback and the first material's key and name,
            // and SelectItem hands back the current pair with its coefficient.
            var z = new _Zamen(new _Zamen.Callback(drv => got = drv), a, "Дрожжи прессованные " + u, false);
            z.Show();
            T.Call(z, "SelectItem_LinkClicked", null, null);
            Assert.Equal(a, Convert.ToInt32(got["PNT1"]));
            Assert.Equal(b, Convert.ToInt32(got["PNT2"]));
            Assert.Equal(0.3, Convert.ToDouble(got["Koeff"]), 6);
        }
    }
}
