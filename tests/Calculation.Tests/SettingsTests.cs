/*
 * Tests that the production settings forms store their values in a separate section, ID_<type>,
 * for each production type. The values are written to Calculation.xml and ProductionReflection.xml
 * and read back through XMLini or by reopening the form. A further test checks that the warehouse
 * settings form saves its file only when both VAT rates are numbers. The tests change the
 * process-wide _Common.IdEnterprise, so the constructor records it and Dispose restores it after
 * each test.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Fenrator.Common;
using Fenrator.Controls;
using Xunit;
using XMLini = IXTEREN.WareHouse.Common.XMLini;

namespace Calculation.Tests
{
    // 026 SettingsNew / Settings, 007 Settings: the settings written per production type and read back.
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// This holds the enterprise in effect when the test started. Dispose writes it back so
        /// that later tests see it unchanged.
        /// </summary>
        readonly int enterprise;

        public void Dispose() { IXTEREN.WareHouse.Common._Common.IdEnterprise = enterprise; }

        public SettingsTests()
        {
            TestSupport.Init();
            enterprise = IXTEREN.WareHouse.Common._Common.IdEnterprise;
            // Other tests point these sections at enterprises of their own, which have no location.
            foreach (int type in new[] { 2, 3 })
            {
                // In each pass IdEnterprise names type 2 or 3 while IdPredpr is reset to 0. The
                // enterprise recorded above is put back afterwards.
                IXTEREN.WareHouse.Common._Common.IdEnterprise = type;
                IXTEREN.WareHouse.Common._Common.IdPredpr = 0;
            }
            IXTEREN.WareHouse.Common._Common.IdEnterprise = enterprise;
            // Enterprises 2 and 3 are replaced so that the cbEnterprise list offers them for
            // Choose to select.
            TestSupport.Scalar("DELETE FROM Technolog.dbo.tbEnterprise WHERE IdEnterprise IN (2, 3); " +
                "INSERT INTO Technolog.dbo.tbEnterprise (IdEnterprise, NameEnterprise) VALUES (2, 'Кондитерский цех'), (3, 'Столовая')");
        }

        /// <summary>
        /// This fills the Production tab for one type and presses OK. baseJirn is typed as text
        /// with a comma as the decimal separator, matching the ru-RU culture that Init sets.
        /// </summary>
        static void SaveSettingsNew(int type, string name, string baseJirn, bool art)
        {
            var f = new Fenrator.Settings.SettingsNew(new SqlConnection(TestSupport.ConStr), true,
                Fenrator.Settings.SettingsTabs.Production, new SqlConnection(TestSupport.ConStrMDB));
            TestSupport.Choose(TestSupport.Get<ComboBox>(f, "cbEnterprise"), type);
            TestSupport.Get<TextBox>(f, "textBoxNamePredpr").Text = name;
            TestSupport.Get<DoubleBox>(f, "dbBaseJirn").Text = baseJirn;
            TestSupport.Get<CheckBox>(f, "Art").Checked = art;
            TestSupport.Click(f, "btnOK_Click");
            f.Dispose();
        }

        [Fact]
        public void SettingsNew_WritesEachProductionTypeInItsOwnSection()
        {
            SaveSettingsNew(2, "Кондитерский цех №2", "3,2", true);
            // Saving type 3 after type 2 must leave the values already saved for type 2 in place.
            SaveSettingsNew(3, "Столовая №1", "2,5", false);

            var ini = new XMLini("Calculation.xml");
            Assert.Equal("Кондитерский цех №2", ini.ReadString("ID_2", "NamePredpr"));
            Assert.Equal("Столовая №1", ini.ReadString("ID_3", "NamePredpr"));
            bool art;
            new XMLini("ProductionReflection.xml").ReadBoolean("ID_2", "Art", out art);
            Assert.True(art);
            new XMLini("ProductionReflection.xml").ReadBoolean("ID_3", "Art", out art);
            Assert.False(art);

            // With the enterprise set to 2, a newly opened form must load section ID_2. For
            // example, the "3,2" typed earlier reads back as the value 3.2.
            IXTEREN.WareHouse.Common._Common.IdEnterprise = 2;
            var again = new Fenrator.Settings.SettingsNew(new SqlConnection(TestSupport.ConStr), true,
                Fenrator.Settings.SettingsTabs.Production, new SqlConnection(TestSupport.ConStrMDB));
            Assert.Equal("Кондитерский цех №2", TestSupport.Get<TextBox>(again, "textBoxNamePredpr").Text);
            Assert.Equal(3.2, TestSupport.Get<DoubleBox>(again, "dbBaseJirn").Value, 6);
            again.Dispose();
        }

        [Fact]
        public void OlderSettings_WritesTheChosenType()
        {
            var f = new Fenrator.Settings.Settings(new SqlConnection(TestSupport.ConStr), true, Fenrator.Settings.SettingsTabs.All);
            TestSupport.Choose(TestSupport.Get<ComboBox>(f, "cbEnterprise"), 3);
            // The older form takes the base fat content from a NumericUpDown, and it must land
            // under ID_3 as 2.5.
            TestSupport.Get<NumericUpDown>(f, "dbBaseJirn").Value = 2.5m;
            TestSupport.Click(f, "btnOK_Click");
            f.Dispose();
            double baseJirn;
            new XMLini("Calculation.xml").ReadDouble("ID_3", "BaseJirn", out baseJirn);
            Assert.Equal(2.5, baseJirn, 6);
        }

        [Fact]
        public void WarehouseSettings_RequireBothVatRates()
        {
            // Every box shown during this test is answered OK, and its text is kept in box.Said.
            using (var box = TestSupport.Answer("OK"))
            {
                var f = new IXTEREN.WareHouse.Settings.Settings();
                f.Show();
                // The file name depends on the manufacture type. Deleting the file first lets
                // File.Exists show whether this test's OK saved it.
                string file = "CalcSettings_" + IXTEREN.WareHouse.Settings.getSettings.GetInstance().ManufactureType + ".xml";
                File.Delete(file);
                // Clearing the list means only the messages from the following click are checked.
                box.Said.Clear();
                TestSupport.Get<TextBox>(f, "tbRate1").Text = "20";
                TestSupport.Get<TextBox>(f, "tbRate2").Text = "";
                // A missing second rate must raise a message about the VAT rate, write no file and
                // leave the form open.
                TestSupport.Click(f, "btnOK_Click");
                Assert.Contains(box.Said, t => t.Contains("ставку НДС"));
                Assert.False(File.Exists(file));
                Assert.False(f.IsDisposed);

                // A rate that is not a number is refused the same way, before anything is saved.
                TestSupport.Get<TextBox>(f, "tbRate2").Text = "abc";
                box.Said.Clear();
                TestSupport.Click(f, "btnOK_Click");
                Assert.Contains(box.Said, t => t.Contains("ставку НДС"));
                Assert.False(File.Exists(file));
                Assert.False(f.IsDisposed);

                // Leaving the country with none chosen shows no areas.
                var country = TestSupport.Get<ComboBox>(f, "cbCountry");
                country.SelectedIndex = -1;
                // With no country chosen, leaving the combo must leave the area list's view empty.
                TestSupport.Call(f, "cbCountry_Leave", country, EventArgs.Empty);
                Assert.Equal(0, ((System.Data.DataTable)TestSupport.Get<ComboBox>(f, "cbArea").DataSource).DefaultView.Count);

                // With no store, enterprise or account to choose, both rates given are saved.
                TestSupport.Get<TextBox>(f, "tbRate2").Text = "10";
                // With both rates numeric, OK saves the file and closes the form, so the form ends
                // up disposed.
                TestSupport.Click(f, "btnOK_Click");
                Assert.True(File.Exists(file));
                Assert.True(f.IsDisposed);
            }
        }
    }
}
