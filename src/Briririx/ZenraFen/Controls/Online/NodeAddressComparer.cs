using System;
using System.Collections;
using System.Globalization;

namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// Sorts field devices by their bus address as a number (as shown: decimal, or hexadecimal with
	/// "0x"), so that address 9 comes before 10; a value that is no address comes after the addresses,
	/// by its text.
	/// </summary>
	public class NodeAddressComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			int a;
			int b;
			bool aIsAddress = TryParse(x, out a);
			bool bIsAddress = TryParse(y, out b);
			if (aIsAddress && bIsAddress)
			{
				return a.CompareTo(b);
			}
			if (aIsAddress != bIsAddress)
			{
				return aIsAddress ? -1 : 1;
			}
			return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
		}

		private static bool TryParse(object value, out int address)
		{
			string text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				return int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address);
			}
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out address);
		}
	}
}
