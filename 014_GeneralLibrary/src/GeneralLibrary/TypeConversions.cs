/*
 * Converts a number typed with the wrong decimal mark to the current thread culture's separator,
 * either in place on a WinForms TextBox or as a returned string; both overloads use the same
 * steps.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace GeneralLibrary
{
    public class TypeConversions
    {
        public static void changeDecimalSeparator(TextBox obj)
        {
            string cs_decSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            int idx = -1;
            // Only '.' and ',' are swapped for each other; with any other culture separator idx
            // stays -1 and the text is left unchanged.
            switch (cs_decSep)
            {
                case ".":
                    idx = obj.Text.IndexOf(",");
                    break;
                case ",":
                    idx = obj.Text.IndexOf(".");
                    break;
            }
            if (idx > -1)
            {
                string sSep = obj.Text.Substring(idx, 1);
                if (sSep != cs_decSep)
                {
                    // Replace changes every occurrence, not just the one found: with ',' as
                    // separator '1.234.5' becomes '1,234,5'.
                    string newText = obj.Text.Replace(sSep, cs_decSep);
                    obj.Text = newText;
                }
            }
        }

        public static string changeDecimalSeparator(string obj)
        {
            string cs_decSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // When no swap applies, the input string itself is returned.
            string newText = obj;
            int idx = -1;
            switch (cs_decSep)
            {
                case ".":
                    idx = obj.IndexOf(",");
                    break;
                case ",":
                    idx = obj.IndexOf(".");
                    break;
            }
            if (idx > -1)
            {
                string sSep = obj.Substring(idx, 1);
                if (sSep != cs_decSep)
                {
                    newText = obj.Replace(sSep, cs_decSep);
                }
            }
            return newText;
        }
    }
}
