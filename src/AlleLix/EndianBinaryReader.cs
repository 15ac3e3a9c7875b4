using System;
using System.IO;

namespace AlleLix
{
	/// <summary>Endianness of a given stream/element.
	/// </summary>
	enum Endianness
	{
		/// <summary>Little Endian.
		/// </summary>
		LittleEndian = 0,

		/// <summary>Big Endian.
		/// </summary>
		BigEndian,
	} // enum Endianness

	/// <summary>Binary reader that supports different endianness.
	/// </summary>
	class EndianBinaryReader : BinaryReader
	{

		private readonly Endianness _endian;

		/// <summary>Initializes a new instance of the <see cref="EndianBinaryReader"/> class.
		/// </summary>
		/// <param name="stream">The stream to operate on.</param>
		/// <param name="sourceEndianess">The endianness of the source.</param>
		public EndianBinaryReader(Stream stream, Endianness sourceEndianess) : base (stream)
		{
			this._endian = sourceEndianess;
		} // ctor

		/// <summary>Reads a decimal value from the current stream and advances the current position of the stream by sixteen bytes.
		/// </summary>
		/// <returns>A decimal value read from the current stream.</returns>
		public override decimal ReadDecimal()
		{
			// Floating-point types cannot be byte-swapped here, so a mismatched order throws
			// instead of returning swapped data.
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				throw new NotSupportedException("Unknown endian conversion: Decimal.");
			}

			return base.ReadDecimal ();
		} // ReadDecimal

		/// <summary>Reads an eight-byte floating point value from the current stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <returns>An eight-byte floating point value read from the current stream.</returns>
		public override double ReadDouble()
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				throw new NotSupportedException("Unknown endian conversion: Double.");
			}

			return base.ReadDouble ();
		} // ReadDouble

		/// <summary>Reads a 2-byte signed integer from the current stream and advances the current position of the stream by two bytes.
		/// </summary>
		/// <returns>A 2-byte signed integer read from the current stream.</returns>
		public override Int16 ReadInt16()
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				// Calls the base method on purpose, because the override of ReadUInt16 would swap
				// as well and the value would be swapped twice.
				ushort u = base.ReadUInt16 ();
				return LtoBConverter.unsigned2Signed (u);
			}

			return base.ReadInt16 ();
		} // ReadInt16

		/// <summary>Reads a 4-byte signed integer from the current stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <returns>A 4-byte signed integer read from the current stream.</returns>
		public override Int32 ReadInt32()
		{
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                UInt32 u = base.ReadUInt32();
                return LtoBConverter.unsigned2Signed(u);
            }

			return base.ReadInt32 ();
		} // ReadInt32
		
		/// <summary>Reads an 8-byte signed integer from the current stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <returns>An 8-byte signed integer read from the current stream.</returns>
		public override Int64 ReadInt64()
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				ulong u = base.ReadUInt64 ();
				return LtoBConverter.unsigned2Signed (u);
			}

			return base.ReadInt64 ();
		} // ReadInt64

		/// <summary>Reads a 4-byte floating point value from the current stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <returns>A 4-byte floating point value read from the current stream.</returns>
		public override Single ReadSingle()
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				throw new NotSupportedException("Unknown endian conversion: Single.");
			}

			return base.ReadSingle ();
		} // ReadSingle

		/// <summary>Reads a 2-byte unsigned integer from the current stream and advances the position of the stream by two bytes.
		/// </summary>
		/// <returns>A 2-byte unsigned integer read from this stream.</returns>
		public override UInt16 ReadUInt16()
		{
			ushort u = base.ReadUInt16 ();
			// Swapping is needed only when the source order differs from the host's order.
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				return LtoBConverter.convert (u);
			}

			return u;
		} // ReadUInt16

		/// <summary>Reads a 4-byte unsigned integer from the current stream and advances the position of the stream by four bytes.
		/// </summary>
		/// <returns>A 4-byte unsigned integer read from this stream.</returns>
		public override UInt32 ReadUInt32()
		{
			uint u = base.ReadUInt32 ();
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				return LtoBConverter.convert (u);
			}

			return u;
		} // ReadUInt32

		/// <summary>Reads an 8-byte unsigned integer from the current stream and advances the position of the stream by eight bytes.
		/// </summary>
		/// <returns>An 8-byte unsigned integer read from this stream.</returns>
		public override UInt64 ReadUInt64()
		{
			ulong u = base.ReadUInt64 ();
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				return LtoBConverter.convert (u);
			}

			return u;
		} // ReadUInt64

    } // class EndianBinaryReader
}
