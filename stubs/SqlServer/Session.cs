// Stand-in for one SQL Server connection: PRELOGIN, LOGIN7, SQL batches, RPC (procedures, sp_executesql),
// attention; each TDS session keeps one PostgreSQL connection that does the real work.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL variable or parameter of the running request.</summary>
    class Variable
    {
        public string Name;          // as the client spelled it, with '@'
        public TdsType Type;         // client parameters: their TDS type
        public string PgType;        // DECLAREd variables: the PostgreSQL type
        public object Value = DBNull.Value;
        public bool Output;
        public int Ordinal;
    }

    /// <summary>An error to send as an ERROR token.</summary>
    class TsqlError : Exception
    {
        public int Number;
        public TsqlError(int number, string message) : base(message) { Number = number; }
    }

    partial class Session
    {
        readonly TcpClient client;
        readonly TdsConnection tds;
        NpgsqlConnection pg;
        string database = "master", loginDatabase = "master";
        bool nocount, fmtOnly, browse, inTran;
        long lastRowCount;
        Dictionary<string, Variable> vars = new Dictionary<string, Variable>();
        readonly List<PostgresNotice> notices = new List<PostgresNotice>();
        int lastDone = -1;          // position of the last DONE token in the response being built

        static readonly FieldInfo rowDescriptionField = typeof(NpgsqlDataReader).GetField("RowDescription", BindingFlags.NonPublic | BindingFlags.Instance);
        static PropertyInfo rowDescriptionItem;

        public Session(TcpClient c)
        {
            client = c;
            client.NoDelay = true;
            tds = new TdsConnection(c.GetStream());
        }

        public void Run()
        {
            try
            {
                if (!tds.ReadMessage(out byte type, out byte status, out byte[] data)) return;
                if (type == TdsConnection.PreLogin)
                {
                    tds.WriteMessage(TdsConnection.Response, PreLoginResponse());
                    if (!tds.ReadMessage(out type, out status, out data)) return;
                }
                if (type != TdsConnection.Login7) return;
                Login(data);
                while (tds.ReadMessage(out type, out status, out data))
                {
                    if ((status & 0x08) != 0) Reset();
                    if (pg.FullState != ConnectionState.Open) { Program.Log("PostgreSQL connection lost; reconnecting"); Catalog.Clear(); OpenPg(); }
                    var w = new TokenWriter();
                    lastDone = -1;
                    vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                    switch (type)
                    {
                        case TdsConnection.SqlBatch: SqlBatch(w, data); break;
                        case TdsConnection.Rpc: Rpc(w, data); break;
                        case TdsConnection.Attention: w.Done(0xFD, TokenWriter.DoneAttn, 0, 0); break;
                        // Request types other than batch, RPC and attention, such as
                        // transaction-manager requests, get error 40000 in this stub, while SQL
                        // Server accepts them.
                        default:
                            w.Message(true, 40000, 1, 16, "The stand-in does not take TDS requests of type " + type + ".", null, 1);
                            w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                            break;
                    }
                    tds.WriteMessage(TdsConnection.Response, w.Take());
                }
            }
            catch (Exception e)
            {
                Program.Log("session ended: " + e);
            }
            finally
            {
                try { pg?.Dispose(); } catch (Exception) { }
                client.Close();
            }
        }

        // ---------------------------------------------------------------- login

        static byte[] PreLoginResponse()
        {
            var w = new TokenWriter();
            // option table: VERSION, ENCRYPTION, INSTOPT, MARS, terminator
            int off = 4 * 5 + 1;
            void Opt(byte token, int offset, int len) { w.Byte(token); w.Byte((byte)(offset >> 8)); w.Byte((byte)offset); w.Byte(0); w.Byte((byte)len); }
            Opt(0, off, 6); Opt(1, off + 6, 1); Opt(2, off + 7, 1); Opt(4, off + 8, 1);
            w.Byte(0xFF);
            w.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 });
            w.Byte(2);      // ENCRYPT_NOT_SUP: no TLS at all
            w.Byte(0);
            w.Byte(0);      // no MARS
            return w.Take();
        }

        void Login(byte[] data)
        {
            int packetSize = BitConverter.ToInt32(data, 8);
            string Field(int at)
            {
                int offset = BitConverter.ToUInt16(data, at), len = BitConverter.ToUInt16(data, at + 2);
                return Encoding.Unicode.GetString(data, offset, len * 2);
            }
            string db = Field(68);
            if (Program.Tracing) Program.Trace("login: tds " + BitConverter.ToUInt32(data, 4).ToString("X8") + ", packet " + packetSize + ", app " + Field(48) + ", db " + db);
            // Any login is accepted with no user or password check, and the database name is only
            // echoed back; SQL Server authenticates the login and refuses a database that does not
            // exist.
            if (db.Length > 0) database = loginDatabase = db;
            var w = new TokenWriter();
            try
            {
                OpenPg();
            }
            catch (Exception e)
            {
                w.Message(true, 4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login: " + e.Message, null, 1);
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                tds.WriteMessage(TdsConnection.Response, w.Take());
                throw;
            }
            w.EnvChange(1, database, "master");
            w.EnvChangeCollation();
            // The language and collation sent are fixed values here rather than the settings of a
            // configured server.
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(0xFD, 0, 0, 0);
            tds.WriteMessage(TdsConnection.Response, w.Take());
            tds.PacketSize = packetSize;
        }

        void OpenPg()
        {
            pg?.Dispose();
            pg = Program.DataSource.OpenConnection();
            pg.Notice += (s, e) => notices.Add(e.Notice);
            inTran = false;
        }

        void Reset()
        {
            // Only these options, the database and an open transaction are reset here; SQL
            // Server's connection reset also drops temporary tables and restores every other SET
            // option.
            nocount = fmtOnly = browse = false;
            database = loginDatabase;
            if (inTran) { try { Pg("ROLLBACK"); } catch (Exception) { } inTran = false; }
        }

        // ---------------------------------------------------------------- requests

        static int SkipAllHeaders(byte[] data)
        {
            if (data.Length < 4) return 0;
            int total = BitConverter.ToInt32(data, 0);
            return total >= 4 && total <= data.Length ? total : 0;
        }

        void SqlBatch(TokenWriter w, byte[] data)
        {
            int at = SkipAllHeaders(data);
            string text = Encoding.Unicode.GetString(data, at, data.Length - at);
            if (Program.Tracing) Program.Trace("batch: " + text);
            RunText(w, text, false);
            if (lastDone >= 0) ClearMore(w);
            else w.Done(0xFD, 0, 0, 0);
        }

        void ClearMore(TokenWriter w)
        {
            var buf = w.Buf.GetBuffer();
            buf[lastDone + 1] &= unchecked((byte)~TokenWriter.DoneMore);
        }

        void Done(TokenWriter w, bool inProc, int status, int cmd, long count)
        {
            lastDone = (int)w.Buf.Length;
            bool counted = count >= 0 && !nocount;
            w.Done(inProc ? (byte)0xFF : (byte)0xFD, status | TokenWriter.DoneMore | (counted ? TokenWriter.DoneCount : 0) | (inTran ? TokenWriter.DoneInXact : 0),
                cmd, counted ? count : 0);
        }

        void Error(TokenWriter w, Exception e, string statement)
        {
            int number = 50000; byte cls = 16;
            string msg = e.Message;
            switch (e)
            {
                case TsqlError te: number = te.Number; break;
                case PostgresException pe:
                    msg = pe.MessageText + (pe.Detail != null ? " (" + pe.Detail + ")" : "");
                    switch (pe.SqlState)
                    {
                        case "42P01": number = 208; break;
                        case "42703": number = 207; break;
                        case "42883": number = 4121; break;
                        case "23505": number = 2627; break;
                        case "23503": number = 547; break;
                        case "23502": number = 515; break;
                        case "23514": number = 547; break;
                        case "22012": number = 8134; break;
                        case "22P02": case "22003": case "22007": case "22008": number = 8114; break;
                        case "42601": number = 102; break;
                        case "40P01": number = 1205; cls = 13; break;
                    }
                    if (pe.SqlState == "42P01" || pe.SqlState == "42883") Catalog.Clear();
                    break;
                case NpgsqlException _:
                    // the PostgreSQL connection is gone: open a new one for the next request
                    try { OpenPg(); } catch (Exception) { }
                    break;
                default:
                    if (!(e is TsqlError)) Program.Log(e.ToString());
                    break;
            }
            Program.Log("error " + number + (e is PostgresException pex ? " (" + pex.SqlState + ")" : "") + ": " + msg + (statement != null ? "\n    in: " + statement : ""));
            // State and line number are always 1 here; SQL Server reports the line of the failing
            // statement within the batch.
            w.Message(true, number, 1, cls, msg, null, 1);
        }

        void FlushNotices(TokenWriter w)
        {
            foreach (var n in notices) w.Message(false, 0, 1, 0, n.MessageText, null, 1);
            notices.Clear();
        }

        /// <summary>Runs the statements of a T-SQL text; returns false when one failed (the rest is skipped).</summary>
        bool RunText(TokenWriter w, string text, bool inProc)
        {
            foreach (var st in Translator.Split(text))
            {
                try
                {
                    RunStatement(w, st, inProc);
                    FlushNotices(w);
                }
                catch (Exception e) when (!(e is System.IO.IOException || e is SocketException))
                {
                    FlushNotices(w);
                    Error(w, e, st.Source);
                    Done(w, inProc, TokenWriter.DoneError, 0, -1);
                    // The first failing statement ends the whole text here, whereas SQL Server
                    // carries on after statement-level errors such as a duplicate key.
                    return false;
                }
            }
            return true;
        }

        void RunStatement(TokenWriter w, Statement st, bool inProc)
        {
            var t = st.Tokens;
            var words = Translator.Words(t);
            var first = words[0];
            if (first.Is("DECLARE")) { Declare(t); return; }
            if (first.Is("SET"))
            {
                if (words.Count > 1 && words[1].Kind == Tk.Var) { Assign(t); return; }
                SetOption(words);
                return;
            }
            if (first.Is("USE") && words.Count > 1)
            {
                string old = database;
                // Any database name is taken and only reported back, with no switch of connection;
                // SQL Server refuses a database that does not exist and then runs in the new one.
                database = words[1].Text;
                w.EnvChange(1, database, old);
                Done(w, inProc, 0, 0, -1);
                return;
            }
            if ((first.Is("BEGIN") && words.Count > 1 && (words[1].Is("TRAN") || words[1].Is("TRANSACTION"))))
            {
                // A BEGIN TRAN inside an open transaction does not nest here, unlike SQL Server,
                // where @@TRANCOUNT rises with each one.
                Pg("BEGIN"); inTran = true; Done(w, inProc, 0, 0, -1); return;
            }
            if (first.Is("COMMIT") || first.Is("ROLLBACK"))
            {
                // COMMIT or ROLLBACK ends the whole transaction at any depth and, with no
                // transaction open, succeeds silently; SQL Server decrements nesting on COMMIT and
                // raises errors 3902 and 3903 for a COMMIT or ROLLBACK without a BEGIN.
                if (inTran) Pg(first.Is("COMMIT") ? "COMMIT" : "ROLLBACK");
                inTran = false; Done(w, inProc, 0, 0, -1); return;
            }
            if (first.Is("EXEC") || first.Is("EXECUTE")) { ExecText(w, t); return; }

            var pgst = Translator.Translate(t, SysVar);
            if (pgst.OrderTable != null)
            {
                var key = Catalog.PrimaryKey(pg, pgst.OrderTable);
                if (key.Length > 0)
                    pgst.Sql = pgst.Sql.Insert(pgst.OrderAt, " ORDER BY " + string.Join(", ", key.Select(k => pgst.OrderQualifier + ".\"" + k.Replace("\"", "\"\"") + "\"")));
            }
            if (Program.Tracing) Program.Trace("pg: " + pgst.Sql);
            long count = Execute(w, pgst, inProc, null, null, out bool hadRows);
            if (fmtOnly && !hadRows) return;      // SET FMTONLY ON: a statement without a result only gets checked
            lastRowCount = count;
            Done(w, inProc, 0, pgst.Command, pgst.Command == 0 && !hadRows ? -1 : count);
        }

        string SysVar(string name)
        {
            switch (name)
            {
                case "IDENTITY": return "tsql_identity()";
                // Only translated statements update this count; SQL Server also sets @@ROWCOUNT
                // after assignments, SET options, USE and transaction statements.
                case "ROWCOUNT": return lastRowCount.ToString(CultureInfo.InvariantCulture);
                // @@ERROR is always 0 in this stub; SQL Server gives the number of the last
                // statement's error.
                case "ERROR": return "0";
                // @@TRANCOUNT is only 0 or 1 here, since transactions do not nest.
                case "TRANCOUNT": return inTran ? "1" : "0";
                // Every other @@ function, such as @@VERSION or @@SPID, is refused here, though
                // SQL Server supports them.
                default: throw new TsqlError(137, "Must declare the scalar variable \"@@" + name + "\".");
            }
        }

        void SetOption(List<Token> words)
        {
            if (words.Count < 3) return;
            bool on = words[words.Count - 1].Is("ON");
            string opt = words[1].Text.ToUpperInvariant();
            // Options other than these three are accepted and ignored, unlike SQL Server, which
            // applies them or rejects unknown ones.
            if (opt == "NOCOUNT") nocount = on;
            else if (opt == "FMTONLY") fmtOnly = on;
            else if (opt == "NO_BROWSETABLE") browse = on;
        }

        /// <summary>DECLARE @a type [= expr] [, @b type [= expr]]</summary>
        void Declare(List<Token> t)
        {
            int i = Translator.SkipWs(t, 1);
            while (i < t.Count)
            {
                if (t[i].Kind != Tk.Var) throw new TsqlError(102, "Incorrect syntax near '" + t[i].Text + "'.");
                string name = t[i].Text;
                i = Translator.SkipWs(t, i + 1);
                if (t[i].Is("AS")) i = Translator.SkipWs(t, i + 1);
                string type = Translator.ReadType(t, ref i);
                // A repeated DECLARE of the same name silently replaces the variable here; SQL
                // Server raises error 134.
                vars[name.Substring(1)] = new Variable { Name = name, PgType = type };
                i = Translator.SkipWs(t, i);
                if (i < t.Count && t[i].IsP("="))
                {
                    int end = ExprEnd(t, i + 1);
                    vars[name.Substring(1)].Value = Evaluate(t.GetRange(i + 1, end - i - 1), type);
                    i = end;
                }
                i = Translator.SkipWs(t, i);
                if (i < t.Count && t[i].IsP(",")) i = Translator.SkipWs(t, i + 1);
                else break;
            }
        }

        static int ExprEnd(List<Token> t, int i)
        {
            int depth = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].IsP("(")) depth++;
                else if (t[i].IsP(")")) depth--;
                else if (t[i].IsP(",") && depth == 0) break;
            }
            return i;
        }

        /// <summary>SET @v = expr</summary>
        void Assign(List<Token> t)
        {
            int i = Translator.SkipWs(t, 1);
            var v = Var(t[i].Text);
            i = Translator.SkipWs(t, i + 1);
            if (!t[i].IsP("=")) throw new TsqlError(102, "Incorrect syntax near '" + t[i].Text + "'.");
            v.Value = Evaluate(t.GetRange(i + 1, t.Count - i - 1), v.PgType ?? PgTypeOf(v.Type));
        }

        Variable Var(string name)
        {
            if (!vars.TryGetValue(name.TrimStart('@'), out var v))
                throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
            return v;
        }

        object Evaluate(List<Token> expr, string pgType)
        {
            var p = Translator.Translate(expr, SysVar);
            using (var cmd = Command("SELECT CAST((" + p.Sql + ") AS " + pgType + ")", p.Vars, false, p.TextSlots))
            {
                var v = cmd.ExecuteScalar();
                return v ?? DBNull.Value;
            }
        }

        void Pg(string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, pg)) cmd.ExecuteNonQuery();
        }

        // ---------------------------------------------------------------- PostgreSQL commands

        NpgsqlCommand Command(string sql, List<string> names, bool textStrings, HashSet<int> textSlots = null)
        {
            var cmd = new NpgsqlCommand(sql, pg);
            for (int i = 0; i < names.Count; i++) cmd.Parameters.Add(Parameter(Var(names[i]), textStrings || (textSlots != null && textSlots.Contains(i))));
            return cmd;
        }

        static string PgTypeOf(TdsType t)
        {
            if (t == null) return "text";
            switch (t.Type)
            {
                case SqlType.TinyInt: return "tinyint";
                case SqlType.SmallInt: return "smallint";
                case SqlType.Int: return "int";
                case SqlType.BigInt: return "bigint";
                case SqlType.Bit: return "boolean";
                case SqlType.Decimal: case SqlType.Money: case SqlType.SmallMoney: return "numeric";
                case SqlType.Float: return "float8";
                case SqlType.Real: return "real";
                case SqlType.DateTime: case SqlType.SmallDateTime: case SqlType.DateTime2: case SqlType.Date: return "timestamp";
                case SqlType.Guid: return "uuid";
                case SqlType.VarBinary: case SqlType.Binary: case SqlType.Image: return "bytea";
                default: return "text";
            }
        }

        /// <summary>A PostgreSQL parameter for a variable. Strings go untyped (PostgreSQL takes the type from the
        /// context, as SQL Server converts implicitly) unless textStrings.</summary>
        static NpgsqlParameter Parameter(Variable v, bool textStrings)
        {
            string pgType = v.PgType ?? PgTypeOf(v.Type);
            string bare = pgType.Split('(')[0].Trim().ToLowerInvariant();
            object val = v.Value ?? DBNull.Value;
            bool isNull = val is DBNull;
            var p = new NpgsqlParameter();
            switch (bare)
            {
                case "tinyint": case "smallint": case "int2":
                    p.NpgsqlDbType = NpgsqlDbType.Smallint; if (!isNull) val = Convert.ToInt16(val); break;
                case "int": case "integer": case "int4":
                    p.NpgsqlDbType = NpgsqlDbType.Integer; if (!isNull) val = Convert.ToInt32(val); break;
                case "bigint": case "int8":
                    p.NpgsqlDbType = NpgsqlDbType.Bigint; if (!isNull) val = Convert.ToInt64(val); break;
                case "boolean": case "bool":
                    p.NpgsqlDbType = NpgsqlDbType.Boolean; if (!isNull) val = Convert.ToBoolean(val); break;
                case "numeric": case "decimal":
                    p.NpgsqlDbType = NpgsqlDbType.Numeric; if (!isNull) val = Convert.ToDecimal(val); break;
                case "float8": case "double precision":
                    p.NpgsqlDbType = NpgsqlDbType.Double; if (!isNull) val = Convert.ToDouble(val); break;
                case "real": case "float4":
                    p.NpgsqlDbType = NpgsqlDbType.Real; if (!isNull) val = Convert.ToSingle(val); break;
                case "timestamp":
                    p.NpgsqlDbType = NpgsqlDbType.Timestamp;
                    if (!isNull) val = DateTime.SpecifyKind(Convert.ToDateTime(val), DateTimeKind.Unspecified);
                    break;
                case "uuid": p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case "bytea": p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default:
                    p.NpgsqlDbType = textStrings ? NpgsqlDbType.Text : NpgsqlDbType.Unknown;
                    if (!isNull && !(val is string)) val = Convert.ToString(val, CultureInfo.InvariantCulture);
                    break;
            }
            p.Value = val;
            return p;
        }

        /// <summary>Runs a translated statement; a result set goes to the client. Returns the row count.</summary>
        long Execute(TokenWriter w, PgStatement st, bool inProc, Dictionary<string, string> spelling, string[] declared, out bool hadRows)
        {
            foreach (var n in st.Vars) Var(n);
            hadRows = false;
            var zeros = EmptyNumbers(st);
            for (int attempt = 0; ; attempt++)
            {
                using (var cmd = Command(st.Sql, st.Vars, attempt > 0, st.TextSlots))
                {
                    foreach (int z in zeros) cmd.Parameters[z].Value = "0";
                    try
                    {
                        if (fmtOnly)
                        {
                            using (var r = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                                if (r.FieldCount > 0) { hadRows = true; return SendResult(w, r, st, spelling, declared); }
                            return 0;
                        }
                        using (var r = cmd.ExecuteReader())
                        {
                            if (r.FieldCount > 0) { hadRows = true; return SendResult(w, r, st, spelling, declared); }
                            return r.RecordsAffected;
                        }
                    }
                    catch (PostgresException e) when (e.SqlState == "42P18" && attempt == 0)
                    {
                        // a string parameter whose type PostgreSQL could not infer: send strings as text
                    }
                }
            }
        }

        static readonly HashSet<string> ZeroFromEmpty = new HashSet<string> { "smallint", "integer", "bigint", "tinyint", "real", "double precision", "boolean" };

        /// <summary>SQL Server converts '' to 0 where it meets an integer, float or bit; PostgreSQL refuses it. The
        /// slots of untyped empty-string parameters that PostgreSQL takes as such a number (asked by PREPARE).</summary>
        List<int> EmptyNumbers(PgStatement st)
        {
            var zeros = new List<int>();
            if (inTran || fmtOnly) return zeros;     // a failed probe would end the client's transaction
            using (var cmd = Command(st.Sql, st.Vars, false, st.TextSlots))
            {
                var ps = cmd.Parameters.Cast<NpgsqlParameter>().ToList();
                if (!ps.Any(p => p.NpgsqlDbType == NpgsqlDbType.Unknown && p.Value is string s && s.Trim().Length == 0)) return zeros;
                bool prepared = false;
                try
                {
                    Pg("PREPARE tsql_probe (" + string.Join(", ", ps.Select(p => p.NpgsqlDbType == NpgsqlDbType.Unknown ? "unknown" : p.DataTypeName)) + ") AS " + st.Sql);
                    prepared = true;
                    string[] types;
                    using (var q = new NpgsqlCommand("SELECT parameter_types::text[] FROM pg_prepared_statements WHERE name = 'tsql_probe'", pg))
                        types = (string[])q.ExecuteScalar();
                    for (int i = 0; i < ps.Count && i < types.Length; i++)
                        if (ps[i].NpgsqlDbType == NpgsqlDbType.Unknown && ps[i].Value is string s && s.Trim().Length == 0 && ZeroFromEmpty.Contains(types[i]))
                            zeros.Add(i);
                }
                catch (PostgresException) { }
                finally
                {
                    if (prepared) Pg("DEALLOCATE tsql_probe");
                }
            }
            return zeros;
        }

        // ---------------------------------------------------------------- result sets

        class Column
        {
            public string Name;
            public TdsType Type;
            public TableColumn Origin;
        }

        /// <summary>What PostgreSQL's RowDescription says of a result column (Npgsql keeps it internal).</summary>
        class FieldDescription
        {
            public string Name;
            public uint TypeOID, TableOID;
            public int TypeModifier;
            public short ColumnAttributeNumber;
        }

        static PropertyInfo fdName, fdType, fdTypeMod, fdTable, fdAttNum;

        static FieldDescription Field(NpgsqlDataReader r, int i)
        {
            var rd = rowDescriptionField.GetValue(r);
            if (rowDescriptionItem == null) rowDescriptionItem = rd.GetType().GetProperty("Item");
            var f = rowDescriptionItem.GetValue(rd, new object[] { i });
            if (fdName == null)
            {
                var ft = f.GetType();
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                fdName = ft.GetProperty("Name", all); fdType = ft.GetProperty("TypeOID", all); fdTypeMod = ft.GetProperty("TypeModifier", all);
                fdTable = ft.GetProperty("TableOID", all); fdAttNum = ft.GetProperty("ColumnAttributeNumber", all);
            }
            return new FieldDescription
            {
                Name = (string)fdName.GetValue(f), TypeOID = (uint)fdType.GetValue(f), TypeModifier = (int)fdTypeMod.GetValue(f),
                TableOID = (uint)fdTable.GetValue(f), ColumnAttributeNumber = (short)fdAttNum.GetValue(f)
            };
        }

        /// <summary>A name as the caller spells it: the request's text (local), db/*.sql, then fallback (procedure
        /// parameter names).</summary>
        static string Spell(string pgName, Dictionary<string, string> local, Dictionary<string, string> fallback)
        {
            if (pgName == "?column?") return "";
            if (pgName != pgName.ToLowerInvariant()) return pgName;
            if (local != null && local.TryGetValue(pgName, out var s)) return s;
            if (Catalog.Spelling.TryGetValue(pgName, out s)) return s;
            if (fallback != null && fallback.TryGetValue(pgName, out s)) return s;
            return pgName;
        }

        /// <summary>Reads the whole result, then sends COLMETADATA (+ TABNAME/COLINFO in browse mode) and the rows.</summary>
        long SendResult(TokenWriter w, NpgsqlDataReader r, PgStatement st, Dictionary<string, string> global, string[] declared)
        {
            var local = st.Spelling;
            int n = r.FieldCount;
            var fields = new FieldDescription[n];
            for (int i = 0; i < n; i++) fields[i] = Field(r, i);
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    if (r.IsDBNull(i)) { row[i] = DBNull.Value; continue; }
                    string bt = Catalog.BaseTypeName(fields[i].TypeOID);
                    row[i] = bt == "text" || bt == "varchar" || bt == "bpchar" ? r.GetString(i) : r.GetValue(i);
                }
                rows.Add(row);
            }
            r.Close();

            var cols = new Column[n];
            for (int i = 0; i < n; i++)
            {
                var f = fields[i];
                TableColumn origin = null;
                if (f.TableOID != 0 && f.ColumnAttributeNumber > 0)
                    Catalog.Table(pg, f.TableOID).TryGetValue(f.ColumnAttributeNumber, out origin);
                string baseName = Catalog.BaseTypeName(f.TypeOID);
                string typname = origin?.TypeName ?? (declared != null && i < declared.Length ? declared[i] : null);
                if (typname != "tinyint" && typname != "smalldatetime" && typname != "datetime") typname = baseName;
                if (typname == "tinyint" && baseName != "int2") typname = baseName;
                var t = Catalog.TdsTypeFor(typname, f.TypeModifier);
                FitType(t, rows, i);
                t.Fixed = origin != null && origin.NotNull && TokenWriter.CanBeFixed(t.Type);
                string name = origin == null && st.Unnamed(f.Name) ? "" : Spell(f.Name, local, global);
                cols[i] = new Column { Name = name, Type = t, Origin = origin };
            }

            // COLMETADATA
            w.Byte(0x81); w.UShort(n);
            foreach (var c in cols)
            {
                int flags = (c.Origin == null || !c.Origin.NotNull ? 0x0001 : 0) | (c.Origin != null ? 0x0004 : 0x0008) | (c.Origin != null && c.Origin.Identity ? 0x0010 : 0);
                w.Int(0); w.UShort(flags);
                w.TypeInfo(c.Type);
                w.BVarChar(c.Name);
            }
            if (browse) BrowseInfo(w, cols, local, global);
            foreach (var row in rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < n; i++) w.Value(cols[i].Type, row[i]);
            }
            return rows.Count;
        }

        /// <summary>Sizes a column whose size PostgreSQL does not declare, from the values it holds.</summary>
        static void FitType(TdsType t, List<object[]> rows, int i)
        {
            if (t.Type == SqlType.Decimal && t.Precision == 0)
            {
                int scale = 0, intDigits = 1;
                foreach (var row in rows)
                {
                    if (!(row[i] is decimal d)) continue;
                    int s = (decimal.GetBits(d)[3] >> 16) & 0xFF;
                    scale = Math.Max(scale, s);
                    var whole = Math.Truncate(Math.Abs(d));
                    intDigits = Math.Max(intDigits, whole == 0 ? 1 : whole.ToString(CultureInfo.InvariantCulture).Length);
                }
                if (intDigits + scale > 38) scale = Math.Max(0, 38 - intDigits);
                t.Scale = (byte)scale;
                t.Precision = (byte)Math.Min(38, Math.Max(18, intDigits + scale));
            }
            else if ((t.IsString || t.IsBinary) && t.MaxLength == 0)
            {
                int max = 0;
                foreach (var row in rows)
                {
                    if (row[i] is string s) max = Math.Max(max, s.Length * 2);
                    else if (row[i] is byte[] b) max = Math.Max(max, b.Length);
                    else if (!(row[i] is DBNull)) max = Math.Max(max, 200);
                }
                t.MaxLength = max <= 8000 ? 8000 : -1;
            }
            else if (t.IsString)
            {
                foreach (var row in rows)
                    if (row[i] is string s && s.Length * 2 > t.MaxLength) { t.MaxLength = -1; break; }
            }
        }

        /// <summary>TABNAME and COLINFO: base tables and key columns, as SQL Server sends them for KeyInfo.</summary>
        void BrowseInfo(TokenWriter w, Column[] cols, Dictionary<string, string> local, Dictionary<string, string> global)
        {
            // No hidden key columns are added when a key column is missing from the select list,
            // unlike SQL Server in browse mode.
            var tables = cols.Where(c => c.Origin != null).Select(c => c.Origin.Table).Distinct().ToList();
            var tw = new TokenWriter();
            foreach (var t in tables) { tw.Byte(1); tw.UsVarChar(Spell(t, local, global)); }
            var tb = tw.Take();
            w.Byte(0xA4); w.UShort(tb.Length); w.Bytes(tb);
            for (int i = 0; i < cols.Length; i++)
            {
                var c = cols[i];
                tw.Byte((byte)(i + 1));
                if (c.Origin == null) { tw.Byte(0); tw.Byte(0x04); continue; }
                tw.Byte((byte)(tables.IndexOf(c.Origin.Table) + 1));
                string baseName = Spell(c.Origin.Column, local, global);
                bool different = !string.Equals(baseName, c.Name, StringComparison.OrdinalIgnoreCase);
                tw.Byte((byte)((c.Origin.Key ? 0x08 : 0) | (different ? 0x20 : 0)));
                if (different) tw.BVarChar(baseName);
            }
            var ci = tw.Take();
            w.Byte(0xA5); w.UShort(ci.Length); w.Bytes(ci);
        }
    }
}
