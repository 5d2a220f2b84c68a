/*
 * Spells out a numeric string as Russian words. numberToText splits it at the current culture's
 * decimal separator, spells each side with convertNumber and joins them with ' зпт '.
 * convertNumber reads the digits right to left in groups of three and spells each group with
 * ConvertNumberToWord, which assembles hundreds, tens and units words from the helper lookups.
 * translateGen then adds a thousand or million word in a form chosen from the group's words and
 * the total digit count. Pieces are padded with spaces and trimmed per group, so the joined result
 * keeps spaces between and after groups.
 */
using System;
using System.Linq;
using System.Threading;

namespace NumberToText
{
    public class translateNumberToText
    {
        /// <summary>
        /// Splits only at the first occurrence of the culture separator, and both sides are spelled
        /// as whole numbers, so the fraction's leading zeros are lost: with '.' as separator,
        /// '1.05' gives 'один  зпт пять ' with its spaces kept.
        /// </summary>
        public static string numberToText(string number)
        {
            string cs_decSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            string resText = "";
            int idx = number.IndexOf(cs_decSep);
            string intPart  = number;
            string fracPart = "";
            if (idx != -1)
            {
                intPart = number.Substring(0, idx);
                fracPart = number.Substring(idx + 1);
            }

            resText = convertNumber(intPart);
            // A trailing separator leaves fracPart empty, so '12.' spells just 12 with no fraction
            // part.
            if (fracPart.Length > 0)
            {
                resText = resText + " зпт " + convertNumber(fracPart);
            }
            return resText;
        }
        
        /// <summary>
        /// Spells a digit string in three-digit groups read from the right; intCount numbers them 0
        /// for units, 1 for thousands, 2 for millions and tells translateGen which scale word to
        /// add.
        /// </summary>
        public static string convertNumber(string strNumber)
        {
            int intCount = 0;
            string resText = "";
            string tempText = "";
            // digitIndex is shared by both loops and only moves left, one character per digit
            // read.
            int digitIndex = strNumber.Length - 1;

            // An empty string or one of zeros starts the result as "0"; the words of the groups are
            // placed in front of it.
            if (strNumber.Trim('0').Length == 0)
            {
                resText = "0";
            }

            // The loop has no increment; it ends once digitIndex drops below zero after the last
            // group is read.
            for (int intTemp = 0; intTemp <= digitIndex; )
            {
                string n = "";
                // Builds n of up to three digits in reading order; the break ends the leftmost
                // group early when the length is not a multiple of three, so '12345' yields '345'
                // and then '12'.
                for (int j = 0; j < 3; j++)
                {
                    n = strNumber.Substring(digitIndex, 1) + n;
                    digitIndex = digitIndex - 1;
                    if (digitIndex < 0)
                    {
                        break;
                    }
                }
                // Leading zeros vanish in parsing, so '007' becomes 7 and '000' becomes 0, which
                // spells as an empty string; a group holding a character Int64 parsing rejects,
                // such as the other decimal mark, throws FormatException.
                tempText = ConvertNumberToWord(Convert.ToInt64(n));
                // The whole digit string is passed so the scale word can depend on the total
                // length, not just on this group; a group of zeros gets no scale word.
                if (tempText != "") translateGen(intCount, ref tempText, strNumber);
                // Groups arrive right to left, so each is put in front: '12345' gives 'триста
                // сорок пять ' and then 'двенадцать тысяч триста сорок пять '; an empty group
                // still adds a space.
                resText = tempText + " " + resText;
                intCount = intCount + 1;
            }
            return resText;
        }

        /// <summary>
        /// Adds the scale word to one group's words in place; only groupIndex 1 and 2 change
        /// anything, so the units group and any group past the millions get no scale word.
        /// </summary>
        public static void translateGen(int groupIndex, ref string resTextTemp, string strNumber)
        {
            if (groupIndex == 1)
            {
                // These forms replace the word outright and apply only when the whole number has
                // exactly four digits: '1000' gives 'одна тысяча', '2500' gives 'две тысячи
                // пятьсот'.
                if (strNumber.Length == 4 && resTextTemp == "один")
                {
                    resTextTemp = "одна тысяча";
                }
                else if (strNumber.Length == 4 && resTextTemp == "два")
                {
                    resTextTemp = "две тысячи";
                }
                else if (strNumber.Length >= 4 && (resTextTemp.EndsWith("три") || resTextTemp.EndsWith("четыре")))
                {
                    // Words ending in три or четыре take тысячи at any length of four or more, so
                    // '23000' gives 'двадцать три тысячи'; other groups fall through to тысяч, as
                    // '5000' gives 'пять тысяч'.
                    resTextTemp = resTextTemp + " тысячи";
                }
                else
                {
                    resTextTemp = resTextTemp + " тысяч";
                }
            }

            if (groupIndex == 2)
            {
                // The миллион and миллиона forms likewise need exactly seven digits, so '3000000'
                // gives 'три миллиона'; every other group here gets миллионов.
                if (strNumber.Length == 7 && resTextTemp == "один")
                {
                    resTextTemp = "один миллион";
                    return;
                }
                else if (strNumber.Length == 7 && (resTextTemp == "два" || resTextTemp == "три" || resTextTemp == "четыре"))
                {
                    resTextTemp = resTextTemp + " миллиона";
                    return;
                }
                else
                {
                    resTextTemp = resTextTemp + " миллионов";
                }
            }
        }
        
        #region ConvertNumberToWord
        /// <summary>
        /// convertNumber passes only 0 to 999 here, so for it just the hundreds and two-digit steps
        /// run, and 0 yields an empty string.
        /// </summary>
        public static string ConvertNumberToWord(long nNumber)
        {
            long nTemp = nNumber;
            string sResult = "";

            // billion part
            if (nTemp >= 1000000000)
            {
                // Each scale step spells the quotient with GetWord and carries the remainder on;
                // these steps run only for values of 1000 or more, which convertNumber never
                // passes.
                sResult = sResult + " " + GetWord(nTemp / Convert.ToInt64(1000000000), "биллион");
                nTemp = nTemp % Convert.ToInt64(1000000000);
            }

            // million part
            if (nTemp >= 1000000)
            {
                sResult = sResult + " " + GetWord(nTemp / Convert.ToInt64(1000000), "миллион");
                nTemp = nTemp % Convert.ToInt64(1000000);
            }

            // thousands part
            if (nTemp >= 100000)
            {
                sResult = sResult + " " + GetWord(nTemp / Convert.ToInt64(100000), "сто тысяч");
                nTemp = nTemp % Convert.ToInt64(100000);
            }

            // thousands part
            if (nTemp >= 1000)
            {
                sResult = sResult + " " + GetWord(nTemp / Convert.ToInt64(1000), "тысяча");
                sResult = sResult + " тысяча";
                nTemp = nTemp % Convert.ToInt64(1000);
            }

            // hundred part
            if (nTemp >= 100)
            {
                // nTemp / 100 is the hundreds digit, 1 to 9 here because the earlier steps leave
                // nTemp below 1000.
                sResult = sResult + " " + GetHundreds(nTemp / Convert.ToInt64(100));
                nTemp = nTemp % Convert.ToInt64(100);
            }

            // two digit part
            if (nTemp >= 20)
            {
                // Values 20 to 99 go to GetWord whole, which writes both tens and units; 1 to 19
                // take the else branch as a single word.
                sResult = sResult + " " + GetWord(nTemp, "");
                nTemp = nTemp % Convert.ToInt64(10);
            }
            else if (nTemp > 0)
            {
                sResult = sResult + " " + GetWord(nTemp, "");
                nTemp = 0;
            }

            // Pieces are joined with padding spaces, so each pair of spaces becomes one and the
            // ends are trimmed: ' триста  сорок пять ' becomes 'триста сорок пять'.
            return sResult.Replace("  ", " ").Trim();
        }

        /// <summary>
        /// Takes a single digit, not a whole value: 3 gives 'триста'; the switch is on the digit
        /// minus one, and anything outside 1 to 9, including 0, gives an empty string.
        /// </summary>
        public static string GetHundreds(long nNumber)
        {
            string strTemp = "";
            long nTemp = nNumber;
            if (nTemp <= 9 && nTemp >= 1)
            {
                switch (Convert.ToInt64(nTemp - 1))
                {
                    case 0:
                        strTemp = "сто";
                        break;
                    case 1:
                        strTemp = "двести";
                        break;
                    case 2:
                        strTemp = "триста";
                        break;
                    case 3:
                        strTemp = "четыреста";
                        break;
                    case 4:
                        strTemp = "пятьсот";
                        break;
                    case 5:
                        strTemp = "шестьсот";
                        break;
                    case 6:
                        strTemp = "семьсот";
                        break;
                    case 7:
                        strTemp = "восемьсот";
                        break;
                    case 8:
                        strTemp = "девятьсот";
                        break;
                }

            }
            return strTemp;
        }

        /// <summary>
        /// For 20 and up it writes the tens word and then loops again for the units, so 35 gives
        /// "тридцать пять" plus sSuffix.
        /// </summary>
        public static string GetWord(long nNumber, string sSuffix)
        {
            long nTemp = nNumber;
            string sTemp = "";

            // 2'nd digit part
            while (nTemp > 0)
            {
                // Values above 100 spell nTemp / 100 recursively with the suffix 'сто' and then
                // continue the loop with the remainder.
                if (nTemp > 100)
                {
                    sTemp = sTemp + " " + GetWord(nTemp / 100, "сто");
                    nTemp = nTemp % 100;
                }
                else if (nTemp >= 20)
                {
                    sTemp = sTemp + " " + GetTwentyWord(Convert.ToInt64(nTemp / Convert.ToInt64(10)));
                    nTemp = nTemp % Convert.ToInt64(10);
                }
                else
                {
                    sTemp = sTemp + " " + GetLessThanTwentyWord(nTemp);
                    nTemp = 0;
                }
            }

            // The suffix always follows a space, even when empty or when nNumber was 0, so results
            // carry outer and doubled spaces that ConvertNumberToWord's final Replace and Trim
            // clean up.
            sTemp = sTemp + " " + sSuffix;
            return sTemp;
        }

        /// <summary>
        /// Takes the tens digit, not the number: 4 gives 'сорок'; digits outside 1 to 9 give an
        /// empty string.
        /// </summary>
        public static string GetTwentyWord(long nNumber)
        {
            string sTemp = "";
            long nTemp = nNumber;
            if (nTemp <= 9 && nTemp >= 1)
            {
                switch (Convert.ToInt64(nTemp - 1))
                {
                    case 0:
                        sTemp = "десять";
                        break;
                    case 1:
                        sTemp = "двадцать";
                        break;
                    case 2:
                        sTemp = "тридцать";
                        break;
                    case 3:
                        sTemp = "сорок";
                        break;
                    case 4:
                        sTemp = "пятьдесят";
                        break;
                    case 5:
                        sTemp = "шестьдесят";
                        break;
                    case 6:
                        sTemp = "семьдесят";
                        break;
                    case 7:
                        sTemp = "восемьдесят";
                        break;
                    case 8:
                        sTemp = "девяносто";
                        break;
                }

            }
            return sTemp;
        }

        /// <summary>
        /// Maps 1 to 19 to one word through a switch on the value minus one, so case 0 is 'один'; 0
        /// and values of 20 or more give an empty string.
        /// </summary>
        public static string GetLessThanTwentyWord(long nNumber)
        {
            string sTemp = "";
            long nTemp = nNumber;
            if (nTemp <= 19 && nTemp >= 1)
            {
                switch (Convert.ToInt64(nTemp - 1))
                {
                    case 0:
                        sTemp = "один";
                        break;
                    case 1:
                        sTemp = "два";
                        break;
                    case 2:
                        sTemp = "три";
                        break;
                    case 3:
                        sTemp = "четыре";
                        break;
                    case 4:
                        sTemp = "пять";
                        break;
                    case 5:
                        sTemp = "шесть";
                        break;
                    case 6:
                        sTemp = "семь";
                        break;
                    case 7:
                        sTemp = "восемь";
                        break;
                    case 8:
                        sTemp = "девять";
                        break;
                    case 9:
                        sTemp = "десять";
                        break;
                    case 10:
                        sTemp = "одиннадцать";
                        break;
                    case 11:
                        sTemp = "двенадцать";
                        break;
                    case 12:
                        sTemp = "тринадцать";
                        break;
                    case 13:
                        sTemp = "четырнадцать";
                        break;
                    case 14:
                        sTemp = "пятнадцать";
                        break;
                    case 15:
                        sTemp = "шестнадцать";
                        break;
                    case 16:
                        sTemp = "семнадцать";
                        break;
                    case 17:
                        sTemp = "восемнадцать";
                        break;
                    case 18:
                        sTemp = "девятнадцать";
                        break;

                }

            }
            return sTemp;
        }
        #endregion
    }
}
