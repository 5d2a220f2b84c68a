/*
 * Drives the shared dialogs and helpers through their real forms: a test queues an action for a
 * dialog by name, runs the code that shows it, then checks the dates, grid row, callbacks or
 * values that come back. The period tests share SelectPeriod, which picks a mode radio button,
 * lets the test set the dialog's controls and presses OK. EnterpriseCard and the settings tests go
 * through XMLini files that are written and committed before the code under test reads them. The
 * settings test puts _Common.IdEnterprise back afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using Janus.Windows.GridEX;
using Xunit;

namespace Calculation.Tests
{
    // 004 / 023: choosing a period, searching a grid, the enterprise card, the settings files, the About box.
    public class CommonPartsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so TestSupport.Init runs before every test
        /// here.
        /// </summary>
        public CommonPartsTests() { TestSupport.Init(); }

        /// <summary>
        /// Queues an action for SelectPeriodForm and then opens the period dialog. The action
        /// clicks the radio button named by mode, hands the form to choose so the test can set its
        /// combo and check boxes, and presses OK. Returns what DialogBox.SelectPeriod returns, with
        /// b and e updated through ref.
        /// </summary>
        static bool SelectPeriod(string mode, Action<Form> choose, ref DateTime b, ref DateTime e)
        {
            TestSupport.WhenShown("SelectPeriodForm", f =>
            {
                var rb = (RadioButton)TestSupport.Find(f, mode);
                rb.Focus();
                rb.PerformClick();
                choose(f);
                ((Button)TestSupport.Find(f, "btnOK")).PerformClick();
            });
            return DialogBox.SelectPeriod(ref b, ref e);
        }

        [Fact]
        public void SelectPeriod_MonthFromTheStartOfItsQuarter()
        {
            // Month mode with quarter-begin checked moves the start back to the first day of the
            // month's quarter. August is in the third quarter, which begins on 1 July, so the
            // period becomes 1 July to 31 August.
            DateTime b = new DateTime(2024, 8, 1), e = new DateTime(2024, 8, 31);
            Assert.True(SelectPeriod("rbMonth", f =>
            {
                var cb = (ComboBox)TestSupport.Find(f, "cbMonth");
                cb.SelectedIndex = cb.Items.IndexOf("Август 2024г.");
                ((CheckBox)TestSupport.Find(f, "chbQuarterBegin")).Checked = true;
            }, ref b, ref e));
            Assert.Equal(new DateTime(2024, 7, 1), b);
            Assert.Equal(new DateTime(2024, 8, 31), e);
        }

        [Fact]
        public void SelectPeriod_QuarterFromTheStartOfYear_DayFromTheStartOfMonth_CancelKeepsTheDates()
        {
            // Quarter 3 of 2024 with year-begin checked runs from 1 January to 30 September.
            DateTime b = new DateTime(2024, 1, 1), e = new DateTime(2024, 3, 31);
            Assert.True(SelectPeriod("rbQuarter", f =>
            {
                var cb = (ComboBox)TestSupport.Find(f, "cbQuarters");
                cb.SelectedIndex = cb.Items.IndexOf("3 Квартал 2024г.");
                ((CheckBox)TestSupport.Find(f, "chbYearBegin")).Checked = true;
            }, ref b, ref e));
            Assert.Equal(new DateTime(2024, 1, 1), b);
            Assert.Equal(new DateTime(2024, 9, 30), e);

            // Day mode on 15 June with month-begin checked gives 1 June to 15 June.
            b = e = new DateTime(2024, 6, 15);
            Assert.True(SelectPeriod("rbDay", f => ((CheckBox)TestSupport.Find(f, "chbMonthBegin")).Checked = true, ref b, ref e));
            Assert.Equal(new DateTime(2024, 6, 1), b);
            Assert.Equal(new DateTime(2024, 6, 15), e);

            // Cancel makes SelectPeriod return false and leaves b at the 1 June set by the
            // previous OK.
            TestSupport.WhenShown("SelectPeriodForm", f => ((Button)TestSupport.Find(f, "btnCancel")).PerformClick());
            Assert.False(DialogBox.SelectPeriod(ref b, ref e));
            Assert.Equal(new DateTime(2024, 6, 1), b);
        }

        [Fact]
        public void FindForm_SearchesForwardAndBackInAGrid()
        {
            // Four rows in NameSyrie; the third, at index 2, is the only one containing the first
            // search text.
            var t = new DataTable("t");
            t.Columns.Add("NameSyrie");
            foreach (var s in new[] { "сахар", "соль", "мука пшеничная", "дрожжи" }) t.Rows.Add(s);
            var host = new Form();
            var grid = new GridEX { Dock = DockStyle.Fill };
            host.Controls.Add(grid);
            grid.DataSource = t;
            host.Show();
            // Both search delegates pass this grid to Fenrator.Common._support, so the buttons
            // move the grid's current row.
            var find = new FindForm(new FindForm.FindPrior((s, c) => Fenrator.Common._support.FindPrior(grid, s, c)),
                                    new FindForm.FindNext((s, c) => Fenrator.Common._support.FindNext(grid, s, c)));
            find.Show();
            find.tbFindText.Text = "мука";
            ((Button)TestSupport.Find(find, "btnFindForward")).PerformClick();
            // A forward search from row 0 for part of a name lands on row 2.
            Assert.Equal(2, grid.Row);
            find.tbFindText.Text = "сахар";
            ((Button)TestSupport.Find(find, "btnFindBackward")).PerformClick();
            // Searching backward from row 2 reaches the value at row 0.
            Assert.Equal(0, grid.Row);
            find.Close();
            host.Close();
        }

        [Fact]
        public void FindForm_WithCallbacks_RunsTheSearchAndTheCloseCallback()
        {
            int found = 0, closed = 0;
            // With two callbacks, the first runs on a search click and the second when the form
            // closes; each counter shows its callback ran exactly once.
            var find = new FindForm(() => found++, () => closed++);
            find.Show();
            find.tbName.Text = "мука";
            ((Button)TestSupport.Find(find, "btnFindForward")).PerformClick();
            find.Close();
            Assert.Equal(1, found);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void EnterpriseCard_ReadsTheEnterprise_OrTheManualName()
        {
            // Random.Next(999) gives 0 to 998, so the id lies between 7000 and 7998.
            int id = 7000 + new Random().Next(999);
            TestSupport.Scalar("INSERT INTO MainDataBase.dbo.tbPredpr (IdPredpr, NamePredpr, NamePredprShort, UNN) VALUES (@p0, @p1, @p2, @p3)",
                id, "ОАО Хлебозавод №1", "Хлебозавод", "100200300");
            var ini = new XMLini("Calculation.xml");
            // With ManualNamePredpr false, the card reads the name, short name and UNN from
            // tbPredpr for _Common.IdPredpr. Commit writes the file before the card reads it.
            ini.WriteBoolean("Settings", "ManualNamePredpr", false);
            ini.Commit();
            _Common.IdPredpr = id;
            var card = new EnterpriseCard(TestSupport.ConStr);
            Assert.Equal(id, card.EnterpriseID);
            Assert.Equal("ОАО Хлебозавод №1", card.EnterpriseName);
            Assert.Equal("Хлебозавод", card.EnterpriseNameShort);
            Assert.Equal("100200300", card.UNN);
            // Each card gives its connection back: with a pool of one the next card still reads.
            using (var box = TestSupport.Answer("OK"))
            {
                // Max Pool Size=1 allows one pooled connection, and a connection the first card
                // kept would make the second open fail after the 3-second timeout. The test
                // expects no message box at all.
                string onePool = TestSupport.ConStr + ";Max Pool Size=1;Connect Timeout=3";
                new EnterpriseCard(onePool);
                Assert.Equal("Хлебозавод", new EnterpriseCard(onePool).EnterpriseNameShort);
                Assert.Empty(box.Said);
            }

            ini = new XMLini("Calculation.xml");
            ini.WriteBoolean("Settings", "ManualNamePredpr", true);
            // With ManualNamePredpr true, the name comes from the NamePredpr key of the section
            // ID_ plus the current _Common.IdEnterprise rather than from the table.
            ini.WriteString("ID_" + _Common.IdEnterprise, "NamePredpr", "Пекарня");
            ini.Commit();
            Assert.Equal("Пекарня", new EnterpriseCard(TestSupport.ConStr).EnterpriseName);

            ini = new XMLini("Calculation.xml");
            ini.WriteBoolean("Settings", "ManualNamePredpr", false);
            ini.Commit();
            // IdPredpr -1 matches no row, so EnterpriseID stays 0 and EnterpriseName stays null.
            _Common.IdPredpr = -1;
            var none = new EnterpriseCard(TestSupport.ConStr);
            Assert.Equal(0, none.EnterpriseID);
            Assert.Null(none.EnterpriseName);
        }

        [Fact]
        public void Settings_ArePerEnterpriseSection_AndAMissingKeyGivesItsDefault()
        {
            int was = _Common.IdEnterprise;
            try
            {
                // These _Common values live in the section ID_ plus IdEnterprise of
                // Calculation.xml. Reading ID_2 directly shows that IdPredpr 7 went there.
                _Common.IdEnterprise = 2;
                Assert.Equal(2, _Common.IdEnterprise);
                _Common.EdIz = "кг";
                _Common.IdPredpr = 7;
                int k;
                new XMLini("Calculation.xml").ReadInteger("ID_2", "IdPredpr", out k, 0);
                Assert.Equal(7, k);
                _Common.IdEnterprise = 3;
                // Switching to enterprise 3 reads that section's EdIz, which differs from the one
                // set for 2; switching back to 2 gives it again.
                Assert.NotEqual("кг", _Common.EdIz);
                _Common.IdEnterprise = 2;
                Assert.Equal("кг", _Common.EdIz);

                int d;
                // A missing key makes ReadInteger return false and hand back the given default,
                // here 42. ReadString on a missing section gives an empty string.
                Assert.False(new XMLini("Calculation.xml").ReadInteger("ID_2", "NoSuchKey", out d, 42));
                Assert.Equal(42, d);
                Assert.Equal("", new XMLini("Calculation.xml").ReadString("NoSuchSection", "Key"));
            }
            finally { _Common.IdEnterprise = was; }
        }

        [Fact]
        public void About_Opens()
        {
            // Pressing btnOK closes the About box with DialogResult.OK.
            TestSupport.WhenShown("About", f => ((Button)TestSupport.Find(f, "btnOK")).PerformClick());
            Assert.Equal(DialogResult.OK, new About().ShowDialog());
        }
    }
}
