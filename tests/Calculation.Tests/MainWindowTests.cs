/*
 * Drives the main MDI window through its menu: starting it, each item's form as a child or a modal
 * dialog, the Windows list, About and Exit, and the refusal of settings while a child is open.
 * Start disposes every open form first, so each test sees only the windows it opens. Item searches
 * the menu tree depth first, and Choose clicks the match and pumps messages. Modal dialogs are
 * caught by handlers registered with WhenVisible or WhenShown before the click; these record the
 * dialog and close it so the click returns. Answer replies to message boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using IXTEREN.WareHouse.Common;
using Xunit;
using T = Calculation.Tests.TestSupport;

namespace Calculation.Tests
{
    // 009 _Main: the program's start, an MDI window whose menu opens every job.
    public class MainWindowTests
    {
        /// <summary>
        /// T.Init runs before each test, since xUnit builds a new instance per test.
        /// </summary>
        public MainWindowTests() { T.Init(); }

        // Windows other tests left open would be taken for the ones the menu opens.
        static void CloseLeftovers()
        {
            // The forms are copied into a list first, because disposing one removes it from
            // Application.OpenForms while that collection is being walked.
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.Dispose();
        }

        static _Main Start()
        {
            CloseLeftovers();
            var main = new _Main();
            main.Show();
            // Lets the window handle the messages queued by showing it before the test clicks the
            // menu.
            Application.DoEvents();
            return main;
        }

        // The menu item with this text, found in the menu tree as the user finds it.
        static MenuItem Item(Menu menu, string text)
        {
            // Depth first: an item's own text is checked before its submenu, and the first match
            // wins. Null comes back when nothing matches, and Choose would then fail on it.
            foreach (MenuItem mi in menu.MenuItems)
            {
                if (mi.Text == text) return mi;
                MenuItem sub = Item(mi, text);
                if (sub != null) return sub;
            }
            return null;
        }

        static void Choose(_Main main, string text)
        {
            // DoEvents lets a form opened by the click be shown and activated before the test
            // looks at it.
            Item(main.Menu, text).PerformClick();
            Application.DoEvents();
        }

        // A raw-material store: the inventory lists the stores of the group "Склад сырья".
        static void Store()
        {
            // The next id is one past the largest, or 1 on an empty table; the name fills both the
            // full and the short name.
            int id = Convert.ToInt32(T.Scalar("SELECT coalesce(max(IdPredpr), 0) + 1 FROM MainDataBase.dbo.tbPredpr"));
            T.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, namePredpr, namePredprShort, IdGrPredpr) VALUES (@p0, @p1, @p1, 29)", id, "Склад " + id);
        }

        [Fact]
        public void Start_OpensTheMenuMaximized_AndRecordsTheManualMode()
        {
            var doc = new XmlDocument();
            // The ManualNamePredpr setting is removed from the file first, so the check below only
            // passes if starting the window writes it again.
            doc.Load("Calculation.xml");
            XmlNode manual = doc.SelectSingleNode("/Settings/Settings/ManualNamePredpr");
            if (manual != null) { manual.ParentNode.RemoveChild(manual); doc.Save("Calculation.xml"); }

            CloseLeftovers();
            var main = new _Main();
            // Maximized is checked before Show, so the constructor sets it.
            Assert.Equal(FormWindowState.Maximized, main.WindowState);
            main.Show();
            try
            {
                Assert.True(main.IsMdiContainer);
                Assert.Equal(new[] { "Справочники", "Рецептуры", "Калькуляция", "Склад", "Настройки", "Окна", "Помощь", "Выход (Alt+F4)" },
                    main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
                Assert.True(T.Get<StatusBar>(main, "_statusBar").Visible);
                bool manualMode;
                // The read must succeed and the value it gives out must be true.
                Assert.True(new XMLini("Calculation.xml").ReadBoolean("Settings", "ManualNamePredpr", out manualMode));
                Assert.True(manualMode);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void MenuItem_OpensItsWindowOnce_AgainBringsItForward_WindowsMenuListsThem()
        {
            var main = Start();
            try
            {
                Choose(main, "Справочник единиц измерения");
                Choose(main, "Справочник признаков сырья");
                // The item chosen last is the active child.
                Assert.Equal("PriznSyria", main.ActiveMdiChild.Name);

                // Choosing an open window again adds no second copy and makes it active. The names
                // are sorted so the check does not depend on child order.
                Choose(main, "Справочник единиц измерения");
                Assert.Equal(new[] { "EdIzm", "PriznSyria" }, main.MdiChildren.Select(f => f.Name).OrderBy(n => n).ToArray());
                Assert.Equal("EdIzm", main.ActiveMdiChild.Name);

                MenuItem windows = Item(main.Menu, "Окна");
                // As the menu fills it when it drops down (Mono: PopulateWindowMenu; .NET: OnPopup).
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var populate = typeof(MenuItem).GetMethod("PopulateWindowMenu", flags);
                // Whichever of the two methods the running framework has is called, filling the
                // list as a drop-down would.
                if (populate != null) populate.Invoke(windows, null);
                else typeof(MenuItem).GetMethod("OnPopup", flags).Invoke(windows, new object[] { EventArgs.Empty });
                string[] listed = windows.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
                // EndsWith, since an entry may carry text before the window's title.
                Assert.Contains(listed, t => t.EndsWith("Справочник единиц измерения"));
                Assert.Contains(listed, t => t.EndsWith("Справочник признаков сырья"));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void About_ThenExit_ClosesTheProgramWithItsWindows()
        {
            var main = Start();
            bool about = false;
            // Registered before the click: it records that About is modal and closes it so Choose
            // returns.
            T.WhenShown("About", f => { about = f.Modal; f.Close(); });
            Choose(main, "О программе...");
            Assert.True(about);

            Choose(main, "Справочник единиц измерения");
            Form child = main.ActiveMdiChild;
            // Exit disposes both the main window and its open child.
            Choose(main, "Выход (Alt+F4)");
            Assert.True(main.IsDisposed);
            Assert.True(child.IsDisposed);
        }

        [Fact]
        public void Settings_AreRefusedWhileAWindowIsOpen()
        {
            var main = Start();
            try
            {
                Choose(main, "Справочник единиц измерения");
                // Each of the three settings items is refused with one message while the child is
                // open; Answer clicks OK and collects what was said.
                using (var box = T.Answer("OK"))
                {
                    Choose(main, "Установки и настройки");
                    Choose(main, "Настройки по вкладкам");
                    Choose(main, "Настройки склада");
                    Assert.Equal(3, box.Said.Count(s => s.Contains("необходимо закрыть все окна")));
                }
            }
            finally { main.Close(); }
        }

        // Every item of the menu, with the form it opens: an MDI child of the main window (true) or a modal dialog.
        [Theory]
        [InlineData("Справочник готовой продукции", "Production.ProductionForm", true)]
        [InlineData("Справочник сырья и материалов", "IXTEREN.WareHouse.Produce.frmRawMaterialCalc", true)]
        [InlineData("Формирование справочника готовой продукции", "Production.ExportProductionForm", true)]
        [InlineData("Формирование справочника сырья и материалов", "Production.ExportRawMaterialsForm", true)]
        [InlineData("Формирование справочников предприятия", "Calculation.ExportDirectoryForm", true)]
        [InlineData("Справочник замен", "IXTEREN.WareHouse.Produce._Zamen", true)]
        [InlineData("Справочник единиц измерения", "IXTEREN.WareHouse.Handbook.EdIzm", true)]
        [InlineData("Справочник признаков сырья", "IXTEREN.WareHouse.Handbook.PriznSyria", true)]
        [InlineData("Справочник статей калькуляции", "IXTEREN.WareHouse.Handbook.CalcItemsForm", true)]
        [InlineData("Справочник элементов рецептуры", "IXTEREN.WareHouse.Handbook.ElReception", true)]
        [InlineData("Справочник статей фактической калькуляции", "Calculation.StatFact", true)]
        [InlineData("Справочник смен", "IXTEREN.WareHouse.Handbook.ShiftsForm", true)]
        [InlineData("Справочник нормативных рецептур", "NormRecipe.NormRecipeForm", true)]
        [InlineData("Справочник производственных рецептур", "FactRecipe.FactRecipeForm", true)]
        [InlineData("Нормативные рецептуры (прежний справочник)", "Fenrator.Reception._NormReception", true)]
        [InlineData("Производственные задания", "Fenrator.Reception.ProizvZadan", true)]
        [InlineData("Формулы расчета статей плановой калькуляции", "Calculation.FormRaschPlanCalc", true)]
        [InlineData("Расчет статей плановой калькуляции", "FactRecipe.CalcPlanItemsForm", true)]
        [InlineData("Реестр розничных цен", "Calculation.ReestrRoznCen", true)]
        [InlineData("Формулы расчета фактической калькуляции", "Calculation.FormRaschFactCalc", true)]
        [InlineData("Расчет статей фактической калькуляции", "FactRecipe.CalcFactItemsForm", true)]
        [InlineData("Статьи анализа", "Analysis.AnalysisItemsForm", true)]
        [InlineData("На единицу расчета плановой калькуляции", "Analysis.DeviationCalcForm", false)]
        [InlineData("На выпуск готовой продукции", "Analysis.DeviationReleaseForm", false)]
        [InlineData("Поступление сырья", "Pririrex.Document._Document", true)]
        [InlineData("Выбытие сырья", "Pririrex.Document._Document", true)]
        [InlineData("Остатки сырья", "Pririrex.Remains._Remains", true)]
        [InlineData("Инвентаризационная опись", "Pririrex.Accounts.Inventory", true)]
        [InlineData("Движение сырья по наименованиям", "Pririrex.Accounts.repMovingRawMaterialByName", false)]
        [InlineData("Средневзвешенная цена", "Storeroom.fWeightPrise", true)]
        [InlineData("Реестр средневзвешенных цен", "Storeroom.fGoodsAvrPriceReport", true)]
        [InlineData("Оборотная ведомость", "IXTEREN.WareHouse.Common.SelectPeriodForm", false)]
        [InlineData("Установки и настройки", "Fenrator.Settings.SettingsNew", false)]
        [InlineData("Настройки по вкладкам", "Fenrator.Settings.Settings", false)]
        [InlineData("Настройки склада", "IXTEREN.WareHouse.Settings.Settings", false)]
        [InlineData("О программе...", "IXTEREN.WareHouse.Common.About", false)]
        public void Menu_OpensEachFormAsAChildOrADialog(string item, string form, bool child)
        {
            // Only the inventory item gets a store added before the window starts.
            if (form == "Pririrex.Accounts.Inventory") Store();
            var main = Start();
            try
            {
                // Answer replies OK to any message box the form shows while opening.
                using (T.Answer("OK"))
                {
                    Form dialog = null;
                    bool modal = false;
                    if (!child)
                        T.WhenVisible(form.Substring(form.LastIndexOf('.') + 1), f => { dialog = f; modal = f.Modal; f.Close(); });
                    Choose(main, item);

                    if (child)
                    {
                        // Single also asserts that exactly one child opened.
                        Form opened = main.MdiChildren.Single();
                        Assert.Equal(form, opened.GetType().FullName);
                        Assert.Same(main, opened.MdiParent);
                        Assert.True(opened.Visible);
                    }
                    else
                    {
                        // A dialog must have been modal and must leave no MDI child behind.
                        Assert.Equal(form, dialog.GetType().FullName);
                        Assert.True(modal);
                        Assert.Empty(main.MdiChildren);
                    }
                }
            }
            finally { main.Close(); }
        }
    }
}
