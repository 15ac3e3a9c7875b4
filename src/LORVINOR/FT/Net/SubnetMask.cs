/*
 * Holds a subnet mask as 4 or 16 raw bytes and converts between address text, prefix lengths, a
 * packed IPv4 integer, eight 16-bit IPv6 parts and System.Net.IPAddress. The byte-array, IPv6-part
 * and string constructors run Validate, which accepts only contiguous leading one bits, and Parse
 * applies the same check to address text. The byte-array constructor and MaskBytes copy the array.
 * Equality, hashing and ordering all work on the raw bytes.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Globalization;

namespace LORVINOR.FT.Net
{
	public struct SubnetMask : IComparable, IComparable<SubnetMask>
	{
		public static readonly SubnetMask EmptyIPv4Mask;

		public static readonly SubnetMask EmptyIPv6Mask;

		private Byte[] maskBytes;

		public Boolean IsIPv4
		{
			get
			{
				return maskBytes.Length == 4;
			}
		}

		public Boolean IsIPv6
		{
			get
			{
				return maskBytes.Length == 16;
			}
		}

		public Boolean IsEmpty
		{
			get
			{
				for (int i = 0; i < maskBytes.Length; i++)
				{
					if (maskBytes[i] != 0)
					{
						return false;
					}
				}
				return true;
			}
		}

		public Byte[] MaskBytes
		{
			get
			{
				return (Byte[])maskBytes.Clone();
			}
		}
		public UInt16[] Ipv6MaskParts
		{
			get
			{
				if (!IsIPv6)
				{
					throw new InvalidOperationException("Can not return an IPv6 mask because this mask is IPv4!");
				}
				UInt16[] maskParts = new ushort[8];
				for (int i = 0; i < maskParts.Length; i++)
				{
					// Bytes pair up big-endian; for example, bytes FF F0 give the part 0xFFF0.
					maskParts[i] = (UInt16)((maskBytes[i * 2] << 8) | maskBytes[i * 2 + 1]);
				}
				return maskParts;
			}
		}
		public UInt32 Ipv4Mask
		{
			get
			{
				if (!IsIPv4)
				{
					throw new InvalidOperationException("Can not return an IPv4 mask because this mask is IPv6!");
				}
				return (UInt32)(maskBytes[0] | (maskBytes[1] << 8) | (maskBytes[2] << 16) | (maskBytes[3] << 24));
			}
		}

		public System.Net.IPAddress DotNetIpAddress
		{
			get
			{
				if (IsIPv6)
				{
					return new System.Net.IPAddress((Byte[])maskBytes.Clone());
				}
				return new System.Net.IPAddress(Ipv4Mask);
			}
		}
		public static Boolean TryParse(String subnetMask)
		{
			return TryParse(subnetMask, true, true);
		}

		public static Boolean TryParse(String subnetMask, Boolean allowIPv4, Boolean allowIPv6)
		{
			Byte[] parsedBytes = Parse(subnetMask);
			if (parsedBytes != null)
			{
				// A 4-byte result returns true if allowIPv4 is set; a 16-byte result depends on
				// allowIPv6; any other length is false.
				if (parsedBytes.Length != 4 || !allowIPv4)
				{
					if (parsedBytes.Length == 16)
					{
						return allowIPv6;
					}
					return false;
				}
				return true;
			}
			return false;
		}

		public static Byte[] Parse(String subnetMask)
		{
			// Text containing a dot or colon is read as an address; digits alone are read as a
			// prefix length.
			if (subnetMask.IndexOf('.') >= 0 || subnetMask.IndexOf(':') >= 0)
			{
				Byte[] parsedBytes = IPAddress.Parse(subnetMask);
				if (parsedBytes != null && Validate(parsedBytes))
				{
					return parsedBytes;
				}
			}
			else
			{
				Regex regex = new Regex("^\\d+$");
				if (regex.IsMatch(subnetMask))
				{
					try
					{
						// NumberStyles.None allows digits only; a value too large for Int32 throws
						// and is turned into null by the catch below.
						Int32 prefixLength = Int32.Parse(subnetMask, NumberStyles.None);
						if (prefixLength >= 0 && prefixLength <= 128)
						{
							Byte[] addressBytes = IPAddress.EmptyIPv6Address.AddressBytes;
							Int32 i;
							// Whole bytes are set to 255 first, then the remaining bits are
							// shifted in from the top of the next byte. Prefix 20 gives two 255
							// bytes, then 0→128→192→224→240, so FF FF F0 followed by zeros.
							for (i = 0; i < prefixLength / 8; i++)
							{
								addressBytes[i] = 255;
							}
							for (Int32 j = 0; j < prefixLength % 8; j++)
							{
								addressBytes[i] = (Byte)(addressBytes[i] >> 1);
								addressBytes[i] = (Byte)(addressBytes[i] | 128);
							}
							return addressBytes;
						}
					}
					catch
					{
						return null;
					}
				}
			}
			return null;
		}

		private static Boolean Validate(Byte[] maskBytes)
		{
			Boolean inLeadingOnes = true;
			for (int i = 0; i < maskBytes.Length; i++)
			{
				Double zeroBitCount = Math.Log(256 - maskBytes[i], 2.0);
				// The 0.001 tolerance absorbs floating-point error in the logarithm.
				if (Math.Abs(Math.Round(zeroBitCount) - zeroBitCount) > 0.001)
				{
					return false;
				}
				if (inLeadingOnes)
				{
					if (zeroBitCount != 0.0)
					{
						inLeadingOnes = false;
					}
				}
				else if (zeroBitCount != 8.0)
				{
					return false;
				}
			}
			return true;
		}

		public SubnetMask(Byte[] ipvXMaskBytes)
		{
			if (ipvXMaskBytes.Length != 4 && ipvXMaskBytes.Length != 16)
			{
				throw new ArgumentException("Invalid number of mask bytes! Expected: 4 for IPv4 addresses or 16 for IPv6 addresses", "ipvXMaskBytes");
			}
			if (!Validate(ipvXMaskBytes))
			{
				throw new ArgumentException("Invalid format of Subnet Mask!", "ipvXMaskBytes");
			}
			maskBytes = (Byte[])ipvXMaskBytes.Clone();
		}

		/// <summary>
		/// Unpacks low byte first, the inverse of Ipv4Mask; for example, 0x00FFFFFF becomes
		/// 255.255.255.0.
		/// </summary>
		public SubnetMask(UInt32 ipv4Mask)
		{
			maskBytes = new Byte[4];
			maskBytes[0] = (Byte)(ipv4Mask & 0xFFu);
			maskBytes[1] = (Byte)((ipv4Mask & 0xFF00u) >> 8);
			maskBytes[2] = (Byte)((ipv4Mask & 0xFF0000u) >> 16);
			maskBytes[3] = (Byte)((ipv4Mask & 0xFF000000u) >> 24);
		}

		public SubnetMask(UInt16[] ipv6MaskParts)
		{
			if (ipv6MaskParts.Length != 8)
			{
				throw new ArgumentException("Invalid number of mask parts! Expected: 8.", "ipv6MaskParts");
			}
			maskBytes = new Byte[ipv6MaskParts.Length * 2];
			for (int i = 0; i < ipv6MaskParts.Length; i++)
			{
				// Each part is split high byte first, the inverse of Ipv6MaskParts.
				maskBytes[i * 2] = (Byte)((ipv6MaskParts[i] & 65280) >> 8);
				maskBytes[i * 2 + 1] = (Byte)(ipv6MaskParts[i] & 0xFF);
			}
			if (!Validate(maskBytes))
			{
				throw new ArgumentException("Invalid format of Subnet Mask!", "ipv6MaskParts");
			}
		}

		public SubnetMask(String subnetMaskString)
		{
			if (subnetMaskString == null || subnetMaskString.Length == 0)
			{
				// Null or empty text yields the shared empty IPv4 mask array instead of an error.
				maskBytes = EmptyIPv4Mask.maskBytes;
				return;
			}
			Byte[] parsedBytes = IPAddress.Parse(subnetMaskString);
			if (parsedBytes == null)
			{
				throw new ArgumentException("Parameter has an invalid format!", "subnetMaskString");
			}
			if (!Validate(parsedBytes))
			{
				throw new ArgumentException("Parameter has an invalid format!", "subnetMaskString");
			}
			maskBytes = parsedBytes;
		}

		public override String ToString()
		{
			if (IsIPv4)
			{
				String format = "{0}.{1}.{2}.{3}";
				object[] formatArgs = new object[4] { maskBytes[0], maskBytes[1], maskBytes[2], maskBytes[3] };
				return string.Format(format, formatArgs);
			}
			// Each byte pair prints as four uppercase hex digits with no zero compression, for
			// example FFFF:FFFF:0000:0000:...
			String ipv6Format = "{0:X2}{1:X2}:{2:X2}{3:X2}:{4:X2}{5:X2}:{6:X2}{7:X2}:{8:X2}{9:X2}:{10:X2}{11:X2}:{12:X2}{13:X2}:{14:X2}{15:X2}";
			object[] ipv6FormatArgs = new object[16]
			{
				maskBytes[0],
				maskBytes[1],
				maskBytes[2],
				maskBytes[3],
				maskBytes[4],
				maskBytes[5],
				maskBytes[6],
				maskBytes[7],
				maskBytes[8],
				maskBytes[9],
				maskBytes[10],
				maskBytes[11],
				maskBytes[12],
				maskBytes[13],
				maskBytes[14],
				maskBytes[15]
			};
			return string.Format(ipv6Format, ipv6FormatArgs);
		}

		public override Boolean Equals(object obj)
		{
			if (!(obj is SubnetMask))
			{
				return false;
			}
			return this == (SubnetMask)obj;
		}

		public override Int32 GetHashCode()
		{
			// XORs the mask as 32-bit words: one word for IPv4, four for IPv6.
			Int32 hash = 0;
			for (Int32 i = 0; i < maskBytes.Length; i += 4)
			{
				hash ^= maskBytes[i] | (maskBytes[i + 1] << 8) | (maskBytes[i + 2] << 16) | (maskBytes[i + 3] << 24);
			}
			return hash;
		}

		public static Boolean operator ==(SubnetMask left, SubnetMask right)
		{
			// Masks of different lengths are never equal, even when both are all zeros.
			if (left.maskBytes.Length != right.maskBytes.Length)
			{
				return false;
			}
			for (Int32 i = 0; i < left.maskBytes.Length; i++)
			{
				if (left.maskBytes[i] != right.maskBytes[i])
				{
					return false;
				}
			}
			return true;
		}

		public static Boolean operator !=(SubnetMask left, SubnetMask right)
		{
			return !(left == right);
		}

		public Int32 CompareTo(object obj)
		{
			if (obj is SubnetMask)
			{
				return CompareTo((SubnetMask)obj);
			}
			// Any object that is not a SubnetMask compares as equal (0).
			return 0;
		}

		public Int32 CompareTo(SubnetMask other)
		{
			// A default-constructed value has no byte array, and such values sort before all
			// others.
			if (maskBytes == null || other.maskBytes == null)
			{
				if (maskBytes == null)
				{
					if (other.maskBytes == null)
					{
						return 0;
					}
					return -1;
				}
				return 1;
			}
			if (maskBytes.Length == other.maskBytes.Length)
			{
				for (Int32 i = 0; i < maskBytes.Length; i++)
				{
					if (maskBytes[i] != other.maskBytes[i])
					{
						return maskBytes[i].CompareTo(other.maskBytes[i]);
					}
				}
				return 0;
			}
			// When the lengths differ, every IPv4 mask sorts before every IPv6 mask regardless of
			// content.
			return maskBytes.Length.CompareTo(other.maskBytes.Length);
		}

		static SubnetMask()
		{
			// Both all-zero masks pass Validate because each of their bytes has eight zero bits.
			EmptyIPv4Mask = new SubnetMask(new byte[4]);
			EmptyIPv6Mask = new SubnetMask(new ushort[8]);
		}
	}
}
