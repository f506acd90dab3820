// 替身（stub）：SQL Server 的替身服务器（这里不能安装 SQL Server）。
// 本文件是协议部分：说 Mono 的 System.Data.SqlClient 所用的那部分 TDS 7.x ——
// PRELOGIN（不加密）、LOGIN7（SQL 登录）、SQL 批处理、带参数的 RPC、结果集、返回状态和错误。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace CodePlus.Stubs.SqlServer
{
    /// <summary>一个结果：列和行（Columns 为 null 时只是受影响的行数）。</summary>
    public class Result
    {
        public List<string> Columns;
        public List<Type> Types;
        public List<object[]> Rows = new List<object[]>();
        public int RowCount = -1;

        public static Result Table(params object[] nameTypePairs)
        {
            Result r = new Result { Columns = new List<string>(), Types = new List<Type>() };
            for (int i = 0; i < nameTypePairs.Length; i += 2) { r.Columns.Add((string)nameTypePairs[i]); r.Types.Add((Type)nameTypePairs[i + 1]); }
            return r;
        }

        public Result Add(params object[] row) { Rows.Add(row); return this; }
    }

    /// <summary>以 SQL 错误返回给客户端的异常。</summary>
    public class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>一个客户端连接：读 TDS 包，交给 Engine 执行，写回令牌流。</summary>
    public class TdsSession
    {
        const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Login7 = 16, PreLogin = 18;
        readonly Stream stream;
        readonly Engine engine;
        public string Database = "master";
        int packetSize = 4096;

        public TdsSession(Stream stream, Engine engine) { this.stream = stream; this.engine = engine; }

        public void Run()
        {
            while (true)
            {
                byte type;
                byte[] message = ReadMessage(out type);
                if (message == null) return;
                MemoryStream reply = new MemoryStream();
                BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
                switch (type)
                {
                    case PreLogin: WritePreLogin(w); break;
                    case Login7: Login(message, w); break;
                    case SqlBatch: Batch(message, w); break;
                    case Rpc: Procedure(message, w); break;
                    case Attention: Done(w, 0xFD, 0x20, 0); break;
                    default: Error(w, 0, "不支持的 TDS 消息类型 " + type); Done(w, 0xFD, 0x02, 0); break;
                }
                WriteMessage(reply.ToArray());
            }
        }

        byte[] ReadMessage(out byte type)
        {
            type = 0;
            MemoryStream body = new MemoryStream();
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] data = ReadExactly(length - 8);
                if (data == null) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }

        void WriteMessage(byte[] data)
        {
            int max = packetSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                byte[] packet = new byte[n + 8];
                packet[0] = Reply;
                packet[1] = (byte)(offset + n >= data.Length ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }

        static void WritePreLogin(BinaryWriter w)
        {
            // 选项表：VERSION、ENCRYPTION（不支持加密）、INSTOPT、THREADID、MARS，随后是各自的数据
            byte[][] values = { new byte[] { 10, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Write((byte)i); w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)0); w.Write((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] v in values) w.Write(v);
        }

        void Login(byte[] m, BinaryWriter w)
        {
            // LOGIN7 的固定部分之后是 (偏移, 长度) 表；第 9 项是数据库名
            packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(m, 8)));
            // The user name and password in the LOGIN7 table are never read, so every login
            // succeeds, unlike SQL Server, which rejects a bad login with error 18456.
            int dbOffset = BitConverter.ToUInt16(m, 68), dbLength = BitConverter.ToUInt16(m, 70);
            string db = Encoding.Unicode.GetString(m, dbOffset, dbLength * 2);
            if (db.Length > 0)
            {
                if (!engine.HasDatabase(db)) { Error(w, 4060, "无法打开登录所请求的数据库 \"" + db + "\"。"); Done(w, 0xFD, 0x02, 0); return; }
                Database = engine.DatabaseName(db);
            }
            EnvChange(w, 1, Database, "master");
            byte[] login = Encoding.Unicode.GetBytes("CodePlus SQL stand-in");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + login.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 4 });
            w.Write((byte)(login.Length / 2)); w.Write(login);
            w.Write(new byte[] { 10, 0, 0x0F, 0xA0 });
            EnvChange(w, 4, packetSize.ToString(), "4096");
            // 默认排序规则（varchar 参数按它编码）：Latin1_General_CI_AS
            w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7);
            w.Write((byte)5); w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); w.Write((byte)0);
            Done(w, 0xFD, 0, 0);
        }

        static void EnvChange(BinaryWriter w, byte kind, string value, string old)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + value.Length * 2 + 1 + old.Length * 2));
            w.Write(kind);
            w.Write((byte)value.Length); w.Write(Encoding.Unicode.GetBytes(value));
            w.Write((byte)old.Length); w.Write(Encoding.Unicode.GetBytes(old));
        }

        static int SkipHeaders(byte[] m)
        {
            // ALL_HEADERS：第一个 DWORD 是它的总长度
            return m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;
        }

        void Batch(byte[] m, BinaryWriter w)
        {
            int start = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            try
            {
                string db = Database;
                // If Execute throws, results of statements that ran before the error are not sent,
                // whereas SQL Server returns them ahead of the error.
                List<Result> results = engine.Execute(sql, ref db);
                if (db != Database) { EnvChange(w, 1, db, Database); Database = db; }
                for (int i = 0; i < results.Count; i++) WriteResult(w, results[i], 0xFD, i < results.Count - 1);
                if (results.Count == 0) Done(w, 0xFD, 0, 0);
            }
            catch (SqlError e) { Error(w, e.Number, e.Message); Done(w, 0xFD, 0x02, 0); }
        }

        void Procedure(byte[] m, BinaryWriter w)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = SkipHeaders(m);
            int nameLength = r.ReadUInt16();
            string name = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<object> positional = new List<object>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string pname = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value = ReadValue(r);
                positional.Add(value);
                if (pname.Length > 0) args[pname] = value;
            }
            try
            {
                List<Result> results = engine.Call(Database, name, args, positional);
                foreach (Result res in results) WriteResult(w, res, 0xFF, true);
                // The return status is always 0 and no output parameter values are sent back,
                // unlike SQL Server, which returns the procedure's own status and OUTPUT values.
                w.Write((byte)0x79); w.Write(0);
                Done(w, 0xFE, 0, 0);
            }
            catch (SqlError e) { Error(w, e.Number, e.Message); Done(w, 0xFE, 0x02, 0); }
        }

        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E:   // INTN、BITN、FLTN、MONEYN
                    {
                        r.ReadByte();
                        int n = r.ReadByte();
                        if (n == 0) return null;
                        byte[] b = r.ReadBytes(n);
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x6D) return n == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0);
                        // MONEYN is read like INTN and returned as the raw integer; SQL Server
                        // reads money as ten-thousandths.
                        return n == 8 ? BitConverter.ToInt64(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : n == 2 ? BitConverter.ToInt16(b, 0) : (object)(int)b[0];
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:   // (N)VARCHAR、(N)CHAR
                    {
                        int max = r.ReadUInt16();
                        r.ReadBytes(5);
                        // MAX-length string parameters are refused here, though SQL Server accepts
                        // them.
                        if (max == 0xFFFF) throw new SqlError(8000, "替身不支持 MAX 类型的参数。");
                        int n = r.ReadUInt16();
                        if (n == 0xFFFF) return null;
                        byte[] b = r.ReadBytes(n);
                        // Non-Unicode strings are decoded as UTF-8, not with the code page of the
                        // collation sent at login, which SQL Server uses.
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                    }
                default:
                    throw new SqlError(8000, "替身不支持类型为 0x" + type.ToString("X2") + " 的参数。");
            }
        }

        static void WriteResult(BinaryWriter w, Result res, byte doneToken, bool more)
        {
            // 不返回行的语句：有受影响行数时带 DONE_COUNT，当前命令记为 UPDATE（SqlClient 只对非 SELECT 计数）
            if (res.Columns == null) { Done(w, doneToken, (ushort)((res.RowCount >= 0 ? 0x10 : 0) | (more ? 1 : 0)), res.RowCount, 0xC5); return; }
            w.Write((byte)0x81);
            w.Write((ushort)res.Columns.Count);
            for (int i = 0; i < res.Columns.Count; i++)
            {
                w.Write(0);
                w.Write((ushort)0x0009);   // 可为空、可更新性未知
                Type t = res.Types[i];
                // Only int and bool columns keep a native type; every other type, including long,
                // double and dates, is sent as NVARCHAR text, unlike SQL Server's typed columns.
                if (t == typeof(int)) { w.Write((byte)0x26); w.Write((byte)4); }
                else if (t == typeof(bool)) { w.Write((byte)0x68); w.Write((byte)1); }
                else { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); }
                w.Write((byte)res.Columns[i].Length); w.Write(Encoding.Unicode.GetBytes(res.Columns[i]));
            }
            foreach (object[] row in res.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < res.Columns.Count; i++)
                {
                    object v = row[i];
                    Type t = res.Types[i];
                    if (t == typeof(int)) { if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write(Convert.ToInt32(v)); } }
                    else if (t == typeof(bool)) { if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); } }
                    else if (v == null) w.Write((ushort)0xFFFF);
                    else { byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v)); w.Write((ushort)b.Length); w.Write(b); }
                }
            }
            Done(w, doneToken, (ushort)(0x10 | (more ? 1 : 0)), res.Rows.Count);
        }

        static void Done(BinaryWriter w, byte token, ushort status, long count, ushort command = 0xC1)
        {
            w.Write(token); w.Write(status); w.Write(command); w.Write(count < 0 ? 0L : count);
        }

        static void Error(BinaryWriter w, int number, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = Encoding.Unicode.GetBytes("CodePlus");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            // State is always 1 and severity always 16, whatever the error number, while SQL
            // Server varies both.
            w.Write(number); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)(text.Length / 2)); w.Write(text);
            w.Write((byte)(server.Length / 2)); w.Write(server);
            w.Write((byte)0);
            w.Write(1);
        }
    }
}
