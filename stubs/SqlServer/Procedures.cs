// Stand-in for SQL Server's stored procedures and sp_executesql: an RPC (or EXEC in a batch) runs the
// PostgreSQL function of the procedure's name; its shape decides result sets, output parameters, RETURN value
// and rows-affected count (see the convention in Program.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using Npgsql;

namespace SqlServerStandIn
{
    partial class Session
    {
        void Rpc(TokenWriter w, byte[] data)
        {
            var r = new TdsReader(data, SkipAllHeaders(data));
            while (!r.AtEnd)
            {
                int nameLen = r.UShort();
                string name = null; int procId = 0;
                if (nameLen == 0xFFFF) procId = r.UShort(); else name = r.Unicode(nameLen);
                r.UShort();     // option flags
                var ps = new List<RpcParam>();
                while (!r.AtEnd)
                {
                    byte next = data[r.Pos];
                    if (next == 0xFF || next == 0x80) { r.Pos++; break; }
                    var p = new RpcParam { Name = r.BVarChar() };
                    byte status = r.Byte();
                    p.IsOutput = (status & 0x01) != 0;
                    p.IsDefault = (status & 0x02) != 0;
                    p.Type = r.TypeInfo();
                    p.Value = r.Value(p.Type);
                    ps.Add(p);
                }
                bool more = !r.AtEnd;
                vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                bool ok;
                // Only procedure id 10 gets a name here; any other well-known id, such as that of
                // sp_prepare or sp_execute, is looked up as '#' plus the number, unlike SQL
                // Server, which runs the matching system procedure.
                string procName = name ?? (procId == 10 ? "sp_executesql" : "#" + procId);
                if (Program.Tracing) Program.Trace("rpc: " + procName + "(" + string.Join(", ", ps.Select(p => p.Name + "=" + Show(p.Value))) + ")");
                try
                {
                    if (IsExecuteSql(procName)) ok = ExecuteSql(w, ps);
                    else ok = CallProcedure(w, procName, ps, null);
                    FlushNotices(w);
                }
                catch (Exception e) when (!(e is System.IO.IOException || e is SocketException))
                {
                    FlushNotices(w);
                    Error(w, e, procName);
                    ok = false;
                }
                w.Done(0xFE, (ok ? 0 : TokenWriter.DoneError) | (more ? TokenWriter.DoneMore : 0) | (inTran ? TokenWriter.DoneInXact : 0), 0, 0);
            }
        }

        static string Show(object v) => v is DBNull ? "NULL" : v is string s ? "'" + s + "'" : Convert.ToString(v, CultureInfo.InvariantCulture);

        static bool IsExecuteSql(string name)
        {
            var parts = name.Split('.');
            return string.Equals(parts[parts.Length - 1].Trim('[', ']'), "sp_executesql", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>sp_executesql @stmt, @params, @p1 = ..., ...: the text's statements with the parameters bound.</summary>
        bool ExecuteSql(TokenWriter w, List<RpcParam> ps)
        {
            string text = ps.Count > 0 ? ps[0].Value as string : null;
            if (text == null) throw new TsqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            // The parameter-definition string at index 1 is never read in this stub, so each
            // parameter is bound by the name and type the client sent, unlike SQL Server, which
            // takes names and types from those definitions.
            for (int i = 2; i < ps.Count; i++)
            {
                var p = ps[i];
                if (p.IsDefault) throw new TsqlError(8178, "The parameterized query expects the parameter '" + p.Name + "', which was not supplied.");
                vars[p.Name.TrimStart('@')] = new Variable { Name = p.Name, Type = p.Type, Value = p.Value, Output = p.IsOutput, Ordinal = i };
            }
            if (Program.Tracing) Program.Trace("sql: " + text);
            bool ok = RunText(w, text, true);
            if (!ok) return false;
            w.ReturnStatus(0);
            foreach (var v in vars.Values.Where(v => v.Output).OrderBy(v => v.Ordinal))
                w.ReturnValue(v.Ordinal, v.Name, false, OutType(v.Type, v.Value), v.Value);
            return true;
        }

        /// <summary>EXEC [@rv =] name [arg | @p = arg [OUTPUT]] [, ...] inside a batch.</summary>
        void ExecText(TokenWriter w, List<Token> t)
        {
            int i = Translator.SkipWs(t, 1);
            string returnVar = null;
            if (t[i].Kind == Tk.Var)
            {
                returnVar = t[i].Text;
                i = Translator.SkipWs(t, Translator.SkipWs(t, i + 1) + 1);
            }
            var parts = Translator.ReadName(t, ref i);
            string name = string.Join(".", parts.Select(p => "[" + p + "]"));
            var ps = new List<RpcParam>();
            var outVars = new Dictionary<RpcParam, string>();
            i = Translator.SkipWs(t, i);
            while (i < t.Count)
            {
                var p = new RpcParam { Name = "" };
                if (t[i].Kind == Tk.Var)
                {
                    int eq = Translator.SkipWs(t, i + 1);
                    if (eq < t.Count && t[eq].IsP("=")) { p.Name = t[i].Text; i = Translator.SkipWs(t, eq + 1); }
                }
                bool negative = false;
                if (t[i].IsP("-")) { negative = true; i = Translator.SkipWs(t, i + 1); }
                if (t[i].Kind == Tk.Var)
                {
                    var v = Var(t[i].Text);
                    p.Value = v.Value;
                    p.Type = v.Type ?? TypeOfValue(v.Value);
                    outVars[p] = t[i].Text;
                }
                else if (t[i].Is("DEFAULT")) p.IsDefault = true;
                else
                {
                    p.Value = Translator.Literal(t[i], negative);
                    p.Type = TypeOfValue(p.Value);
                }
                i = Translator.SkipWs(t, i + 1);
                if (i < t.Count && (t[i].Is("OUTPUT") || t[i].Is("OUT"))) { p.IsOutput = true; i = Translator.SkipWs(t, i + 1); }
                if (!p.IsDefault) ps.Add(p);
                if (i < t.Count && t[i].IsP(",")) i = Translator.SkipWs(t, i + 1);
                else break;
            }
            var results = new Dictionary<RpcParam, object>();
            int status = 0;
            CallProcedure(w, name, ps, (p, value) => results[p] = value, rs => status = rs);
            foreach (var kv in results)
                if (kv.Key.IsOutput && outVars.TryGetValue(kv.Key, out var vn)) Var(vn).Value = kv.Value;
            if (returnVar != null) Var(returnVar).Value = status;
            w.Done(0xFE, TokenWriter.DoneMore | (inTran ? TokenWriter.DoneInXact : 0), 0, 0);
            lastDone = (int)w.Buf.Length - 13;
        }

        static TdsType TypeOfValue(object v)
        {
            switch (v)
            {
                case int _: return new TdsType(SqlType.Int);
                case long _: return new TdsType(SqlType.BigInt);
                case short _: return new TdsType(SqlType.SmallInt);
                case byte _: return new TdsType(SqlType.TinyInt);
                case bool _: return new TdsType(SqlType.Bit);
                case decimal d: return new TdsType(SqlType.Decimal) { Precision = 38, Scale = (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF) };
                case double _: return new TdsType(SqlType.Float);
                case float _: return new TdsType(SqlType.Real);
                case DateTime _: return new TdsType(SqlType.DateTime);
                case Guid _: return new TdsType(SqlType.Guid);
                case byte[] _: return new TdsType(SqlType.VarBinary) { MaxLength = -1 };
                default: return new TdsType(SqlType.NVarChar) { MaxLength = -1 };
            }
        }

        /// <summary>The type an output value goes back in: the one the client declared, sized for the value.</summary>
        static TdsType OutType(TdsType declared, object value)
        {
            var t = declared == null || declared.Type == SqlType.Null ? TypeOfValue(value) : new TdsType(declared.Type)
            { MaxLength = declared.MaxLength, Precision = declared.Precision, Scale = declared.Scale };
            if (t.Type == SqlType.Decimal)
            {
                int s = value is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0;
                // Decimal output always goes back with precision 38 here, unlike SQL Server, which
                // keeps the declared precision.
                t.Precision = 38; t.Scale = (byte)Math.Max(t.Scale, s);
            }
            // Date, datetime2, datetimeoffset and time outputs go back as datetime in this stub,
            // whereas SQL Server returns them in their declared type.
            if (t.Type == SqlType.Date || t.Type == SqlType.DateTime2 || t.Type == SqlType.DateTimeOffset || t.Type == SqlType.Time)
                t = new TdsType(SqlType.DateTime);
            if (t.IsString)
            {
                // String outputs always go back as nvarchar here, even when the client declared
                // varchar.
                t.Type = SqlType.NVarChar;
                int len = value is string s ? s.Length * 2 : 0;
                if (t.MaxLength != -1 && (len > t.MaxLength || t.MaxLength > 8000 || t.MaxLength == 0)) t.MaxLength = len > 8000 ? -1 : 8000;
            }
            if (t.IsBinary) { t.Type = SqlType.VarBinary; t.MaxLength = -1; }
            return t;
        }

        /// <summary>Runs the function standing for procedure rawName with the client's parameters.</summary>
        bool CallProcedure(TokenWriter w, string rawName, List<RpcParam> ps, Action<RpcParam, object> outputSink, Action<int> statusSink = null)
        {
            var tokens = Translator.Tokenize(rawName.Trim());
            int at = 0;
            var parts = Translator.StripOwner(Translator.ReadName(tokens, ref at));
            string schema = parts.Count >= 2 && parts[parts.Count - 2].Length > 0 ? parts[parts.Count - 2].ToLowerInvariant() : "public";
            string name = parts[parts.Count - 1];
            // the named schema first, then the other one (the login UserTechnolog resolves usertechnolog, then dbo)
            var fn = Catalog.Function(pg, schema, name.ToLowerInvariant())
                     ?? Catalog.Function(pg, schema == "public" ? "usertechnolog" : "public", name.ToLowerInvariant());
            if (fn == null) throw new TsqlError(2812, "Could not find stored procedure '" + rawName + "'.");

            // bind the client's parameters to the function's arguments
            var inArgs = fn.InArgs.ToList();
            var passed = new Dictionary<int, RpcParam>();
            var outputs = new List<KeyValuePair<int, RpcParam>>();     // function argument → client parameter
            int position = 0;
            foreach (var p in ps)
            {
                int arg;
                // Positional arguments are still taken after named ones here, unlike SQL Server,
                // which raises an error once a parameter has been passed by name.
                if (string.IsNullOrEmpty(p.Name))
                {
                    if (position >= inArgs.Count) throw new TsqlError(8144, "Procedure or function " + name + " has too many arguments specified.");
                    arg = inArgs[position++];
                }
                else
                {
                    string n = p.Name.TrimStart('@').ToLowerInvariant();
                    arg = Array.FindIndex(fn.ArgNames, a => a == n || a == "p_" + n);
                    if (arg < 0) throw new TsqlError(8145, p.Name + " is not a parameter for procedure " + name + ".");
                }
                // Nothing checks that the function argument is an output one; SQL Server rejects
                // an OUTPUT marker on a parameter not declared OUTPUT, while here the value passed
                // in is simply echoed back.
                if (p.IsOutput) outputs.Add(new KeyValuePair<int, RpcParam>(arg, p));
                if (fn.ArgModes[arg] == "o" || fn.ArgModes[arg] == "t" || p.IsDefault) continue;
                passed[arg] = p;
            }
            int required = inArgs.Count - fn.DefaultCount;
            for (int k = 0; k < required; k++)
                if (!passed.ContainsKey(inArgs[k]))
                    throw new TsqlError(201, "Procedure or function '" + name + "' expects parameter '@" + fn.ArgNames[inArgs[k]] + "', which was not supplied.");

            var argSql = new List<string>();
            var names = new List<string>();
            foreach (var kv in passed.OrderBy(kv => kv.Key))
            {
                string vn = "arg" + kv.Key;
                vars[vn] = new Variable { Name = kv.Value.Name, Type = kv.Value.Type, Value = kv.Value.Value };
                names.Add(vn);
                argSql.Add(Translator.PgName(fn.ArgNames[kv.Key], true) + " => $" + names.Count + "::" + fn.ArgFormats[kv.Key]);
            }
            string call = Translator.PgName(fn.Schema, true) + "." + Translator.PgName(fn.Name, true) + "(" + string.Join(", ", argSql) + ")";
            bool hasOut = fn.ArgModes.Any(m => m == "o" || m == "b");
            bool record = hasOut && !fn.ReturnsSet;
            var spelling = new Dictionary<string, string>();
            foreach (var p in ps) if (!string.IsNullOrEmpty(p.Name)) spelling[p.Name.TrimStart('@').ToLowerInvariant()] = p.Name.TrimStart('@');

            int returnStatus = 0;
            object udfValue = null;
            var outValues = new Dictionary<int, object>();
            long rowsAffected = -1;

            // Under FMTONLY only a set-returning function yields column metadata in this stub;
            // results returned through refcursors produce none, unlike SQL Server, which describes
            // each result set of the procedure.
            if (fmtOnly)
            {
                if (fn.ReturnsSet && fn.ReturnType != "refcursor")
                {
                    var st = new PgStatement { Sql = "SELECT * FROM " + call, Vars = names };
                    Execute(w, st, true, spelling, TableTypes(fn), out _);
                    Done(w, true, 0, TokenWriter.CmdSelect, 0);
                }
                w.ReturnStatus(0);
                return true;
            }

            bool cursors = fn.ReturnType == "refcursor" || (record && fn.OutArgs.Any(k => fn.ArgTypeNames[k] == "refcursor"));
            bool ownTran = cursors && !inTran;
            if (ownTran) Pg("BEGIN");
            try
            {
                if (fn.ReturnsSet && fn.ReturnType != "refcursor")
                {
                    var st = new PgStatement { Sql = "SELECT * FROM " + call, Vars = names };
                    long count = Execute(w, st, true, spelling, TableTypes(fn), out _);
                    Done(w, true, 0, TokenWriter.CmdSelect, count);
                }
                else
                {
                    var rows = new List<object[]>();
                    var colNames = new List<string>();
                    using (var cmd = Command((record || fn.ReturnsSet ? "SELECT * FROM " : "SELECT ") + call, names, false))
                    using (var r = cmd.ExecuteReader())
                    {
                        for (int c = 0; c < r.FieldCount; c++) colNames.Add(r.GetName(c));
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            rows.Add(row);
                        }
                    }
                    var cursorNames = new List<string>();
                    if (fn.ReturnType == "refcursor")
                        foreach (var row in rows) { if (!(row[0] is DBNull)) cursorNames.Add((string)row[0]); }
                    else if (record)
                    {
                        var outArgs = fn.OutArgs.ToList();
                        for (int c = 0; c < colNames.Count && c < outArgs.Count && rows.Count > 0; c++)
                        {
                            int arg = outArgs[c];
                            object v = rows[0][c];
                            string cn = fn.ArgNames[arg];
                            if (cn == "return_value") returnStatus = v is DBNull ? 0 : Convert.ToInt32(v);
                            else if (cn == "rows_affected") rowsAffected = v is DBNull ? -1 : Convert.ToInt64(v);
                            else if (fn.ArgTypeNames[arg] == "refcursor") { if (!(v is DBNull)) cursorNames.Add((string)v); }
                            else outValues[arg] = v;
                        }
                    }
                    else if (fn.ReturnType != "void" && rows.Count > 0)
                    {
                        object v = rows[0][0];
                        if (fn.ReturnType == "int4" || fn.ReturnType == "int2" || fn.ReturnType == "int8" || fn.ReturnType == "tinyint")
                            returnStatus = v is DBNull ? 0 : Convert.ToInt32(v);
                        else udfValue = v;
                    }
                    foreach (var cur in cursorNames)
                    {
                        var st = new PgStatement { Sql = "FETCH ALL FROM \"" + cur.Replace("\"", "\"\"") + "\"" };
                        long count = Execute(w, st, true, spelling, null, out _);
                        Done(w, true, 0, TokenWriter.CmdSelect, count);
                    }
                }
                if (ownTran) Pg("COMMIT");
            }
            catch (Exception)
            {
                if (ownTran) { try { Pg("ROLLBACK"); } catch (Exception) { } }
                throw;
            }
            if (rowsAffected >= 0) Done(w, true, 0, TokenWriter.CmdUpdate, rowsAffected);
            statusSink?.Invoke(returnStatus);
            if (udfValue != null) w.ReturnValue(0, "", true, TypeOfValue(udfValue), udfValue);
            else w.ReturnStatus(returnStatus);
            foreach (var kv in outputs)
            {
                object v = outValues.TryGetValue(kv.Key, out var ov) ? ov : passed.ContainsKey(kv.Key) ? kv.Value.Value : DBNull.Value;
                outputSink?.Invoke(kv.Value, v);
                w.ReturnValue(ps.IndexOf(kv.Value), kv.Value.Name, false, OutType(kv.Value.Type, v), v);
            }
            return true;
        }

        /// <summary>The declared types of a RETURNS TABLE function's columns.</summary>
        static string[] TableTypes(PgFunction fn) =>
            Enumerable.Range(0, fn.ArgModes.Length).Where(i => fn.ArgModes[i] == "t").Select(i => fn.ArgTypeNames[i]).ToArray();
    }
}
