/*
 * Checks the shared helpers the invoice and settings forms use: amounts in words,
 * decimal-separator conversion, date shifting, the price fixer and the numeric text boxes. The
 * constructor sets the thread to ru-RU. Since xUnit builds a new instance per test, each test
 * starts with the comma as decimal separator, even after one switches to the invariant culture.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Fenrator.Controls;
using GeneralLibrary;
using NumberToText;
using Xunit;

namespace Calculation.Tests
{
    // 014_GeneralLibrary and 024_FenratorControls: the rules the invoice and settings forms call.
    public class GeneralLibraryTests
    {
        public GeneralLibraryTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
        }

        [Fact]
        public void AmountInWords_AsTheInvoicesPrintIt()
        {
            // The fraction is read as its own number after "зпт": ",56" reads fifty-six, and both
            // ",05" and ",5" read five. The doubled space before "зпт" is kept, because Trim only
            // strips the ends.
            Assert.Equal("одна тысяча двести тридцать четыре  зпт пятьдесят шесть", translateNumberToText.numberToText("1234,56").Trim());
            Assert.Equal("сто двадцать пять  зпт пять", translateNumberToText.numberToText("125,05").Trim());
            Assert.Equal("три миллиона четыреста тысяч пятьсот", translateNumberToText.numberToText("3400500").Trim());
            Assert.Equal("пять", translateNumberToText.numberToText("5").Trim());
            Assert.Equal("двенадцать  зпт пять", translateNumberToText.numberToText("12,5").Trim());
            Assert.Equal("три тысячи", translateNumberToText.numberToText("3000").Trim());
            Assert.Equal("один миллион", translateNumberToText.numberToText("1000000").Trim());
        }

        [Fact]
        public void AmountInWords_RefusesAMalformedAmount_ReadsAnEmptyOneAsZero()
        {
            // A letter in the amount throws, while an empty string returns the digit 0 rather than
            // words.
            Assert.Throws<FormatException>(() => translateNumberToText.numberToText("12a"));
            Assert.Equal("0", translateNumberToText.numberToText(""));
        }

        [Fact]
        public void DecimalSeparator_FollowsTheCulture()
        {
            // A point becomes the culture's comma, and the TextBox overload rewrites the box's
            // text in place; under the invariant culture the conversion runs the other way.
            Assert.Equal("12,5", TypeConversions.changeDecimalSeparator("12.5"));
            Assert.Equal("7", TypeConversions.changeDecimalSeparator("7"));
            var box = new TextBox { Text = "3.25" };
            TypeConversions.changeDecimalSeparator(box);
            Assert.Equal("3,25", box.Text);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("12.5", TypeConversions.changeDecimalSeparator("12,5"));
        }

        [Fact]
        public void ChangeDate_MonthSnapsToItsBounds_DayShifts_OtherPartsGive1900()
        {
            var d = new DateTime(2026, 1, 31);
            // From 31 January: one month on with false lands on the last day of February, and one
            // month back with true on the first of December. DAY moves by days, and a part such as
            // YEAR yields 1 January 1900.
            Assert.Equal(new DateTime(2026, 2, 28), DateFunctions.DateFunctions.changeDate(d, "MONTH", 1, false));
            Assert.Equal(new DateTime(2025, 12, 1), DateFunctions.DateFunctions.changeDate(d, "MONTH", -1, true));
            Assert.Equal(new DateTime(2026, 1, 30), DateFunctions.DateFunctions.changeDate(d, "DAY", -1, false));
            Assert.Equal(new DateTime(1900, 1, 1), DateFunctions.DateFunctions.changeDate(d, "YEAR", 1, true));
        }

        [Fact]
        public void FixPrice_ChangesNothing()
        {
            // No result is checked: the test passes as long as the call does not throw.
            calcFixPrice.fixPrice(20m, 10m, 1m, 100m, 80m, 0m, 20m, 0m, 25m);
        }

        [Fact]
        public void DoubleBox_AcceptsNumbersWithEitherSeparator_RefusesText()
        {
            // An empty DoubleBox reads 0.0, and a point is accepted. Text that is not a number is
            // refused, and the box shows the last good value as 1,5; clearing the text shows 0,0.
            var box = new DoubleBox();
            Assert.Equal(0.0, box.Value);
            box.Text = "1.5";
            Assert.Equal(1.5, box.Value);
            box.Text = "abc";
            Assert.Equal("1,5", box.Text);
            box.Text = "";
            Assert.Equal("0,0", box.Text);
        }

        [Fact]
        public void IntegerBox_AcceptsWholeNumbers_RefusesOthers()
        {
            // A fraction is refused and the box keeps 42; blank text reads as 0.
            var box = new IntegerBox();
            box.Text = "42";
            Assert.Equal(42, box.Value);
            box.Text = "4.2";
            Assert.Equal("42", box.Text);
            box.Text = " ";
            Assert.Equal(0, box.Value);
        }
    }
}
