// Stand-in for SQL Server (not available here): answers the TDS pre-login (no encryption) and
// the login of a SqlClient on 127.0.0.1, accepting one user name and password and refusing
// others with SQL Server's login-failed error. It runs no queries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsLoginServer : IDisposable
    {
        private const byte PreLoginPacket = 0x12;
        private const byte Login7Packet = 0x10;
        private const byte ResponsePacket = 0x04;
        private const int LoginFailedNumber = 18456;

        private readonly TcpListener listener;
        private readonly string userName;
        private readonly string password;

        public TdsLoginServer(int port, string userName, string password)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.userName = userName;
            this.password = password;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Listen()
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
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] payload;
                    while (ReadPacket(stream, out type, out payload))
                    {
                        // Only pre-login and login messages are answered; any other message, such
                        // as a query batch, is read and dropped with no reply, unlike SQL Server,
                        // which would run it and answer.
                        if (type == PreLoginPacket)
                        {
                            WritePacket(stream, PreLoginAnswer());
                        }
                        else if (type == Login7Packet)
                        {
                            bool accepted = CheckLogin(payload);
                            WritePacket(stream, accepted ? LoginAck() : LoginFailed(ReadLoginString(payload, 40)));
                            if (!accepted)
                            {
                                return;
                            }
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Reads one whole message (one or more packets up to the end-of-message status).
        /// </summary>
        private static bool ReadPacket(Stream stream, out byte type, out byte[] payload)
        {
            type = 0;
            var message = new MemoryStream();
            byte status;
            do
            {
                byte[] header = ReadExactly(stream, 8);
                if (header == null)
                {
                    payload = null;
                    return false;
                }
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(stream, length - 8);
                message.Write(body, 0, body.Length);
            }
            while ((status & 0x01) == 0);
            payload = message.ToArray();
            return true;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }

        private static void WritePacket(Stream stream, byte[] payload)
        {
            int length = payload.Length + 8;
            byte[] header = { ResponsePacket, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 };
            stream.Write(header, 0, header.Length);
            stream.Write(payload, 0, payload.Length);
            stream.Flush();
        }

        /// <summary>
        /// Pre-login options: version, encryption not supported, instance OK, no thread id, no MARS.
        /// </summary>
        private static byte[] PreLoginAnswer()
        {
            byte[][] options =
            {
                new byte[] { 15, 0, 0x07, 0xD0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 }
            };
            var answer = new List<byte>();
            int offset = options.Length * 5 + 1;
            for (int token = 0; token < options.Length; token++)
            {
                answer.AddRange(new[] { (byte)token, (byte)(offset >> 8), (byte)offset, (byte)(options[token].Length >> 8), (byte)options[token].Length });
                offset += options[token].Length;
            }
            answer.Add(0xFF);
            foreach (byte[] option in options)
            {
                answer.AddRange(option);
            }
            return answer.ToArray();
        }

        /// <summary>
        /// The user name is at offset 40 of the LOGIN7 record, the password (obfuscated) at 44.
        /// </summary>
        private bool CheckLogin(byte[] login)
        {
            byte[] obfuscated = ReadLoginBytes(login, 44);
            byte[] clear = new byte[obfuscated.Length];
            for (int i = 0; i < obfuscated.Length; i++)
            {
                int b = obfuscated[i] ^ 0xA5;
                clear[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            return ReadLoginString(login, 40) == userName && Encoding.Unicode.GetString(clear) == password;
        }

        private static string ReadLoginString(byte[] login, int position)
        {
            return Encoding.Unicode.GetString(ReadLoginBytes(login, position));
        }

        private static byte[] ReadLoginBytes(byte[] login, int position)
        {
            int offset = login[position] | (login[position + 1] << 8);
            int characters = login[position + 2] | (login[position + 3] << 8);
            byte[] value = new byte[characters * 2];
            Array.Copy(login, offset, value, 0, value.Length);
            return value;
        }

        private static byte[] LoginAck()
        {
            var answer = new List<byte>();
            answer.AddRange(EnvChange(1, "master", "master"));
            answer.AddRange(EnvChange(4, "4096", "4096"));
            // Collation change: Latin1_General_CI_AS.
            answer.AddRange(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
            var ack = new List<byte> { 0x01, 0x74, 0x00, 0x00, 0x04 };
            ack.AddRange(BVarChar("Microsoft SQL Server"));
            ack.AddRange(new byte[] { 15, 0, 0x07, 0xD0 });
            answer.Add(0xAD);
            answer.AddRange(UShort(ack.Count));
            answer.AddRange(ack);
            answer.AddRange(Done(0x0000));
            return answer.ToArray();
        }

        private static byte[] LoginFailed(string user)
        {
            var error = new List<byte>();
            error.AddRange(BitConverter.GetBytes(LoginFailedNumber));
            error.Add(1);
            error.Add(14);
            string message = "Login failed for user '" + user + "'.";
            error.AddRange(UShort(message.Length));
            error.AddRange(Encoding.Unicode.GetBytes(message));
            error.AddRange(BVarChar(string.Empty));
            error.AddRange(BVarChar(string.Empty));
            error.AddRange(BitConverter.GetBytes(1));
            var answer = new List<byte> { 0xAA };
            answer.AddRange(UShort(error.Count));
            answer.AddRange(error);
            answer.AddRange(Done(0x0002));
            return answer.ToArray();
        }

        private static byte[] EnvChange(byte type, string newValue, string oldValue)
        {
            var change = new List<byte> { type };
            change.AddRange(BVarChar(newValue));
            change.AddRange(BVarChar(oldValue));
            var token = new List<byte> { 0xE3 };
            token.AddRange(UShort(change.Count));
            token.AddRange(change);
            return token.ToArray();
        }

        private static byte[] Done(ushort status)
        {
            var done = new List<byte> { 0xFD };
            done.AddRange(UShort(status));
            done.AddRange(UShort(0));
            done.AddRange(new byte[8]);
            return done.ToArray();
        }

        private static byte[] BVarChar(string value)
        {
            var bytes = new List<byte> { (byte)value.Length };
            bytes.AddRange(Encoding.Unicode.GetBytes(value));
            return bytes.ToArray();
        }

        private static byte[] UShort(int value)
        {
            return new[] { (byte)value, (byte)(value >> 8) };
        }
    }
}
