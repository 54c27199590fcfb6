// Stand-in for SQL Server, which these machines lack: a TDS 7.4 server on 127.0.0.1 that gives
// each client login its own MariaDB connection (MySqlConnector, sql_mode=MSSQL) and runs the
// client's SQL batches and stored-procedure calls there. No encryption, no MARS, no transactions.
// Settings: the port is the first argument or SQLSERVER_PORT (default 1433); MariaDB is at
// MARIADB_HOST (default 127.0.0.1) and MARIADB_PORT (default 3306).
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

static class Program
{
    static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433");
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>A result column's TDS type: tds is the type byte, the rest its TYPE_INFO.</summary>
record ColType(byte Tds, byte Len, byte Scale = 0)
{
    // Korean_Wansung_CI_AS: LCID 0x0412, code page 949
    public static readonly byte[] Collation = { 0x12, 0x04, 0xD0, 0x00, 0x00 };

    /// <summary>
    /// Columns are typed by the .NET type that MariaDB reports, not by the declared SQL type.
    /// Anything not listed goes out as nvarchar(max) text, every DateTime as datetime2(7) and every
    /// float as 8-byte FLTN, whereas SQL Server describes each column by its own declared type.
    /// </summary>
    public static ColType For(Type t, int scale) =>
        t == typeof(int) || t == typeof(ushort) ? new ColType(0x26, 4) :
        t == typeof(short) || t == typeof(byte) || t == typeof(sbyte) ? new ColType(0x26, 2) :
        t == typeof(long) || t == typeof(uint) || t == typeof(ulong) ? new ColType(0x26, 8) :
        t == typeof(bool) ? new ColType(0x68, 1) :
        t == typeof(float) || t == typeof(double) ? new ColType(0x6D, 8) :
        t == typeof(decimal) ? new ColType(0x6A, 17, (byte)scale) :
        t == typeof(DateTime) ? new ColType(0x2A, 8, 7) :
        new ColType(0xE7, 0);

    public void WriteTypeInfo(BinaryWriter w)
    {
        w.Write(Tds);
        if (Tds == 0x2A) w.Write(Scale);
        else if (Tds == 0xE7) { w.Write((ushort)0xFFFF); w.Write(Collation); }
        else w.Write(Len);
        if (Tds == 0x6A) { w.Write((byte)38); w.Write(Scale); }
    }

    public void WriteValue(BinaryWriter w, object v)
    {
        if (Tds == 0xE7)
        {
            if (v == null || v is DBNull) { w.Write(ulong.MaxValue); return; }
            byte[] text = Encoding.Unicode.GetBytes(v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : v.ToString());
            w.Write((ulong)text.Length);
            if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
            w.Write(0);
            return;
        }
        if (v == null || v is DBNull) { w.Write((byte)0); return; }
        w.Write(Len);
        switch (Tds)
        {
            case 0x26:
                long n = Convert.ToInt64(v);
                if (Len == 1) w.Write((byte)n); else if (Len == 2) w.Write((short)n); else if (Len == 4) w.Write((int)n); else w.Write(n);
                break;
            case 0x68: w.Write(Convert.ToBoolean(v) ? (byte)1 : (byte)0); break;
            case 0x6D: if (Len == 4) w.Write(Convert.ToSingle(v)); else w.Write(Convert.ToDouble(v)); break;
            case 0x6A:
                decimal m = Convert.ToDecimal(v);
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(Math.Round(m, Scale)) * (decimal)Math.Pow(10, Scale)));
                w.Write(m < 0 ? (byte)0 : (byte)1);
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            case 0x2A:
                DateTime t = (DateTime)v;
                long ticks = t.TimeOfDay.Ticks;
                int days = (int)(t.Date.Ticks / TimeSpan.TicksPerDay);
                w.Write((int)ticks); w.Write((byte)(ticks >> 32));
                w.Write((ushort)days); w.Write((byte)(days >> 16));
                break;
        }
    }
}

sealed class Session
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort More = 0x1, Error = 0x2, Count = 0x10;

    readonly TcpClient _client;
    readonly NetworkStream _net;
    MySqlConnection _db;

    public Session(TcpClient client)
    {
        _client = client;
        _net = client.GetStream();
    }

    public void Run()
    {
        try
        {
            byte[] msg;
            int type;
            while ((msg = ReadMessage(out type)) != null)
            {
                // Any other message type, such as the transaction manager request (0x0E), is read
                // and dropped without a reply, whereas SQL Server answers it.
                switch (type)
                {
                    case 0x12: Send(PreloginResponse()); break;
                    case 0x10: Send(Login(msg)); break;
                    case 0x01: Send(Batch(msg)); break;
                    case 0x03: Send(Rpc(msg)); break;
                    // Requests run one at a time, so an attention only arrives after the previous
                    // reply has been sent. It is acknowledged with DONE_ATTN but cancels nothing,
                    // whereas SQL Server stops the request in progress.
                    case 0x06: Send(Tokens(w => WriteDone(w, Done, 0x20, 0, 0))); break;
                }
            }
        }
        catch (IOException) { }
        finally
        {
            _db?.Dispose();
            _client.Dispose();
        }
    }

    byte[] ReadMessage(out int type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header)) return null;
            type = header[0];
            byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(data)) return null;
            message.Write(data);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = _net.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        const int size = 4096 - 8;
        byte packetId = 1;
        for (int at = 0; at == 0 || at < payload.Length; at += size)
        {
            int length = Math.Min(size, payload.Length - at);
            bool last = at + length >= payload.Length;
            // The SPID field is fixed at 0x34 for every session, unlike SQL Server, which puts
            // each session's own SPID in this header.
            _net.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x34, packetId++, 0 });
            _net.Write(payload, at, length);
        }
    }

    static byte[] Tokens(Action<BinaryWriter> write)
    {
        MemoryStream stream = new MemoryStream();
        using (BinaryWriter w = new BinaryWriter(stream, Encoding.Unicode, true)) write(w);
        return stream.ToArray();
    }

    static byte[] PreloginResponse()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; each token, offset, length.
        byte[] lengths = { 6, 1, 1, 4, 1 };
        return Tokens(w =>
        {
            ushort offset = 5 * 5 + 1;
            for (byte i = 0; i < lengths.Length; i++)
            {
                w.Write(i);
                w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)0); w.Write(lengths[i]);
                offset += lengths[i];
            }
            w.Write((byte)0xFF);
            w.Write(new byte[] { 16, 0, 0x10, 0x00, 0, 0 });
            w.Write((byte)2);
            w.Write((byte)0);
            w.Write(0);
            w.Write((byte)0);
        });
    }

    static void WriteBVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void WriteDone(BinaryWriter w, byte token, ushort status, ushort command, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    static void WriteError(BinaryWriter w, int number, byte severity, string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)message.Length);
        w.Write(text);
        w.Write((byte)0);
        w.Write((byte)0);
        w.Write(1);
    }

    static void WriteEnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static byte[] BVarChar(string s) => Tokens(w => WriteBVarChar(w, s));

    static string LoginString(byte[] msg, int at)
    {
        int offset = BitConverter.ToUInt16(msg, at), length = BitConverter.ToUInt16(msg, at + 2);
        return Encoding.Unicode.GetString(msg, offset, length * 2);
    }

    byte[] Login(byte[] msg)
    {
        // The login's user name and password are handed to MariaDB, so MariaDB's accounts decide
        // who gets in, not SQL Server logins.
        string user = LoginString(msg, 40), database = LoginString(msg, 68);
        int passwordAt = BitConverter.ToUInt16(msg, 44), passwordLength = BitConverter.ToUInt16(msg, 46) * 2;
        byte[] password = new byte[passwordLength];
        for (int i = 0; i < passwordLength; i++)
        {
            int b = msg[passwordAt + i] ^ 0xA5;
            password[i] = (byte)((b << 4) | (b >> 4));
        }
        try
        {
            MySqlConnectionStringBuilder settings = new MySqlConnectionStringBuilder
            {
                Server = Environment.GetEnvironmentVariable("MARIADB_HOST") ?? "127.0.0.1",
                Port = uint.Parse(Environment.GetEnvironmentVariable("MARIADB_PORT") ?? "3306"),
                UserID = user,
                Password = Encoding.Unicode.GetString(password),
                Database = database,
                AllowUserVariables = true,
            };
            _db = new MySqlConnection(settings.ConnectionString);
            _db.Open();
            new MySqlCommand("SET SESSION sql_mode='MSSQL'", _db).ExecuteNonQuery();
            if (database.Length > 0)
                new MySqlCommand(BuiltIns, _db).ExecuteNonQuery();
        }
        catch (MySqlException ex)
        {
            Console.WriteLine("login failed: " + ex.Message);
            return Tokens(w =>
            {
                WriteError(w, 18456, 14, "Login failed for user '" + user + "'. " + ex.Message);
                WriteDone(w, Done, Error, 0, 0);
            });
        }
        return Tokens(w =>
        {
            WriteEnvChange(w, 1, BVarChar(database), BVarChar(""));
            WriteEnvChange(w, 7, new byte[] { 5 }.Concat(ColType.Collation).ToArray(), new byte[] { 0 });
            byte[] name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 16, 0, 0x10, 0x00 });
            WriteEnvChange(w, 4, BVarChar("4096"), BVarChar("4096"));
            WriteDone(w, Done, 0, 0, 0);
        });
    }

    // SQL Server's built-ins that the libraries call, made in the backing database.
    const string BuiltIns = @"
CREATE VIEW IF NOT EXISTS sysobjects AS
SELECT name, xtype, xtype AS type FROM (
  SELECT TABLE_NAME AS name, CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS xtype
    FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()
  UNION ALL
  SELECT ROUTINE_NAME, CASE ROUTINE_TYPE WHEN 'PROCEDURE' THEN 'P' ELSE 'FN' END
    FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()) o;
CREATE PROCEDURE IF NOT EXISTS sp_helptext(objname VARCHAR(776))
BEGIN
  WITH RECURSIVE src(t) AS (
    SELECT CONCAT('CREATE PROCEDURE ', name, '(', CONVERT(param_list USING utf8mb4), ')', CHAR(10 USING utf8mb4), CONVERT(body USING utf8mb4))
      FROM mysql.proc WHERE db = DATABASE() AND name = objname
    UNION ALL
    SELECT CONCAT('CREATE VIEW ', TABLE_NAME, ' AS ', VIEW_DEFINITION)
      FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = objname),
  textlines(n, Text, rest) AS (
    SELECT 1, SUBSTRING_INDEX(t, CHAR(10 USING utf8mb4), 1), SUBSTRING(t, CHAR_LENGTH(SUBSTRING_INDEX(t, CHAR(10 USING utf8mb4), 1)) + 2) FROM src
    UNION ALL
    SELECT n + 1, SUBSTRING_INDEX(rest, CHAR(10 USING utf8mb4), 1), SUBSTRING(rest, CHAR_LENGTH(SUBSTRING_INDEX(rest, CHAR(10 USING utf8mb4), 1)) + 2)
      FROM textlines WHERE rest <> '')
  SELECT Text FROM textlines ORDER BY n;
END";

    byte[] Batch(byte[] msg)
    {
        int headers = BitConverter.ToInt32(msg, 0);
        string sql = Encoding.Unicode.GetString(msg, headers, msg.Length - headers);
        return Execute(new MySqlCommand(sql, _db), Done, null);
    }

    byte[] Rpc(byte[] msg)
    {
        BinaryReader r = new BinaryReader(new MemoryStream(msg));
        r.BaseStream.Position = r.ReadInt32();
        ushort nameLength = r.ReadUInt16();
        if (nameLength == 0xFFFF)
            return Fail(DoneProc, new NotSupportedException("procedure id " + r.ReadUInt16() + " is not supported"));
        MySqlCommand cmd = new MySqlCommand(Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2)), _db);
        cmd.CommandType = System.Data.CommandType.StoredProcedure;
        r.ReadUInt16();
        List<(MySqlParameter Param, ColType Type)> outputs = new List<(MySqlParameter, ColType)>();
        try
        {
            while (r.BaseStream.Position < msg.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                bool output = (r.ReadByte() & 0x01) != 0;
                MySqlParameter p = new MySqlParameter(name, ReadValue(r, out ColType declared) ?? DBNull.Value);
                cmd.Parameters.Add(p);
                if (output)
                {
                    p.Direction = System.Data.ParameterDirection.InputOutput;
                    outputs.Add((p, declared));
                }
            }
        }
        catch (NotSupportedException ex)
        {
            return Fail(DoneProc, ex);
        }
        return Execute(cmd, DoneProc, outputs);
    }

    byte[] Fail(byte doneToken, Exception ex) => Tokens(w => WriteFailure(w, doneToken, ex));

    static void WriteFailure(BinaryWriter w, byte doneToken, Exception ex)
    {
        // Error numbers are MariaDB's own, and every other exception reports 50000, so they do not
        // match the numbers SQL Server raises for the same failure.
        WriteError(w, ex is MySqlException m ? m.Number : 50000, 16, ex.Message);
        WriteDone(w, doneToken, Error, 0, 0);
    }

    /// <summary>Runs the command; every result set as COLMETADATA and ROW tokens, then the output parameters in their declared types.</summary>
    byte[] Execute(MySqlCommand cmd, byte doneToken, List<(MySqlParameter Param, ColType Type)> outputs) => Tokens(w =>
    {
        try
        {
            int affected;
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount > 0) WriteResultSet(w, reader, doneToken == DoneProc ? DoneInProc : Done);
                } while (reader.NextResult());
                affected = reader.RecordsAffected;
            }
            // No RETURNSTATUS token is written before the output values, which SQL Server sends
            // after a stored procedure runs.
            for (int i = 0; outputs != null && i < outputs.Count; i++)
            {
                (MySqlParameter p, ColType type) = outputs[i];
                w.Write((byte)0xAC);
                w.Write((ushort)cmd.Parameters.IndexOf(p));
                WriteBVarChar(w, p.ParameterName);
                w.Write((byte)1);
                w.Write(0);
                w.Write((ushort)0x0001);
                type.WriteTypeInfo(w);
                type.WriteValue(w, p.Value);
            }
            // Statements without a result set get no DONE of their own and share this one closing
            // total, whereas SQL Server sends a DONE for each statement with its own count.
            WriteDone(w, doneToken, affected >= 0 ? Count : (ushort)0, 0, Math.Max(affected, 0));
        }
        catch (Exception ex)
        {
            WriteFailure(w, doneToken, ex);
        }
    });

    static void WriteResultSet(BinaryWriter w, MySqlDataReader reader, byte doneToken)
    {
        var schema = reader.GetColumnSchema();
        ColType[] types = new ColType[reader.FieldCount];
        w.Write((byte)0x81);
        w.Write((ushort)types.Length);
        for (int i = 0; i < types.Length; i++)
        {
            types[i] = ColType.For(reader.GetFieldType(i), schema[i].NumericScale ?? 0);
            w.Write(0);
            w.Write((ushort)0x0001);
            types[i].WriteTypeInfo(w);
            WriteBVarChar(w, reader.GetName(i));
        }
        long rows = 0;
        while (reader.Read())
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < types.Length; i++)
                types[i].WriteValue(w, reader.GetValue(i));
            rows++;
        }
        WriteDone(w, doneToken, More | Count, 0xC1, rows);
    }

    /// <summary>Reads one RPC parameter's TYPE_INFO, as the type to answer it in, and its value.</summary>
    static object ReadValue(BinaryReader r, out ColType declared)
    {
        byte type = r.ReadByte();
        declared = ColType.For(typeof(string), 0);
        switch (type)
        {
            case 0x26: // INTN
            case 0x68: // BITN
            case 0x6D: // FLTN
            {
                declared = new ColType(type, r.ReadByte());
                int length = r.ReadByte();
                if (length == 0) return null;
                if (type == 0x68) return r.ReadByte() != 0;
                if (type == 0x6D) return length == 4 ? r.ReadSingle() : r.ReadDouble();
                return length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : (object)r.ReadInt64();
            }
            case 0x6A: // DECIMALN
            case 0x6C: // NUMERICN
            {
                r.ReadByte(); r.ReadByte();
                byte scale = r.ReadByte();
                declared = ColType.For(typeof(decimal), scale);
                int length = r.ReadByte();
                if (length == 0) return null;
                bool negative = r.ReadByte() == 0;
                byte[] digits = new byte[16];
                r.ReadBytes(length - 1).CopyTo(digits, 0);
                return new decimal(BitConverter.ToInt32(digits, 0), BitConverter.ToInt32(digits, 4), BitConverter.ToInt32(digits, 8), negative, scale);
            }
            case 0x6F: // DATETIMEN
            {
                r.ReadByte();
                declared = ColType.For(typeof(DateTime), 0);
                int length = r.ReadByte();
                if (length == 0) return null;
                if (length == 4) return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * TimeSpan.TicksPerSecond / 300);
            }
            case 0x28: // DATEN
            case 0x2A: // DATETIME2N
            {
                byte scale = type == 0x2A ? r.ReadByte() : (byte)0;
                declared = ColType.For(typeof(DateTime), 0);
                int length = r.ReadByte();
                if (length == 0) return null;
                long time = 0;
                for (int i = 0; i < length - 3; i++) time |= (long)r.ReadByte() << (8 * i);
                int days = r.ReadUInt16() | (r.ReadByte() << 16);
                return new DateTime(days * TimeSpan.TicksPerDay + time * (long)Math.Pow(10, 7 - scale));
            }
            case 0xA7: // BIGVARCHAR
            case 0xAF: // BIGCHAR
            case 0xE7: // NVARCHAR
            case 0xEF: // NCHAR
            case 0xA5: // BIGVARBINARY
            case 0xAD: // BIGBINARY
            {
                ushort max = r.ReadUInt16();
                if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
                byte[] data;
                if (max == 0xFFFF)
                {
                    if (r.ReadUInt64() == ulong.MaxValue) return null;
                    MemoryStream chunks = new MemoryStream();
                    for (int chunk; (chunk = r.ReadInt32()) > 0;) chunks.Write(r.ReadBytes(chunk));
                    data = chunks.ToArray();
                }
                else
                {
                    ushort length = r.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    data = r.ReadBytes(length);
                }
                if (type == 0xA5 || type == 0xAD) return data;
                return (type == 0xE7 || type == 0xEF ? Encoding.Unicode : CodePagesEncodingProvider.Instance.GetEncoding(949)).GetString(data);
            }
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not supported");
        }
    }
}
