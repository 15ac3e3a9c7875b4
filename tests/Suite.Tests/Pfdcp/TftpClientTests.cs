/*
 * Tests TftpClient.Put against LoopbackTftpServer, a minimal server run on a background thread.
 * The server takes one write request on its listening port and answers from a second socket on a
 * port of its own. It either acks and stores the data blocks or refuses the request with an error
 * packet. The tests check the stored bytes, the file name, the progress reports and the exception
 * raised on refusal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LORVINOR.FT.Communication.Tftp;
using Xunit;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// Firmware transfer to a device's TFTP server; the test plays the server on 127.0.0.1.
    /// </summary>
    public class TftpClientTests
    {
        /// <summary>
        /// TFTP server on a free loopback port that takes one write request and answers from a
        /// transfer port of its own, or refuses it with an error packet.
        /// </summary>
        private sealed class LoopbackTftpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free loopback port, which Port reads back for the
            /// client.
            /// </summary>
            private readonly UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            private readonly Thread thread;
            public readonly MemoryStream Received = new MemoryStream();
            public string FileName;

            public LoopbackTftpServer(bool refuse)
            {
                thread = new Thread(() =>
                {
                    IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = listener.Receive(ref client);
                    // The file name runs from offset 2, after the two-byte opcode, to the first
                    // zero byte after it.
                    FileName = Encoding.ASCII.GetString(request, 2, Array.IndexOf(request, (byte)0, 2) - 2);
                    // Replies come from this new socket, so the transfer only works if the client
                    // switches to the port that answered.
                    using (UdpClient transfer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    {
                        if (refuse)
                        {
                            // A TFTP error packet, opcode 5, carrying the text deny, which the
                            // refusal test looks for in the exception.
                            byte[] error = { 0, 5, 0, 2, (byte)'d', (byte)'e', (byte)'n', (byte)'y', 0 };
                            transfer.Send(error, error.Length, client);
                            return;
                        }
                        ushort expected = 1;
                        // The ack of block 0 accepts the write request; data blocks are numbered
                        // from 1.
                        Ack(transfer, client, 0);
                        while (true)
                        {
                            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                            byte[] data = transfer.Receive(ref from);
                            // The block number is the big-endian 16-bit value in bytes 2 and 3.
                            ushort block = (ushort)((data[2] << 8) | data[3]);
                            // Only the expected block is stored, so a repeated block is acked
                            // again but not appended twice.
                            if (block == expected)
                            {
                                Received.Write(data, 4, data.Length - 4);
                                expected++;
                            }
                            Ack(transfer, client, block);
                            // A payload shorter than BlockSize ends the transfer; after two full
                            // blocks, the empty third block ends it.
                            if (data.Length - 4 < TftpClient.BlockSize)
                                return;
                        }
                    }
                });
                // A background thread, so a server still waiting for a packet does not keep the
                // test process alive.
                thread.IsBackground = true;
                thread.Start();
            }

            public int Port { get { return ((IPEndPoint)listener.Client.LocalEndPoint).Port; } }

            private static void Ack(UdpClient socket, IPEndPoint to, ushort block)
            {
                byte[] ack = { 0, 4, (byte)(block >> 8), (byte)block };
                socket.Send(ack, ack.Length, to);
            }

            public void Dispose()
            {
                // Waits up to 5 s for the server thread before closing the listening socket.
                thread.Join(5000);
                listener.Close();
            }
        }

        [Fact]
        public void FirmwareImageIsWrittenBlockByBlock()
        {
            // two full blocks: the end of the file is marked by an empty third block
            byte[] image = new byte[2 * TftpClient.BlockSize];
            // Fixed seed, so every run sends the same bytes.
            new Random(7).NextBytes(image);
            List<string> progress = new List<string>();

            using (LoopbackTftpServer server = new LoopbackTftpServer(false))
            {
                TftpClient client = new TftpClient("127.0.0.1", server.Port);
                client.ReceiveTimeoutMs = 2000;
                client.ProgressEvent += (block, total) => progress.Add(block + "/" + total);
                client.Put("firmware", image, () => false);
                // Disposing joins the server thread, so Received and FileName are complete before
                // they are read; the using block disposes the server again at its end.
                server.Dispose();

                Assert.Equal("firmware", server.FileName);
                Assert.Equal(image, server.Received.ToArray());
            }
            // Three blocks, the empty closing block included, each reported as block/total.
            Assert.Equal(new[] { "1/3", "2/3", "3/3" }, progress);
        }

        [Fact]
        public void RefusedTransferRaisesTheDevicesError()
        {
            using (LoopbackTftpServer server = new LoopbackTftpServer(true))
            {
                TftpClient client = new TftpClient("127.0.0.1", server.Port);
                client.ReceiveTimeoutMs = 2000;
                // The exception's message carries the error text the server sent.
                IOException error = Assert.Throws<IOException>(() => client.Put("firmware", new byte[10], () => false));
                Assert.Contains("deny", error.Message);
            }
        }
    }
}
