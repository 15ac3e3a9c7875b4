using System;
using System.Collections.Generic;
using System.IO;

namespace PrireLin.Tools.FirmwareFileFramework.Crc
{
	/// <summary>
	/// A write-only stream that computes a checksum over all bytes written to it. Concrete
	/// algorithms register under the CRC type id that a chunk header carries.
	/// </summary>
	public abstract class CrcChecker : Stream
	{
		private static readonly Dictionary<uint, Type> registeredCrcCheckers = new Dictionary<uint, Type>();

		public static void RegisterCrcChecker(uint crcType, Type crcCheckerClass)
		{
			if (crcCheckerClass == null)
				throw new ArgumentNullException("crcCheckerClass");

			if (registeredCrcCheckers.ContainsKey(crcType))
				throw new ArgumentException("Passed 'crcType' is already registered! (" + crcType.ToString() + ")");

			registeredCrcCheckers.Add(crcType, crcCheckerClass);
		}

		/// <summary>
		/// Returns null for a CRC type that nothing registered.
		/// </summary>
		public static CrcChecker CreateInstanceFromType(uint crcType)
		{
			Type instanceType;

			if (!registeredCrcCheckers.TryGetValue(crcType, out instanceType))
				return null;

			return (CrcChecker)Activator.CreateInstance(instanceType);
		}

		/// <summary>
		/// The checksum of all bytes written since the last Flush.
		/// </summary>
		public abstract byte[] CRC { get; }

		public void Write(byte[] buffer)
		{
			Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Compares a stored checksum field with the computed CRC. The field may be longer than the
		/// CRC (it is padded to 32 bit); the padding bytes must be zero.
		/// </summary>
		public bool Validate(byte[] storedCrc)
		{
			byte[] crc = CRC;

			if ((storedCrc == null) || (storedCrc.Length < crc.Length))
				return false;

			for (int i = 0; i < storedCrc.Length; i++)
			{
				if (storedCrc[i] != ((i < crc.Length) ? crc[i] : 0))
					return false;
			}

			return true;
		}

		public override bool CanRead
		{
			get { return false; }
		}

		public override bool CanSeek
		{
			get { return false; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
