/*
 * Gives derived persistence classes sequential read and write helpers over a MemoryStream, while
 * each subclass defines its own Load and Save. Every value is read or written at the stream's
 * current position. Subclasses that share one stream must therefore read their fields in the same
 * order they wrote them.
 */
using System;
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Components.StandAloneHost.HostPersistency
{
	/// <summary>
	/// Base class for all CoDIA components that can be themself saved into memory stream and restored
	/// </summary>
	public abstract class PersistencyStream
	{
		private const int Int32SizeInBytes = 4;
		protected MemoryStream _PersistentData;

		public abstract void Load ();
		public abstract void Save ();

		#region Utility methods
		protected PersistencyStream (MemoryStream stream)
		{
			DbC.RequireParameterNotNull (this, stream);
			_PersistentData = stream;
			// Moves the position to 0 on construction, so a stream passed in after being filled is
			// read from its start.
			Reset ();
		}

		protected void Reset ()
		{
			_PersistentData.Position = 0;
		}

		protected byte ReadByte ()
		{
			return (byte)_PersistentData.ReadByte ();
		}

		protected void WriteByte (byte dataByte)
		{
			_PersistentData.WriteByte (dataByte);
		}

		protected int ReadInt32 ()
		{
			byte [] int32Bytes = new byte [Int32SizeInBytes];
			int readCount = _PersistentData.Read (int32Bytes, 0, Int32SizeInBytes);
			DbC.Assert (this, readCount == Int32SizeInBytes, "It is not possible to read Int32 from persistency stream");
			// BitConverter uses the machine's byte order, so the stored integers are in native
			// endianness.
			return BitConverter.ToInt32 (int32Bytes, 0);
		}

		protected void WriteInt32 (int data)
		{
			byte [] int32Bytes = BitConverter.GetBytes (data);
			_PersistentData.Write (int32Bytes, 0, int32Bytes.Length);
		}

		protected byte [] ReadArray (int length)
		{
			byte [] array = new byte [length];
			int readCount = _PersistentData.Read (array, 0, length);
			// A short read, for example a stored length larger than the remaining bytes, is
			// checked here against the requested length.
			DbC.Assert (this, readCount == length, "It is not possible to read array from persistency stream");
			return array;
		}

		protected void WriteArray (byte [] data)
		{
			_PersistentData.Write (data, 0, data.Length);
		}

		protected bool ReadBoolean ()
		{
			byte readByte = ReadByte ();
			// Any nonzero byte reads as true.
			return Convert.ToBoolean (readByte);
		}

		protected void WriteBoolean (bool data)
		{
			byte boolByteValue = Convert.ToByte (data);
			WriteByte (boolByteValue);
		}
		#endregion
	}
}
