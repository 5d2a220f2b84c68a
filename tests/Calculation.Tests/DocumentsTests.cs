/*
 * Drives the raw-material store's document windows against the database. Each test creates a
 * store, makes it the settings' warehouse, and adds counterparties and catalogue items. It inserts
 * documents straight into tbDocCaption and tbDocString, then opens _Document in an MDI host and
 * calls its link handlers. Dialogs the windows raise are answered by T.Answer, T.WhenShown, Pick
 * and Quantities, each set up before the action that shows the dialog. Results are read from the
 * tables or from the datasets a print form fills while its report window is open. The constructor
 * resets the shared settings: enterprise 1, the remains check on, and the VAT rates written to the
 * calculation settings file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;
using Janus.Windows.GridEX;
using Pririrex.Document;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 010: the raw-material store's documents (menu "Склад" of _Main: arrivals _Document(1), disposals
    // _Document(2)), their invoices and the arrival price register. Every test makes its own store (the
    // store of the settings), counterparties and goods, so it sees only its own documents.
    public class DocumentsTests
    {
        /// <summary>
        /// The settings singleton, shared by all tests; they change its warehouse and remains
        /// check.
        /// </summary>
        readonly getSettings gs;

        public DocumentsTests()
        {
            T.Init();
            if (_Common.IdEnterprise != 1) _Common.IdEnterprise = 1;
            gs = getSettings.GetInstance();
            // The remains check is switched back on for every test, since one test turns it off on
            // the shared instance.
            gs.EstimateMethod = 1;
            gs.ChbCheckRemains = true;
            // Rates 10 and 0. The totals test expects that a line whose VAT rate equals a
            // fixed-price rate does not get its VAT added to its total.
            CalcSettings("10", "0");
        }

        // The calculation settings of the production type (the settings form writes this file).
        void CalcSettings(string rate1, string rate2)
        {
            // The file name depends on the production type, and the file is written to the working
            // directory, replacing any earlier one.
            File.WriteAllText("CalcSettings_" + gs.ManufactureType + ".xml",
                "<ConfigCalculationSettings><calcRateTax><rateTax1 value=\"" + rate1 + "\" /><rateTax2 value=\"" + rate2 +
                "\" /></calcRateTax><calcSettings><chbTransportCharg value=\"true\" /><chbDiscountSupplier value=\"true\" />" +
                "<chbExtraMediator value=\"true\" /><chbExtraCatering value=\"true\" /><chbDiscountCustomer value=\"true\" /></calcSettings></ConfigCalculationSettings>");
        }

        /// <summary>
        /// The next id is the highest one below 30000 plus one, but at least 19001: with none above
        /// 19000 it is 19001, and after 19500 it is 19501. The unique name is used as both the full
        /// and the short name, and group is boxed so that a null group can be passed as a
        /// parameter.
        /// </summary>
        static int NewEnterprise(string name, int? group)
        {
            // ids of their own range, clear of the enterprise ids other tests keep in the settings
            int id = Convert.ToInt32(T.Scalar("SELECT greatest(coalesce(max(IdPredpr), 0), 19000) + 1 FROM MainDataBase.dbo.tbPredpr WHERE IdPredpr < 30000"));
            T.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, namePredpr, namePredprShort, IdGrPredpr, UNN, StHoFl, Rschet, Dogovor, FIODir) " +
                "VALUES (@p0, @p1, @p1, @p2, '100200300', 'ул. Складская, 1', '3012000000011', 'Договор №7', 'Петров П.П.')", id, T.Unique(name), (object)group);
            return id;
        }

        // A new raw-material store (group "Склад сырья"), made the store of the settings.
        int NewStore()
        {
            int id = NewEnterprise("Склад", 29);
            // Document windows opened after this show this store, so each test sees only its own
            // documents.
            gs.Warehouse = id;
            return id;
        }

        // A raw material of the catalogue in a group the picker lists, with the enterprise's purchase
        // price and the supplier's / buyer's discounts.
        int NewItem(string name, decimal price, decimal nds, decimal purchase, decimal skidPost = 0, decimal skidPokup = 0)
        {
            // Uses the first group Syrie.xml lists for the production type, so the raw-material
            // picker shows the item; with no groups it falls back to group 21.
            ArrayList groups = _support.GetGroups("Syrie.xml", gs.ManufactureType);
            int gr = groups.Count > 0 ? Convert.ToInt32(groups[0]) : 21;
            name = T.Unique(name);
            T.Scalar("INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, NameT, NameTov, CenO, NDS, PriznSyria) VALUES (@p0, 1, 1, @p1, @p1, @p2, @p3, '1')",
                gr, name, price, nds);
            // The new PNT is read back by the item's unique name.
            int pnt = Convert.ToInt32(T.Scalar("SELECT max(PNT) FROM MainDataBase.dbo.SprTovar WHERE NameT = @p0", name));
            // The purchase price and the supplier's and buyer's discounts are kept per production
            // type in Technolog's tbSyrie.
            T.Scalar("INSERT INTO Technolog.dbo.tbSyrie (PNT, IdEnterprise, CenPriobr, SkidPost, SkidPokup) VALUES (@p0, @p1, @p2, @p3, @p4)",
                pnt, gs.ManufactureType, purchase, skidPost, skidPokup);
            return pnt;
        }

        // A document of today with its lines (pnt, quantity, price, VAT %, purchase price, buyer's discount).
        static int Doc(int store, int grOper, int num, int predpr, params object[][] lines)
        {
            T.Scalar("INSERT INTO tbDocCaption (NumDoc, DateDoc, VidDoc, KodSkl, IdGrOper, IdPredpr) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                num, DateTime.Today, grOper >= 4 ? 2 : 1, store, grOper, predpr);
            // The document id is read back as the store's highest IdDoc.
            int doc = Convert.ToInt32(T.Scalar("SELECT max(IdDoc) FROM tbDocCaption WHERE KodSkl = @p0", store));
            foreach (object[] l in lines)
                T.Scalar("INSERT INTO tbDocString (IdDoc, PNT, KolF, CenO, NDS, CenPriobr, SkidPokup) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    doc, l[0], l[1], l[2], l.Length > 3 ? l[3] : 0m, l.Length > 4 ? l[4] : 0m, l.Length > 5 ? l[5] : 0m);
            return doc;
        }

        static Form Host()
        {
            // _Document is opened as an MDI child, so it needs an MDI container to host it.
            Form host = new Form { IsMdiContainer = true, Width = 1200, Height = 900 };
            host.Show();
            return host;
        }

        // The document window as _Main's "Склад" items open it.
        static _Document Open(Form host, byte vd)
        {
            var f = new _Document(vd);
            // Named by kind, as _Main names it: _Document1 for arrivals, _Document2 for disposals.
            f.Name = "_Document" + vd;
            f.MdiParent = host;
            f.Show();
            // Processes pending window messages after Show, before the test acts on the window.
            Application.DoEvents();
            return f;
        }

        static void Nav(_Document f, string item)
        {
            // Calls the item's private link handler with a null sender and null args, as if the
            // link had been clicked.
            T.Call(f, item + "_LinkClicked", null, null);
        }

        // In the raw-material picker: ticks the items and presses "Выбрать".
        static void Pick(params int[] pnts)
        {
            // Registers the handler for when the picker is shown; it must be registered before the
            // action that opens the picker.
            T.WhenShown("frmRawMaterial", f =>
            {
                var g = T.Get<GridEX>(f, "grid");
                foreach (int pnt in pnts)
                {
                    int row = T.RowOf(g, "PNT", pnt);
                    // A missing item closes the picker first, so the failing assertion does not
                    // leave a modal window open.
                    if (row < 0) f.Close();
                    Assert.True(row >= 0, "the picker does not list " + pnt);
                    g.GetRow(row).Cells["Selector"].Value = true;
                }
                // Check is a non-public method of _Syrie, invoked on the shown picker. A
                // TargetInvocationException is unwrapped and its inner exception rethrown with its
                // own stack, so an error from inside surfaces as itself.
                try { typeof(IXTEREN.WareHouse.Produce._Syrie).GetMethod("Check", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, null); }
                catch (System.Reflection.TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            });
        }

        // Answers the quantity prompts (InputBox): each answer goes to the first prompt naming its
        // material; the prompts are kept.
        sealed class Quantities : IDisposable
        {
            /// <summary>
            /// The prompts answered, in the order they were answered.
            /// </summary>
            public readonly List<string> Prompts = new List<string>();
            readonly List<KeyValuePair<string, string>> answers = new List<KeyValuePair<string, string>>();
            /// <summary>
            /// A Windows Forms timer, whose ticks run on the UI thread, also while a modal prompt's
            /// message loop is running.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 50 };

            public Quantities(params string[] materialAndQuantity)
            {
                // Arguments come in pairs of material name and answer. A name may repeat, so that
                // a refused quantity can be answered again.
                for (int i = 0; i < materialAndQuantity.Length; i += 2)
                    answers.Add(new KeyValuePair<string, string>(materialAndQuantity[i], materialAndQuantity[i + 1]));
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied first, because clicking OK closes a prompt and changes
                    // the collection while it is being walked.
                    foreach (Form f in new ArrayList(Application.OpenForms))
                    {
                        // a prompt waiting shows "0" (the same box is shown again after a refused quantity)
                        if (!(f is InputBox) || !f.Visible || ((InputBox)f)._Text != "0") continue;
                        string prompt = T.Get<Label>(f, "lblPrompt").Text;
                        // Takes the first unused answer whose material the prompt names and
                        // removes it once used. A second answer for the same material then waits
                        // for the next prompt: "двадцать" is refused, and "20,5" answers the
                        // repeat.
                        int i = answers.FindIndex(a => prompt.Contains(a.Key));
                        if (i < 0) continue;
                        Prompts.Add(prompt);
                        ((InputBox)f)._Text = answers[i].Value;
                        answers.RemoveAt(i);
                        T.Get<Button>(f, "btnOK").PerformClick();
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Stops polling; any answers left unused are dropped.
            /// </summary>
            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        static string Name(int pnt)
        {
            return (string)T.Scalar("SELECT NameT FROM MainDataBase.dbo.SprTovar WHERE PNT = @p0", pnt);
        }

        static string EnterpriseName(int id)
        {
            return (string)T.Scalar("SELECT namePredprShort FROM MainDataBase.dbo.tbPredpr WHERE IdPredpr = @p0", id);
        }

        static DataTable Lines(int store)
        {
            // The store's lines joined to their captions and ordered by PNT, so a document's
            // caption totals repeat on each of its lines.
            return T.Table("SELECT s.PNT, s.KolF, d.NumDoc, d.IdPredpr, d.ItogoTov, d.Itogo FROM tbDocString s JOIN tbDocCaption d ON d.IdDoc = s.IdDoc " +
                "WHERE d.KodSkl = @p0 ORDER BY s.PNT", store);
        }

        // Runs the print path and returns what its form (by name) gathered for the report, read while the
        // report window is open; both windows are closed then.
        static T2 Printed<T2>(string form, Action print, Func<Form, T2> read)
        {
            // Named T2 because T is this file's alias for TestSupport.
            T2 result = default(T2);
            bool shown = false;
            // Registered before print runs. It finds the gathering form by type name, reads its
            // data while both windows are open, then closes both.
            T.WhenShown("ReportForm", r =>
            {
                shown = true;
                Form f = new ArrayList(Application.OpenForms).Cast<Form>().First(o => o.GetType().Name == form);
                result = read(f);
                r.Close();
                f.Close();
            });
            print();
            // Fails if print never opened the report window.
            Assert.True(shown);
            return result;
        }

        [Fact]
        public void Arrivals_AddLinesThroughThePicker_Save_ChangeMaterial_Delete()
        {
            int store = NewStore();
            int supplier = NewEnterprise("Мукомол", null);
            // Flour has a 5% supplier discount and 10% VAT, the fixed-price rate of CalcSettings.
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m, skidPost: 5);
            int oil = NewItem("Масло подсолнечное", 3.20m, 20, 3.00m);
            int rye = NewItem("Мука ржаная", 0.95m, 10, 0.90m);
            using (var box = T.Answer("OK"))
            using (Form host = Host())
            {
                var doc = Open(host, 1);
                var cap = T.Get<GridEX>(doc, "grCaption");
                var str = T.Get<GridEX>(doc, "grString");
                Assert.Equal("Документ -> Поступление", doc.Text);

                Nav(doc, "ibAdd");
                cap.SetValue("IdPredpr", supplier);
                cap.UpdateData();
                // Three prompts: "двадцать" for flour is refused, then flour gets 20,5 (with a
                // decimal comma) and oil gets 100.
                using (var q = new Quantities(Name(flour), "двадцать", Name(flour), "20,5", Name(oil), "100"))
                {
                    Pick(flour, oil);
                    Nav(doc, "ibAddRawMaterial");
                    Assert.Equal(3, q.Prompts.Count);
                }
                // The refused quantity was reported through the message box that Answer("OK")
                // closes.
                Assert.Contains(box.Said, s => s.Contains("Некорректно введено кол-во!"));
                Nav(doc, "ibSave");

                DataTable lines = Lines(store);
                Assert.Equal(new[] { flour, oil }, lines.Rows.Cast<DataRow>().Select(r => (int)r["PNT"]).ToArray());
                Assert.Equal(20.5m, lines.Rows[0]["KolF"]);
                Assert.Equal(supplier, lines.Rows[0]["IdPredpr"]);
                // flour at a fixed-price VAT rate: 20.5 x 1.00 less 5% = 19.475; oil: 100 x 3.20 + 20% = 384
                Assert.Equal(403.48m, lines.Rows[0]["ItogoTov"]);

                // Selects the oil line and replaces its material with rye through the material
                // column's button, which opens the picker and a quantity prompt.
                str.MoveTo(T.RowOf(str, "PNT", oil));
                using (new Quantities(Name(rye), "30"))
                {
                    Pick(rye);
                    T.Call(doc, "grString_ColumnButtonClick", str, new ColumnActionEventArgs(str.RootTable.Columns["NameSyrie"]));
                }
                Nav(doc, "ibSave");
                lines = Lines(store);
                Assert.Equal(new[] { flour, rye }, lines.Rows.Cast<DataRow>().Select(r => (int)r["PNT"]).ToArray());
                // With rye in place of oil: 19.475 + 30 × 0.90 = 46.475, shown as 46.48, with
                // rye's 10% VAT not added.
                Assert.Equal(46.48m, lines.Rows[0]["ItogoTov"]);

                // A line of the saved document deleted: the totals are those of the line left.
                str.MoveTo(T.RowOf(str, "PNT", rye));
                Nav(doc, "ibDeleteRawMaterial");
                Nav(doc, "ibSave");
                // The flour line alone: 19.475 rounds to 19.48.
                Assert.Equal(19.48m, Lines(store).Rows[0]["ItogoTov"]);

                Nav(doc, "ibDelete");
                Assert.Equal(0, Lines(store).Rows.Count);
                Assert.Equal(0, Convert.ToInt32(T.Scalar("SELECT count(*) FROM tbDocCaption WHERE KodSkl = @p0", store)));
            }
        }

        [Fact]
        public void Disposals_QuantityAboveTheRemainsIsRefused_ThenSavedWithTotals()
        {
            int store = NewStore();
            int workshop = NewEnterprise("Цех", 28);
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            // An arrival of 20 with IdPredpr -1 leaves 20 on hand.
            Doc(store, 1, 1, -1, new object[] { flour, 20m, 1.10m });
            using (var box = T.Answer("OK"))
            using (Form host = Host())
            {
                var doc = Open(host, 2);
                Assert.Equal("Документ -> Выбытие", doc.Text);
                Assert.Equal("Отпуск в производство", T.Get<ComboBox>(doc, "cbGrOperation").Text);
                Nav(doc, "ibAdd");
                var cap = T.Get<GridEX>(doc, "grCaption");
                cap.SetValue("IdPredpr", workshop);
                cap.UpdateData();
                // 25 is above the 20 on hand and is refused; the same prompt then takes 15.
                using (var q = new Quantities(Name(flour), "25", Name(flour), "15"))
                {
                    Pick(flour);
                    Nav(doc, "ibAddRawMaterial");
                    Assert.Contains("Остаток: 20,00", q.Prompts[0]);
                }
                Assert.Contains(box.Said, s => s.Contains("Некорректно введено кол-во!"));
                Nav(doc, "ibSave");
            }
            DataRow line = T.Table("SELECT s.KolF, d.Itogo, d.IdPredpr FROM tbDocString s JOIN tbDocCaption d ON d.IdDoc = s.IdDoc WHERE d.KodSkl = @p0 AND d.VidDoc = 2", store).Rows[0];
            Assert.Equal(15m, line["KolF"]);
            // 15 × 1.10 = 16.50.
            Assert.Equal(16.50m, line["Itogo"]);
            Assert.Equal(workshop, line["IdPredpr"]);
        }

        [Fact]
        public void PrintingAnArrival_InvoiceAndPriceRegister()
        {
            int store = NewStore();
            int supplier = NewEnterprise("Мукомол", null);
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            int oil = NewItem("Масло подсолнечное", 3.20m, 20, 3.00m);
            Doc(store, 1, 1, supplier, new object[] { flour, 20m, 1.10m, 10m, 1.00m }, new object[] { oil, 5m, 3.20m, 20m, 3.00m });
            string goal = T.Unique("Производство хлеба");
            using (T.Answer("OK"))
            using (Form host = Host())
            {
                var doc = Open(host, 1);
                // Print mode 0 prints the invoice; its form takes the purchase goal and then
                // prints.
                T.Get<ComboBox>(doc, "cbPrintMode").SelectedIndex = 0;
                T.WhenShown("frmPrintInvoiceArrival", f =>
                {
                    T.Get<ComboBox>(f, "cbGoalOfPurchasing").Text = goal;
                    T.Click(f, "btPrint_Click");
                });
                dsInvoice inv = Printed("frmPrintInvoiceArrival", () => Nav(doc, "ibPrint"), f => T.Get<dsInvoice>(f, "dsInv"));
                Assert.Equal(2, inv.tbGoods.Rows.Count);
                Assert.Contains(EnterpriseName(supplier), (string)inv.tbInvoiceSender.Rows[0]["F2"]);
                Assert.Equal(goal, inv.tbInvoiceSender.Rows[0]["goal"]);
                // Printing records one invoice issue of TYPE 0 for the store's document.
                Assert.Equal(1, Convert.ToInt32(T.Scalar("SELECT count(*) FROM tbInvoiceIssue i JOIN tbDocCaption d ON d.IdDoc = i.ID_DOC WHERE d.KodSkl = @p0 AND i.TYPE = 0", store)));

                T.Get<ComboBox>(doc, "cbPrintMode").SelectedIndex = 1;
                // the register's "Печать" is its template's (013 fPrintReportData) handler
                T.WhenShown("fArrivedGoodsReport", f => typeof(Ixteren.FormTemplates.fPrintReportData)
                    .GetMethod("ibPrint_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, new object[] { null, null }));
                // The table is copied because the form holding it is closed right after it is
                // read.
                DataTable register = Printed("fArrivedGoodsReport", () => Nav(doc, "ibPrint"), f => T.Get<DataSet>(f, "ds1").Tables["listGoodsArrived"].Copy());
                // Both lists are sorted before comparing, so the register's row order does not
                // matter.
                Assert.Equal(new[] { Name(oil), Name(flour) }.OrderBy(n => n), register.Rows.Cast<DataRow>().Select(r => (string)r["namet"]).OrderBy(n => n));
            }
        }

        [Fact]
        public void PrintingADisposal_InvoiceWithAmountInWords_AndTransportInvoice()
        {
            int store = NewStore();
            int workshop = NewEnterprise("Цех", 28);
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            // grOper 4 makes a disposal to the workshop: 12 of flour at purchase price 1.00 with
            // 10% VAT.
            Doc(store, 4, 1, workshop, new object[] { flour, 12m, 1.10m, 10m, 1.00m });
            using (T.Answer("OK"))
            using (Form host = Host())
            {
                var doc = Open(host, 2);
                T.Get<ComboBox>(doc, "cbPrintMode").SelectedIndex = 0;
                T.WhenShown("frmBeforePrintingInvoice", f => T.Click(f, "btOK_Click"));
                dsInvoice inv = Printed("frmBeforePrintingInvoice", () => Nav(doc, "ibPrint"), f => T.Get<dsInvoice>(f, "dsInv"));
                // The quantity 12 in words.
                Assert.Equal("двенадцать", ((string)inv.tbAdded.Rows[0]["Rez1"]).Trim());
                // The workshop's short name is expected inside the recipient row's zipcode field.
                Assert.Contains(EnterpriseName(workshop), (string)inv.tbInvoiceRecipient.Rows[0]["zipcode"]);

                // Print mode 1 gives the transport invoice, whose form takes the driver and the
                // car number.
                T.Get<ComboBox>(doc, "cbPrintMode").SelectedIndex = 1;
                T.WhenShown("frmBeforePrintingInvTr", f =>
                {
                    T.Get<TextBox>(f, "tbDriver").Text = "Сидоров С.С.";
                    T.Get<TextBox>(f, "tbNumberCar").Text = "АВ 1234-7";
                    T.Click(f, "btOK_Click");
                });
                inv = Printed("frmBeforePrintingInvTr", () => Nav(doc, "ibPrint"), f => T.Get<dsInvoice>(f, "dsInv"));
                Assert.Equal("Сидоров С.С.", inv.tbInvoiceSender.Rows[0]["driver"]);
                // The VAT of 12,00 at 10 % in words.
                Assert.Equal("Один  зпт два  руб.", inv.tbAdded.Rows[0]["Rez2"]);
                // The car number is stored with the TYPE 1 invoice issue of the store's document.
                Assert.Equal("АВ 1234-7", T.Scalar("SELECT i.NUMBERCAR FROM tbInvoiceIssue i JOIN tbDocCaption d ON d.IdDoc = i.ID_DOC WHERE d.KodSkl = @p0 AND i.TYPE = 1", store));
            }
        }

        [Fact]
        public void DocumentNumbers_FollowTheLastOfTheStoreAndKind()
        {
            int store = NewStore();
            int other = NewEnterprise("Склад", 29);
            // This store gets arrivals numbered 3 and 1 and a disposal numbered 7; another store
            // gets an arrival numbered 9.
            Doc(store, 1, 3, -1);
            Doc(store, 1, 1, -1);
            Doc(store, 4, 7, -1);
            Doc(other, 1, 9, -1);
            using (Form host = Host())
            {
                var arrivals = Open(host, 1);
                Nav(arrivals, "ibAdd");
                // The next arrival number is the highest of this store's arrivals plus one (3 +
                // 1), not the last one inserted (1); the other store's 9 does not count.
                Assert.Equal(4, T.Get<GridEX>(arrivals, "grCaption").GetValue("NumDoc"));
                var disposals = Open(host, 2);
                Nav(disposals, "ibAdd");
                // Disposals are numbered separately: 7 + 1.
                Assert.Equal(8, T.Get<GridEX>(disposals, "grCaption").GetValue("NumDoc"));
            }
            int fresh = NewStore();
            using (Form host = Host())
            {
                var arrivals = Open(host, 1);
                Nav(arrivals, "ibAdd");
                // A store with no documents starts at 1.
                Assert.Equal(1, T.Get<GridEX>(arrivals, "grCaption").GetValue("NumDoc"));
            }
        }

        [Fact]
        public void RemainsCheck_EditedQuantityUpToRemainsPlusTheLinesOwn()
        {
            int store = NewStore();
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            Doc(store, 1, 1, -1, new object[] { flour, 10m, 1.10m });
            // 10 arrived and 4 issued leave 6 on hand; the disposal window shows the single
            // disposal line.
            Doc(store, 4, 1, NewEnterprise("Цех", 28), new object[] { flour, 4m, 1.10m });
            using (var box = T.Answer("OK"))
            using (Form host = Host())
            {
                var doc = Open(host, 2);
                var str = T.Get<GridEX>(doc, "grString");
                GridEXColumn kolf = str.RootTable.Columns["Kolf"];
                // Replays the grid's edit sequence on the quantity cell: the UpdatingCell handler
                // that validates, then the new value, then CellEdited.
                Action<decimal> edit = v =>
                {
                    T.Call(doc, "grString_UpdatingCell", str, new UpdatingCellEventArgs(kolf, v));
                    str.SetValue("Kolf", v);
                    T.Call(doc, "grString_CellEdited", str, new ColumnActionEventArgs(kolf));
                };
                // 11 is above the 6 on hand plus the line's own 4, so it is refused and the cell
                // goes back to 4.
                edit(11m);
                Assert.Contains(box.Said, s => s.Contains("На складе не имеется столько сырья в наличии!"));
                Assert.Equal(4m, str.GetValue("Kolf"));
                box.Said.Clear();
                // 10 = 6 + 4, the largest quantity allowed.
                edit(10m);
                Assert.Empty(box.Said);
                Assert.Equal(10m, str.GetValue("Kolf"));

                // With the check off on the shared settings, any quantity passes.
                gs.ChbCheckRemains = false;
                edit(50m);
                Assert.Empty(box.Said);
            }
        }

        [Fact]
        public void RemainsCheck_ReturnToTheSupplier_NoMoreThanCameFromSuppliersAndIsOnHand()
        {
            int store = NewStore();
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            Doc(store, 2, 1, -1, new object[] { flour, 50m, 1.10m });   // back from production
            Doc(store, 1, 2, -1, new object[] { flour, 10m, 1.10m });   // from the supplier
            string con = gs.ConStr + "Technolog";
            // The returnable amount is the smaller of what came from suppliers less what was
            // returned, and what is on hand. At first that is 10 from the supplier against 60 on
            // hand.
            Assert.Equal(10m, dataBaseConnect.checkRemains_ReturnToManufacturer(store, flour, flour, DateTime.Now, con));
            Doc(store, 5, 3, -1, new object[] { flour, 4m, 1.10m });    // 4 returned
            // After 4 returned: min(10 − 4, 56) = 6.
            Assert.Equal(6m, dataBaseConnect.checkRemains_ReturnToManufacturer(store, flour, flour, DateTime.Now, con));
            Doc(store, 4, 4, -1, new object[] { flour, 53m, 1.10m });   // 53 issued: 3 on hand
            // After 53 issued, 60 − 4 − 53 = 3 on hand sets the limit: min(6, 3) = 3, which is
            // also the plain remains.
            Assert.Equal(3m, dataBaseConnect.checkRemains_ReturnToManufacturer(store, flour, flour, DateTime.Now, con));
            Assert.Equal(3m, dataBaseConnect.checkRemains_ExistingRawMaterial(store, flour, flour, DateTime.Now, con));
        }

        [Fact]
        public void InvoiceTotals_VatByTheFixedPriceRatesOfTheCalcSettings()
        {
            int store = NewStore();
            int supplier = NewEnterprise("Мукомол", null);
            int flour = NewItem("Мука пшеничная", 1.10m, 10, 1.00m);
            int oil = NewItem("Масло подсолнечное", 3.20m, 20, 3.00m);
            // flour 20 x 1.10 (purchase 1.00, buyer's discount 10%), VAT 10%; oil 5 x 3.20 (purchase 3.00), VAT 20%
            int id = Doc(store, 5, 1, supplier, new object[] { flour, 20m, 1.10m, 10m, 1.00m, 10m }, new object[] { oil, 5m, 3.20m, 20m, 3.00m, 0m });
            DataRow dr = T.Table("SELECT IdDoc, NumDoc, DateDoc, KodSkl, IdPredpr FROM tbDocCaption WHERE IdDoc = @p0", id).Rows[0];
            Func<string, string, dsInvoice> transport = (r1, r2) =>
            {
                var ht = new Hashtable { { "rateTax1", r1 }, { "rateTax2", r2 } };
                // The transport invoice form is built on the caption row with the rates passed in
                // a Hashtable, and its report data is built without showing the form.
                var f = new global::Document.frmBeforePrintingInvTr(gs.ConStr, dr, ht);
                T.Call(f, "createInvoiceReportData");
                return T.Get<dsInvoice>(f, "dsInv");
            };

            // 10% is a fixed-price rate: flour 20 x 1.00 less 10% = 18.00, its VAT 1.80 not added;
            // oil 5 x 3.20 = 16.00 + VAT 3.20 = 19.20
            DataRow added = transport("10", "0").tbAdded.Rows[0];
            // Rez4 is the amount before VAT (18.00 + 16.00), Rez5 the VAT (1.80 + 3.20) and Rez6
            // the total, to which only oil's VAT is added.
            Assert.Equal(34.00m, added["Rez4"]);
            Assert.Equal(5.00m, added["Rez5"]);
            Assert.Equal(37.20m, added["Rez6"]);

            // with 20% as the fixed-price rate instead: flour 22.00 + 2.20 = 24.20; oil 5 x 3.00 = 15.00, VAT 3.00
            added = transport("0", "20").tbAdded.Rows[0];
            // 22.00 + 15.00 = 37.00; the VAT is 2.20 + 3.00 = 5.20; the total is 24.20 + 15.00 =
            // 39.20.
            Assert.Equal(37.00m, added["Rez4"]);
            Assert.Equal(5.20m, added["Rez5"]);
            Assert.Equal(39.20m, added["Rez6"]);

            // the arrival invoice counts the same way with the supplier's discount (none here)
            var arrival = new global::Document.frmPrintInvoiceArrival(dr, new Hashtable { { "rateTax1", "10" }, { "rateTax2", "0" } });
            T.Call(arrival, "createInvoiceArrivalReportData");
            DataRow a = T.Get<dsInvoice>(arrival, "dsInv").tbAdded.Rows[0];
            // Flour 20 × 1.00 = 20.00 with its 2.00 VAT not added, plus oil 16.00 + 3.20, gives
            // 36.00, 5.20 and 39.20; the buyer's 10% discount is not applied here.
            Assert.Equal(36.00m, a["Rez4"]);
            Assert.Equal(5.20m, a["Rez5"]);
            Assert.Equal(39.20m, a["Rez6"]);
        }
    }
}
