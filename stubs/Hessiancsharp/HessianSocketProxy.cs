// Stand-in for the Hessian client library the suite ships under ALVATEC.Tools.Hessiancsharp
// (not served by a package registry): one service proxy. A call is written as a Hessian 1.0
// call ('c' 1 0, 'm' method, arguments, 'z') and the reply ('r' 1 0 value 'z', or a fault
// 'f' ... 'z') is read back from the same connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;

namespace ALVATEC.Tools.Hessiancsharp.Client
{
	/// <summary>
	/// Turns each call on the interface proxy into a Hessian 1.0 call, sends it over one TcpClient
	/// that is opened on first use and kept, and hands the decoded reply back, or rethrows the
	/// error through the returned message. Calls on one proxy wait for each other on callLock,
	/// which Close takes too. After a socket or IO failure the connection is dropped and the call
	/// is sent again, up to Retries more times. A fault reply throws CHessianException but keeps
	/// the connection. The reply value is converted to the method's return type, and uint gets its
	/// own path.
	/// </summary>
	internal class HessianSocketProxy : RealProxy
	{
		private readonly string host;
		private readonly int port;
		private readonly object callLock = new object();
		private TcpClient connection;

		public HessianSocketProxy(Type type, string host, int port)
			: base(type)
		{
			this.host = host;
			this.port = port;
			this.ReceiveTimeoutMs = 10000;
			this.Retries = 0;
		}

		public int ReceiveTimeoutMs { get; set; }

		public int Retries { get; set; }

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo method = (MethodInfo)call.MethodBase;
			try
			{
				byte[] request = WriteCall(method.Name, call.Args);
				object result;
				lock (this.callLock)
				{
					result = Call(request, method.ReturnType);
				}
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
			catch (Exception ex)
			{
				return new ReturnMessage(ex, call);
			}
		}

		public void Close()
		{
			lock (this.callLock)
			{
				if (this.connection != null)
				{
					this.connection.Close();
					this.connection = null;
				}
			}
		}

		private object Call(byte[] request, Type returnType)
		{
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					if (this.connection == null)
					{
						this.connection = new TcpClient();
						this.connection.Connect(this.host, this.port);
					}
					this.connection.ReceiveTimeout = this.ReceiveTimeoutMs;
					NetworkStream stream = this.connection.GetStream();
					stream.Write(request, 0, request.Length);
					return ReadReply(stream, returnType);
				}
				catch (Exception ex)
				{
					// a broken connection is not used again; a fault reply leaves it usable
					if (!(ex is CHessianException))
					{
						if (this.connection != null)
						{
							this.connection.Close();
							this.connection = null;
						}
						if (attempt < this.Retries && (ex is IOException || ex is SocketException))
						{
							continue;
						}
					}
					throw;
				}
			}
		}

		private static byte[] WriteCall(string method, object[] args)
		{
			MemoryStream stream = new MemoryStream();
			stream.WriteByte((byte)'c');
			stream.WriteByte(1);
			stream.WriteByte(0);
			stream.WriteByte((byte)'m');
			byte[] name = Encoding.UTF8.GetBytes(method);
			WriteLength(stream, name.Length);
			stream.Write(name, 0, name.Length);
			foreach (object arg in args)
			{
				WriteValue(stream, arg);
			}
			stream.WriteByte((byte)'z');
			return stream.ToArray();
		}

		private static void WriteValue(Stream stream, object value)
		{
			if (value == null)
			{
				stream.WriteByte((byte)'N');
			}
			else if (value is bool)
			{
				stream.WriteByte((byte)((bool)value ? 'T' : 'F'));
			}
			else if (value is uint || value is int || value is byte || value is ushort || value is short)
			{
				stream.WriteByte((byte)'I');
				WriteInt32(stream, unchecked((int)Convert.ToInt64(value)));
			}
			else if (value is long || value is ulong)
			{
				stream.WriteByte((byte)'L');
				long v = value is ulong ? unchecked((long)(ulong)value) : (long)value;
				WriteInt32(stream, (int)(v >> 32));
				WriteInt32(stream, (int)v);
			}
			else if (value is string)
			{
				string s = (string)value;
				stream.WriteByte((byte)'S');
				WriteLength(stream, s.Length);
				byte[] bytes = Encoding.UTF8.GetBytes(s);
				stream.Write(bytes, 0, bytes.Length);
			}
			else if (value is byte[])
			{
				byte[] bytes = (byte[])value;
				stream.WriteByte((byte)'B');
				WriteLength(stream, bytes.Length);
				stream.Write(bytes, 0, bytes.Length);
			}
			else
			{
				throw new NotSupportedException("Hessian argument of type " + value.GetType() + " is not supported.");
			}
		}

		private static object ReadReply(Stream stream, Type returnType)
		{
			if (ReadByte(stream) != 'r')
			{
				throw new CHessianException("Hessian reply expected.");
			}
			ReadByte(stream);
			ReadByte(stream);
			int tag = ReadByte(stream);
			if (tag == 'f')
			{
				Dictionary<string, object> fault = new Dictionary<string, object>();
				for (tag = ReadByte(stream); tag != 'z'; tag = ReadByte(stream))
				{
					string key = Convert.ToString(ReadValue(stream, tag));
					fault[key] = ReadValue(stream, ReadByte(stream));
				}
				object code, message;
				fault.TryGetValue("code", out code);
				fault.TryGetValue("message", out message);
				throw new CHessianException(string.Format("Hessian fault {0}: {1}", code, message));
			}
			object value = ReadValue(stream, tag);
			if (ReadByte(stream) != 'z')
			{
				throw new CHessianException("Hessian reply does not end with 'z'.");
			}
			if (returnType == typeof(void) || value == null)
			{
				return null;
			}
			if (returnType == typeof(uint))
			{
				return unchecked((uint)Convert.ToInt64(value));
			}
			if (returnType.IsPrimitive)
			{
				return Convert.ChangeType(value, returnType);
			}
			return value;
		}

		private static object ReadValue(Stream stream, int tag)
		{
			switch (tag)
			{
				case 'N':
					return null;
				case 'T':
					return true;
				case 'F':
					return false;
				case 'I':
					return ReadInt32(stream);
				case 'L':
					return ((long)ReadInt32(stream) << 32) | (uint)ReadInt32(stream);
				case 'S':
				case 's':
					{
						StringBuilder text = new StringBuilder();
						for (bool last = tag == 'S'; ; last = tag == 'S')
						{
							int length = ReadLength(stream);
							text.Append(ReadUtf8Chars(stream, length));
							if (last)
							{
								return text.ToString();
							}
							tag = ReadByte(stream);
						}
					}
				case 'B':
				case 'b':
					{
						MemoryStream bytes = new MemoryStream();
						for (bool last = tag == 'B'; ; last = tag == 'B')
						{
							byte[] chunk = ReadBytes(stream, ReadLength(stream));
							bytes.Write(chunk, 0, chunk.Length);
							if (last)
							{
								return bytes.ToArray();
							}
							tag = ReadByte(stream);
						}
					}
				// Hessian 1.0 also defines doubles, dates, lists, maps and references. This stub
				// reads none of them and throws here. Likewise, WriteValue rejects any argument
				// type it does not list.
				default:
					throw new CHessianException(string.Format("Hessian value tag '{0}' is not supported.", (char)tag));
			}
		}

		private static string ReadUtf8Chars(Stream stream, int chars)
		{
			// the length counts characters; read UTF-8 sequences one character at a time
			StringBuilder text = new StringBuilder(chars);
			for (int i = 0; i < chars; i++)
			{
				int b = ReadByte(stream);
				int extra = b < 0x80 ? 0 : b < 0xE0 ? 1 : b < 0xF0 ? 2 : 3;
				byte[] sequence = new byte[extra + 1];
				sequence[0] = (byte)b;
				for (int k = 1; k <= extra; k++)
				{
					sequence[k] = (byte)ReadByte(stream);
				}
				text.Append(Encoding.UTF8.GetString(sequence));
			}
			return text.ToString();
		}

		private static void WriteLength(Stream stream, int length)
		{
			stream.WriteByte((byte)(length >> 8));
			stream.WriteByte((byte)length);
		}

		private static void WriteInt32(Stream stream, int value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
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
			for (int read = 0; read < count; )
			{
				int n = stream.Read(bytes, read, count - read);
				if (n <= 0)
				{
					throw new IOException("Hessian connection closed.");
				}
				read += n;
			}
			return bytes;
		}

		private static int ReadByte(Stream stream)
		{
			int b = stream.ReadByte();
			if (b < 0)
			{
				throw new IOException("Hessian connection closed.");
			}
			return b;
		}
	}
}
