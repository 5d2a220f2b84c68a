// Stand-in for SQL Server's TDS 7.4 wire protocol (the server side), as System.Data.SqlClient speaks it:
// packets, the tokens of a response, and the encoding of the value types the client sends and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>SQL Server types as they travel in TDS.</summary>
    enum SqlType { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Money, SmallMoney, Float, Real, DateTime, SmallDateTime,
        Date, Time, DateTime2, DateTimeOffset, NVarChar, NChar, NText, VarChar, Char, Text, VarBinary, Binary, Image, Guid, Null }

    /// <summary>A type with its size: what COLMETADATA, RETURNVALUE and RPC parameters carry.</summary>
    class TdsType
    {
        public SqlType Type;
        public int MaxLength;          // bytes for strings/binary; -1 = MAX
        public byte Precision, Scale;
        public byte[] Collation;
        public bool Fixed;             // a NOT NULL column: sent as the fixed-length type, as SQL Server does

        public TdsType(SqlType type) { Type = type; }

        public bool IsString => Type == SqlType.NVarChar || Type == SqlType.NChar || Type == SqlType.NText ||
                                Type == SqlType.VarChar || Type == SqlType.Char || Type == SqlType.Text;
        public bool IsBinary => Type == SqlType.VarBinary || Type == SqlType.Binary || Type == SqlType.Image;

        public override string ToString() => Type + (IsString || IsBinary ? "(" + MaxLength + ")" : Type == SqlType.Decimal ? "(" + Precision + "," + Scale + ")" : "");
    }

    /// <summary>One parameter of an RPC request.</summary>
    class RpcParam
    {
        public string Name;            // with '@', or "" when positional
        public bool IsOutput, IsDefault;
        public TdsType Type;
        public object Value;           // CLR value or DBNull.Value
    }

    /// <summary>Reads whole TDS messages (one or more packets up to EOM) from the client.</summary>
    class TdsConnection
    {
        public const byte SqlBatch = 0x01, Rpc = 0x03, Response = 0x04, Attention = 0x06, Login7 = 0x10,
                          TransactionManager = 0x0E, PreLogin = 0x12;
        readonly Stream stream;
        public int PacketSize = 4096;
        byte packetId;

        public TdsConnection(NetworkStream s) { stream = s; }

        void ReadExact(byte[] buf, int off, int count)
        {
            while (count > 0)
            {
                int n = stream.Read(buf, off, count);
                if (n <= 0) throw new EndOfStreamException();
                off += n; count -= n;
            }
        }

        /// <summary>Returns false when the client closed the connection.</summary>
        public bool ReadMessage(out byte type, out byte status, out byte[] data)
        {
            var ms = new MemoryStream();
            type = 0; status = 0; data = null;
            var header = new byte[8];
            while (true)
            {
                try { ReadExact(header, 0, 8); }
                catch (EndOfStreamException) { return false; }
                catch (IOException) { return false; }
                if (ms.Length == 0) { type = header[0]; status = header[1]; }
                int len = (header[2] << 8) | header[3];
                var body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            data = ms.ToArray();
            return true;
        }

        public void WriteMessage(byte type, byte[] payload)
        {
            int max = PacketSize - 8, off = 0;
            var all = new MemoryStream(payload.Length + (payload.Length / max + 1) * 8);
            do
            {
                int n = Math.Min(max, payload.Length - off);
                bool last = off + n >= payload.Length;
                int len = n + 8;
                all.WriteByte(type); all.WriteByte((byte)(last ? 1 : 0));
                all.WriteByte((byte)(len >> 8)); all.WriteByte((byte)len);
                // Bytes 4 and 5 of every packet header carry the same fixed SPID on every
                // connection, and the window byte is 0. SQL Server puts the session's own SPID
                // here.
                all.WriteByte(0); all.WriteByte(0x33);
                all.WriteByte(++packetId); all.WriteByte(0);
                all.Write(payload, off, n);
                off += n;
            } while (off < payload.Length);
            all.Position = 0;
            all.CopyTo(stream);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over a message body.</summary>
    class TdsReader
    {
        readonly byte[] b;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
        public bool AtEnd => Pos >= b.Length;
        public byte Byte() => b[Pos++];
        public ushort UShort() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
        public short Short() { var v = BitConverter.ToInt16(b, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint UInt() { var v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string UsVarChar() => Unicode(UShort());

        public TdsType TypeInfo()
        {
            byte t = Byte();
            switch (t)
            {
                case 0x1F: return new TdsType(SqlType.Null);
                case 0x30: return new TdsType(SqlType.TinyInt);
                case 0x32: return new TdsType(SqlType.Bit);
                case 0x34: return new TdsType(SqlType.SmallInt);
                case 0x38: return new TdsType(SqlType.Int);
                case 0x7F: return new TdsType(SqlType.BigInt);
                case 0x3A: return new TdsType(SqlType.SmallDateTime);
                case 0x3B: return new TdsType(SqlType.Real);
                case 0x3C: return new TdsType(SqlType.Money);
                case 0x3D: return new TdsType(SqlType.DateTime);
                case 0x3E: return new TdsType(SqlType.Float);
                case 0x7A: return new TdsType(SqlType.SmallMoney);
                case 0x26: { int n = Byte(); return new TdsType(n == 1 ? SqlType.TinyInt : n == 2 ? SqlType.SmallInt : n == 4 ? SqlType.Int : SqlType.BigInt); }
                case 0x68: Byte(); return new TdsType(SqlType.Bit);
                case 0x6D: return new TdsType(Byte() == 4 ? SqlType.Real : SqlType.Float);
                case 0x6E: return new TdsType(Byte() == 4 ? SqlType.SmallMoney : SqlType.Money);
                case 0x6F: return new TdsType(Byte() == 4 ? SqlType.SmallDateTime : SqlType.DateTime);
                case 0x24: Byte(); return new TdsType(SqlType.Guid);
                case 0x6A: case 0x6C: { Byte(); var d = new TdsType(SqlType.Decimal); d.Precision = Byte(); d.Scale = Byte(); return d; }
                case 0x28: return new TdsType(SqlType.Date);
                case 0x29: return new TdsType(SqlType.Time) { Scale = Byte() };
                case 0x2A: return new TdsType(SqlType.DateTime2) { Scale = Byte() };
                case 0x2B: return new TdsType(SqlType.DateTimeOffset) { Scale = Byte() };
                case 0xA5: case 0xAD:
                    { int n = UShort(); return new TdsType(t == 0xA5 ? SqlType.VarBinary : SqlType.Binary) { MaxLength = n == 0xFFFF ? -1 : n }; }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int n = UShort();
                        var st = t == 0xA7 ? SqlType.VarChar : t == 0xAF ? SqlType.Char : t == 0xE7 ? SqlType.NVarChar : SqlType.NChar;
                        return new TdsType(st) { MaxLength = n == 0xFFFF ? -1 : n, Collation = Bytes(5) };
                    }
                case 0x23: case 0x63: { int n = Int(); return new TdsType(t == 0x23 ? SqlType.Text : SqlType.NText) { MaxLength = n, Collation = Bytes(5) }; }
                case 0x22: { int n = Int(); return new TdsType(SqlType.Image) { MaxLength = n }; }
                // Types outside this switch throw here, including sql_variant, xml, UDT and
                // table-valued parameters. SQL Server accepts them.
                default: throw new NotSupportedException("TDS type 0x" + t.ToString("X2") + " is not supported by the stand-in");
            }
        }

        byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = Int();
                if (n == 0) break;
                ms.Write(b, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }

        public object Value(TdsType t)
        {
            switch (t.Type)
            {
                case SqlType.Null: return DBNull.Value;
                case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                case SqlType.Bit: case SqlType.Real: case SqlType.Float: case SqlType.Money: case SqlType.SmallMoney:
                case SqlType.DateTime: case SqlType.SmallDateTime: case SqlType.Guid:
                    {
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        switch (t.Type)
                        {
                            case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                                return n == 1 ? (object)Byte() : n == 2 ? (object)Short() : n == 4 ? (object)Int() : Long();
                            case SqlType.Bit: return Byte() != 0;
                            case SqlType.Real: case SqlType.Float:
                                if (n == 4) { var f = BitConverter.ToSingle(b, Pos); Pos += 4; return f; }
                                else { var d = BitConverter.ToDouble(b, Pos); Pos += 8; return d; }
                            case SqlType.Money: case SqlType.SmallMoney:
                                if (n == 4) return Int() / 10000m;
                                else { long hi = Int(); long lo = UInt(); return ((hi << 32) | lo) / 10000m; }
                            case SqlType.DateTime: case SqlType.SmallDateTime:
                                if (n == 4) { int days = UShort(); int mins = UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                                else { int days = Int(); long ticks = UInt(); return new DateTime(1900, 1, 1).AddDays(days).AddTicks((ticks * 10000000L + 150) / 300); }
                            default: return new Guid(Bytes(16));
                        }
                    }
                case SqlType.Decimal:
                    {
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        bool positive = Byte() == 1;
                        var mag = new BigInteger(Bytes(n - 1), isUnsigned: true);
                        return Wire.ToDecimal(positive ? mag : -mag, t.Scale);
                    }
                case SqlType.Date:
                    {
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        return new DateTime(1, 1, 1).AddDays(Bytes3());
                    }
                case SqlType.Time: case SqlType.DateTime2: case SqlType.DateTimeOffset:
                    {
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        var tb = new byte[8]; Array.Copy(b, Pos, tb, 0, tl); Pos += tl;
                        long units = BitConverter.ToInt64(tb, 0);
                        long ticks = units * (long)Math.Pow(10, 7 - t.Scale);
                        if (t.Type == SqlType.Time) return new TimeSpan(ticks);
                        var dt = new DateTime(1, 1, 1).AddDays(Bytes3()).AddTicks(ticks);
                        // The offset minutes are added to the stored UTC time and a plain DateTime
                        // is returned, so the offset itself is lost. SQL Server keeps a
                        // datetimeoffset value together with its offset.
                        if (t.Type == SqlType.DateTimeOffset) { short off = Short(); return dt.AddMinutes(off); }
                        return dt;
                    }
                case SqlType.Text: case SqlType.NText: case SqlType.Image:
                    {
                        // Long types in RPC parameters: a 4-byte length, then the data.
                        int n = Int();
                        if (n == -1) return DBNull.Value;
                        var data = Bytes(n);
                        return t.Type == SqlType.Image ? (object)data : Wire.Decode(t, data);
                    }
                default:
                    {
                        byte[] data;
                        if (t.MaxLength == -1) data = Plp();
                        else
                        {
                            int n = UShort();
                            data = n == 0xFFFF ? null : Bytes(n);
                        }
                        if (data == null) return DBNull.Value;
                        return t.IsBinary ? (object)data : Wire.Decode(t, data);
                    }
            }
        }

        int Bytes3() { int v = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16); Pos += 3; return v; }
    }

    /// <summary>Value conversions shared by the reader and the writer.</summary>
    static class Wire
    {
        /// <summary>Cyrillic_General_CI_AS: LCID 1049, ignore case, kana and width; sort id 0.</summary>
        public static readonly byte[] Collation = { 0x19, 0x04, 0xD0, 0x00, 0x00 };

        static Wire() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

        public static Encoding CodePage(byte[] collation)
        {
            // A missing collation gives code page 1251. The sort id byte is never read, so the
            // code page comes only from the LCID. SQL Server takes the code page from the whole
            // collation, sort id included.
            int lcid = collation == null ? 0x0419 : (collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16));
            int cp = 1251;
            if (lcid != 0x0419)
            {
                try { cp = System.Globalization.CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage; }
                catch (Exception) { cp = 1252; }
            }
            return Encoding.GetEncoding(cp);
        }

        public static string Decode(TdsType t, byte[] data)
        {
            if (t.Type == SqlType.NVarChar || t.Type == SqlType.NChar || t.Type == SqlType.NText)
                return Encoding.Unicode.GetString(data);
            return CodePage(t.Collation).GetString(data);
        }

        public static decimal ToDecimal(BigInteger unscaled, int scale)
        {
            while (BigInteger.Abs(unscaled) > MaxMantissa && scale > 0) { unscaled = BigInteger.Divide(unscaled, 10); scale--; }
            bool neg = unscaled.Sign < 0;
            var bytes = BigInteger.Abs(unscaled).ToByteArray(isUnsigned: true);
            var buf = new byte[12];
            Array.Copy(bytes, buf, Math.Min(12, bytes.Length));
            return new decimal(BitConverter.ToInt32(buf, 0), BitConverter.ToInt32(buf, 4), BitConverter.ToInt32(buf, 8), neg, (byte)scale);
        }

        static readonly BigInteger MaxMantissa = BigInteger.Pow(2, 96) - 1;

        /// <summary>The decimal as an integer scaled by 10^scale (rounded).</summary>
        public static BigInteger Unscaled(decimal d, int scale)
        {
            d = Math.Round(d, Math.Min(scale, 28), MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(d);
            int s = (bits[3] >> 16) & 0xFF;
            var buf = new byte[12];
            Buffer.BlockCopy(bits, 0, buf, 0, 12);
            var mag = new BigInteger(buf, isUnsigned: true);
            if (scale > s) mag *= BigInteger.Pow(10, scale - s);
            return (bits[3] < 0) ? -mag : mag;
        }
    }

    /// <summary>Builds the token stream of one response.</summary>
    class TokenWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        public bool HasContent => Buf.Length > 0;

        public void Byte(byte v) => Buf.WriteByte(v);

        static object Default(SqlType t) => t == SqlType.DateTime || t == SqlType.SmallDateTime ? (object)new DateTime(1900, 1, 1) : 0;
        public void UShort(int v) { Buf.WriteByte((byte)v); Buf.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => Buf.Write(BitConverter.GetBytes(v), 0, 4);
        public void Long(long v) => Buf.Write(BitConverter.GetBytes(v), 0, 8);
        public void Bytes(byte[] v) => Buf.Write(v, 0, v.Length);
        public void BVarChar(string s) { s = s ?? ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public byte[] Take() { var r = Buf.ToArray(); Buf.SetLength(0); return r; }

        // ---- tokens ----
        public const int DoneMore = 0x1, DoneError = 0x2, DoneInXact = 0x4, DoneCount = 0x10, DoneAttn = 0x20;
        public const int CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

        public void Done(byte token, int status, int curCmd, long count)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(count);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var nb = Encoding.Unicode.GetBytes(newValue); var ob = Encoding.Unicode.GetBytes(oldValue);
            Byte(0xE3); UShort(3 + nb.Length + ob.Length); Byte(type);
            Byte((byte)newValue.Length); Bytes(nb); Byte((byte)oldValue.Length); Bytes(ob);
        }

        public void EnvChangeCollation()
        {
            Byte(0xE3); UShort(1 + 1 + 5 + 1); Byte(7); Byte(5); Bytes(Wire.Collation); Byte(0);
        }

        public void LoginAck()
        {
            const string prog = "Microsoft SQL Server";
            // The login acknowledgement always reports the same TDS version, program name and
            // server version, whatever the client sent in LOGIN7. SQL Server reports its own
            // version and the TDS version it agreed to.
            Byte(0xAD); UShort(1 + 4 + 1 + prog.Length * 2 + 4);
            Byte(1); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(prog);
            Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        public void Message(bool error, int number, byte state, byte cls, string text, string proc, int line)
        {
            text = text ?? "";
            if (text.Length > 4000) text = text.Substring(0, 4000);
            // Every INFO and ERROR token names this same fixed server. SQL Server sends its own
            // server name.
            const string server = "127.0.0.1";
            proc = proc ?? "";
            int len = 4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4;
            Byte(error ? (byte)0xAA : (byte)0xAB); UShort(len);
            Int(number); Byte(state); Byte(cls); UsVarChar(text); BVarChar(server); BVarChar(proc); Int(line);
        }

        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public void ReturnValue(int ordinal, string name, bool udf, TdsType t, object value)
        {
            Byte(0xAC); UShort(ordinal); BVarChar(name); Byte(udf ? (byte)2 : (byte)1);
            Int(0); UShort(0x0001 | 0x0008);
            TypeInfo(t);
            Value(t, value);
        }

        static readonly Dictionary<SqlType, byte> fixedTypes = new Dictionary<SqlType, byte>
        {
            { SqlType.TinyInt, 0x30 }, { SqlType.Bit, 0x32 }, { SqlType.SmallInt, 0x34 }, { SqlType.Int, 0x38 }, { SqlType.BigInt, 0x7F },
            { SqlType.SmallDateTime, 0x3A }, { SqlType.Real, 0x3B }, { SqlType.Money, 0x3C }, { SqlType.DateTime, 0x3D },
            { SqlType.Float, 0x3E }, { SqlType.SmallMoney, 0x7A }
        };

        public static bool CanBeFixed(SqlType t) => fixedTypes.ContainsKey(t);

        public void TypeInfo(TdsType t)
        {
            if (t.Fixed) { Byte(fixedTypes[t.Type]); return; }
            switch (t.Type)
            {
                case SqlType.TinyInt: Byte(0x26); Byte(1); break;
                case SqlType.SmallInt: Byte(0x26); Byte(2); break;
                case SqlType.Int: Byte(0x26); Byte(4); break;
                case SqlType.BigInt: Byte(0x26); Byte(8); break;
                case SqlType.Bit: Byte(0x68); Byte(1); break;
                case SqlType.Real: Byte(0x6D); Byte(4); break;
                case SqlType.Float: Byte(0x6D); Byte(8); break;
                case SqlType.Money: Byte(0x6E); Byte(8); break;
                case SqlType.SmallMoney: Byte(0x6E); Byte(4); break;
                case SqlType.SmallDateTime: Byte(0x6F); Byte(4); break;
                case SqlType.DateTime: Byte(0x6F); Byte(8); break;
                case SqlType.Guid: Byte(0x24); Byte(16); break;
                case SqlType.Decimal: Byte(0x6A); Byte(17); Byte(t.Precision); Byte(t.Scale); break;
                case SqlType.NVarChar: case SqlType.NChar: case SqlType.NText: case SqlType.VarChar: case SqlType.Char: case SqlType.Text:
                    // Every character type is declared as NVARCHAR with the one fixed collation,
                    // including varchar, char and text, and Value writes it as UTF-16. SQL Server
                    // sends varchar, char and text with their own type codes, in the column's
                    // collation and code page.
                    Byte(0xE7); UShort(t.MaxLength == -1 ? 0xFFFF : t.MaxLength); Bytes(Wire.Collation); break;
                // Everything not matched above is declared as VARBINARY, including date, time,
                // datetime2, datetimeoffset, binary and image. For a value that is not a byte
                // array, Value then writes its invariant-culture text as UTF-16 bytes. SQL Server
                // sends each of these types with its own type code and binary format.
                default:
                    Byte(0xA5); UShort(t.MaxLength == -1 ? 0xFFFF : t.MaxLength); break;
            }
        }

        public void Value(TdsType t, object v)
        {
            bool isNull = v == null || v is DBNull;
            if (t.Fixed)
            {
                // same bytes as the nullable form, without the length byte
                var tmp = new TokenWriter();
                tmp.Value(new TdsType(t.Type), isNull ? Default(t.Type) : v);
                var bytes = tmp.Take();
                Buf.Write(bytes, 1, bytes.Length - 1);
                return;
            }
            switch (t.Type)
            {
                case SqlType.TinyInt: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToByte(v)); } break;
                case SqlType.SmallInt: if (isNull) Byte(0); else { Byte(2); UShort(Convert.ToInt16(v)); } break;
                case SqlType.Int: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(v)); } break;
                case SqlType.BigInt: if (isNull) Byte(0); else { Byte(8); Long(Convert.ToInt64(v)); } break;
                case SqlType.Bit: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToBoolean(v) ? (byte)1 : (byte)0); } break;
                case SqlType.Real: if (isNull) Byte(0); else { Byte(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } break;
                case SqlType.Float: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case SqlType.Money: case SqlType.SmallMoney:
                    if (isNull) Byte(0);
                    else
                    {
                        long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                        if (t.Type == SqlType.SmallMoney) { Byte(4); Int((int)m); }
                        else { Byte(8); Int((int)(m >> 32)); Int((int)m); }
                    }
                    break;
                case SqlType.DateTime: case SqlType.SmallDateTime:
                    if (isNull) { Byte(0); break; }
                    {
                        DateTime d = v is DateTimeOffset dto ? dto.DateTime : v is DateOnly dOnly ? dOnly.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v);
                        var basis = new DateTime(1900, 1, 1);
                        if (t.Type == SqlType.SmallDateTime)
                        {
                            var r = basis.AddMinutes(Math.Round((d - basis).TotalMinutes));
                            Byte(4); UShort((int)(r - basis).TotalDays); UShort((int)r.TimeOfDay.TotalMinutes);
                            break;
                        }
                        int days = (int)Math.Floor((d - basis).TotalDays);
                        long ticks = (d.TimeOfDay.Ticks * 300 + 5000000) / 10000000;
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        Byte(8); Int(days); Int((int)(uint)ticks);
                    }
                    break;
                case SqlType.Guid: if (isNull) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); } break;
                case SqlType.Decimal:
                    if (isNull) { Byte(0); break; }
                    {
                        var u = Wire.Unscaled(Convert.ToDecimal(v), t.Scale);
                        int len = t.Precision <= 9 ? 4 : t.Precision <= 19 ? 8 : t.Precision <= 28 ? 12 : 16;
                        var mag = BigInteger.Abs(u).ToByteArray(isUnsigned: true);
                        while (mag.Length > len) len += 4;
                        var buf = new byte[len];
                        Array.Copy(mag, buf, mag.Length);
                        Byte((byte)(len + 1)); Byte(u.Sign < 0 ? (byte)0 : (byte)1); Bytes(buf);
                    }
                    break;
                default:
                    {
                        byte[] data = isNull ? null : t.IsBinary ? (byte[])v : Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        if (t.MaxLength == -1)
                        {
                            if (data == null) { Long(-1); break; }
                            Long(data.Length);
                            if (data.Length > 0) { Int(data.Length); Bytes(data); }
                            Int(0);
                        }
                        else if (data == null) UShort(0xFFFF);
                        else { UShort(data.Length); Bytes(data); }
                    }
                    break;
            }
        }
    }
}
