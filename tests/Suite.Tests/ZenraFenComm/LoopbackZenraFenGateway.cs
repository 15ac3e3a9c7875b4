using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// A gateway on 127.0.0.1:25063 (the port the DGW comm server calls) that answers the Hessian
    /// calls of IZenraFenServer: Read gives the status byte, then the object's bytes; Identify the
    /// status, 32 bytes vendor and 32 bytes device name. Status is 0 unless Status is set.
    /// </summary>
    internal sealed class LoopbackZenraFenGateway : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 25063);
        private readonly Thread _thread;

        public byte Status;
        public int Reads;

        public LoopbackZenraFenGateway()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>
        /// The bytes of object (index, subindex).
        /// </summary>
        public static byte[] Object(uint index, uint subIndex)
        {
            return new byte[] { (byte)index, (byte)(index >> 8), (byte)subIndex, 0x5A };
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        try
                        {
                            while (true)
                                Answer(stream);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Answer(Stream stream)
        {
            Expect(stream, 'c');
            ReadByte(stream);
            ReadByte(stream);
            Expect(stream, 'm');
            string method = Encoding.UTF8.GetString(ReadBytes(stream, ReadLength(stream)));
            uint[] ints = new uint[2];
            int count = 0;
            for (int tag = ReadByte(stream); tag != 'z'; tag = ReadByte(stream))
            {
                if (tag == 'I')
                    ints[count++] = (uint)ReadInt32(stream);
                else if (tag == 'B')
                    ReadBytes(stream, ReadLength(stream));
                else
                    throw new IOException("unexpected argument " + (char)tag);
            }
            MemoryStream reply = new MemoryStream();
            reply.WriteByte((byte)'r');
            reply.WriteByte(1);
            reply.WriteByte(0);
            if (method == "Read")
            {
                Interlocked.Increment(ref Reads);
                byte[] data = Object(ints[0], ints[1]);
                WriteBytes(reply, Status, data);
            }
            else if (method == "Identify")
            {
                byte[] names = new byte[64];
                Encoding.UTF8.GetBytes("Vendor").CopyTo(names, 0);
                Encoding.UTF8.GetBytes("HD2-GT-2AD.FF.IO").CopyTo(names, 32);
                WriteBytes(reply, Status, names);
            }
            else
            {
                reply.WriteByte((byte)'I');
                reply.Write(new byte[] { 0, 0, 0, Status }, 0, 4);
            }
            reply.WriteByte((byte)'z');
            stream.Write(reply.ToArray(), 0, (int)reply.Length);
        }

        private static void WriteBytes(Stream stream, byte status, byte[] data)
        {
            stream.WriteByte((byte)'B');
            int length = data.Length + 1;
            stream.WriteByte((byte)(length >> 8));
            stream.WriteByte((byte)length);
            stream.WriteByte(status);
            stream.Write(data, 0, data.Length);
        }

        private static void Expect(Stream stream, char tag)
        {
            if (ReadByte(stream) != tag)
                throw new IOException("Hessian call expected");
        }

        private static int ReadLength(Stream stream)
        {
            return (ReadByte(stream) << 8) | ReadByte(stream);
        }

        private static int ReadInt32(Stream stream)
        {
            return (ReadByte(stream) << 24) | (ReadByte(stream) << 16) | (ReadByte(stream) << 8) | ReadByte(stream);
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
                bytes[i] = (byte)ReadByte(stream);
            return bytes;
        }

        private static int ReadByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new IOException("closed");
            return b;
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
