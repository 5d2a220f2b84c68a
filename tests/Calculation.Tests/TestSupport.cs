using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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
            catch (TargetInvocationException e) { throw e.InnerException; }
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
                foreach (Form f in Application.OpenForms)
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
