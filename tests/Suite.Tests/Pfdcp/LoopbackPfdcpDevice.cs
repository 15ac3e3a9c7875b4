using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LORVINOR.FT.Communication.Pfdcp;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// A PFDCP device on port 25062 of a loopback address for the tests. By default it answers a
    /// read with the values it holds for the asked keys and a write by taking the values; Answer
    /// replaces that.
    /// </summary>
    internal sealed class LoopbackPfdcpDevice : IDisposable
    {
        /// <summary>
        /// 127.x.y.z from this process's id, one loopback address a test run. Mono binds UDP
        /// sockets with SO_REUSEADDR, so a second test run on the machine could bind
        /// 127.0.0.1:25062 as well, and the kernel hands each datagram to the socket bound last:
        /// the runs would answer each other's requests.
        /// </summary>
        public static readonly FtIPAddress Address = AddressOf(Process.GetCurrentProcess().Id);

        private static FtIPAddress AddressOf(int processId)
        {
            return new FtIPAddress(new byte[] { 127, (byte)(processId >> 16), (byte)(processId >> 8), (byte)processId });
        }

        private readonly UdpClient socket = new UdpClient(new IPEndPoint(Address.DotNetIpAddress, PfdcpClient.PfdcpPort));
        private readonly Thread thread;
        public readonly Dictionary<string, PfdcpVariable> Values = new Dictionary<string, PfdcpVariable>();
        public readonly List<PfdcpFrame> Requests = new List<PfdcpFrame>();
        public Func<PfdcpFrame, PfdcpFrame[]> Answer;

        public LoopbackPfdcpDevice()
        {
            Answer = Respond;
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Set(PfdcpVariable value)
        {
            lock (Values)
            {
                Values[value.Key] = value;
            }
        }

        public PfdcpVariable Get(string key)
        {
            lock (Values)
            {
                PfdcpVariable value;
                return Values.TryGetValue(key, out value) ? value : null;
            }
        }

        private PfdcpFrame[] Respond(PfdcpFrame request)
        {
            if (request.Header.PacketType != (uint)PfdcpPacketType.Request)
                return new PfdcpFrame[0];
            PfdcpFrame reply = new PfdcpFrame();
            reply.Header.PacketType = (uint)PfdcpPacketType.Response;
            reply.Header.RequestId = request.Header.RequestId;
            foreach (PfdcpVariable variable in request.Variables)
            {
                PfdcpVarGetConfigurationKeys read = variable as PfdcpVarGetConfigurationKeys;
                if (read == null)
                {
                    Set(variable);
                    continue;
                }
                foreach (string key in read.Keys)
                {
                    PfdcpVariable value = Get(key);
                    if (value != null)
                        reply.Variables.Add(value);
                }
            }
            return new[] { reply };
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    PfdcpFrame request = new PfdcpFrame(socket.Receive(ref from));
                    lock (Requests)
                    {
                        Requests.Add(request);
                    }
                    foreach (PfdcpFrame reply in Answer(request))
                    {
                        MemoryStream stream = new MemoryStream();
                        reply.Serialize(new PfdcpWriter(stream));
                        byte[] bytes = stream.ToArray();
                        socket.Send(bytes, bytes.Length, from);
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            socket.Close();
            thread.Join(1000);
        }
    }
}
