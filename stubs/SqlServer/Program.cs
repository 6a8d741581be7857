// Stand-in for SQL Server, which this machine lacks: a plain TDS 7.4 listener on loopback for
// Mono's SqlClient. It answers PRELOGIN without encryption, checks the LOGIN7 login and password
// against its command line (a wrong one is refused with error 18456), and acknowledges each SQL
// batch after appending it to its log file. It runs no T-SQL.
//
//     mono SqlServer.exe PORT LOGIN PASSWORD LOGFILE
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public class Program
    {
        const byte PacketSqlBatch = 0x01;
        const byte PacketReply = 0x04;
        const byte PacketLogin7 = 0x10;
        const byte PacketPrelogin = 0x12;

        private readonly string login;
        private readonly string password;
        private readonly string logFile;
        private readonly object logLock = new object();

        public Program(string login, string password, string logFile)
        {
            this.login = login;
            this.password = password;
            this.logFile = logFile;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: SqlServer.exe PORT LOGIN PASSWORD LOGFILE");
                Environment.Exit(2);
            }
            TcpListener listener = new Program(args[1], args[2], args[3]).Listen(int.Parse(args[0]));
            Console.WriteLine("SQL stand-in listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on 127.0.0.1 (port 0 takes a free one) and serves each client on its own thread.
        /// </summary>
        public TcpListener Listen(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread acceptThread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Thread clientThread = new Thread(() => Serve(client));
                    clientThread.IsBackground = true;
                    clientThread.Start();
                }
            });
            acceptThread.IsBackground = true;
            acceptThread.Start();
            return listener;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while (ReadMessage(stream, out type, out message))
                    {
                        if (type == PacketPrelogin)
                        {
                            WritePacket(stream, PreloginReply());
                        }
                        else if (type == PacketLogin7)
                        {
                            string user = ReadLoginString(message, 40, false);
                            string pass = ReadLoginString(message, 44, true);
                            // Only the login name and password are checked. The database and other
                            // LOGIN7 fields are ignored, where SQL Server would refuse a database
                            // it does not have.
                            if (user != login || pass != password)
                            {
                                WritePacket(stream, Concat(ErrorToken(18456, 14, "Login failed for user '" + user + "'."), DoneToken(0x0002)));
                                return;
                            }
                            // The packet size sent back is always 4096 and the acknowledged TDS
                            // version always 7.4, whatever the client asked for. SQL Server
                            // negotiates both.
                            WritePacket(stream, Concat(EnvChange(1, "master"), CollationChange(), EnvChange(4, "4096"), LoginAck(), DoneToken(0x0000)));
                        }
                        else if (type == PacketSqlBatch)
                        {
                            // ALL_HEADERS comes first; its first DWORD is its own length.
                            int headersLength = BitConverter.ToInt32(message, 0);
                            string batch = Encoding.Unicode.GetString(message, headersLength, message.Length - headersLength);
                            try
                            {
                                lock (logLock)
                                {
                                    File.AppendAllText(logFile, batch + Environment.NewLine + "GO" + Environment.NewLine);
                                }
                                // Every batch gets a bare DONE with no rows or row count. SQL
                                // Server would run it and return its results.
                                WritePacket(stream, DoneToken(0x0000));
                            }
                            catch (Exception ex)
                            {
                                // A batch that cannot be logged becomes error 50000 with severity
                                // 16. The connection stays open for the next batch.
                                WritePacket(stream, Concat(ErrorToken(50000, 16, "Batch not recorded: " + ex.Message), DoneToken(0x0002)));
                            }
                        }
                        else
                        {
                            // Any other packet type, such as RPC or attention, closes the
                            // connection. SQL Server would serve them.
                            return;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Reads the packets of one message up to the one marked end of message.
        /// </summary>
        private static bool ReadMessage(Stream stream, out byte type, out byte[] message)
        {
            MemoryStream payload = new MemoryStream();
            type = 0;
            message = null;
            while (true)
            {
                byte[] header = new byte[8];
                if (!ReadFully(stream, header, 8))
                    return false;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadFully(stream, body, body.Length))
                    return false;
                payload.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    break;
            }
            message = payload.ToArray();
            return true;
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        private static void WritePacket(Stream stream, byte[] payload)
        {
            int length = payload.Length + 8;
            byte[] packet = new byte[length];
            packet[0] = PacketReply;
            packet[1] = 0x01;
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[6] = 1;
            Buffer.BlockCopy(payload, 0, packet, 8, payload.Length);
            stream.Write(packet, 0, length);
            stream.Flush();
        }

        /// <summary>
        /// LOGIN7 keeps each string as an offset and a length in characters at a fixed place; the
        /// password's bytes are XORed with 0xA5 after their nibbles were swapped.
        /// </summary>
        private static string ReadLoginString(byte[] login7, int place, bool obfuscated)
        {
            int offset = BitConverter.ToUInt16(login7, place);
            int length = BitConverter.ToUInt16(login7, place + 2) * 2;
            byte[] text = new byte[length];
            Buffer.BlockCopy(login7, offset, text, 0, length);
            if (obfuscated)
            {
                for (int i = 0; i < length; i++)
                {
                    int b = text[i] ^ 0xA5;
                    text[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(text);
        }

        /// <summary>
        /// PRELOGIN options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS.
        /// </summary>
        private static byte[] PreloginReply()
        {
            byte[][] values =
            {
                new byte[] { 16, 0, 0, 0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 }
            };
            MemoryStream options = new MemoryStream();
            MemoryStream data = new MemoryStream();
            int dataStart = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                int offset = dataStart + (int)data.Length;
                options.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length }, 0, 5);
                data.Write(values[i], 0, values[i].Length);
            }
            options.WriteByte(0xFF);
            return Concat(options.ToArray(), data.ToArray());
        }

        private static byte[] LoginAck()
        {
            MemoryStream body = new MemoryStream();
            body.WriteByte(1);
            body.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            WriteBVarChar(body, "SQL stand-in");
            body.Write(new byte[] { 16, 0, 0, 0 }, 0, 4);
            return Token(0xAD, body.ToArray());
        }

        private static byte[] EnvChange(byte type, string value)
        {
            MemoryStream body = new MemoryStream();
            body.WriteByte(type);
            WriteBVarChar(body, value);
            WriteBVarChar(body, "");
            return Token(0xE3, body.ToArray());
        }

        /// <summary>
        /// The default collation, Latin1_General CI AS (LCID 0x0409, sort id 52).
        /// </summary>
        private static byte[] CollationChange()
        {
            return Token(0xE3, new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
        }

        private static byte[] ErrorToken(int number, byte severity, string text)
        {
            MemoryStream body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number), 0, 4);
            body.WriteByte(1);
            body.WriteByte(severity);
            body.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
            byte[] chars = Encoding.Unicode.GetBytes(text);
            body.Write(chars, 0, chars.Length);
            WriteBVarChar(body, "SQL stand-in");
            WriteBVarChar(body, "");
            body.Write(BitConverter.GetBytes(1), 0, 4);
            return Token(0xAA, body.ToArray());
        }

        private static byte[] DoneToken(ushort status)
        {
            byte[] done = new byte[13];
            done[0] = 0xFD;
            done[1] = (byte)status;
            done[2] = (byte)(status >> 8);
            return done;
        }

        private static byte[] Token(byte type, byte[] body)
        {
            return Concat(new byte[] { type }, BitConverter.GetBytes((ushort)body.Length), body);
        }

        private static void WriteBVarChar(Stream stream, string value)
        {
            stream.WriteByte((byte)value.Length);
            byte[] chars = Encoding.Unicode.GetBytes(value);
            stream.Write(chars, 0, chars.Length);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            MemoryStream all = new MemoryStream();
            foreach (byte[] part in parts)
                all.Write(part, 0, part.Length);
            return all.ToArray();
        }
    }
}
