// Stand-in for SQL Server, for tests and tries on a machine that has none. It is not a database
// engine: a TDS 7.4 server on 127.0.0.1 that answers only the statements that Comparador BD sends,
// with rows computed from the databases it holds. Each NAME.sql in the data folder is database
// NAME (see Catalogo.cs), beside an empty master; a backup is such a script too, and RESTORE
// DATABASE holds it as a database until DROP DATABASE.
//
//     dotnet SqlServer.dll PORT DATA_FOLDER
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using SqlServer;

int port = int.Parse(args[0]);
string dataPath = Path.GetFullPath(args[1]) + Path.DirectorySeparatorChar;
var bases = new ConcurrentDictionary<string, BaseDatos>(StringComparer.OrdinalIgnoreCase) { ["master"] = new BaseDatos() };
foreach (var file in Directory.GetFiles(args[1], "*.sql"))
    bases[Path.GetFileNameWithoutExtension(file)] = BaseDatos.FromScript(File.ReadAllText(file));

// TLS for clients that ask for encryption: a self-signed certificate made at start.
using var rsa = RSA.Create(2048);
var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
var certificate = X509CertificateLoader.LoadPkcs12(
    request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1)).Export(X509ContentType.Pfx), null);

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"Listening on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(async () =>
    {
        try { await new Conexion(bases, dataPath, certificate, client.GetStream()).RunAsync(); }
        catch (Exception ex) when (ex is IOException or AuthenticationException) { }
        finally { client.Dispose(); }
    });
}

/// <summary>One client connection: PRELOGIN, LOGIN7, SQL batches and attentions.</summary>
class Conexion(ConcurrentDictionary<string, BaseDatos> bases, string dataPath, X509Certificate2 certificate, Stream red)
{
    const int PacketSize = 4096;
    Stream _stream = red;
    string _database = "master";
    byte _packetId;

    public async Task RunAsync()
    {
        while (await LeerMensajeAsync(_stream) is var (type, payload) && payload != null)
        {
            switch (type)
            {
                case 0x12: await PreloginAsync(payload); break;
                case 0x10: Login(payload); break;
                case 0x01: Batch(Encoding.Unicode.GetString(payload, BitConverter.ToInt32(payload, 0),
                               payload.Length - BitConverter.ToInt32(payload, 0))); break;
                // Attention gets only a DONE with the attention bit; in this stub each batch is
                // fully answered before the next message is read, so nothing is cancelled, unlike
                // SQL Server, which stops the running request.
                case 0x06: Enviar(Done(0x20, 0)); break;
                default: Enviar(Error(40000, 16, $"El stand-in no atiende mensajes TDS de tipo {type}."), Done(0x02, 0)); break;
            }
        }
    }

    /// <summary>Reads packets up to the end of a message; null at the end of the stream.</summary>
    internal static async Task<(byte type, byte[]? payload)> LeerMensajeAsync(Stream s)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        byte type;
        do
        {
            if (!await LeerAsync(s, header)) return (0, null);
            type = header[0];
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!await LeerAsync(s, body)) return (0, null);
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        return (type, message.ToArray());
    }

    static async Task<bool> LeerAsync(Stream s, byte[] buffer)
    {
        try { await s.ReadExactlyAsync(buffer); return true; }
        catch (EndOfStreamException) { return false; }
    }

    async Task PreloginAsync(byte[] payload)
    {
        // The client's options: token, offset and length each, up to 0xFF. ENCRYPTION is token 1.
        byte clientEncryption = 2;
        for (int i = 0; payload[i] != 0xFF; i += 5)
            if (payload[i] == 1) clientEncryption = payload[payload[i + 1] << 8 | payload[i + 2]];
        bool tls = clientEncryption is 1 or 3;

        // VERSION 15.0.2000, ENCRYPTION on or not supported, INSTOPT ok, MARS declined.
        byte[] version = [15, 0, 0x07, 0xD0, 0, 0];
        byte[][] values = [version, [(byte)(tls ? 1 : 2)], [0], [0]];
        byte[] tokens = [0, 1, 2, 4];
        var response = new MemoryStream();
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            response.Write([tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length]);
            offset += values[i].Length;
        }
        response.WriteByte(0xFF);
        foreach (var v in values) response.Write(v);
        Enviar(response.ToArray());

        if (!tls) return;
        // The handshake travels inside PRELOGIN packets; then TLS runs on the bare connection.
        var wrapper = new PreloginTlsStream(red);
        var ssl = new SslStream(wrapper, true);
        await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
        {
            ServerCertificate = certificate,
            EnabledSslProtocols = SslProtocols.Tls12,
        });
        wrapper.Handshake = false;
        _stream = ssl;
    }

    void Login(byte[] p)
    {
        string Campo(int at) => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, at), BitConverter.ToUInt16(p, at + 2) * 2);
        // The password in LOGIN7 is never read in this stub, so any password logs in, unlike SQL
        // Server, which checks it and fails the login with error 18456.
        string user = Campo(40), database = Campo(68);
        if (database == "") database = "master";
        if (!bases.ContainsKey(database))
        {
            Enviar(Error(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed."),
                Error(18456, 14, $"Login failed for user '{user}'."), Done(0x02, 0));
            return;
        }
        _database = database;
        var loginAck = new Tokens(0xAD);
        loginAck.W.Write((byte)1);
        loginAck.W.Write(new byte[] { 0x74, 0, 0, 0x04 });
        loginAck.BVarChar("Microsoft SQL Server");
        loginAck.W.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        // The packet size the client asks for in LOGIN7 is ignored, and 4096 is always announced
        // and used, unlike SQL Server, which takes the size the client requests.
        Enviar(EnvChange(1, database, "master"), EnvChange(4, $"{PacketSize}", $"{PacketSize}"),
            EnvChangeCollation(), loginAck.ToArray(), Done(0, 0));
    }

    void Batch(string sql)
    {
        var db = bases[_database];
        Match m;
        // A batch is matched by regex, not run: the first pattern found decides the answer, its
        // columns and rows are fixed per pattern, and any other filter, join or select list in the
        // statement is ignored, where SQL Server would evaluate the whole query.
        if (Regex.IsMatch(sql, @"FROM\s+sys\.databases", RegexOptions.IgnoreCase))
        {
            var fuera = Literales(Regex.Match(sql, @"name\s+NOT\s+IN\s*\(([^)]*)\)", RegexOptions.IgnoreCase).Groups[1].Value);
            Resultado([("name", Tipo.NVarChar)], bases.Keys.Where(n => !fuera.Contains(n)).Order(StringComparer.OrdinalIgnoreCase)
                .Select(n => new object?[] { n }));
        }
        else if ((m = Regex.Match(sql, @"FROM\s+sys\.objects.*?type\s+IN\s*\((?<tipos>[^)]*)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
        {
            var tipos = Literales(m.Groups["tipos"].Value);
            Resultado([("Name", Tipo.NVarChar), ("SchemaName", Tipo.NVarChar), ("TypeDesc", Tipo.NVarChar), ("Definition", Tipo.NVarChar)],
                db.Modulos.Where(o => tipos.Contains(o.Type)).OrderBy(o => o.Type, StringComparer.Ordinal).ThenBy(o => o.Name, StringComparer.OrdinalIgnoreCase)
                    .Select(o => new object?[] { o.Name, o.Schema, o.TypeDesc, o.Definition }));
        }
        else if (Regex.IsMatch(sql, @"FROM\s+sys\.tables", RegexOptions.IgnoreCase))
        {
            Resultado([("TableName", Tipo.NVarChar), ("SchemaName", Tipo.NVarChar), ("ColumnName", Tipo.NVarChar), ("TypeName", Tipo.NVarChar),
                    ("MaxLength", Tipo.SmallInt), ("Precision", Tipo.TinyInt), ("Scale", Tipo.TinyInt), ("IsNullable", Tipo.Bit),
                    ("ColumnOrder", Tipo.Int), ("DefaultDef", Tipo.NVarChar), ("IsIdentity", Tipo.Bit)],
                db.Tablas.SelectMany(t => t.Columns.Select((c, i) => (t, c, id: i + 1)))
                    .OrderBy(r => r.t.Name, StringComparer.OrdinalIgnoreCase).ThenBy(r => r.id)
                    .Select(r => new object?[] { r.t.Name, r.t.Schema, r.c.Name, r.c.TypeName, r.c.MaxLength, r.c.Precision,
                        r.c.Scale, r.c.IsNullable, r.id, r.c.Default, r.c.IsIdentity }));
        }
        else if (Regex.IsMatch(sql, @"SERVERPROPERTY\('InstanceDefaultDataPath'\)", RegexOptions.IgnoreCase))
            Resultado([("", Tipo.NVarChar), ("", Tipo.NVarChar)], [[dataPath, dataPath]]);
        else if ((m = Regex.Match(sql, @"^\s*RESTORE\s+(FILELISTONLY|DATABASE\s+\[(?<db>[^\]]+)\])\s+FROM\s+DISK\s*=\s*N'(?<bak>(?:[^']|'')*)'", RegexOptions.IgnoreCase)).Success)
        {
            // A backup is the T-SQL script of its database, as the data folder's files are.
            string bak = m.Groups["bak"].Value.Replace("''", "'");
            // RESTORE FILELISTONLY answers in this stub with only LogicalName and Type, one data
            // row and one log row named after the file, unlike SQL Server, which returns many more
            // columns read from the backup itself.
            if (!File.Exists(bak))
                Enviar(Error(3201, 16, $"Cannot open backup device '{bak}'. Operating system error 2(The system cannot find the file specified.)."), Done(0x02, 0));
            else if (!m.Groups["db"].Success)
                Resultado([("LogicalName", Tipo.NVarChar), ("Type", Tipo.NVarChar)],
                    [[Path.GetFileNameWithoutExtension(bak), "D"], [Path.GetFileNameWithoutExtension(bak) + "_log", "L"]]);
            else
            {
                bases[m.Groups["db"].Value] = BaseDatos.FromScript(File.ReadAllText(bak));
                Enviar(Done(0, 0));
            }
        }
        else if ((m = Regex.Match(sql, @"DROP\s+DATABASE\s+\[(?<db>[^\]]+)\]", RegexOptions.IgnoreCase)).Success)
        {
            // Dropping a name that is not held still answers a plain DONE in this stub, unlike SQL
            // Server, which raises error 3701 for a database that does not exist.
            bases.TryRemove(m.Groups["db"].Value, out _);
            Enviar(Done(0, 0));
        }
        else
            Enviar(Error(40000, 16, "El stand-in de SQL Server no atiende esta sentencia."), Done(0x02, 0));
    }

    static HashSet<string> Literales(string list) =>
        Regex.Matches(list, @"'((?:[^']|'')*)'").Select(m => m.Groups[1].Value.Replace("''", "'")).ToHashSet(StringComparer.OrdinalIgnoreCase);

    // ── Tokens ───────────────────────────────────────────────────────────

    enum Tipo : byte { NVarChar = 0xE7, TinyInt = 0x30, Bit = 0x32, SmallInt = 0x34, Int = 0x38 }

    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS

    /// <summary>COLMETADATA, one ROW per row (nvarchar as nvarchar(max), in PLP chunks) and DONE with the count.</summary>
    void Resultado((string name, Tipo type)[] columns, IEnumerable<object?[]> rows)
    {
        var t = new Tokens(0x81, sized: false);
        t.W.Write((ushort)columns.Length);
        foreach (var (name, type) in columns)
        {
            t.W.Write(0u);
            t.W.Write((ushort)(type == Tipo.NVarChar ? 1 : 0));
            t.W.Write((byte)type);
            if (type == Tipo.NVarChar) { t.W.Write((ushort)0xFFFF); t.W.Write(Collation); }
            t.BVarChar(name);
        }
        long count = 0;
        foreach (var row in rows)
        {
            count++;
            t.W.Write((byte)0xD1);
            for (int i = 0; i < columns.Length; i++)
            {
                switch (row[i])
                {
                    case null: t.W.Write(ulong.MaxValue); break;
                    case string s:
                        var bytes = Encoding.Unicode.GetBytes(s);
                        t.W.Write((ulong)bytes.Length);
                        if (bytes.Length > 0) { t.W.Write(bytes.Length); t.W.Write(bytes); }
                        t.W.Write(0);
                        break;
                    case bool b: t.W.Write(b); break;
                    case byte b: t.W.Write(b); break;
                    case short s: t.W.Write(s); break;
                    case int n: t.W.Write(n); break;
                }
            }
        }
        Enviar(t.ToArray(), Done(0x10, count));
    }

    static byte[] Done(ushort status, long count)
    {
        var t = new Tokens(0xFD, sized: false);
        t.W.Write(status);
        t.W.Write((ushort)0xC1);
        t.W.Write(count);
        return t.ToArray();
    }

    static byte[] Error(int number, byte severity, string message)
    {
        var t = new Tokens(0xAA);
        t.W.Write(number);
        t.W.Write((byte)1);
        t.W.Write(severity);
        t.W.Write((ushort)message.Length);
        t.W.Write(Encoding.Unicode.GetBytes(message));
        t.BVarChar("localhost");
        t.BVarChar("");
        t.W.Write(1);
        return t.ToArray();
    }

    static byte[] EnvChange(byte type, string value, string old)
    {
        var t = new Tokens(0xE3);
        t.W.Write(type);
        t.BVarChar(value);
        t.BVarChar(old);
        return t.ToArray();
    }

    static byte[] EnvChangeCollation()
    {
        var t = new Tokens(0xE3);
        t.W.Write((byte)7);
        t.W.Write((byte)Collation.Length);
        t.W.Write(Collation);
        t.W.Write((byte)0);
        return t.ToArray();
    }

    /// <summary>Sends tokens as one reply message, in packets of at most PacketSize bytes.</summary>
    void Enviar(params byte[][] tokens)
    {
        var data = tokens.SelectMany(t => t).ToArray();
        for (int at = 0; at == 0 || at < data.Length; at += PacketSize - 8)
        {
            int length = Math.Min(PacketSize - 8, data.Length - at);
            bool last = at + length >= data.Length;
            _stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x34, _packetId++, 0]);
            _stream.Write(data, at, length);
        }
        _stream.Flush();
    }

    /// <summary>One token: its type, then its length as a ushort where the token has one.</summary>
    class Tokens(byte type, bool sized = true)
    {
        readonly MemoryStream _body = new();
        public BinaryWriter W => field ??= new BinaryWriter(_body, Encoding.Unicode);

        public void BVarChar(string s) { W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

        public byte[] ToArray()
        {
            W.Flush();
            var body = _body.ToArray();
            byte[] head = sized ? [type, (byte)body.Length, (byte)(body.Length >> 8)] : [type];
            return [.. head, .. body];
        }
    }
}

/// <summary>
/// Carries the TLS handshake inside TDS PRELOGIN packets, as TDS 7 does; once Handshake is false,
/// TLS records go on the bare connection.
/// </summary>
class PreloginTlsStream(Stream inner) : Stream
{
    public bool Handshake { get; set; } = true;
    byte[] _pending = [];
    int _at;

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (!Handshake) return inner.Read(buffer, offset, count);
        if (_at == _pending.Length)
        {
            var (_, payload) = Conexion.LeerMensajeAsync(inner).GetAwaiter().GetResult();
            if (payload == null) return 0;
            (_pending, _at) = (payload, 0);
        }
        int n = Math.Min(count, _pending.Length - _at);
        Array.Copy(_pending, _at, buffer, offset, n);
        _at += n;
        return n;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (Handshake)
            inner.Write([0x12, 1, (byte)((count + 8) >> 8), (byte)(count + 8), 0, 0, 0, 0]);
        inner.Write(buffer, offset, count);
    }

    public override void Flush() => inner.Flush();
    public override bool CanRead => true;
    public override bool CanWrite => true;
    public override bool CanSeek => false;
    public override long Length => throw new NotSupportedException();
    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
}
