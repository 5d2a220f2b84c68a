// Stand-in for SQL Server's T-SQL parser: turns the T-SQL that the program sends (only the forms it uses)
// into PostgreSQL statements. Names: brackets, database and owner parts dropped, left unquoted (see Program.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    enum Tk { Ws, Comment, Str, Ident, Bracket, Var, SysVar, Num, Punct }

    class Token
    {
        public Tk Kind;
        public string Text;                 // source text (for Str: the PostgreSQL literal; for Bracket/Ident: the name)
        public Token(Tk k, string t) { Kind = k; Text = t; }
        public bool Is(string word) => (Kind == Tk.Ident) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsP(string p) => Kind == Tk.Punct && Text == p;
        public bool IsName => Kind == Tk.Ident || Kind == Tk.Bracket;
        public override string ToString() => Text;
    }

    /// <summary>One T-SQL statement of a batch.</summary>
    class Statement
    {
        public List<Token> Tokens;           // without leading/trailing whitespace
        public Token First => Tokens.Count > 0 ? Tokens[0] : null;
        public string Source;
    }

    /// <summary>A statement ready for PostgreSQL: text with $n and the variables bound to $1..$n.</summary>
    class PgStatement
    {
        public string Sql;
        public List<string> Vars = new List<string>();   // lower-case names without '@'
        public HashSet<int> TextSlots = new HashSet<int>(); // $n (0-based) used in "IS [NOT] NULL": strings bound as text
        public int Command;                               // TokenWriter.Cmd*
        public Dictionary<string, string> Spelling = new Dictionary<string, string>();
        public HashSet<string> Calls = new HashSet<string>(), Aliases = new HashSet<string>();   // lower-case
        // A SELECT without ORDER BY: its first FROM table (PostgreSQL name), the name its columns are qualified
        // with there, and where in Sql an ORDER BY goes (the session orders by that table's primary key).
        public string OrderTable, OrderQualifier;
        public int OrderAt;

        /// <summary>SQL Server leaves an unaliased expression column unnamed; PostgreSQL names it after the function.</summary>
        public bool Unnamed(string pgName) => Calls.Contains(pgName) && !Aliases.Contains(pgName);
    }

    static class Translator
    {
        public static readonly HashSet<string> Databases = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "MainDataBase", "Technolog", "tempdb", "master" };

        public static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Token(Tk.Ws, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    list.Add(new Token(Tk.Comment, s.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    list.Add(new Token(Tk.Comment, s.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    int q = i++;
                    var sb = new StringBuilder("'");
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append("''"); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    sb.Append('\'');
                    list.Add(new Token(Tk.Str, sb.ToString()));
                }
                else if (c == '[')
                {
                    i++;
                    var sb = new StringBuilder();
                    while (i < n)
                    {
                        if (s[i] == ']') { if (i + 1 < n && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Token(Tk.Bracket, sb.ToString()));
                }
                else if (c == '"')
                {
                    i++;
                    var sb = new StringBuilder();
                    while (i < n && s[i] != '"') sb.Append(s[i++]);
                    i++;
                    list.Add(new Token(Tk.Bracket, sb.ToString()));
                }
                else if (c == '@')
                {
                    bool sys = i + 1 < n && s[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsIdentChar(s[i])) i++;
                    list.Add(new Token(sys ? Tk.SysVar : Tk.Var, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    // A 0x binary constant is read as the number 0 followed by a name. SQL Server
                    // reads 0x1F as one binary constant.
                    list.Add(new Token(Tk.Num, s.Substring(start, i - start)));
                }
                else if (IsIdentStart(c))
                {
                    while (i < n && IsIdentChar(s[i])) i++;
                    list.Add(new Token(Tk.Ident, s.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : null;
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "!<" || two == "!>")
                    {
                        i += 2;
                        list.Add(new Token(Tk.Punct, two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                    }
                    else { i++; list.Add(new Token(Tk.Punct, c.ToString())); }
                }
            }
            return list;
        }

        static bool IsIdentStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
        static bool IsIdentChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

        /// <summary>Splits a batch at top-level ';' (and drops empty statements).</summary>
        public static List<Statement> Split(string batch)
        {
            var tokens = Tokenize(batch);
            var result = new List<Statement>();
            var cur = new List<Token>();
            int depth = 0;
            Token firstWord = null, prevWord = null;
            bool hadSet = false, hadValuesOrSelect = false;
            foreach (var t in tokens)
            {
                if (t.IsP("(")) depth++;
                else if (t.IsP(")")) depth--;
                if (t.IsP(";") && depth <= 0) { Add(result, cur); cur = new List<Token>(); depth = 0; firstWord = prevWord = null; hadSet = hadValuesOrSelect = false; continue; }
                if (t.Kind == Tk.Ident && depth == 0 && firstWord != null && StartsStatement(t, firstWord, prevWord, hadSet, hadValuesOrSelect))
                {
                    // T-SQL needs no ';' between statements: "SELECT ... SET FMTONLY OFF"
                    Add(result, cur); cur = new List<Token>(); firstWord = prevWord = null; hadSet = hadValuesOrSelect = false;
                }
                cur.Add(t);
                if (t.Kind == Tk.Ws || t.Kind == Tk.Comment) continue;
                if (firstWord == null) firstWord = t;
                if (depth == 0 && t.Is("SET")) hadSet = true;
                if (depth == 0 && (t.Is("VALUES") || t.Is("SELECT"))) hadValuesOrSelect = true;
                prevWord = t;
            }
            Add(result, cur);
            return result;
        }

        /// <summary>Whether the keyword t (at paren depth 0) begins a new statement within the current one.</summary>
        static bool StartsStatement(Token t, Token first, Token prev, bool hadSet, bool hadValuesOrSelect)
        {
            if (prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("ON") || prev.Is("FOR")))
                return false;
            if (t.Is("SET")) return !(first.Is("UPDATE") && !hadSet);
            if (t.Is("SELECT")) return !(first.Is("INSERT") && !hadValuesOrSelect);
            return t.Is("INSERT") || t.Is("UPDATE") || t.Is("DELETE") || t.Is("DECLARE") || t.Is("EXEC") || t.Is("EXECUTE");
        }

        static void Add(List<Statement> list, List<Token> tokens)
        {
            var sig = new List<Token>();
            foreach (var t in tokens) if (t.Kind != Tk.Comment) sig.Add(t);
            while (sig.Count > 0 && sig[0].Kind == Tk.Ws) sig.RemoveAt(0);
            while (sig.Count > 0 && sig[sig.Count - 1].Kind == Tk.Ws) sig.RemoveAt(sig.Count - 1);
            if (sig.Count == 0) return;
            var sb = new StringBuilder();
            foreach (var t in tokens) sb.Append(t.Kind == Tk.Bracket ? "[" + t.Text + "]" : t.Text);
            list.Add(new Statement { Tokens = sig, Source = sb.ToString().Trim() });
        }

        /// <summary>Significant tokens (no whitespace).</summary>
        public static List<Token> Words(List<Token> tokens)
        {
            var r = new List<Token>();
            foreach (var t in tokens) if (t.Kind != Tk.Ws) r.Add(t);
            return r;
        }

        /// <summary>Reads a dotted name starting at tokens[i]; returns its parts (brackets stripped) and moves i past it.</summary>
        public static List<string> ReadName(List<Token> tokens, ref int i, List<bool> bracketed = null)
        {
            var parts = new List<string> { tokens[i].Text };
            bracketed?.Add(tokens[i].Kind == Tk.Bracket);
            int j = i + 1;
            while (true)
            {
                int k = SkipWs(tokens, j);
                if (k >= tokens.Count || !tokens[k].IsP(".")) break;
                k = SkipWs(tokens, k + 1);
                if (k < tokens.Count && tokens[k].IsP(".")) { parts.Add(""); bracketed?.Add(false); j = k; continue; }
                if (k < tokens.Count && (tokens[k].IsName || tokens[k].IsP("*")))
                {
                    parts.Add(tokens[k].Text); bracketed?.Add(tokens[k].Kind == Tk.Bracket);
                    j = k + 1;
                    if (tokens[k].IsP("*")) break;
                    continue;
                }
                break;
            }
            i = j;
            return parts;
        }

        public static int SkipWs(List<Token> t, int i) { while (i < t.Count && t[i].Kind == Tk.Ws) i++; return i; }

        /// <summary>Drops the database and owner parts: Db.dbo.X, Db..X, dbo.X → X (also in 4-part column names).</summary>
        public static List<string> StripOwner(List<string> parts)
        {
            if (parts.Count >= 3 && Databases.Contains(parts[0])) parts.RemoveRange(0, 2);
            else if (parts.Count >= 2 && string.Equals(parts[0], "dbo", StringComparison.OrdinalIgnoreCase)) parts.RemoveAt(0);
            return parts;
        }

        // PostgreSQL reserved words: a bracketed name spelled like one is quoted.
        static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "all", "analyse", "analyze", "and", "any", "array", "as", "asc", "asymmetric", "both", "case", "cast", "check",
              "collate", "column", "constraint", "create", "current_catalog", "current_date", "current_role", "current_time",
              "current_timestamp", "current_user", "default", "deferrable", "desc", "distinct", "do", "else", "end", "except",
              "false", "fetch", "for", "foreign", "from", "grant", "group", "having", "in", "initially", "intersect", "into",
              "lateral", "leading", "limit", "localtime", "localtimestamp", "not", "null", "offset", "on", "only", "or",
              "order", "placing", "primary", "references", "returning", "select", "session_user", "some", "symmetric",
              "table", "then", "to", "trailing", "true", "union", "unique", "user", "using", "variadic", "when", "where",
              "window", "with" };

        public static string PgName(string part, bool bracketed)
        {
            if (part == "*" || (IsPlainIdentLoose(part) && !(bracketed && Reserved.Contains(part)))) return part;
            return "\"" + part.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        static bool IsPlainIdentLoose(string s)
        {
            if (s.Length == 0 || !(char.IsLetter(s[0]) || s[0] == '_')) return false;
            foreach (char c in s) if (!(char.IsLetterOrDigit(c) || c == '_')) return false;
            return true;
        }

        /// <summary>T-SQL type name (as in CAST, CONVERT, DECLARE) → PostgreSQL type name.</summary>
        public static string PgType(string name, string args)
        {
            string n = name.ToLowerInvariant();
            bool max = args != null && args.Replace(" ", "").Equals("(max)", StringComparison.OrdinalIgnoreCase);
            switch (n)
            {
                // A varchar or nvarchar without (n) becomes unbounded varchar here. SQL Server
                // defaults the length to 1 in DECLARE and to 30 in CAST and CONVERT. sysname,
                // which SQL Server fixes at nvarchar(128), also loses its bound.
                case "nvarchar": case "varchar": case "sysname": return max ? "text" : "varchar" + (args ?? "");
                // char and nchar become varchar, so values are not blank-padded to their declared
                // length as SQL Server pads them.
                case "nchar": case "char": return "varchar" + (args ?? "(1)");
                case "ntext": case "text": return "text";
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "bit": return "boolean";
                case "uniqueidentifier": return "uuid";
                case "image": case "varbinary": case "binary": return "bytea";
                case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
                // Any (n) after float is ignored, so float(24), which SQL Server stores as a
                // 4-byte real, still becomes float8.
                case "float": return "float8";
                case "tinyint": return "tinyint";
                case "decimal": case "numeric": return "numeric" + (args ?? "(18,0)");
                default: return n + (args ?? "");
            }
        }

        /// <summary>Reads a type with its optional (args) at tokens[i]; moves i past it.</summary>
        public static string ReadType(List<Token> t, ref int i)
        {
            string name = t[i].Text;
            int j = SkipWs(t, i + 1);
            string args = null;
            if (j < t.Count && t[j].IsP("("))
            {
                var sb = new StringBuilder();
                int k = j;
                for (; k < t.Count; k++) { sb.Append(t[k].Text); if (t[k].IsP(")")) break; }
                args = sb.ToString();
                i = k + 1;
            }
            else i = i + 1;
            return PgType(name, args);
        }

        /// <summary>Translates one statement's tokens into PostgreSQL text.</summary>
        public static PgStatement Translate(List<Token> input, Func<string, string> sysVar)
        {
            var t = RewriteConvert(input);
            var st = new PgStatement();
            var w = Words(t);
            if (w.Count > 0)
            {
                if (w[0].Is("SELECT") || w[0].Is("WITH")) st.Command = TokenWriter.CmdSelect;
                else if (w[0].Is("INSERT")) st.Command = TokenWriter.CmdInsert;
                else if (w[0].Is("UPDATE")) { st.Command = TokenWriter.CmdUpdate; t = DropSelfAssignments(t); }
                else if (w[0].Is("DELETE")) st.Command = TokenWriter.CmdDelete;
            }
            var sb = new StringBuilder();
            // LIMITs waiting for the end of their SELECT: paren depth → count
            var pendingLimit = new Dictionary<int, string>();
            int depth = 0;
            var castDepths = new Stack<int>();
            Token prevWord = null;
            for (int i = 0; i < t.Count; i++)
            {
                var tk = t[i];
                switch (tk.Kind)
                {
                    case Tk.Ws: sb.Append(tk.Text); continue;
                    case Tk.Comment: continue;
                    case Tk.Str: sb.Append(tk.Text); break;
                    case Tk.Num: sb.Append(tk.Text); break;
                    case Tk.Var:
                        {
                            string v = tk.Text.Substring(1).ToLowerInvariant();
                            int idx = st.Vars.IndexOf(v);
                            int after = SkipWs(t, i + 1);
                            if (after < t.Count && t[after].Is("IS"))
                            {
                                // PostgreSQL cannot type an untyped parameter from "$n IS NULL": its own slot, as text
                                st.Vars.Add(v); idx = st.Vars.Count - 1; st.TextSlots.Add(idx);
                            }
                            else if (idx < 0 || st.TextSlots.Contains(idx))
                            {
                                idx = -1;
                                for (int k = 0; k < st.Vars.Count; k++) if (st.Vars[k] == v && !st.TextSlots.Contains(k)) { idx = k; break; }
                                if (idx < 0) { st.Vars.Add(v); idx = st.Vars.Count - 1; }
                            }
                            sb.Append('$').Append(idx + 1);
                            break;
                        }
                    case Tk.SysVar:
                        sb.Append(sysVar(tk.Text.Substring(2).ToUpperInvariant()));
                        break;
                    case Tk.Punct:
                        if (tk.IsP("(")) depth++;
                        else if (tk.IsP(")"))
                        {
                            if (pendingLimit.TryGetValue(depth, out var lim)) { sb.Append(" LIMIT ").Append(lim); pendingLimit.Remove(depth); }
                            if (castDepths.Count > 0 && castDepths.Peek() == depth) castDepths.Pop();
                            depth--;
                        }
                        sb.Append(tk.Text);
                        break;
                    case Tk.Ident:
                    case Tk.Bracket:
                        {
                            // SELECT [DISTINCT] TOP n
                            if (tk.Is("TOP") && prevWord != null && (prevWord.Is("SELECT") || prevWord.Is("DISTINCT") || prevWord.Is("ALL")))
                            {
                                int j = SkipWs(t, i + 1);
                                string n;
                                if (t[j].IsP("(")) { int k = SkipWs(t, j + 1); n = t[k].Text; i = SkipWs(t, k + 1); }
                                else { n = t[j].Text; i = j; }
                                // Only the count is kept for the LIMIT. A PERCENT or WITH TIES
                                // that follows gets none of SQL Server's handling.
                                pendingLimit[depth] = n;
                                prevWord = tk;
                                continue;
                            }
                            if (tk.Kind == Tk.Ident && SingleWord(t, i))
                            {
                                string u = tk.Text.ToUpperInvariant();
                                int j = SkipWs(t, i + 1);
                                bool call = j < t.Count && t[j].IsP("(");
                                if (u == "ISNULL" && call) { sb.Append("COALESCE"); st.Calls.Add("coalesce"); prevWord = tk; break; }
                                // SCOPE_IDENTITY() yields the same sysVar value as @@IDENTITY. SQL
                                // Server limits SCOPE_IDENTITY to the current scope, so the two
                                // can differ there, for instance when a trigger inserts rows.
                                if (u == "SCOPE_IDENTITY" && call) { sb.Append(sysVar("IDENTITY")); i = SkipWs(t, j + 1); prevWord = tk; break; }
                                // SQL Server's LEN ignores trailing blanks. PostgreSQL's length
                                // counts them, so LEN('ab  ') gives 2 in SQL Server but 4 here.
                                if (u == "LEN" && call) { sb.Append("length"); st.Calls.Add("length"); prevWord = tk; break; }
                                if (u == "CAST" && call) { castDepths.Push(depth + 1); sb.Append(tk.Text); prevWord = tk; break; }
                                if (u == "AS" && castDepths.Count > 0 && castDepths.Peek() == depth)
                                {
                                    int k = SkipWs(t, i + 1);
                                    sb.Append(tk.Text).Append(' ').Append(ReadType(t, ref k));
                                    i = k - 1;
                                    prevWord = tk;
                                    break;
                                }
                            }
                            var bracketed = new List<bool>();
                            int start = i;
                            var parts = ReadName(t, ref i, bracketed);
                            i--;
                            int dropped = parts.Count;
                            StripOwner(parts);
                            dropped -= parts.Count;
                            for (int p = 0; p < parts.Count; p++)
                            {
                                if (p > 0) sb.Append('.');
                                string part = parts[p];
                                sb.Append(PgName(part, bracketed[p + dropped]));
                                if (part.Length > 0 && part != "*" && !st.Spelling.ContainsKey(part.ToLowerInvariant()))
                                    st.Spelling[part.ToLowerInvariant()] = part;
                            }
                            if (parts.Count > 0)
                            {
                                string lastPart = parts[parts.Count - 1].ToLowerInvariant();
                                int after = SkipWs(t, i + 1);
                                if (after < t.Count && t[after].IsP("(")) st.Calls.Add(lastPart);
                                if (prevWord != null && prevWord.Is("AS")) st.Aliases.Add(lastPart);
                            }
                            prevWord = t[i];
                            continue;
                        }
                }
                if (tk.Kind != Tk.Ws) prevWord = tk;
            }
            st.OrderAt = sb.Length;
            if (pendingLimit.TryGetValue(0, out var last)) sb.Append(" LIMIT ").Append(last);
            st.Sql = sb.ToString();
            if (w.Count > 0 && w[0].Is("SELECT")) ClusteredOrder(t, st);
            return st;
        }

        // Words that end a FROM table reference (so they are no alias), and those that keep a SELECT's row order
        // from being its table's clustered key order (or forbid ordering by a column it does not show).
        static readonly HashSet<string> AfterTable = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "WHERE", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "ON", "GROUP", "ORDER", "HAVING", "UNION",
              "EXCEPT", "INTERSECT", "WITH", "OPTION", "FOR", "INTO", "COMPUTE" };
        static readonly HashSet<string> Unordered = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "ORDER", "GROUP", "HAVING", "DISTINCT", "UNION", "EXCEPT", "INTERSECT", "INTO", "FOR", "COMPUTE" };
        static readonly HashSet<string> Aggregates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "COUNT", "COUNT_BIG", "SUM", "MIN", "MAX", "AVG", "STDEV", "STDEVP", "VAR", "VARP" };

        /// <summary>SQL Server reads a table with a clustered primary key in key order, and the callers number rows
        /// of a SELECT without ORDER BY by position: notes the first FROM table of a plain SELECT (no ORDER BY,
        /// GROUP BY, DISTINCT, UNION, aggregate) so the session can order the rows by its primary key.</summary>
        static void ClusteredOrder(List<Token> t, PgStatement st)
        {
            var subqueries = new Stack<bool>();     // per open paren: whether it holds a subquery
            int inSubquery = 0;
            int from = -1;
            for (int i = 0; i < t.Count; i++)
            {
                var tk = t[i];
                if (tk.IsP("("))
                {
                    int j = SkipWs(t, i + 1);
                    bool sub = j < t.Count && t[j].Is("SELECT");
                    subqueries.Push(sub);
                    if (sub) inSubquery++;
                }
                else if (tk.IsP(")")) { if (subqueries.Count > 0 && subqueries.Pop()) inSubquery--; }
                else if (tk.Kind == Tk.Ident && inSubquery == 0)
                {
                    if (Unordered.Contains(tk.Text) && subqueries.Count == 0) return;
                    int j = SkipWs(t, i + 1);
                    if (Aggregates.Contains(tk.Text) && j < t.Count && t[j].IsP("(")) return;
                    if (from < 0 && subqueries.Count == 0 && tk.Is("FROM")) from = i;
                }
            }
            if (from < 0) return;
            int at = SkipWs(t, from + 1);
            if (at >= t.Count || !t[at].IsName) return;
            var bracketed = new List<bool>();
            var parts = ReadName(t, ref at, bracketed);
            int dropped = parts.Count;
            StripOwner(parts);
            dropped -= parts.Count;
            if (parts.Count == 0 || parts.Exists(p => p.Length == 0 || p == "*") || parts[parts.Count - 1].StartsWith("#")) return;
            var name = new List<string>();
            for (int p = 0; p < parts.Count; p++) name.Add(PgName(parts[p], bracketed[p + dropped]));
            st.OrderTable = st.OrderQualifier = string.Join(".", name);
            at = SkipWs(t, at);
            if (at < t.Count && t[at].IsP("(")) { st.OrderTable = st.OrderQualifier = null; return; }     // a function
            if (at < t.Count && t[at].Is("AS")) at = SkipWs(t, at + 1);
            if (at < t.Count && t[at].IsName && !(t[at].Kind == Tk.Ident && AfterTable.Contains(t[at].Text)))
                st.OrderQualifier = PgName(t[at].Text, t[at].Kind == Tk.Bracket);
        }

        /// <summary>True when the identifier at i is not part of a dotted name.</summary>
        static bool SingleWord(List<Token> t, int i)
        {
            int j = SkipWs(t, i + 1);
            if (j < t.Count && t[j].IsP(".")) return false;
            int k = i - 1;
            while (k >= 0 && t[k].Kind == Tk.Ws) k--;
            return !(k >= 0 && t[k].IsP("."));
        }

        /// <summary>CONVERT(type, expr [, style]) → CAST(expr AS type).</summary>
        static List<Token> RewriteConvert(List<Token> t)
        {
            bool any = false;
            foreach (var x in t) if (x.Is("CONVERT")) { any = true; break; }
            if (!any) return t;
            var r = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                int j = SkipWs(t, i + 1);
                if (t[i].Is("CONVERT") && j < t.Count && t[j].IsP("("))
                {
                    // arguments at depth 1, split at commas
                    var args = new List<List<Token>> { new List<Token>() };
                    int depth = 0, k = j;
                    for (; k < t.Count; k++)
                    {
                        if (t[k].IsP("(")) { depth++; if (depth == 1) continue; }
                        if (t[k].IsP(")")) { depth--; if (depth == 0) break; }
                        if (depth == 1 && t[k].IsP(",")) { args.Add(new List<Token>()); continue; }
                        args[args.Count - 1].Add(t[k]);
                    }
                    // Any third argument, SQL Server's style code for date and number formats, is
                    // dropped, so the CAST applies no style.
                    var inner = RewriteConvert(args.Count > 1 ? args[1] : new List<Token>());
                    r.Add(new Token(Tk.Ident, "CAST")); r.Add(new Token(Tk.Punct, "("));
                    r.AddRange(inner);
                    r.Add(new Token(Tk.Ws, " ")); r.Add(new Token(Tk.Ident, "AS")); r.Add(new Token(Tk.Ws, " "));
                    r.AddRange(args[0]);
                    r.Add(new Token(Tk.Punct, ")"));
                    i = k;
                    continue;
                }
                r.Add(t[i]);
            }
            return r;
        }

        /// <summary>UPDATE ... SET @x = @x, col = ... : drops the variable's self-assignment.</summary>
        static List<Token> DropSelfAssignments(List<Token> t)
        {
            var r = new List<Token>(t);
            for (int i = 0; i < r.Count; i++)
            {
                if (!(r[i].Is("SET") || r[i].IsP(","))) continue;
                int a = SkipWs(r, i + 1);
                if (a >= r.Count || r[a].Kind != Tk.Var) continue;
                int eq = SkipWs(r, a + 1);
                if (eq >= r.Count || !r[eq].IsP("=")) continue;
                int b = SkipWs(r, eq + 1);
                if (b >= r.Count || r[b].Kind != Tk.Var || !string.Equals(r[a].Text, r[b].Text, StringComparison.OrdinalIgnoreCase)) continue;
                int comma = SkipWs(r, b + 1);
                if (comma < r.Count && r[comma].IsP(",")) r.RemoveRange(a, comma - a + 1);
            }
            return r;
        }

        /// <summary>Parses a literal of a T-SQL text (EXEC arguments, DECLARE defaults).</summary>
        public static object Literal(Token t, bool negative)
        {
            if (t.Kind == Tk.Str) return t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'");
            if (t.Kind == Tk.Num)
            {
                string s = (negative ? "-" : "") + t.Text;
                if (s.IndexOfAny(new[] { 'e', 'E' }) >= 0) return double.Parse(s, CultureInfo.InvariantCulture);
                if (s.Contains(".")) return decimal.Parse(s, CultureInfo.InvariantCulture);
                if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int iv)) return iv;
                // An integer constant past the int range becomes long here. SQL Server types such
                // a constant, for example 2147483648, as decimal instead.
                return long.Parse(s, CultureInfo.InvariantCulture);
            }
            if (t.Is("NULL")) return DBNull.Value;
            throw new FormatException("Incorrect syntax near '" + t.Text + "'.");
        }
    }
}
