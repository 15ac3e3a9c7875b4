/*
 * Writes values into a stream in a chosen destination byte order, the output counterpart of
 * EndianBinaryReader. Each Write override checks the destination order against
 * BitConverter.IsLittleEndian. Matching orders go straight to BinaryWriter. On a mismatch,
 * integers pass through LtoBConverter before the base unsigned write, and decimal, double and
 * float throw NotSupportedException without writing anything.
 */
using System;
using System.IO;

namespace PrireLin.Infrastructure.Helper
{
    public class EndianBinaryWriter : BinaryWriter
    {
        /// <summary>
        /// Byte order expected by the reader of the output; read-only after construction.
        /// </summary>
        private readonly Endianness _endian;
        
        public Endianness Endian
        {
            get { return _endian; }
        }

        public EndianBinaryWriter(Stream stream, Endianness destinationEndianess)
            : base(stream)
        {
            _endian = destinationEndianess;
        }

        /// <summary>
        /// Throws before base.Write is called, so nothing reaches the stream when the orders
        /// differ.
        /// </summary>
        public override void Write(decimal d)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Decimal.");
            }
            base.Write(d);
        }

        /// <summary>
        /// Double follows the decimal rule: on a mismatch it throws and writes nothing.
        /// </summary>
        public override void Write(double d)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Double.");
            }
            base.Write(d);
        }

        /// <summary>
        /// On a mismatch the value becomes its unsigned form through signed2Unsigned. It is then
        /// written with base.Write(ushort), which calls BinaryWriter directly, so this class's
        /// Write(ushort) override and its convert step are not applied.
        /// </summary>
        public override void Write(short s)
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                ushort uvalue = LtoBConverter.signed2Unsigned(s);
                base.Write(uvalue);
            }
            else
            {
                base.Write(s);
            }
        }

        /// <summary>
        /// Four-byte version of the Write(short) pattern, using signed2Unsigned and
        /// base.Write(uint).
        /// </summary>
        public override void Write(int i)
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                uint uvalue = LtoBConverter.signed2Unsigned(i);
                base.Write(uvalue);
            }
            else
            {
                base.Write(i);
            }
        }

        /// <summary>
        /// Eight-byte version, using signed2Unsigned and base.Write(ulong).
        /// </summary>
        public override void Write(long l)
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                ulong uvalue = LtoBConverter.signed2Unsigned(l);
                base.Write(uvalue);
            }
            else
            {
                base.Write(l);
            }
        }

        /// <summary>
        /// Float also throws on a mismatch, before anything is written.
        /// </summary>
        public override void Write(float f)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Single.");
            }
            base.Write(f);
        }

        /// <summary>
        /// On a mismatch the value goes through LtoBConverter.convert and then base.Write, so
        /// within this class it passes through convert only once.
        /// </summary>
        public override void Write(ushort s)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                ushort value = LtoBConverter.convert(s);
                base.Write(value);
            }
            else
            {
                base.Write(s);
            }
        }

        /// <summary>
        /// Same convert-then-base-write path as Write(ushort), for four bytes.
        /// </summary>
        public override void Write(uint i)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                uint value = LtoBConverter.convert(i);
                base.Write(value);
            }
            else
            {
                base.Write(i);
            }
        }

        /// <summary>
        /// Same convert-then-base-write path as Write(ushort), for eight bytes.
        /// </summary>
        public override void Write(ulong l)
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                ulong value = LtoBConverter.convert(l);
                base.Write(value);
            }
            else
            {
                base.Write(l);
            }
        }
    }
}
