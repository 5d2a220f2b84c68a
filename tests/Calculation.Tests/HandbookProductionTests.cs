/*
 * Tests the finished-product handbook, the enterprise's product list, the units handbook and the
 * raw-material attributes against MainDataBase and Technolog tables. The constructor sets
 * enterprise 1 and writes Produce.xml. It also makes sure group 51 exists with subgroup 1, kind 1,
 * unit 1 and markup sign 1. Product inserts a product of that kind and lists it for enterprise 1.
 * The product dialog opens modally, so FillChangeSyrie or an inline action is queued through
 * WhenOnScreen before the handler that opens it is called; the action fills fields and writes
 * their bindings before pressing a button.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 018 / 005: the finished-products handbook, the enterprise's list of products, units of measure and
    // raw-material attributes (menu "Справочники" of _Main).
    public class HandbookProductionTests
    {
        /// <summary>
        /// Every product here is filed under this group code, and the tree is walked to it by node
        /// tag.
        /// </summary>
        const int Gr = 51;
        /// <summary>
        /// Counter appended by Uniq, so two calls in the same millisecond still give different
        /// suffixes.
        /// </summary>
        static int seq;

        public HandbookProductionTests()
        {
            T.Init();
            // Set only when it differs; the tbProd rows made here all use IdEnterprise 1.
            if (_Common.IdEnterprise != 1) _Common.IdEnterprise = 1;
            // The products of every group, as shipped.
            File.WriteAllText("Produce.xml", "<Groups><_1 /></Groups>");
            // A group of bread: subgroup 1, kind 1; a unit and a markup sign for the dialog.
            Ensure("SprGrup", "KodGr = @p0", "KodGr, NameGr", Gr, "Хлебобулочные изделия");
            Ensure("SprPGrup", "KodGr = @p0 AND KodPGr = @p1", "KodGr, KodPGr, NamePGr", Gr, 1, "Хлеб");
            Ensure("SprVid", "KodGr = @p0 AND KodPGr = @p1 AND KodVid = @p2", "KodGr, KodPGr, KodVid, NameVid", Gr, 1, 1, "Хлеб пшеничный");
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
        /// Ticks / 10000 is milliseconds. The last six digits of that count, followed by the next
        /// seq value, form the suffix: 123456789012 ms with seq 3 gives 7890123.
        /// </summary>
        static string Uniq()
        {
            return (DateTime.Now.Ticks / 10000 % 1000000).ToString() + System.Threading.Interlocked.Increment(ref seq);
        }

        /// <summary>
        /// Expands node, then returns its child whose Tag is the int tag. Throws, naming the node's
        /// path, when there is no such child.
        /// </summary>
        static TreeNode Child(TreeNode node, int tag)
        {
            node.Expand();
            foreach (TreeNode n in node.Nodes)
                if (n.Tag is int && (int)n.Tag == tag) return n;
            throw new ArgumentException("no node " + tag + " under " + node.FullPath);
        }

        // As TestSupport.WhenShown, but only once the dialog is on the screen: the form may be listed
        // among the open forms while its caller still prepares it.
        static void WhenOnScreen(string formName, Action<Form> act)
        {
            // Ticks run on the UI thread and keep arriving inside a modal dialog's message loop,
            // so the action can work on the open dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Loops over a copy because the action may open or close forms, which would change
                // Application.OpenForms during enumeration.
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if ((f.Name == formName || f.GetType().Name == formName) && f.Visible && f.Modal)
                    {
                        // Stopped and disposed before act, so the action runs once even while the
                        // dialog keeps pumping messages.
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
            // Pushes each bound control's current value into its data source. A value set by code
            // is otherwise written only when the control validates.
            foreach (Binding b in c.DataBindings) b.WriteValue();
        }

        // A product of the group's kind 1 in the enterprise's list.
        static int Product(string nameT, string nameTov, decimal price, byte? priznNac)
        {
            // Kind 1 of group Gr, with KodR1 and KodR2 0 and unit 1. PNT is read back by NameTov,
            // so that name must be unique, which the Uniq suffix ensures.
            T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, NameTov, EdIzID, CenO, IdPriznNac) VALUES (@p0, 1, 1, 0, 0, @p1, @p2, 1, @p3, @p4)",
                Gr, nameT, nameTov, price, priznNac);
            int pnt = Convert.ToInt32(T.Scalar("SELECT PNT FROM MainDataBase.dbo.SprTovar WHERE NameTov = @p0", nameTov));
            // A tbProd row for enterprise 1 puts the product in the enterprise's list.
            T.Scalar("INSERT INTO Technolog.dbo.tbProd (PNT, IdEnterprise) VALUES (@p0, 1)", pnt);
            return pnt;
        }

        // Fills the product dialog as a user does and presses the given button.
        static void FillChangeSyrie(string nameTov, string price, string button)
        {
            WhenOnScreen("ChangeSyrie", f =>
            {
                var cs = (Production.ChangeSyrie)f;
                // A null name or price leaves that field as it is, and a unit or markup sign is
                // chosen only when none is selected. The second tab is selected before the markup
                // sign and price are set.
                if (nameTov != null) { cs.tbNameProduce.Text = nameTov; Write(cs.tbNameProduce); }
                if (cs.cbEdIzm.SelectedIndex < 0) { cs.cbEdIzm.SelectedIndex = 0; Write(cs.cbEdIzm); }
                T.Get<TabControl>(cs, "tabControl1").SelectedIndex = 1;
                if (cs.cbPriznNac.SelectedIndex < 0) { cs.cbPriznNac.SelectedIndex = 0; Write(cs.cbPriznNac); }
                if (price != null) { cs.dbCenO.Text = price; Write(cs.dbCenO); }
                T.Get<Button>(cs, button).PerformClick();
            });
        }

        [Fact]
        public void ProductionHandbook_AddEditDuplicateDelete_UnderAKindOfTheTree()
        {
            string u = Uniq();
            var f = new Production.ProductionForm(false);
            f.ConStr = T.ConStr;
            f.Show();
            var tree = T.Get<TreeView>(f, "treeView");
            var grid = T.Get<GridEX>(f, "grid");
            // Root, then group Gr, subgroup 1 and kind 1; a new product goes under the selected
            // kind.
            tree.SelectedNode = Child(Child(Child(tree.Nodes[0], Gr), 1), 1);

            // Queued before AddItem opens the dialog. The price is typed with a comma and is
            // stored as 0.98.
            FillChangeSyrie("батон " + u, "0,98", "btnAdd");
            T.Call(f, "AddItem_LinkClicked", null, null);
            DataTable t = T.Table("SELECT PNT, NameT, CenO FROM MainDataBase.dbo.SprTovar WHERE NameTov = @p0", "батон " + u);
            Assert.Equal(1, t.Rows.Count);
            int pnt = Convert.ToInt32(t.Rows[0]["PNT"]);
            // NameT is the kind's name followed by NameTov: kind Хлеб пшеничный with NameTov батон
            // plus the suffix gives Хлеб пшеничный батон plus the suffix.
            Assert.Equal("Хлеб пшеничный батон " + u, t.Rows[0]["NameT"]);
            Assert.Equal(0.98m, Convert.ToDecimal(t.Rows[0]["CenO"]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0 AND IdEnterprise = 1", pnt));

            grid.MoveTo(T.RowOf(grid, "PNT", pnt));
            FillChangeSyrie("рогалик " + u, null, "btnAdd");
            T.Call(f, "EditItem_LinkClicked", null, null);
            Assert.Equal("Хлеб пшеничный рогалик " + u, T.Scalar("SELECT NameT FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", pnt));

            grid.MoveTo(T.RowOf(grid, "PNT", pnt));
            // btnMultiple in an edit saves a copy, so two SprTovar rows share the new NameT and
            // both are listed for enterprise 1.
            FillChangeSyrie(null, null, "btnMultiple");
            T.Call(f, "EditItem_LinkClicked", null, null);
            DataTable both = T.Table("SELECT st.PNT FROM MainDataBase.dbo.SprTovar st JOIN Technolog.dbo.tbProd p ON p.PNT = st.PNT AND p.IdEnterprise = 1 WHERE st.NameT = @p0", "Хлеб пшеничный рогалик " + u);
            Assert.Equal(2, both.Rows.Count);

            // Deleting the original removes it from SprTovar and tbProd, while the copy keeps its
            // row.
            using (T.Answer("Yes"))
            {
                grid.MoveTo(T.RowOf(grid, "PNT", pnt));
                T.Call(f, "DeleteItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", pnt));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0", pnt));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", "Хлеб пшеничный рогалик " + u));
            f.Close();
        }

        [Fact]
        public void ProductionHandbook_FindsTheProductInTheTree_OpensTheSearch_ExportsToExcel()
        {
            string u = Uniq();
            int pnt = Product("Хлеб пшеничный нарезной " + u, "нарезной " + u, 1.25m, null);
            // A second product, so that the search has a row to start from.
            Product("Хлеб ржаной " + u, "ржаной " + u, 1.25m, null);
            // One second back, so an export file written in the same second as this point still
            // passes the time filter.
            DateTime start = DateTime.Now.AddSeconds(-1);

            var f = new Production.ProductionForm(false);
            f.ConStr = T.ConStr;
            f.Show();
            var tree = T.Get<TreeView>(f, "treeView");
            var grid = T.Get<GridEX>(f, "grid");
            // F3 in the grid opens a FindForm, which is then taken from the open forms.
            T.Call(f, "grid_KeyUp", grid, new KeyEventArgs(Keys.F3));
            var find = Application.OpenForms.Cast<Form>().OfType<FindForm>().FirstOrDefault();
            Assert.NotNull(find);
            // The search runs from the current row on: forward from the first row, back from the last.
            int at = T.RowOf(grid, "PNT", pnt);
            // If the product is the first row, the search starts at the last row and goes back;
            // otherwise it starts at row 0 and goes forward. Either way the search passes the
            // product.
            grid.MoveTo(at == 0 ? grid.RecordCount - 1 : 0);
            find.tbFindText.Text = "нарезной " + u;
            ((Button)T.Find(find, at == 0 ? "btnFindBackward" : "btnFindForward")).PerformClick();
            Assert.Equal(pnt, Convert.ToInt32(grid.GetValue("PNT")));
            find.Close();

            // FindInTree selects the product's node, so its path joins the root, group, subgroup
            // and kind names and then NameT with backslashes. The grid's current row stays on the
            // product.
            T.Call(f, "FindInTreeItem_LinkClicked", null, null);
            string gr = (string)T.Scalar("SELECT NameGr FROM MainDataBase.dbo.SprGrup WHERE KodGr = @p0", Gr);
            string pgr = (string)T.Scalar("SELECT NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = @p0 AND KodPGr = 1", Gr);
            string vid = (string)T.Scalar("SELECT NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = @p0 AND KodPGr = 1 AND KodVid = 1", Gr);
            Assert.Equal(string.Join("\\", "Продукция", gr, pgr, vid, "Хлеб пшеничный нарезной " + u), tree.SelectedNode.FullPath);
            Assert.Equal(pnt, Convert.ToInt32(grid.GetValue("PNT")));

            // Export writes Excel_*_Sheet1.csv files in the working directory. The file written
            // since start that names the product must carry the handbook's title.
            T.Call(f, "ExportItem_LinkClicked", null, null);
            string csv = Directory.GetFiles(Environment.CurrentDirectory, "Excel_*_Sheet1.csv")
                .Where(p => File.GetLastWriteTime(p) >= start).Select(File.ReadAllText)
                .FirstOrDefault(s => s.Contains("нарезной " + u));
            Assert.NotNull(csv);
            Assert.Contains("СПРАВОЧНИК ГОТОВОЙ ПРОДУКЦИИ", csv);
            f.Close();
        }

        [Fact]
        public void ProductionHandbook_AChangedPriceLocksSave_DuplicateKeepsTheOriginalsPrice()
        {
            string u = Uniq();
            // Price 31 with markup sign 1.
            int pnt = Product("Хлеб пшеничный подовый " + u, "подовый " + u, 31m, (byte)1);
            var f = new Production.ProductionForm(false);
            f.ConStr = T.ConStr;
            f.Show();
            var grid = T.Get<GridEX>(f, "grid");
            T.Get<TreeView>(f, "treeView").SelectedNode = Child(Child(Child(T.Get<TreeView>(f, "treeView").Nodes[0], Gr), 1), 1);
            grid.MoveTo(T.RowOf(grid, "PNT", pnt));
            // Both flags start opposite to the expected results, so an action that never runs
            // fails both asserts.
            bool saveAfterChange = true, saveAfterReturn = false;
            WhenOnScreen("ChangeSyrie", d =>
            {
                var cs = (Production.ChangeSyrie)d;
                var save = T.Get<Button>(cs, "btnAdd");
                T.Get<TabControl>(cs, "tabControl1").SelectedIndex = 1;
                cs.dbCenO.Text = "33";
                Write(cs.dbCenO);
                // Changing the price to 33 and validating disables btnAdd; returning to 31 and
                // validating enables it again.
                T.Click(cs, "dbCenO_Validated");
                saveAfterChange = save.Enabled;
                cs.dbCenO.Text = "31";
                Write(cs.dbCenO);
                T.Click(cs, "dbCenO_Validated");
                saveAfterReturn = save.Enabled;
                cs.dbCenO.Text = "33";
                Write(cs.dbCenO);
                // A price of 33 saved through btnMultiple goes to the copy, while the original
                // keeps 31.
                T.Get<Button>(cs, "btnMultiple").PerformClick();
            });
            T.Call(f, "EditItem_LinkClicked", null, null);
            f.Close();
            Assert.False(saveAfterChange);
            Assert.True(saveAfterReturn);
            Assert.Equal(31m, Convert.ToDecimal(T.Scalar("SELECT CenO FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", pnt)));
            DataTable copy = T.Table("SELECT CenO FROM MainDataBase.dbo.SprTovar WHERE NameTov = @p0 AND PNT <> @p1", "подовый " + u, pnt);
            Assert.Equal(1, copy.Rows.Count);
            Assert.Equal(33m, Convert.ToDecimal(copy.Rows[0]["CenO"]));
        }

        [Fact]
        public void EnterprisesProductList_AddsCheckedItemsOnce_DeletesOne()
        {
            string u = Uniq();
            int[] pnt = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // Two products of kind 1 made with no tbProd row for enterprise 1.
                T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, EdIzID, CenO) VALUES (@p0, 1, 1, 0, 0, @p1, 1, 2)",
                    Gr, "Батон " + i + " " + u);
                pnt[i] = Convert.ToInt32(T.Scalar("SELECT PNT FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", "Батон " + i + " " + u));
            }
            // Another enterprise already has the first one; its row stays.
            T.Scalar("INSERT INTO Technolog.dbo.tbProd (PNT, IdEnterprise) VALUES (@p0, 0)", pnt[0]);
            var f = new Production.ExportProductionForm();
            f.Show();
            var grid = T.Get<GridEX>(f, "grid");
            var target = T.Get<GridEX>(f, "gridTarget");
            // Ticks the Sel cell of both products in the source grid.
            foreach (int p in pnt) grid.GetRow(T.RowOf(grid, "PNT", p)).Cells["Sel"].Value = true;
            T.Call(f, "AddTargetItem_LinkClicked", null, null);
            // Adding twice must still leave one tbProd row per product for enterprise 1.
            T.Call(f, "AddTargetItem_LinkClicked", null, null);
            foreach (int p in pnt)
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0 AND IdEnterprise = 1", p));

            using (T.Answer("Yes"))
            {
                // Deleting from the target list removes only enterprise 1's row: pnt[0] keeps its
                // enterprise-0 row, and pnt[1] keeps its single row.
                target.MoveTo(T.RowOf(target, "PNT", pnt[0]));
                T.Call(f, "DeleteTargetItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0 AND IdEnterprise = 1", pnt[0]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0 AND IdEnterprise = 0", pnt[0]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0", pnt[1]));
            f.Close();
        }

        [Fact]
        public void EnterprisesProductList_AddsTheCurrentItemUnderAGroupOfTheTree()
        {
            string u = Uniq();
            // A group of its own: under its subgroup 1 the enterprise's list shows two of its four products,
            // and the product added sorts between them.
            const int Cake = 52;
            Ensure("SprGrup", "KodGr = @p0", "KodGr, NameGr", Cake, "Кондитерские изделия");
            Ensure("SprPGrup", "KodGr = @p0 AND KodPGr = @p1", "KodGr, KodPGr, NamePGr", Cake, 1, "Торты");
            Ensure("SprPGrup", "KodGr = @p0 AND KodPGr = @p1", "KodGr, KodPGr, NamePGr", Cake, 2, "Пирожные");
            var pnt = new System.Collections.Generic.List<int>();
            // The subgroups go 2, 2, 1, 1, 1, so products 0 and 1 are in subgroup 2 and products
            // 2, 3 and 4 in subgroup 1. SCOPE_IDENTITY returns each new PNT.
            foreach (int pgr in new[] { 2, 2, 1, 1, 1 })
                pnt.Add(Convert.ToInt32(T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, EdIzID, CenO) VALUES (@p0, @p1, 1, 0, 0, @p2, 1, 2); SELECT SCOPE_IDENTITY()",
                    Cake, pgr, "Торт " + pnt.Count + " " + u)));
            // Enterprise 1 lists products 0, 1, 2 and 4. Under subgroup 1 the list shows 2 and 4,
            // and 3 is the one to add.
            foreach (int i in new[] { 0, 1, 2, 4 }) T.Scalar("INSERT INTO Technolog.dbo.tbProd (PNT, IdEnterprise) VALUES (@p0, 1)", pnt[i]);
            var f = new Production.ExportProductionForm();
            f.Show();
            // a window too short for a whole row of the enterprise's list
            f.ClientSize = new System.Drawing.Size(728, 275);
            var grid = T.Get<GridEX>(f, "grid");
            var target = T.Get<GridEX>(f, "gridTarget");
            // Selects subgroup 1 of the group, and DoEvents lets the form handle pending messages
            // before the lists are read.
            T.Get<TreeView>(f, "treeView").SelectedNode = Child(Child(T.Get<TreeView>(f, "treeView").Nodes[0], Cake), 1);
            Application.DoEvents();
            // Product 0 is in subgroup 2, so the target list leaves it out, while product 2 is
            // shown.
            Assert.Equal(-1, T.RowOf(target, "PNT", pnt[0]));
            Assert.NotEqual(-1, T.RowOf(target, "PNT", pnt[2]));
            grid.MoveTo(T.RowOf(grid, "PNT", pnt[3]));
            T.Call(f, "AddTargetItem_LinkClicked", null, null);
            Application.DoEvents();
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Technolog.dbo.tbProd WHERE PNT = @p0 AND IdEnterprise = 1", pnt[3]));
            // After the add, the target list's current row is the new product.
            Assert.Equal(pnt[3], Convert.ToInt32(target.GetValue("PNT")));
            f.Close();
        }

        [Fact]
        public void Units_AddEditDelete_ADuplicateCodeIsNotSaved()
        {
            string u = Uniq();
            var f = new IXTEREN.WareHouse.Handbook.EdIzm(T.ConStr);
            f.Show();
            var g = T.Get<GridEX>(f, "grid");
            T.Call(f, "AddItem_LinkClicked", null, null);
            // The units form saves on UpdateData, so the row is in SprEdIz right after it with no
            // save step.
            g.SetValue("EdIz", "ед" + u);
            g.SetValue("NameEdIzm", "Единица " + u);
            g.UpdateData();
            object id = T.Scalar("SELECT EdIzID FROM MainDataBase.dbo.SprEdIz WHERE EdIz = @p0", "ед" + u);
            Assert.NotNull(id);

            // The name is changed the same way and read back from the table.
            g.MoveTo(T.RowOf(g, "EdIzID", id));
            g.SetValue("NameEdIzm", "Упаковка " + u);
            g.UpdateData();
            Assert.Equal("Упаковка " + u, T.Scalar("SELECT NameEdIzm FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = @p0", id));

            using (var box = T.Answer("Yes"))
            {
                g.MoveTo(T.RowOf(g, "EdIzID", id));
                T.Call(f, "DeleteItem_LinkClicked", null, null);
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = @p0", id));

            using (var box = T.Answer("OK"))
            {
                T.Call(f, "AddItem_LinkClicked", null, null);
                // The constructor ensures that code 1 already exists, so the insert fails with the
                // write-error message and the short name is never stored.
                g.SetValue("EdIzID", (short)1);
                g.SetValue("EdIz", "дубль" + u);
                g.UpdateData();
                Assert.Contains(box.Said, s => s.Contains("Ошибка записи в базу"));
            }
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprEdIz WHERE EdIz = @p0", "дубль" + u));
            f.Close();
        }

        [Fact]
        public void RawMaterialAttributes_AddOrderDelete_NoKeepsTheRow()
        {
            string u = Uniq();
            // This form takes its own connection built from ConStrMDB.
            var f = new IXTEREN.WareHouse.Handbook.PriznSyria(new SqlConnection(T.ConStrMDB));
            f.Show();
            var g = T.Get<GridEX>(f, "grid");
            T.Call(f, "AddItem_LinkClicked", null, null);
            g.SetValue("NamePriznSyria", "Вода " + u);
            g.UpdateData();
            object id = T.Scalar("SELECT IDPriznSyria FROM MainDataBase.dbo.SprPriznSyria WHERE NamePriznSyria = @p0", "Вода " + u);
            Assert.NotNull(id);

            g.MoveTo(T.RowOf(g, "IDPriznSyria", id));
            // An order of 0 is saved, and the first grid row then shows 0.
            g.SetValue("ordnumber", (byte)0);
            g.UpdateData();
            Assert.Equal(0, Convert.ToInt32(T.Scalar("SELECT OrdNumber FROM MainDataBase.dbo.SprPriznSyria WHERE IDPriznSyria = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(g.GetRow(0).Cells["ordnumber"].Value));
            // A new code is saved: the row is found by the code it was read with.
            short newId = (short)(Convert.ToInt16(T.Scalar("SELECT max(IDPriznSyria) FROM MainDataBase.dbo.SprPriznSyria")) + 1);
            g.SetValue("IDPriznSyria", newId);
            g.UpdateData();
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprPriznSyria WHERE IDPriznSyria = @p0", id));
            Assert.Equal("Вода " + u, T.Scalar("SELECT NamePriznSyria FROM MainDataBase.dbo.SprPriznSyria WHERE IDPriznSyria = @p0", newId));
            id = newId;

            g.MoveTo(T.RowOf(g, "IDPriznSyria", id));
            // Answered No, the delete question leaves the row; answered Yes, it removes it.
            using (T.Answer("No")) T.Call(f, "DeleteItem_LinkClicked", null, null);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprPriznSyria WHERE IDPriznSyria = @p0", id));
            g.MoveTo(T.RowOf(g, "IDPriznSyria", id));
            using (T.Answer("Yes")) T.Call(f, "DeleteItem_LinkClicked", null, null);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MainDataBase.dbo.SprPriznSyria WHERE IDPriznSyria = @p0", id));
            f.Close();
        }

        static Production.ChangeSyrie NewProductDialog(bool isNew)
        {
            // A dataset holding only unit 1, markup sign 1 and a new SprTovar row in group Gr, so
            // the dialog is built from it alone. IsNew is set as well as passed to the
            // constructor.
            var ds = new IXTEREN.WareHouse.Produce.dsSyrie();
            ds.SprEdIz.Rows.Add((short)1, "кг");
            ds.tbPriznNac.Rows.Add((byte)1, "Торговая наценка");
            DataRowView drv = ds.SprTovar.DefaultView.AddNew();
            drv["KodGr"] = Gr;
            var cs = new Production.ChangeSyrie(ds, drv, isNew, true);
            cs.IsNew = isNew;
            cs.Show();
            return cs;
        }

        [Fact]
        public void ProductDialog_RefusesAnEmptyUnit_AndAnEmptyMarkupSignOfANewProduct()
        {
            // The OK answer dismisses each message CheckFields shows, and Said keeps the messages
            // for the checks.
            using (var box = T.Answer("OK"))
            {
                var cs = NewProductDialog(true);
                // With both lists empty the unit is reported first. With a unit chosen the markup
                // sign is reported. With both chosen, CheckFields passes.
                cs.cbEdIzm.SelectedIndex = -1;
                cs.cbPriznNac.SelectedIndex = -1;
                Assert.False((bool)T.Call(cs, "CheckFields"));
                Assert.Contains(box.Said, s => s.Contains("Необходимо выбрать единицу измерения"));
                cs.cbEdIzm.SelectedIndex = 0;
                Assert.False((bool)T.Call(cs, "CheckFields"));
                Assert.Contains(box.Said, s => s.Contains("Необходимо выбрать признак наценки"));
                cs.cbPriznNac.SelectedIndex = 0;
                Assert.True((bool)T.Call(cs, "CheckFields"));
                cs.Close();

                // For a product that is not new, a missing markup sign is accepted.
                var old = NewProductDialog(false);
                old.cbEdIzm.SelectedIndex = 0;
                old.cbPriznNac.SelectedIndex = -1;
                Assert.True((bool)T.Call(old, "CheckFields"));
                old.Close();
            }
        }

        [Fact]
        public void ProductionReflection_HidesTheChosenFields_InTheGridAndTheDialog()
        {
            var ini = new XMLini("ProductionReflection.xml");
            bool sertif, fasov;
            // The current flags are read first so that the finally block can write them back.
            ini.ReadBoolean("ID_1", "Sertif", out sertif);
            ini.ReadBoolean("ID_1", "Fasov", out fasov);
            try
            {
                ini.WriteBoolean("ID_1", "Sertif", true);
                ini.WriteBoolean("ID_1", "Fasov", true);
                ini.Commit();
                // Constructed but not shown, which is enough for the columns to be hidden already.
                var f = new Production.ProductionForm(false);
                var grid = T.Get<GridEX>(f, "grid");
                Assert.False(grid.RootTable.Columns["Sertif"].Visible);
                Assert.False(grid.RootTable.Columns["Fasov"].Visible);
                Assert.True(grid.RootTable.Columns["NameT"].Visible);
                f.Dispose();

                // The same flags hide the dialog's Sertif and Fasov panels and leave Art shown.
                var cs = NewProductDialog(true);
                Assert.False(T.Get<Panel>(cs, "Sertif").Visible);
                Assert.False(T.Get<Panel>(cs, "Fasov").Visible);
                Assert.True(T.Get<Panel>(cs, "Art").Visible);
                cs.Close();
            }
            finally
            {
                ini = new XMLini("ProductionReflection.xml");
                ini.WriteBoolean("ID_1", "Sertif", sertif);
                ini.WriteBoolean("ID_1", "Fasov", fasov);
                ini.Commit();
            }
        }
    }
}
