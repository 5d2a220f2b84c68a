// Stand-in for SQL Server's catalog as the client sees it: which SQL Server type each result column has,
// key/identity/nullability of table columns, procedure signatures and the spelling of names, read from
// PostgreSQL's catalog and from db/*.sql (see the convention in Program.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>A table column as the catalog describes it.</summary>
    class TableColumn
    {
        public string Table, Column, TypeName, Format;
        public bool NotNull, Identity, Key;
        public int TypeMod;
    }

    /// <summary>A function standing for a procedure.</summary>
    class PgFunction
    {
        public string Schema, Name;
        public bool ReturnsSet;
        public string ReturnType;              // pg_type.typname of the return type
        public string[] ArgNames, ArgModes, ArgTypeNames, ArgFormats;
        public int DefaultCount;

        public IEnumerable<int> InArgs => Enumerable.Range(0, ArgNames.Length).Where(i => ArgModes[i] == "i" || ArgModes[i] == "b" || ArgModes[i] == "v");
        public IEnumerable<int> OutArgs => Enumerable.Range(0, ArgNames.Length).Where(i => ArgModes[i] == "o" || ArgModes[i] == "b" || ArgModes[i] == "t");
    }

    static class Catalog
    {
        static readonly ConcurrentDictionary<uint, Dictionary<int, TableColumn>> tables = new ConcurrentDictionary<uint, Dictionary<int, TableColumn>>();
        static readonly ConcurrentDictionary<string, PgFunction> functions = new ConcurrentDictionary<string, PgFunction>();
        static readonly ConcurrentDictionary<string, string[]> primaryKeys = new ConcurrentDictionary<string, string[]>();
        public static Dictionary<string, string> Spelling = new Dictionary<string, string>();

        public static void Clear() { tables.Clear(); functions.Clear(); primaryKeys.Clear(); }

        /// <summary>Keeps, for each name written in db/*.sql with a capital letter, its first spelling.</summary>
        public static void LoadSpelling(string dir)
        {
            var map = new Dictionary<string, string>();
            if (dir != null && Directory.Exists(dir))
            {
                foreach (var f in Directory.GetFiles(dir, "*.sql").OrderBy(x => x, StringComparer.Ordinal))
                {
                    string text = File.ReadAllText(f);
                    text = Regex.Replace(text, @"--[^\n]*|/\*.*?\*/", " ", RegexOptions.Singleline);
                    foreach (Match m in Regex.Matches(text, @"[\p{L}_][\p{L}\p{Nd}_]*"))
                    {
                        string w = m.Value, l = w.ToLowerInvariant();
                        if (w != l && !map.ContainsKey(l)) map[l] = w;
                    }
                }
            }
            Spelling = map;
        }

        public static Dictionary<int, TableColumn> Table(NpgsqlConnection pg, uint oid)
        {
            if (tables.TryGetValue(oid, out var t)) return t;
            t = new Dictionary<int, TableColumn>();
            using (var cmd = new NpgsqlCommand(@"
SELECT a.attnum, c.relname, a.attname, t.typname, a.attnotnull, a.atttypmod,
       a.attidentity <> '' OR coalesce(pg_get_expr(d.adbin, d.adrelid), '') LIKE 'nextval(%',
       coalesce(a.attnum = ANY (i.indkey::int2[]), false), format_type(a.atttypid, a.atttypmod)
FROM pg_attribute a
JOIN pg_class c ON c.oid = a.attrelid
JOIN pg_type t ON t.oid = a.atttypid
LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
LEFT JOIN pg_index i ON i.indrelid = a.attrelid AND i.indisprimary
WHERE a.attrelid = $1 AND a.attnum > 0 AND NOT a.attisdropped", pg))
            {
                cmd.Parameters.Add(new NpgsqlParameter { Value = oid, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Oid });
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        t[r.GetInt16(0)] = new TableColumn
                        {
                            Table = r.GetString(1), Column = r.GetString(2), TypeName = r.GetString(3), NotNull = r.GetBoolean(4),
                            TypeMod = r.GetInt32(5), Identity = r.GetBoolean(6), Key = r.GetBoolean(7), Format = r.GetString(8)
                        };
            }
            tables[oid] = t;
            return t;
        }

        /// <summary>The primary key columns (in key order) of a table named as in a statement; none for a view,
        /// a table without a key or an unknown name.</summary>
        public static string[] PrimaryKey(NpgsqlConnection pg, string table)
        {
            if (primaryKeys.TryGetValue(table, out var k)) return k;
            var cols = new List<string>();
            using (var cmd = new NpgsqlCommand(@"
SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY (i.indkey)
WHERE i.indrelid = to_regclass($1) AND i.indisprimary ORDER BY array_position(i.indkey::int2[], a.attnum)", pg))
            {
                cmd.Parameters.Add(new NpgsqlParameter { Value = table, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Text });
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(r.GetString(0));
            }
            k = cols.ToArray();
            primaryKeys[table] = k;
            return k;
        }

        public static PgFunction Function(NpgsqlConnection pg, string schema, string name)
        {
            string key = schema + "." + name;
            if (functions.TryGetValue(key, out var f)) return f;
            using (var cmd = new NpgsqlCommand(@"
SELECT p.proretset, rt.typname, p.pronargdefaults,
       coalesce(p.proargnames, ARRAY[]::text[]), coalesce(p.proargmodes::text[], ARRAY[]::text[]),
       ARRAY(SELECT tt.typname::text FROM unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY u(o, k) JOIN pg_type tt ON tt.oid = u.o ORDER BY k),
       ARRAY(SELECT format_type(u.o, NULL) FROM unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY u(o, k) ORDER BY k)
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace JOIN pg_type rt ON rt.oid = p.prorettype
WHERE n.nspname = $1 AND p.proname = $2 AND p.prokind = 'f'
ORDER BY p.oid LIMIT 1", pg))
            {
                cmd.Parameters.Add(new NpgsqlParameter { Value = schema });
                cmd.Parameters.Add(new NpgsqlParameter { Value = name });
                using (var r = cmd.ExecuteReader())
                {
                    if (!r.Read()) return null;
                    var types = (string[])r.GetValue(5);
                    f = new PgFunction
                    {
                        Schema = schema, Name = name, ReturnsSet = r.GetBoolean(0), ReturnType = r.GetString(1),
                        DefaultCount = r.GetInt16(2), ArgNames = (string[])r.GetValue(3), ArgModes = (string[])r.GetValue(4),
                        ArgTypeNames = types, ArgFormats = (string[])r.GetValue(6)
                    };
                    if (f.ArgNames.Length < types.Length) f.ArgNames = f.ArgNames.Concat(Enumerable.Repeat("", types.Length - f.ArgNames.Length)).ToArray();
                    if (f.ArgModes.Length == 0) f.ArgModes = Enumerable.Repeat("i", types.Length).ToArray();
                }
            }
            functions[key] = f;
            return f;
        }

        /// <summary>The SQL Server type for a PostgreSQL type (typname of the declared type, or of the base type).</summary>
        public static TdsType TdsTypeFor(string typname, int typmod)
        {
            switch (typname)
            {
                case "tinyint": return new TdsType(SqlType.TinyInt);
                case "int2": return new TdsType(SqlType.SmallInt);
                case "int4": case "oid": case "xid": return new TdsType(SqlType.Int);
                case "int8": return new TdsType(SqlType.BigInt);
                case "bool": return new TdsType(SqlType.Bit);
                case "float8": return new TdsType(SqlType.Float);
                case "float4": return new TdsType(SqlType.Real);
                // numeric keeps its declared precision and scale: numeric(10,2) has typmod (10 <<
                // 16 | 2) + 4 = 655366, and the shifts give 10 and 2; PostgreSQL money is reported
                // as decimal(19,4), not as SQL Server's own money type.
                case "numeric": case "money":
                    {
                        var t = new TdsType(SqlType.Decimal);
                        if (typname == "numeric" && typmod >= 4) { t.Precision = (byte)(((typmod - 4) >> 16) & 0xFFFF); t.Scale = (byte)((typmod - 4) & 0xFFFF); }
                        else if (typname == "money") { t.Precision = 19; t.Scale = 4; }
                        return t;
                    }
                // date and timestamptz are both reported as datetime, although SQL Server has
                // separate date and datetimeoffset types, so the client never sees a date-only or
                // offset type.
                case "timestamp": case "timestamptz": case "date": case "datetime": return new TdsType(SqlType.DateTime);
                case "smalldatetime": return new TdsType(SqlType.SmallDateTime);
                case "bytea": return new TdsType(SqlType.VarBinary) { MaxLength = 0 };
                case "uuid": return new TdsType(SqlType.Guid);
                case "varchar": case "bpchar":
                    // varchar(n) and char(n) have typmod n + 4 and become nvarchar with 2n bytes,
                    // e.g. varchar(50) gives typmod 54 and MaxLength 100; char(n) is not reported
                    // as nchar. A length over 4000, or no length at all (typmod -1), gives
                    // MaxLength 0.
                    return new TdsType(SqlType.NVarChar) { MaxLength = typmod > 4 && typmod - 4 <= 4000 ? (typmod - 4) * 2 : 0 };
                default: return new TdsType(SqlType.NVarChar) { MaxLength = 0 };
            }
        }

        /// <summary>Base typname of a type OID as the client driver knows it (no catalog query).</summary>
        public static string BaseTypeName(uint oid)
        {
            switch (oid)
            {
                case 16: return "bool"; case 17: return "bytea"; case 20: return "int8"; case 21: return "int2"; case 23: return "int4";
                case 26: return "oid"; case 700: return "float4"; case 701: return "float8"; case 790: return "money";
                case 1042: return "bpchar"; case 1043: return "varchar"; case 1082: return "date"; case 1114: return "timestamp";
                case 1184: return "timestamptz"; case 1700: return "numeric"; case 2950: return "uuid";
                default: return "text";
            }
        }
    }
}
