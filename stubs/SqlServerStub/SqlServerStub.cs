// Stand-in for SQL Server, for tries and tests of Qaction on machines without one.
// It listens on loopback and speaks the part of TDS (MS-TDS) that System.Data.SqlClient uses:
// PRELOGIN without encryption, LOGIN7 with an SQL login, SQL batches, result sets, DONE and ERROR.
// Each SQL batch is handed to SQLite (Mono.Data.Sqlite): database <name> is the file <name>.db in the data folder.
// Usage: mono SqlServerStub.exe <port> <data folder> <user> <password>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

public class SqlServerStub
{
    private readonly TcpListener listener;
    private readonly string dataFolder, user, password;
    private static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public SqlServerStub(int port, string dataFolder, string user, string password)
    {
        this.dataFolder = dataFolder;
        this.user = user;
        this.password = password;
        // Only the loopback address is bound, so other machines cannot connect, unlike SQL Server,
        // which can accept remote TCP clients.
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        SqlServerStub server = new SqlServerStub(int.Parse(args[0]), args[1], args[2], args[3]);
        Console.WriteLine("SqlServerStub: 127.0.0.1," + server.Port + ", databases in " + Path.GetFullPath(args[1]));
        Thread.Sleep(Timeout.Infinite);
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    private void Serve(TcpClient client)
    {
        SqliteConnection db = null;
        try
        {
            using (client)
            using (NetworkStream net = client.GetStream())
            {
                byte type;
                byte[] message;
                while ((message = Receive(net, out type)) != null)
                {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply);
                    // Packets other than PRELOGIN, LOGIN7 and SQL batches, such as the RPC
                    // requests SqlClient sends for parameterized commands, get only a DONE reply
                    // here, whereas SQL Server executes them.
                    if (type == 0x12)       // PRELOGIN: VERSION 16.0, ENCRYPTION = not supported
                        w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                    else if (type == 0x10)  // LOGIN7
                        db = Login(message, w);
                    else if (type == 0x01)  // SQL batch
                        Batch(db, message, w);
                    else                    // attention and anything else
                        Done(w, 0x20, 0);
                    Send(net, reply.ToArray());
                }
            }
        }
        catch (IOException) { }
        finally
        {
            if (db != null)
                db.Dispose();
        }
    }

    private static byte[] Receive(Stream net, out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFully(net, header, 8))
                return null;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(net, body, body.Length))
                return null;
            message.Write(body, 0, body.Length);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
    }

    private static bool ReadFully(Stream net, byte[] buffer, int count)
    {
        for (int read = 0, n; read < count; read += n)
            if ((n = net.Read(buffer, read, count - read)) == 0)
                return false;
        return true;
    }

    private static void Send(Stream net, byte[] data)
    {
        int offset = 0;
        byte packet = 1;
        do
        {
            int size = Math.Min(4088, data.Length - offset);
            bool last = offset + size == data.Length;
            net.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 }, 0, 8);
            net.Write(data, offset, size);
            offset += size;
        } while (offset < data.Length);
    }

    private SqliteConnection Login(byte[] m, BinaryWriter w)
    {
        string login = Field(m, 40), database = Field(m, 68);
        int at = BitConverter.ToUInt16(m, 44);
        byte[] secret = new byte[BitConverter.ToUInt16(m, 46) * 2];
        for (int i = 0; i < secret.Length; i++)
        {
            int b = m[at + i] ^ 0xA5;
            secret[i] = (byte)(b << 4 | b >> 4);
        }
        // Logins with the integrated-security flag are always refused here, while SQL Server
        // accepts Windows authentication.
        bool windowsLogin = (m[25] & 0x80) != 0;
        if (windowsLogin || login != user || Encoding.Unicode.GetString(secret) != password)
            return Refuse(w, 18456, 14, "Login failed for user '" + login + "'.");
        // With no database named, SQL Server uses the login's default database; this stub always
        // uses master.
        if (database == string.Empty)
            database = "master";
        string file = Path.Combine(dataFolder, database + ".db");
        if (!File.Exists(file) && database != "master")
            return Refuse(w, 4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");

        // Without a master.db file, master is an empty in-memory SQLite database, with none of SQL
        // Server's system objects beyond the views and table created next.
        SqliteConnection db = new SqliteConnection("Data Source=" + (File.Exists(file) ? file : ":memory:"));
        db.Open();
        // These catalog imitations carry only the columns listed, and sysobjects lists only
        // tables, typed 'U'; SQL Server's versions have many more columns and also list views,
        // procedures and other objects.
        using (SqliteCommand cmd = new SqliteCommand(
            "CREATE TEMP VIEW sysobjects AS SELECT name, 'U' AS type, rowid AS id FROM main.sqlite_master WHERE type = 'table';" +
            "CREATE TEMP VIEW syscolumns AS SELECT o.id, c.name FROM sysobjects o, pragma_table_info(o.name) c;" +
            "CREATE TEMP TABLE sysdatabases (name TEXT);", db))
            cmd.ExecuteNonQuery();
        foreach (string name in Directory.GetFiles(dataFolder, "*.db"))
            using (SqliteCommand cmd = new SqliteCommand("INSERT INTO sysdatabases (name) VALUES (@name)", db))
            {
                cmd.Parameters.AddWithValue("@name", Path.GetFileNameWithoutExtension(name));
                cmd.ExecuteNonQuery();
            }

        byte[] name8 = Encoding.Unicode.GetBytes(database);
        w.Write((byte)0xE3);                            // ENVCHANGE: database
        w.Write((ushort)(3 + name8.Length));
        w.Write((byte)1);
        BVarChar(w, database);
        w.Write((byte)0);
        w.Write((byte)0xE3);                            // ENVCHANGE: collation
        w.Write((ushort)7);
        w.Write((byte)7);
        w.Write((byte)5);
        w.Write(collation);
        w.Write((byte)0);
        w.Write((byte)0xAD);                            // LOGINACK: TDS 7.4
        w.Write((ushort)(1 + 4 + 1 + 12 + 4));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        BVarChar(w, "SQLite");
        w.Write(new byte[] { 16, 0, 0, 0 });
        Done(w, 0, 0);
        return db;
    }

    private static SqliteConnection Refuse(BinaryWriter w, int number, byte level, string text)
    {
        Error(w, number, level, text);
        Done(w, 0x02, 0);
        return null;
    }

    private static string Field(byte[] m, int at)
    {
        return Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
    }

    private static void Batch(SqliteConnection db, byte[] m, BinaryWriter w)
    {
        int headers = BitConverter.ToInt32(m, 0);       // ALL_HEADERS
        // The batch runs as SQLite SQL after N prefixes are dropped from string literals, so T-SQL
        // that SQLite does not accept fails here though SQL Server would run it.
        string sql = Regex.Replace(Encoding.Unicode.GetString(m, headers, m.Length - headers), @"\bN'", "'");
        try
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount > 0)
                        Done(w, 0x11, Table(reader, w));
                } while (reader.NextResult());
                Done(w, 0x10, Math.Max(reader.RecordsAffected, 0));
            }
        }
        catch (Exception e)
        {
            // Every failure is reported as error 50000 at severity 16 with SQLite's message,
            // rather than with SQL Server's specific error numbers.
            Error(w, 50000, 16, e.Message);
            Done(w, 0x02, 0);
        }
    }

    // A result set: COLMETADATA, then a ROW a row. A column's type follows its declared type,
    // or, with none, its values: int where all fit, bigint, float, else nvarchar.
    private static int Table(SqliteDataReader reader, BinaryWriter w)
    {
        int n = reader.FieldCount;
        List<object[]> rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[n];
            reader.GetValues(row);
            rows.Add(row);
        }
        char[] kind = new char[n];
        int[] scale = new int[n];
        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int c = 0; c < n; c++)
        {
            string type = reader.GetDataTypeName(c).ToUpperInvariant();
            Match digits = Regex.Match(type, @"\(\s*\d+\s*,\s*(\d+)");
            scale[c] = digits.Success ? int.Parse(digits.Groups[1].Value) : 0;
            kind[c] = Kind(type, rows, c);
            w.Write(0);                                  // user type
            w.Write((ushort)1);                          // nullable
            switch (kind[c])
            {
                case 'I': w.Write(new byte[] { 0x26, 4 }); break;
                case 'L': w.Write(new byte[] { 0x26, 8 }); break;
                case 'B': w.Write(new byte[] { 0x68, 1 }); break;
                case 'F': w.Write(new byte[] { 0x6D, 8 }); break;
                case 'D': w.Write(new byte[] { 0x6A, 17, 38, (byte)scale[c] }); break;
                default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(collation); break;
            }
            BVarChar(w, reader.GetName(c));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int c = 0; c < n; c++)
                Value(w, kind[c], scale[c], row[c]);
        }
        return rows.Count;
    }

    private static char Kind(string type, List<object[]> rows, int c)
    {
        if (type.Contains("BIGINT")) return 'L';
        if (type.Contains("INT")) return 'I';
        if (type.Contains("BIT")) return 'B';
        if (type.Contains("DEC") || type.Contains("NUMERIC")) return 'D';
        if (type.Contains("FLOAT") || type.Contains("REAL") || type.Contains("DOUBLE")) return 'F';
        if (type != string.Empty) return 'S';
        int rank = -1;
        foreach (object[] row in rows)
            if (!(row[c] is DBNull))
                rank = Math.Max(rank, row[c] is long ? ((long)row[c] == (int)(long)row[c] ? 0 : 1) : row[c] is double ? 2 : 3);
        return "SILFS"[rank + 1];
    }

    private static void Value(BinaryWriter w, char kind, int scale, object v)
    {
        if (v is DBNull)
        {
            if (kind == 'S') w.Write(ushort.MaxValue); else w.Write((byte)0);
            return;
        }
        switch (kind)
        {
            case 'I': w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
            case 'L': w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
            case 'B': w.Write((byte)1); w.Write(Convert.ToBoolean(v)); break;
            case 'F': w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
            case 'D':
                decimal d = Math.Round(Convert.ToDecimal(v), scale);
                w.Write((byte)17);
                w.Write((byte)(d < 0 ? 0 : 1));
                for (int i = 0; i < scale; i++)
                    d *= 10;
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d)));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            default:
                string text = Convert.ToString(v, CultureInfo.InvariantCulture);
                // Text longer than 4000 characters is cut, whereas SQL Server returns long
                // nvarchar(max) values whole.
                byte[] bytes = Encoding.Unicode.GetBytes(text.Length > 4000 ? text.Substring(0, 4000) : text);
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
                break;
        }
    }

    private static void BVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    private static void Error(BinaryWriter w, int number, byte level, string text)
    {
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(level);
        w.Write((ushort)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
        w.Write((byte)0);                               // server name
        w.Write((byte)0);                               // procedure name
        w.Write(1);                                     // line
    }

    private static void Done(BinaryWriter w, ushort status, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write((ushort)0);
        w.Write(count);
    }
}
