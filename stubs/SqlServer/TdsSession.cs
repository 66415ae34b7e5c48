// Part of the SQL Server stand-in: one client connection speaking TDS 7.4 (pre-login without
// encryption, LOGIN7, SQL batches and RPC calls) and writing the answers as TDS tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Each connection gets its own Session and thread, and every reply is one buffered message. It
    /// differs from SQL Server where noted below.
    /// </summary>
    public class TdsSession
    {
        private const int PacketSize = 4096;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly Engine _engine;
        private readonly Session _session = new Session();

        public TdsSession(TcpClient client, Engine engine)
        {
            _client = client;
            _stream = client.GetStream();
            _engine = engine;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var message = ReadMessage(out var type);
                    if (message == null) break;
                    switch (type)
                    {
                        case 0x12: Send(0x04, PreLoginResponse()); break;
                        case 0x10: Login(message); break;
                        case 0x01: Batch(message); break;
                        case 0x03: Rpc(message); break;
                        case 0x06: Send(0x04, Done(0xFD, 0x20, 0)); break;
                        default: Send(0x04, ErrorAndDone(new SqlError(40000, "Unsupported TDS message type " + type))); break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                _client.Close();
            }
        }

        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                type = header[0];
                var length = (header[2] << 8) | header[3];
                var payload = new byte[length - 8];
                if (!ReadExactly(payload, payload.Length)) return null;
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            var read = 0;
            while (read < count)
            {
                var n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte type, byte[] payload)
        {
            var offset = 0;
            byte packetId = 1;
            do
            {
                var chunk = Math.Min(PacketSize - 8, payload.Length - offset);
                var last = offset + chunk >= payload.Length;
                var packet = new byte[chunk + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((chunk + 8) >> 8);
                packet[3] = (byte)(chunk + 8);
                // Header bytes 4 and 5, the SPID, stay zero here, while SQL Server puts the
                // session's process ID in every packet it sends.
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, chunk);
                _stream.Write(packet, 0, packet.Length);
                offset += chunk;
            } while (offset < payload.Length);
        }

        private static byte[] PreLoginResponse()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, MARS
            var options = new List<(byte token, byte[] data)>
            {
                (0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                (0x01, new byte[] { 0x02 }),
                (0x02, new byte[] { 0x00 }),
                (0x04, new byte[] { 0x00 })
            };
            var result = new MemoryStream();
            var offset = options.Count * 5 + 1;
            foreach (var (token, data) in options)
            {
                result.WriteByte(token);
                result.WriteByte((byte)(offset >> 8));
                result.WriteByte((byte)offset);
                result.WriteByte((byte)(data.Length >> 8));
                result.WriteByte((byte)data.Length);
                offset += data.Length;
            }
            result.WriteByte(0xFF);
            foreach (var (_, data) in options) result.Write(data, 0, data.Length);
            return result.ToArray();
        }

        private void Login(byte[] m)
        {
            string Field(int at)
            {
                var offset = BitConverter.ToUInt16(m, at);
                var length = BitConverter.ToUInt16(m, at + 2);
                return Encoding.Unicode.GetString(m, offset, length * 2);
            }

            var userName = Field(40);
            var passwordOffset = BitConverter.ToUInt16(m, 44);
            var passwordLength = BitConverter.ToUInt16(m, 46) * 2;
            var password = new byte[passwordLength];
            for (var i = 0; i < passwordLength; i++)
            {
                // LOGIN7 carries the password with its nibbles swapped and XORed with 0xA5.
                var b = m[passwordOffset + i] ^ 0xA5;
                password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            var database = Field(68);
            var integrated = (m[25] & 0x80) != 0;

            var output = new MemoryStream();
            try
            {
                // Integrated (Windows) authentication is always refused here with error 18452,
                // whereas SQL Server accepts it when the Windows account maps to a login.
                if (integrated)
                    throw new SqlError(18452, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.", 14);
                _engine.Login(_session, userName, Encoding.Unicode.GetString(password), database);
                Write(output, EnvChange(1, _session.Database, "master"));
                // The packet size the client asks for in LOGIN7 is ignored and 4096 is reported as
                // both new and old value, whereas SQL Server adopts the size the client requested,
                // within its limits.
                Write(output, EnvChange(4, PacketSize.ToString(), PacketSize.ToString()));
                Write(output, CollationChange());
                Write(output, LoginAck());
                Write(output, Done(0xFD, 0, 0));
            }
            catch (SqlError error)
            {
                Write(output, ErrorToken(error));
                Write(output, Done(0xFD, 0x02, 0));
            }
            Send(0x04, output.ToArray());
        }

        private void Batch(byte[] m)
        {
            var headersLength = BitConverter.ToInt32(m, 0);
            var text = Encoding.Unicode.GetString(m, headersLength, m.Length - headersLength);
            Send(0x04, Execute(() => _engine.ExecuteBatch(_session, text, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)), 0xFD));
        }

        private void Rpc(byte[] m)
        {
            var reader = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            var headersLength = reader.ReadInt32();
            reader.BaseStream.Position = headersLength;
            var nameLength = reader.ReadUInt16();
            string procName;
            if (nameLength == 0xFFFF)
                procName = reader.ReadUInt16() == 10 ? "sp_executesql" : "unknown";
            else
                procName = Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
            reader.ReadUInt16();
            var parameters = new List<KeyValuePair<string, object>>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                var name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                reader.ReadByte();
                parameters.Add(new KeyValuePair<string, object>(name, ReadValue(reader)));
            }

            Send(0x04, Execute(() =>
            {
                if (!procName.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    return _engine.ExecuteProcedure(_session, procName, parameters);
                var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 2; i < parameters.Count; i++) values[parameters[i].Key.TrimStart('@')] = parameters[i].Value;
                return _engine.ExecuteBatch(_session, (string)parameters[0].Value, values);
            }, 0xFE));
        }

        private static object ReadValue(BinaryReader reader)
        {
            var type = reader.ReadByte();
            switch (type)
            {
                case 0xE7:
                case 0xA7:
                {
                    var maxLength = reader.ReadUInt16();
                    reader.ReadBytes(5);
                    // The collation bytes of a varchar parameter are skipped, so it is always
                    // decoded as code page 1252, whereas SQL Server uses the code page of the sent
                    // collation.
                    var encoding = type == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1252);
                    if (maxLength == 0xFFFF)
                    {
                        var total = reader.ReadUInt64();
                        if (total == ulong.MaxValue) return null;
                        var data = new MemoryStream();
                        for (var chunk = reader.ReadInt32(); chunk > 0; chunk = reader.ReadInt32())
                            data.Write(reader.ReadBytes(chunk), 0, chunk);
                        return encoding.GetString(data.ToArray());
                    }
                    var length = reader.ReadUInt16();
                    return length == 0xFFFF ? null : encoding.GetString(reader.ReadBytes(length));
                }
                case 0x26:
                case 0x68:
                {
                    reader.ReadByte();
                    var length = reader.ReadByte();
                    switch (length)
                    {
                        case 0: return null;
                        case 1: return (long)reader.ReadByte();
                        case 2: return (long)reader.ReadInt16();
                        case 4: return (long)reader.ReadInt32();
                        default: return reader.ReadInt64();
                    }
                }
                // Only nvarchar, varchar and integer parameters are read, and any other type is
                // rejected with error 8016, whereas SQL Server accepts every TDS parameter type.
                default:
                    throw new SqlError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x{type:X2} is not supported here.");
            }
        }

        private byte[] Execute(Func<List<Result>> work, byte doneToken)
        {
            var output = new MemoryStream();
            try
            {
                foreach (var result in work())
                {
                    if (result.Database != null) Write(output, EnvChange(1, result.Database, "master"));
                    if (result.Columns != null) Write(output, Rows(result));
                    Write(output, Done(0xFD, (ushort)(0x01 | (result.RowCount >= 0 ? 0x10 : 0)), Math.Max(result.RowCount, 0)));
                }
                if (doneToken == 0xFE) Write(output, new byte[] { 0x79, 0, 0, 0, 0 });
                Write(output, Done(doneToken, 0, 0));
            }
            catch (SqlError error)
            {
                Write(output, ErrorToken(error));
                if (doneToken == 0xFE) Write(output, new byte[] { 0x79, 1, 0, 0, 0 });
                Write(output, Done(doneToken, 0x02, 0));
            }
            catch (Exception e)
            {
                Write(output, ErrorToken(new SqlError(50000, e.Message)));
                Write(output, Done(doneToken, 0x02, 0));
            }
            return output.ToArray();
        }

        private byte[] ErrorAndDone(SqlError error)
        {
            var output = new MemoryStream();
            Write(output, ErrorToken(error));
            Write(output, Done(0xFD, 0x02, 0));
            return output.ToArray();
        }

        private static void Write(Stream s, byte[] bytes) => s.Write(bytes, 0, bytes.Length);

        private static byte[] Token(byte type, Action<BinaryWriter> body)
        {
            var content = new MemoryStream();
            body(new BinaryWriter(content));
            var result = new MemoryStream();
            var w = new BinaryWriter(result);
            w.Write(type);
            w.Write((ushort)content.Length);
            w.Write(content.ToArray());
            return result.ToArray();
        }

        private static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        private static byte[] EnvChange(byte type, string newValue, string oldValue) =>
            Token(0xE3, w => { w.Write(type); BVarChar(w, newValue); BVarChar(w, oldValue); });

        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private static byte[] CollationChange() =>
            Token(0xE3, w => { w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });

        private static byte[] LoginAck() =>
            Token(0xAD, w =>
            {
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(w, "Microsoft SQL Server");
                w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });

        private static byte[] ErrorToken(SqlError error) =>
            Token(0xAA, w =>
            {
                w.Write(error.Number);
                // State is always 1, the procedure name empty and the line number 1, whereas SQL
                // Server reports the error's real state, procedure and line.
                w.Write((byte)1);
                w.Write(error.Class);
                w.Write((ushort)error.Message.Length);
                w.Write(Encoding.Unicode.GetBytes(error.Message));
                BVarChar(w, Environment.MachineName);
                BVarChar(w, "");
                w.Write(1);
            });

        private static byte[] Done(byte token, ushort status, long rowCount)
        {
            var result = new MemoryStream();
            var w = new BinaryWriter(result);
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0xC1);
            w.Write(rowCount);
            return result.ToArray();
        }

        private static byte[] Rows(Result result)
        {
            var output = new MemoryStream();
            var w = new BinaryWriter(output);
            var isInt = new bool[result.Columns.Count];
            for (var c = 0; c < isInt.Length; c++)
            {
                // Columns are typed from their values, not from a schema: a column whose non-null
                // values are all integers goes out as nullable bigint, and every other column goes
                // out as nvarchar(8000). An empty or all-null result is included. SQL Server
                // instead describes each column by its declared type.
                isInt[c] = result.Rows.Count > 0 && result.Rows.TrueForAll(r => r[c] == null || r[c] is long || r[c] is int) &&
                           result.Rows.Exists(r => r[c] != null);
            }
            w.Write((byte)0x81);
            w.Write((ushort)result.Columns.Count);
            for (var c = 0; c < isInt.Length; c++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                if (isInt[c])
                {
                    w.Write((byte)0x26);
                    w.Write((byte)8);
                }
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                BVarChar(w, result.Columns[c]);
            }
            foreach (var row in result.Rows)
            {
                w.Write((byte)0xD1);
                for (var c = 0; c < isInt.Length; c++)
                {
                    if (isInt[c])
                    {
                        if (row[c] == null) w.Write((byte)0);
                        else { w.Write((byte)8); w.Write(Convert.ToInt64(row[c])); }
                    }
                    else if (row[c] == null)
                    {
                        w.Write((ushort)0xFFFF);
                    }
                    else
                    {
                        var bytes = Encoding.Unicode.GetBytes(Convert.ToString(row[c]));
                        w.Write((ushort)bytes.Length);
                        w.Write(bytes);
                    }
                }
            }
            return output.ToArray();
        }
    }
}
