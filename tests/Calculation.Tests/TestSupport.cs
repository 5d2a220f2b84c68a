using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// The tests drive forms, message boxes and the settings files of one process: one at a time (message boxes
// are answered wherever they are shown, _Common.IdEnterprise is one for all).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Calculation.Tests
{
    // What every test needs as the program has it: the working folder with the settings files beside the
    // program, the Russian culture, the enterprise section of the program's own settings file, and the
    // connection strings of App.config (the SQL Server stand-in, started fresh by test.sh).
    public static class TestSupport
    {
        public static readonly string ConStr;
        public static readonly string ConStrMDB;

        static TestSupport()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            ConStr = ConfigurationManager.AppSettings["Connection.ConnectionString"];
            ConStrMDB = ConfigurationManager.AppSettings["ConnectionMDB.ConnectionString"];
            string path = IXTEREN.WareHouse.Common._Common.Path;
            if (!File.Exists(path))
                File.WriteAllText(path, "<Settings><Settings><Enterprise>1</Enterprise></Settings></Settings>");
        }

        public static void Init()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru-RU");
        }

        // Runs a handler of a form or control as the menu or button runs it.
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        // Acts on the modal window named formName as soon as it is shown (message boxes included).
        public static void WhenShown(string formName, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f.Name == formName || f.GetType().Name == formName)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
            };
            timer.Start();
        }

        // As WhenShown, but once the window is on screen and no message box is up: a form is listed while it is
        // still being built or loaded, and a message box shown then lets the timer find it too early.
        public static void WhenVisible(string formName, Action<Form> act)
        {
            WhenShown(formName, f =>
            {
                bool box = false;
                foreach (Form o in new System.Collections.ArrayList(Application.OpenForms))
                    box |= o.GetType().Name == "MessageBoxForm" && o.Visible;
                if (f.Visible && !box) act(f); else WhenVisible(formName, act);
            });
        }

        // Selects the list item (of SqlFillCLBox) whose Value is value.
        public static void Choose(ComboBox cb, int value)
        {
            for (int i = 0; i < cb.Items.Count; i++)
                if (Convert.ToInt32(cb.Items[i].GetType().GetProperty("Value").GetValue(cb.Items[i], null)) == value) { cb.SelectedIndex = i; return; }
            throw new ArgumentException("no item " + value);
        }

        // Answers every message box shown while it lives by its button with the given text ("OK", "Yes",
        // "No"), keeping what each box said.
        public sealed class Answerer : IDisposable
        {
            public readonly System.Collections.Generic.List<string> Said = new System.Collections.Generic.List<string>();
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Answerer(string button)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                        string text = "";
                        foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                            if (fi.FieldType == typeof(string)) text += fi.GetValue(f) + "|";
                        foreach (Control c in f.Controls)
                            if (c is Button && c.Text == button) { Said.Add(text); ((Button)c).PerformClick(); break; }
                    }
                };
                timer.Start();
            }

            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        public static Answerer Answer(string button) { return new Answerer(button); }

        // The newest sheet the Excel stand-in saved (Excel_*_Sheet1.csv in the working folder) that holds
        // text, as rows of cells (sheet row r, column c is [r - 1][c - 1]).
        public static string[][] Sheet(string text)
        {
            FileInfo[] files = new DirectoryInfo(Environment.CurrentDirectory).GetFiles("Excel_*_Sheet1.csv");
            Array.Sort(files, (a, b) => b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc));
            foreach (FileInfo fi in files)
            {
                string csv = File.ReadAllText(fi.FullName);
                if (!csv.Contains(text)) continue;
                var rows = new System.Collections.Generic.List<string[]>();
                var row = new System.Collections.Generic.List<string>();
                var cell = new System.Text.StringBuilder();
                bool quoted = false;
                for (int i = 0; i < csv.Length; i++)
                {
                    char ch = csv[i];
                    if (quoted)
                    {
                        if (ch != '"') cell.Append(ch);
                        else if (i + 1 < csv.Length && csv[i + 1] == '"') { cell.Append('"'); i++; }
                        else quoted = false;
                    }
                    else if (ch == '"') quoted = true;
                    else if (ch == ',') { row.Add(cell.ToString()); cell.Clear(); }
                    else if (ch == '\n') { row.Add(cell.ToString()); cell.Clear(); rows.Add(row.ToArray()); row.Clear(); }
                    else if (ch != '\r') cell.Append(ch);
                }
                return rows.ToArray();
            }
            throw new FileNotFoundException("No saved sheet holds " + text);
        }

        // A name no other test or run has used: the name with a suffix of its own.
        public static string Unique(string name) { return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6); }

        // The grid's row whose cell key shows value, or -1.
        public static int RowOf(Janus.Windows.GridEX.GridEX grid, string key, object value)
        {
            for (int i = 0; i < grid.RecordCount; i++)
                if (Convert.ToString(grid.GetRow(i).Cells[key].Value) == Convert.ToString(value)) return i;
            return -1;
        }

        // A click on the toolbar button held in the form's field button, as the form's toolbar handler gets it.
        public static void PressTool(Form f, string button)
        {
            Call(f, "toolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(f, button)));
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var con = new SqlConnection(ConStr))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (var da = new SqlDataAdapter(sql, ConStr))
            {
                for (int i = 0; i < args.Length; i++) da.SelectCommand.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var t = new DataTable();
                da.Fill(t);
                return t;
            }
        }
    }
}
