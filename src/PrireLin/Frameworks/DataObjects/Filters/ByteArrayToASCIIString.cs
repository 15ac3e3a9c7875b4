/*
 * Reads a device string held as bytes, ending at the first zero byte, and writes a string back as
 * its ASCII bytes.
 */
using System;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts the device's bytes into an ASCII string (up to the first 0 byte), and back.
	/// </summary>
	public sealed class ByteArrayToASCIIString : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			ByteArrayValue bytes = value as ByteArrayValue;
			DbC.Require(this, bytes != null, "Forward: Input object type incorrect");
			byte[] data = bytes.Value;
			// IndexOf returns -1 when there is no zero byte, and then the whole array is decoded.
			// For example, bytes 41 42 00 43 (hex) give "AB".
			int length = Array.IndexOf(data, (byte)0);
			return new StringValue(Encoding.ASCII.GetString(data, 0, length < 0 ? data.Length : length));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			StringValue text = value as StringValue;
			DbC.Require(this, text != null, "Reverse: Input object type incorrect");
			// No terminating zero is appended, and characters outside ASCII are encoded as '?'.
			return new ByteArrayValue(Encoding.ASCII.GetBytes(text.Value), false);
		}

		public override Type InputType
		{
			get { return typeof(ByteArrayValue); }
		}

		public override Type OutputType
		{
			get { return typeof(StringValue); }
		}
	}
}
