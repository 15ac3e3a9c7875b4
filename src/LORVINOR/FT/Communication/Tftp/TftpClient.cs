using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace LORVINOR.FT.Communication.Tftp
{
	/// <summary>
	/// TFTP client (RFC 1350, octet mode) that writes a file to a device: write request to the
	/// server port, then 512-byte data blocks, each acknowledged by the device from its transfer
	/// port; a block shorter than 512 bytes ends the transfer.
	/// </summary>
	public class TftpClient
	{
		public const int DefaultPort = 69;
		public const int BlockSize = 512;

		private const ushort OpWriteRequest = 2;
		private const ushort OpData = 3;
		private const ushort OpAck = 4;
		private const ushort OpError = 5;

		/// <summary>
		/// Sends per block before the transfer is given up.
		/// </summary>
		private const int MaxSends = 5;

		public delegate void ProgressHandler(int currentBlockNo, int totalBlockCount);

		/// <summary>
		/// Asked before each block; true cancels the transfer.
		/// </summary>
		public delegate bool CancelHandler();

		/// <summary>
		/// Reported after each acknowledged block.
		/// </summary>
		public event ProgressHandler ProgressEvent;

		private readonly string host;
		private readonly int port;

		public TftpClient(string host, int port = DefaultPort)
		{
			this.host = host;
			this.port = port;
			this.ReceiveTimeoutMs = 5000;
		}

		/// <summary>
		/// How long to wait for each acknowledgement before the block is sent again.
		/// </summary>
		public int ReceiveTimeoutMs { get; set; }

		/// <summary>
		/// On cancel, end the transfer with an empty data block (the device sees a short, invalid
		/// file) instead of an error packet.
		/// </summary>
		public bool SendEmptyDataPacketOnCancel { get; set; }

		/// <summary>
		/// Writes data as remoteFilename. Returns when the last block is acknowledged or the
		/// transfer was canceled; throws TimeoutException when the device stops answering and
		/// IOException when it answers with an error packet.
		/// </summary>
		public void Put(string remoteFilename, byte[] data, CancelHandler cancel)
		{
			IPAddress address;
			if (!IPAddress.TryParse(this.host, out address))
			{
				address = Dns.GetHostAddresses(this.host)[0];
			}
			int totalBlockCount = data.Length / BlockSize + 1;

			using (UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
			{
				socket.Client.ReceiveTimeout = this.ReceiveTimeoutMs;

				MemoryStream request = new MemoryStream();
				WriteUInt16(request, OpWriteRequest);
				WriteString(request, remoteFilename);
				WriteString(request, "octet");
				IPEndPoint serverEndPoint = new IPEndPoint(address, this.port);
				// The device answers the request from its transfer port; the data goes there.
				IPEndPoint transferEndPoint = Exchange(socket, request.ToArray(), serverEndPoint, null, 0);

				for (int block = 1; block <= totalBlockCount; block++)
				{
					ushort blockNo = (ushort)block;
					if (cancel != null && cancel())
					{
						MemoryStream abort = new MemoryStream();
						if (this.SendEmptyDataPacketOnCancel)
						{
							WriteUInt16(abort, OpData);
							WriteUInt16(abort, blockNo);
						}
						else
						{
							WriteUInt16(abort, OpError);
							WriteUInt16(abort, 0);
							WriteString(abort, "Transfer canceled");
						}
						byte[] abortPacket = abort.ToArray();
						socket.Send(abortPacket, abortPacket.Length, transferEndPoint);
						return;
					}

					int offset = (block - 1) * BlockSize;
					int length = Math.Min(BlockSize, data.Length - offset);
					byte[] packet = new byte[4 + length];
					packet[0] = 0;
					packet[1] = (byte)OpData;
					packet[2] = (byte)(blockNo >> 8);
					packet[3] = (byte)blockNo;
					Array.Copy(data, offset, packet, 4, length);
					Exchange(socket, packet, transferEndPoint, transferEndPoint, blockNo);

					if (ProgressEvent != null)
					{
						ProgressEvent(block, totalBlockCount);
					}
				}
			}
		}

		/// <summary>
		/// Sends the packet until the acknowledgement of blockNo arrives (from expectedFrom, or,
		/// for the write request, from any port of the server) and returns its sender.
		/// </summary>
		private IPEndPoint Exchange(UdpClient socket, byte[] packet, IPEndPoint to, IPEndPoint expectedFrom, ushort blockNo)
		{
			for (int send = 0; send < MaxSends; send++)
			{
				socket.Send(packet, packet.Length, to);
				DateTime deadline = DateTime.UtcNow.AddMilliseconds(this.ReceiveTimeoutMs);
				while (DateTime.UtcNow < deadline)
				{
					IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
					byte[] answer;
					try
					{
						answer = socket.Receive(ref from);
					}
					catch (SocketException ex)
					{
						if (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock)
						{
							break;
						}
						throw;
					}
					if (answer.Length < 4 || !from.Address.Equals(to.Address) || (expectedFrom != null && from.Port != expectedFrom.Port))
					{
						continue;
					}
					ushort opcode = (ushort)((answer[0] << 8) | answer[1]);
					ushort number = (ushort)((answer[2] << 8) | answer[3]);
					if (opcode == OpError)
					{
						string message = Encoding.ASCII.GetString(answer, 4, answer.Length - 4).TrimEnd('\0');
						throw new IOException(string.Format("TFTP error {0}: {1}", number, message));
					}
					if (opcode == OpAck && number == blockNo)
					{
						return from;
					}
					// an acknowledgement of an earlier block (duplicate) is ignored
				}
			}
			throw new TimeoutException(string.Format("TFTP: no acknowledgement of block {0} from {1}.", blockNo, to));
		}

		private static void WriteUInt16(MemoryStream stream, ushort value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		private static void WriteString(MemoryStream stream, string value)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(value);
			stream.Write(bytes, 0, bytes.Length);
			stream.WriteByte(0);
		}
	}
}
