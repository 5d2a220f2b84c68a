/*
 * Drives the reception screens of the warehouse application against its database, one scenario per
 * test. Each test first inserts the goods, recipes, workshop or task it needs through T.Scalar. It
 * then opens a form, moves its current rows and calls its handlers by name, and finally reads back
 * the rows the form wrote or the texts its message boxes showed. A dialog that a call opens is
 * handled by a callback set up beforehand with T.WhenVisible for that form's name. Message boxes
 * are answered through T.Answer, whose Said list records their texts. The helpers build on each
 * other in order: a good comes before a normative recipe, which comes before a production recipe
 * and then a task in a workshop.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Fenrator.Reception;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 025 / 006: production tasks (ProizvZadan), the older recipe screens (_FactReception, _NormReception) and
    // the produced-goods handbook (_Produce); the rules: a recipe rescaled to a task's quantity, the
    // recalculation by yield, the water calculation. Every test makes its own goods, recipes and workshop.
    public class ReceptionTests
    {
        /// <summary>
        /// Shared by every test and raised atomically in UniqDate, so two calls made within the
        /// same second still get different days.
        /// </summary>
        static int seq;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test; all inserts
        /// below write IdEnterprise 1 literally, and the screens read the enterprise from _Common.
        /// </summary>
        public ReceptionTests()
        {
            T.Init();
            if (_Common.IdEnterprise != 1) _Common.IdEnterprise = 1;
        }

        // A day of its own for the recipes of a test: the period of a recipe screen then shows only them.
        static DateTime UniqDate(int year)
        {
            // Ticks / 10000000 is whole seconds, and % 3000 keeps the offset between 0 and 2999
            // before the counter is added; an offset of 42 gives the 43rd day after January 1 of
            // the given year, and large offsets run into the following years.
            return new DateTime(year, 1, 1).AddDays(DateTime.Now.Ticks / 10000000 % 3000 + System.Threading.Interlocked.Increment(ref seq));
        }

        // A good of the enterprise: group 21 carries moisture, 5 is a product (tbProd), others raw materials (tbSyrie).
        static int NewItem(string name, int kodGr, decimal? vlajn, decimal? fasov)
        {
            // The insert returns nothing, so the new PNT is found again by this unique name with
            // max(PNT).
            name = T.Unique(name);
            T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, NameT, NameTov, Vlajn, Fasov, CenO, PriznSyria) VALUES (@p0, 1, 1, @p1, @p1, @p2, @p3, 1, '1')",
                kodGr, name, vlajn, fasov);
            int pnt = Convert.ToInt32(T.Scalar("SELECT max(PNT) FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", name));
            // The good is also registered for enterprise 1 in the table matching its group, which
            // is where the product and raw-material pickers look for it.
            T.Scalar(kodGr == 5 ? "INSERT INTO tbProd (PNT, IdEnterprise) VALUES (@p0, 1)" : "INSERT INTO tbSyrie (PNT, IdEnterprise) VALUES (@p0, 1)", pnt);
            return pnt;
        }

        // A normative recipe of the product: lines of (PNT, norm, attribute 1 main / 2 additional).
        static int NewNorm(int product, double normVyhoda, double fasov, DateTime date, params object[] lines)
        {
            // SCOPE_IDENTITY in the same batch returns the new caption's key; NumDoc is always 1
            // here, and fasov is the piece weight that the rescaling example multiplies by the
            // quantity.
            int id = Convert.ToInt32(T.Scalar("INSERT INTO tbNormRecCaption (IdEnterprise, NumDoc, PNT, DateDoc, NormVyhoda, IdEdRasch, Fasov) VALUES (1, 1, @p0, @p1, @p2, 1, @p3); SELECT SCOPE_IDENTITY()",
                product, date, normVyhoda, fasov));
            // The params array is read in triples, so its length must be a multiple of three or
            // lines[i + 2] is out of range; with no lines only the caption is written, as in the
            // test of a product still named by a recipe.
            for (int i = 0; i < lines.Length; i += 3)
                T.Scalar("INSERT INTO tbNormRecString (IdNormRec, PNT, NormRash, IdPriznSyria) VALUES (@p0, @p1, @p2, @p3)", id, lines[i], lines[i + 1], lines[i + 2]);
            return id;
        }

        static int NewFact(int norm, double vyhod, DateTime date)
        {
            // The database function turns the normative recipe into a production recipe at yield
            // vyhod and returns its IdFactRec; passing the norm's own yield keeps the norms as
            // they are.
            return Convert.ToInt32(T.Scalar("SELECT dbo.tchCopyNormRecToFactRec(@p0, @p1, @p2)", norm, vyhod, date));
        }

        static int NewWorkshop(out int tabN)
        {
            // The key is supplied by the insert rather than generated, so the next free IdPredpr
            // is read first.
            int id = Convert.ToInt32(T.Scalar("SELECT coalesce(max(IdPredpr), 0) + 1 FROM MainDataBase.dbo.tbPredpr"));
            string name = T.Unique("Цех");
            T.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, namePredpr, namePredprShort, IdGrPredpr) VALUES (@p0, @p1, @p1, 28)", id, name);
            // Deriving the foreman's number from the workshop key gives each new workshop a
            // foreman number of its own, which cbMOL is chosen by.
            tabN = 100 + id;
            // The workshop gets exactly one foreman; the test of a workshop without a foreman
            // deletes this row again.
            T.Scalar("INSERT INTO MainDataBase.dbo.tbMol (IdPredpr, TabN, fio) VALUES (@p0, @p1, @p2)", id, tabN, T.Unique("Бригадир"));
            return id;
        }

        static double Rash(int factRec, int pnt)
        {
            // The consumption of one line of a production recipe, looked up by the good's PNT.
            return Convert.ToDouble(T.Scalar("SELECT Rash FROM tbFactRecString WHERE IdFactRec = @p0 AND PNT = @p1", factRec, pnt));
        }

        // Makes the row whose key column holds value current, as a click on it does.
        static void MoveTo(CurrencyManager cm, string key, int value)
        {
            // Keys are compared through Convert.ToInt32, so int, short and decimal columns all
            // match; setting Position raises the manager's position events as a click would, and
            // DoEvents lets the form's handlers run before the test goes on.
            for (int i = 0; i < cm.Count; i++)
                if (Convert.ToInt32(((DataRowView)cm.List[i])[key]) == value) { cm.Position = i; Application.DoEvents(); return; }
            // Failing here names the missing key instead of letting a later assertion fail on the
            // wrong row.
            throw new ArgumentException("no row " + key + " = " + value);
        }

        static void MoveTo(GridEX grid, string key, int value)
        {
            // The row is located by CostingData.Row from key and value and made current; DoEvents
            // lets the grid's selection handlers run.
            grid.Row = CostingData.Row(grid, key, value);
            Application.DoEvents();
        }

        // Typed into a box: its binding takes the text as focus leaving the box would make it.
        static void Type(Form d, string box, string text)
        {
            var t = (TextBox)T.Find(d, box);
            t.Text = text;
            // Without WriteValue the data row keeps its old value until validation, and the
            // dialog's OK would save that old value.
            foreach (Binding b in t.DataBindings) b.WriteValue();
        }

        // A click on the toolbar button with this tag.
        static void Tool(Form f, string tag)
        {
            // Only the form's top-level controls are searched; a toolbar inside a panel is not
            // found and ends in the ArgumentException below.
            foreach (Control c in f.Controls)
            {
                var bar = c as ToolBar;
                if (bar == null) continue;
                foreach (ToolBarButton b in bar.Buttons)
                    if ((string)b.Tag == tag)
                    {
                        // ToolBarButton has no PerformClick and ToolBar.OnButtonClick is
                        // protected, so reflection raises the ButtonClick event with this button
                        // as a user's click does.
                        typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(b) });
                        return;
                    }
            }
            throw new ArgumentException("no button " + tag);
        }

        /// <summary>
        /// Button.PerformClick raises Click only when the button can be selected, so a disabled or
        /// hidden button does nothing here.
        /// </summary>
        static void Press(Form d, string button) { ((Button)T.Find(d, button)).PerformClick(); }

        [Fact]
        public void ProductionTask_AddedWithTheNextNumber_ThenARecipeAddedFromThePicker()
        {
            int tabN;
            int shop = NewWorkshop(out tabN);
            int flour = NewItem("Мука пшеничная", 21, 14.5m, null);
            int fact = NewFact(NewNorm(NewItem("Батон", 5, null, 0.4m), 140, 0.4, DateTime.Today, flour, 100.0, 1), 140, DateTime.Today);
            // Read before the form opens: the task the form adds must take the next number after
            // every existing task of enterprise 1.
            int next = Convert.ToInt32(T.Scalar("SELECT coalesce(max(NumProizvZadan), 0) + 1 FROM tbProizvZadan WHERE IdEnterprise = 1"));
            using (var f = new ProizvZadan(false))
            {
                f.Show();
                Application.DoEvents();
                // Set up before AddMain, which opens ChangeProizvZadan; the callback picks the new
                // workshop and its foreman and confirms.
                T.WhenVisible("ChangeProizvZadan", d =>
                {
                    T.Choose((ComboBox)T.Find(d, "cbPredpr"), shop);
                    T.Choose((ComboBox)T.Find(d, "cbMOL"), tabN);
                    Press(d, "btnOK");
                });
                T.Call(f, "AddMain");
                DataTable task = T.Table("SELECT IdProizvZadan, NumProizvZadan, TabN FROM tbProizvZadan WHERE IdPredpr = @p0", shop);
                Assert.Equal(1, task.Rows.Count);
                Assert.Equal(next, task.Rows[0]["NumProizvZadan"]);
                Assert.Equal(tabN, task.Rows[0]["TabN"]);

                int id = (int)task.Rows[0]["IdProizvZadan"];
                // This is the same currency manager the form's grid is bound to, so the new task
                // becomes the current parent for _Add.
                MoveTo((CurrencyManager)f.BindingContext[T.Get<dsProizvZadan>(f, "ds"), "tbProizvZadan"], "IdProizvZadan", id);
                // _Add opens the production-recipe picker; the callback makes the prepared recipe
                // current and Apply hands it back to the task.
                T.WhenVisible("_FactReception", p =>
                {
                    MoveTo(T.Get<CurrencyManager>(p, "cmCaption"), "IdFactRec", fact);
                    T.Call(p, "Apply");
                });
                T.Call(f, "_Add");
                DataTable added = T.Table("SELECT c.Kolich, s.PNT, s.Rash FROM tbProizvZadanProduceCaption c JOIN tbProizvZadanProduceString s ON s.IdProizvZadanProduceCaption = c.IdProizvZadanProduceCaption WHERE c.IdProizvZadan = @p0 AND c.IdFactRec = @p1", id, fact);
                Assert.Equal(1, added.Rows.Count);
                // A recipe added from the picker starts at a quantity of 1 piece.
                Assert.Equal(1.0, added.Rows[0]["Kolich"]);
                // By the rule of ProizvZadan.Calculate, 1 piece of 0,4 at a yield of 140 with a
                // main norm of 100 gives 0,4 / 140 * 100 ≈ 0,2857 of flour.
                Assert.Equal(0.4 / 140 * 100, (double)added.Rows[0]["Rash"], 9);
            }
            // The production recipe of a task is not deleted.
            using (var r = new _FactReception(new _FactReception.Callback(drv => { }), DateTime.Today, DateTime.Today, false))
            using (var box = T.Answer("OK"))
            {
                r.Show();
                Application.DoEvents();
                MoveTo(T.Get<CurrencyManager>(r, "cmCaption"), "IdFactRec", fact);
                T.Call(r, "Delete");
                // Answering OK closes the refusal, and the count below shows that the recipe row
                // is still there.
                Assert.Contains(box.Said, s => s.Contains("Удаление невозможно"));
            }
            Assert.Equal(1L, T.Scalar("SELECT count(*) FROM tbFactRecCaption WHERE IdFactRec = @p0", fact));
        }

        [Fact]
        public void ProductionTask_OnAWorkshopWithoutAForeman_TheDialogStaysOpenAndNoTaskIsAdded()
        {
            int tabN;
            int shop = NewWorkshop(out tabN);
            // Removing the only foreman leaves cbMOL with nothing to choose, so only the workshop
            // is picked in the dialog.
            T.Scalar("DELETE FROM MainDataBase.dbo.tbMol WHERE TabN = @p0", tabN);
            using (var f = new ProizvZadan(false))
            using (var box = T.Answer("OK"))
            {
                f.Show();
                Application.DoEvents();
                // The task count in the form's dataset before the dialog, compared again after it,
                // so a task added only in memory is caught too.
                int rows = T.Get<dsProizvZadan>(f, "ds").tbProizvZadan.Count;
                DialogResult afterOK = DialogResult.Abort;
                T.WhenVisible("ChangeProizvZadan", d =>
                {
                    T.Choose((ComboBox)T.Find(d, "cbPredpr"), shop);
                    Press(d, "btnOK");
                    // Read right after OK: DialogResult None means the dialog refused to close,
                    // and tbCancel then closes it so that AddMain returns.
                    afterOK = d.DialogResult;
                    Press(d, "tbCancel");
                });
                T.Call(f, "AddMain");
                Assert.Contains(box.Said, s => s.Contains("Необходимо выбрать бригадира (мастера)"));
                Assert.Equal(DialogResult.None, afterOK);
                Assert.Equal(rows, T.Get<dsProizvZadan>(f, "ds").tbProizvZadan.Count);
            }
            Assert.Equal(0L, T.Scalar("SELECT count(*) FROM tbProizvZadan WHERE IdPredpr = @p0", shop));
        }

        [Fact]
        public void ProductionRecipe_MadeFromANormativeRecipeWithItsYield()
        {
            // The form's period spans only this day, so its picker and list hold only the recipes
            // of this test.
            DateTime date = UniqDate(2031);
            int flour = NewItem("Мука пшеничная", 21, 14.5m, null);
            int salt = NewItem("Соль", 30, 0.5m, null);
            // Yield 140 with flour 100 as the main raw material (attribute 1) and salt 1,5 as an
            // additional one (attribute 2).
            int norm = NewNorm(NewItem("Хлеб", 5, null, 0.7m), 140, 0.7, date, flour, 100.0, 1, salt, 1.5, 2);
            using (var f = new _FactReception(new _FactReception.Callback(drv => { }), date, date, false))
            {
                f.Show();
                Application.DoEvents();
                T.WhenVisible("ChangeFactRecCaption", d =>
                {
                    // The normative picker opens from btnNormRec inside the dialog, so its
                    // callback is set up inside the dialog's callback before the press.
                    T.WhenVisible("_NormReception", p =>
                    {
                        MoveTo(T.Get<CurrencyManager>(p, "cmCaption"), "IdNormRec", norm);
                        T.Call(p, "Apply");
                    });
                    Press(d, "btnNormRec");
                    ((DateTimePicker)T.Find(d, "dtpDateDoc")).Value = date;
                    ((TextBox)T.Find(d, "dbVyhod")).Text = "125";
                    Press(d, "btnOK");
                });
                T.Call(f, "Add");
            }
            int fact = Convert.ToInt32(T.Scalar("SELECT IdFactRec FROM tbFactRecCaption WHERE IdNormRec = @p0", norm));
            Assert.Equal(125.0, T.Scalar("SELECT Vyhod FROM tbFactRecCaption WHERE IdFactRec = @p0", fact));
            // Each norm is multiplied by the normative yield and divided by the new one: flour 100
            // * 140 / 125 = 112, salt 1,5 * 140 / 125 = 1,68.
            Assert.Equal(100 * 140 / 125.0, Rash(fact, flour), 9);
            Assert.Equal(1.5 * 140 / 125.0, Rash(fact, salt), 9);
            // The flour line takes the catalogue moisture of the good into Data.
            Assert.Equal(14.5, T.Scalar("SELECT Data FROM tbFactRecString WHERE IdFactRec = @p0 AND PNT = @p1", fact, flour));
        }

        [Fact]
        public void NormativeRecipe_HeaderAndLinePickedInTheHandbooks_ThenDeleted()
        {
            int product = NewItem("Батон", 5, null, 0.35m);
            int flour = NewItem("Мука", 21, 14.5m, null);
            using (var f = new _NormReception(false))
            {
                f.Show();
                Application.DoEvents();
                T.WhenVisible("ChangeNormReceptionCaption", d =>
                {
                    T.WhenVisible("_Produce", p =>
                    {
                        MoveTo(T.Get<CurrencyManager>(p, "cm"), "PNT", product);
                        T.Call(p, "Check");
                    });
                    Press(d, "btnProduce");
                    ((TextBox)T.Find(d, "dbNormVyhoda")).Text = "138";
                    Press(d, "btnOK");
                });
                T.Call(f, "Add");
                DataTable caption = T.Table("SELECT IdNormRec, NormVyhoda, Fasov FROM tbNormRecCaption WHERE PNT = @p0", product);
                Assert.Equal(1, caption.Rows.Count);
                Assert.Equal(138.0, caption.Rows[0]["NormVyhoda"]);
                // Fasov is not typed in the dialog; it comes from the 0,35 stored with the picked
                // product.
                Assert.Equal(0.35, (double)caption.Rows[0]["Fasov"], 9);
                int norm = (int)caption.Rows[0]["IdNormRec"];

                // Making the new caption current is what lets _Add attach the line to it.
                MoveTo(T.Get<CurrencyManager>(f, "cmCaption"), "IdNormRec", norm);
                T.WhenVisible("ChangeNormReceptionString", d =>
                {
                    // The raw-material picker opens from btnSyrie and is a grid with a toolbar, so
                    // its row is chosen through the grid and confirmed with the tool tagged check.
                    T.WhenVisible("frmRawMaterialCalc", p =>
                    {
                        MoveTo(T.Get<GridEX>(p, "grid"), "PNT", flour);
                        Tool(p, "check");
                    });
                    Press(d, "btnSyrie");
                    ((TextBox)T.Find(d, "dbNormRash")).Text = "100";
                    ((ComboBox)T.Find(d, "cbPriznSyria")).SelectedValue = (short)1;
                    Press(d, "btnOK");
                });
                T.Call(f, "_Add");
                Assert.Equal(100.0, T.Scalar("SELECT NormRash FROM tbNormRecString WHERE IdNormRec = @p0 AND PNT = @p1 AND IdPriznSyria = 1", norm, flour));

                // T.Answer confirms the deletion question so that Delete goes on.
                using (T.Answer("OK"))
                    T.Call(f, "Delete");
                Assert.Equal(0L, T.Scalar("SELECT count(*) FROM tbNormRecCaption WHERE IdNormRec = @p0", norm));
            }
        }

        static TreeNode Child(TreeNode node, int tag)
        {
            // The node is expanded and messages are pumped first, so children added while it
            // expands are present; First throws when no child carries the tag.
            node.Expand();
            Application.DoEvents();
            return node.Nodes.Cast<TreeNode>().First(n => Convert.ToInt32(n.Tag) == tag);
        }

        [Fact]
        public void ProducedGoods_AddedUnderAKindOfTheTree_PickedForTheCaller_ThenDeleted()
        {
            // These four inserts add the group, subgroup, kind and unit only where missing, so
            // repeated runs and other tests share them without duplicates.
            T.Scalar("INSERT INTO MainDataBase.dbo.SprGrup (KodGr, NameGr) SELECT 5, 'Хлебобулочные изделия' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprGrup WHERE KodGr = 5)");
            T.Scalar("INSERT INTO MainDataBase.dbo.SprPGrup (KodGr, KodPGr, NamePGr) SELECT 5, 1, 'Хлеб' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprPGrup WHERE KodGr = 5 AND KodPGr = 1)");
            T.Scalar("INSERT INTO MainDataBase.dbo.SprVid (KodGr, KodPGr, KodVid, NameVid) SELECT 5, 1, 1, 'Батоны' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprVid WHERE KodGr = 5 AND KodPGr = 1 AND KodVid = 1)");
            T.Scalar("INSERT INTO MainDataBase.dbo.SprEdIz (EdIzID, EdIz) SELECT 2, 'шт' WHERE NOT EXISTS (SELECT 1 FROM MainDataBase.dbo.SprEdIz WHERE EdIzID = 2)");
            string name = T.Unique("Батон горчичный");
            DataRowView picked = null;
            using (var p = new IXTEREN.WareHouse.Produce._Produce(new IXTEREN.WareHouse.Produce._Produce.Callback(drv => picked = drv)))
            using (var box = T.Answer("OK"))
            {
                p.Show();
                Application.DoEvents();
                // The tool tagged tree shows the tree that the new good is placed under.
                Tool(p, "tree");
                var tree = T.Get<TreeView>(p, "tree");
                // The path goes through group 5, subgroup 1 and kind 1, which the inserts above
                // make sure exist.
                tree.SelectedNode = Child(Child(Child(tree.Nodes[0], 5), 1), 1);
                T.WhenVisible("ChangeProduce", d =>
                {
                    Type(d, "tbNameProduce", name);
                    // The first Add is pressed without a unit and must be refused; the unit is
                    // then chosen, written into the binding like the name, and Add is pressed
                    // again.
                    Press(d, "btnAdd");
                    var unit = (ComboBox)T.Find(d, "cbEdIzm");
                    unit.SelectedValue = (short)2;
                    foreach (Binding b in unit.DataBindings) b.WriteValue();
                    Press(d, "btnAdd");
                });
                Tool(p, "add");
                Assert.Contains(box.Said, s => s.Contains("Необходимо выбрать единицу измерения"));
                DataTable added = T.Table("SELECT t.PNT, t.KodGr, t.KodVid, t.EdIzID FROM MainDataBase.dbo.SprTovar t JOIN tbProd p ON p.PNT = t.PNT AND p.IdEnterprise = 1 WHERE t.NameTov = @p0", name);
                Assert.Equal(1, added.Rows.Count);
                // KodGr and KodVid come back as byte and EdIzID as short, so the expected values
                // are boxed with those types for Equal to match.
                Assert.Equal(new object[] { (byte)5, (byte)1, (short)2 }, new[] { added.Rows[0]["KodGr"], added.Rows[0]["KodVid"], added.Rows[0]["EdIzID"] });
                int product = (int)added.Rows[0]["PNT"];
                // The display name is built by the database and must end with the name typed in.
                Assert.EndsWith(name, (string)T.Scalar("SELECT dbo.GetTovName(@p0)", product));

                MoveTo(T.Get<CurrencyManager>(p, "cm"), "PNT", product);
                // The tool tagged check passes the current row to the callback given to the
                // constructor, which stores it in picked.
                Tool(p, "check");
                Assert.Equal(product, Convert.ToInt32(picked["PNT"]));

                // The delete is answered through box and must remove the good from both the
                // catalogue and the product list.
                Tool(p, "delete");
                Assert.Equal(0L, T.Scalar("SELECT count(*) FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", product));
                Assert.Equal(0L, T.Scalar("SELECT count(*) FROM tbProd WHERE PNT = @p0", product));
            }
        }

        // ProizvZadan.Calculate: a quantity of 50 pieces of 0,5 kg at a yield of 125 needs 25 / 125 * 100 = 20 of the
        // main raw material; every line keeps its share of it. Below 1 piece the quantity is refused and becomes 1.
        [Fact]
        public void Rescaling_ARecipeToTheTasksQuantity()
        {
            int tabN;
            int shop = NewWorkshop(out tabN);
            int flour = NewItem("Мука", 21, 14.5m, null);
            int salt = NewItem("Соль", 30, 0.5m, null);
            int fact = NewFact(NewNorm(NewItem("Хлеб", 5, null, 0.5m), 125, 0.5, DateTime.Today, flour, 100.0, 1, salt, 1.5, 2), 125, DateTime.Today);
            // The task is inserted directly, and the same batch reads back its key by workshop,
            // since the workshop is new to this test.
            int task = Convert.ToInt32(T.Scalar("INSERT INTO tbProizvZadan (NumProizvZadan, DateProizvZadan, IdEnterprise, IdPredpr, TabN) VALUES (1, @p0, 1, @p1, @p2); SELECT max(IdProizvZadan) FROM tbProizvZadan WHERE IdPredpr = @p1",
                DateTime.Today, shop, tabN));
            // The copy starts at 1 piece: 1 * 0,5 / 125 * 100 = 0,4 of flour, which the assertion
            // below checks.
            int caption = Convert.ToInt32(T.Scalar("SELECT dbo.tchCopyFactRecToProizvZadan(@p0, @p1)", task, fact));
            Func<int, double> rash = pnt => Convert.ToDouble(T.Scalar("SELECT Rash FROM tbProizvZadanProduceString WHERE IdProizvZadanProduceCaption = @p0 AND PNT = @p1", caption, pnt));
            Assert.Equal(0.4, rash(flour), 9);

            using (var f = new ProizvZadan(false))
            {
                f.Show();
                Application.DoEvents();
                var ds = T.Get<dsProizvZadan>(f, "ds");
                MoveTo((CurrencyManager)f.BindingContext[ds, "tbProizvZadan"], "IdProizvZadan", task);
                // The child manager follows the relation, so it lists only the captions of the
                // current task; the task must be made current first.
                MoveTo((CurrencyManager)f.BindingContext[ds, "tbProizvZadan.tbProizvZadantbProizvZadanProduceCaption"], "IdProizvZadanProduceCaption", caption);
                GridEX grid = T.Get<GridEX>(f, "gridChild");
                // The cell handler is called directly with the new value, as the grid does when an
                // edit is committed.
                T.Call(f, "gridChild_UpdatingCell", grid, new UpdatingCellEventArgs(grid.RootTable.Columns["Kolich"], 50));
                Assert.Equal(20.0, rash(flour), 9);
                // Salt keeps its share of the flour: 20 * 1,5 / 100 = 0,3.
                Assert.Equal(0.3, rash(salt), 9);
                Assert.Equal(50.0, T.Scalar("SELECT Kolich FROM tbProizvZadanProduceCaption WHERE IdProizvZadanProduceCaption = @p0", caption));

                using (var box = T.Answer("OK"))
                {
                    // A quantity of 0 is below one piece and is refused with a message.
                    T.Call(f, "gridChild_UpdatingCell", grid, new UpdatingCellEventArgs(grid.RootTable.Columns["Kolich"], 0));
                    Assert.Contains(box.Said, s => s.Contains("Количество не может быть меньше единицы"));
                }
                Assert.Equal(1.0, T.Scalar("SELECT Kolich FROM tbProizvZadanProduceCaption WHERE IdProizvZadanProduceCaption = @p0", caption));
                // Reset to 1, the flour goes back to 1 * 0,5 / 125 * 100 = 0,4.
                Assert.Equal(0.4, rash(flour), 9);
            }
        }

        // The older screen names every line through the goods by its PNT: a recipe element (numbered with the goods)
        // shows its own name, not that of a good of the same number.
        [Fact]
        public void OlderProductionRecipeScreen_NamesAnElementLineByTheElement()
        {
            DateTime date = UniqDate(2034);
            int flour = NewItem("Мука", 21, 14.5m, null);
            int fact = NewFact(NewNorm(NewItem("Батон", 5, null, 0.4m), 140, 0.4, date, flour, 100.0, 1), 140, date);
            string water = T.Unique("Вода");
            // The element's identity becomes the PNT of a new line of the production recipe, with
            // attribute 0 and a consumption of 60.
            int element = Convert.ToInt32(T.Scalar("INSERT INTO tbElRec (NameElRec, EdIzId) VALUES (@p0, 1); SELECT @@IDENTITY", water));
            T.Scalar("INSERT INTO tbFactRecString (IdFactRec, PNT, Rash, IdPriznSyria) VALUES (@p0, @p1, 60, 0)", fact, element);
            using (var f = new _FactReception(new _FactReception.Callback(drv => { }), date, date, false))
            {
                f.Show();
                Application.DoEvents();
                // Select throws if no line with that PNT was loaded, and [0] throws if the result
                // is empty.
                Assert.Equal(water, T.Get<dsFactReception>(f, "ds").tbFactRecString.Select("PNT = " + element)[0]["NameT"]);
            }
        }

        // A product still named by a recipe is not deleted: the handbook tells so and keeps it.
        [Fact]
        public void ProducedGoods_AProductOfARecipeIsNotDeleted()
        {
            int product = NewItem("Батон", 5, null, 0.4m);
            // A caption without lines is enough to make the product named by a recipe.
            NewNorm(product, 140, 0.4, UniqDate(2035));
            using (var p = new IXTEREN.WareHouse.Produce._Produce(new IXTEREN.WareHouse.Produce._Produce.Callback(drv => { })))
            using (var box = T.Answer("OK"))
            {
                p.Show();
                Application.DoEvents();
                MoveTo(T.Get<CurrencyManager>(p, "cm"), "PNT", product);
                Tool(p, "delete");
                Assert.Contains(box.Said, s => s.Contains("Удаление невозможно"));
            }
            Assert.Equal(1L, T.Scalar("SELECT count(*) FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", product));
        }

        // tchRecalcRashVyhod: flour of 14,5 % (the catalogue's) used at 13 % gives the yield 140 * 87 / 85,5, the flour
        // is rescaled for it and the salt follows the flour in the norm's proportion; a flour consumption entered by
        // hand (tchRecalcRashDS) moves the salt too.
        [Fact]
        public void RecalculationByYield_WhenTheMoistureOfTheMainRawMaterialChanges()
        {
            DateTime date = UniqDate(2032);
            int flour = NewItem("Мука", 21, 14.5m, null);
            int salt = NewItem("Соль", 30, 0.5m, null);
            int fact = NewFact(NewNorm(NewItem("Батон", 5, null, 0.4m), 140, 0.4, date, flour, 100.0, 1, salt, 1.5, 2), 140, date);
            using (var f = new _FactReception(new _FactReception.Callback(drv => { }), date, date, false))
            {
                f.Show();
                Application.DoEvents();
                var ds = T.Get<dsFactReception>(f, "ds");
                // The period holds only this test's day, so the first caption row is this recipe.
                Assert.Equal(fact, ds.tbFactRecCaption.Rows[0]["IdFactRec"]);
                // Lines of the current caption, through the relation between caption and lines.
                var lines = (CurrencyManager)f.BindingContext[ds, "tbFactRecCaption.tbFactRecCaptiontbFactRecString"];
                MoveTo(lines, "PNT", flour);
                // Moisture 13 is entered for the flour line; the double click opens
                // ChangeFactRecElements on the current line.
                T.WhenVisible("ChangeFactRecElements", d => { Type(d, "dbData", "13"); Press(d, "btnOK"); });
                T.Click(f, "grString_DoubleClick");

                // The dry matter is kept: (100 − 14,5) / (100 − 13) = 85,5 / 87, so the yield is
                // 140 * 87 / 85,5 ≈ 142,456.
                double vyhod = 140 * 87 / 85.5;
                Assert.Equal(vyhod, (double)T.Scalar("SELECT Vyhod FROM tbFactRecCaption WHERE IdFactRec = @p0", fact), 9);
                // Flour 100 * 140 / 142,456 ≈ 98,276 and salt 1,5 * 140 / 142,456 ≈ 1,474, the
                // same rescaling as in the copy from a norm.
                Assert.Equal(100 * 140 / vyhod, Rash(fact, flour), 9);
                Assert.Equal(1.5 * 140 / vyhod, Rash(fact, salt), 9);

                MoveTo(lines, "PNT", flour);
                T.WhenVisible("ChangeFactRecElements", d => { Type(d, "dbRash", "110"); Press(d, "btnOK"); });
                T.Click(f, "grString_DoubleClick");
                Assert.Equal(110.0, Rash(fact, flour), 9);
                // A hand-entered flour consumption of 110 moves the salt to 110 * 1,5 / 100 =
                // 1,65.
                Assert.Equal(1.65, Rash(fact, salt), 9);
            }
        }

        // Flour 100 at 14,5 % and sugar 10 at 0,15 % hold 95,485 of dry matter; a dough of 45 % moisture weighs
        // 95,485 * 100 / 55 = 173,609, so 63,609 of water. A dough moisture of 100 % is refused.
        [Fact]
        public void WaterCalculation_BringsTheDoughToTheEnteredMoisture()
        {
            DateTime date = UniqDate(2033);
            int flour = NewItem("Мука", 21, 14.5m, null);
            int sugar = NewItem("Сахар", 30, 0.15m, null);
            int fact = NewFact(NewNorm(NewItem("Батон", 5, null, 0.4m), 140, 0.4, date, flour, 100.0, 1, sugar, 10.0, 2), 140, date);

            // A one-row table with the columns the dialog binds to, so the dialog can be opened on
            // a bound row without a recipe screen.
            var t = new DataTable();
            foreach (string c in new[] { "IdFactRec", "PNT", "KodGr", "IdPriznSyria" }) t.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "NameT", "NameSort" }) t.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "Rash", "Data" }) t.Columns.Add(c, typeof(double));
            t.Columns.Add("PriznakCalcWater", typeof(bool));
            // The row starts with Rash 0, so a nonzero Rash afterwards can only have come from the
            // water calculation.
            t.Rows.Add(fact, 1, 0, 0, "Вода", "", 0.0, 0.0, false);
            DataRowView drv = t.DefaultView[0];

            using (var d = new ChangeFactRecElements(drv, true, true, false))
            using (var box = T.Answer("OK"))
            {
                d.Show();
                Application.DoEvents();
                string water = null;
                T.WhenVisible("CalcWater", w =>
                {
                    ((TextBox)T.Find(w, "dbVlajnTesta")).Text = "100";
                    Press(w, "btnCalc");
                    ((TextBox)T.Find(w, "dbVlajnTesta")).Text = "45";
                    Press(w, "btnCalc");
                    // The label shows three decimals with a comma, which is the text the test
                    // expects.
                    water = ((Label)T.Find(w, "lblMasWater")).Text;
                    Press(w, "btnOK");
                });
                T.Click(d, "tbCalcWater_Click");
                Assert.Contains(box.Said, s => s.Contains("Влажность теста введена некорректно"));
                Assert.Equal("63,609", water);
                // OK in CalcWater writes the water mass into the bound row's Rash.
                Assert.Equal(63.609, (double)drv["Rash"], 9);
            }
            // After the dialogs close, no tbCalcWater row is left for this recipe.
            Assert.Equal(0L, T.Scalar("SELECT count(*) FROM tbCalcWater WHERE IdFactRec = @p0", fact));
        }
    }
}
