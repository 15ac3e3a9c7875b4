using System;
using System.IO;

namespace AlleLix
{
	/// <summary>
	/// Binary writer that supports different endianness.
	/// </summary>
	class EndianBinaryWriter : BinaryWriter
	{

		private readonly Endianness _endian;

		/// <summary>Initializes a new instance of the <see cref="EndianBinaryWriter"/> class.
		/// </summary>
		/// <param name="stream">The stream to operate on.</param>
		/// <param name="destinationEndianess">The endianness of the destination.</param>
		public EndianBinaryWriter(Stream stream, Endianness destinationEndianess) : base (stream)
		{
			this._endian = destinationEndianess;
		} // ctor

		/// <summary>Writes a decimal to the output stream and advances the current position of the stream by sixteen bytes.
		/// </summary>
		/// <param name="d">decimal to write.</param>
		public override void Write(decimal d)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				throw new NotSupportedException("Unknown endian conversion: Decimal.");
			}

			base.Write (d);
		} // Write

		/// <summary>Writes a eight byte double to the output stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <param name="d">Eight byte double to write.</param>
		public override void Write(double d)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
               throw new NotSupportedException("Unknown endian conversion: Double.");
			}

			base.Write (d);
		} // Write

		/// <summary>Writes a two-byte signed integer to the output stream and advances the current position of the stream by two bytes.
		/// </summary>
		/// <param name="s">Two-byte signed integer to write.</param>
		public override void Write(Int16 s)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				// signed2Unsigned already swaps the bytes; writing them with GetBytesLE on a
				// little-endian host then puts them in big-endian order.
				ushort u = LtoBConverter.signed2Unsigned (s);
                byte[] b = BitShifter.GetBytesLE(u);
                // Write(byte[]) is not overridden, so the bytes go out as they are.
                Write(b);
                return;
            }

			base.Write (s);
		} // Write

		/// <summary>Writes a four-byte signed integer to the output stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <param name="i">Four-byte signed integer to write.</param>
		public override void Write(Int32 i)
		{
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                uint u = LtoBConverter.signed2Unsigned(i);
                byte[] b = BitShifter.GetBytesLE(u);
                Write(b);
                return;
            }

			base.Write (i);
		} // Write

		/// <summary>Writes an eight-byte signed integer to the output stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <param name="l">Eight-byte signed integer to write.</param>
		public override void Write(Int64 l)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				ulong u = LtoBConverter.signed2Unsigned (l);
				// The base method is called so that the value is not swapped a second time by the
				// override of Write(UInt64).
				base.Write (u);
                return;
            }

			base.Write (l);
		} // Write

		/// <summary>Writes a four-byte floating point value to the output stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <param name="f">Four-byte foating point value to write.</param>
		public override void Write(Single f)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				throw new NotSupportedException("Unknown endian conversion: Single.");
			}

			base.Write (f);
		} // Write

		/// <summary>Writes a two-byte unsigned integer to the output stream and advances the current position of the stream by two bytes.
		/// </summary>
		/// <param name="s">Two-byte unsigned integer to write.</param>
		public override void Write(UInt16 s)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				ushort u = LtoBConverter.convert (s);
				// The base method is called for the same reason: the override would swap the value
				// back.
				base.Write (u);
                return;
            }

			base.Write (s);
		} // Write

		/// <summary>Writes a four-byte unsigned integer to the output stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <param name="i">Four-byte unsigned integer to write.</param>
		public override void Write(UInt32 i)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				uint u = LtoBConverter.convert (i);
				base.Write (u);
                return;
            }

			base.Write (i);
		} // Write

		/// <summary>Writes an eight-byte unsigned integer to the output stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <param name="l">Eight-byte unsigned integer to write.</param>
		public override void Write(UInt64 l)
		{
			if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
			{
				ulong u = LtoBConverter.convert (l);
				base.Write (u);
                return;
            }

			base.Write (l);
		} // Write

    } // class EndianBinaryWriter
}
