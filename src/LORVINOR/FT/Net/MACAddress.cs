using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace LORVINOR.FT.Net {
	/// <summary>
	/// MAC Address
	/// </summary>
	public struct MacAddress : IComparable, IComparable<MacAddress> {

		/// <summary>
		/// A MAC address contains six bytes
		/// </summary>
		public const int MacAddressByteCount = 6;

		/// <summary>
		/// (Optional) character used to separate MAC address bytes
		/// </summary>
		public static char MACSeparatorCharacter = ':';

		/// <summary>
		/// Regex pattern for parsing MAC address strings
		/// </summary>
		public static readonly Regex MACRegex = new Regex( @"^(?<MacParts>[0-9a-fA-F]{1,2})(?:[\:-](?<MacParts>[0-9a-fA-F]{1,2})){5}$" );

		/// <summary>
		/// Can be used to compare the result of a parse method against.
		/// </summary>
		public static readonly MacAddress EmptyMACAddress = new MacAddress( false );

		/// <summary>
		/// The six bytes of this MAC address.
		/// </summary>
		private byte[] macBytes;


		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddress"/> struct.
		/// <remarks>Not be used because it initializes with invalid data </remarks>
		/// </summary>
		/// <param name="avoidEmptyStructConstructorError">Avoid C# standard compiler error</param>
		private MacAddress( bool avoidEmptyStructConstructorError ) {
			// The empty address is six zero bytes. A parsed "00:00:00:00:00:00" therefore equals
			// EmptyMACAddress and also reports IsEmpty.
			this.macBytes = new byte[MacAddressByteCount];
			for ( int i = 0; i < this.macBytes.Length; i++ ) {
				this.macBytes[ i ] = 0;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddress" /> struct.
		/// </summary>
		/// <param name="macBytes">The MAC bytes.</param>
		public MacAddress( byte[] macBytes ) {
			// Exactly six bytes are required. The array is cloned, so later changes by the caller
			// do not reach this instance.
			if ( macBytes.Length != MacAddressByteCount ) {
				throw new ArgumentException( string.Format( "Invalid number of bytes for MAC address! Expected: {0}.", MacAddressByteCount ), "macBytes" );
			}
			this.macBytes = ( byte[] )macBytes.Clone( );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddress" /> struct.
		/// </summary>
		/// <param name="macString">The MAC string.</param>
		public MacAddress( string macString ) {
			// Parse returns a freshly allocated array, so it is stored without a further copy.
			byte[] macBytes = Parse( macString );

			// Null here means the string did not match MACRegex.
			if ( macBytes == null ) {
				throw new ArgumentException( "Parameter has an invalid format!", "macString" );
			}

			this.macBytes = macBytes;
		}


		/// <summary>
		/// Gets a value indicating whether this MAC address is empty.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this MAC address is empty; otherwise, <c>false</c>.
		/// </value>
		public bool IsEmpty { get { return ( ( this.macBytes == null ) || ( this == EmptyMACAddress ) ); } }

		/// <summary>
		/// Gets the MAC address bytes.
		/// </summary>
		public byte[] MACAddressBytes { get { return ( ( byte[] )this.macBytes.Clone( ) ); } }


		/// <summary>
		/// Determines whether the give string is a valid MAC address.
		/// </summary>
		/// <param name="macAddressString">The string to check.</param>
		/// <returns>
		/// 	<c>true</c> if the given string is a valid MAC address; otherwise, <c>false</c>.
		/// </returns>
		public static bool TryParse( string macAddressString ) {
			// Checks the pattern only, without building an address. Regex.IsMatch throws
			// ArgumentNullException for a null string.
			return ( MACRegex.IsMatch( macAddressString ) );
		}

		/// <summary>
		/// Parses the given string and returns whether a MAC address has been found or not.
		/// </summary>
		/// <param name="macAddressString">The macAddressString.</param>
		/// <param name="macAddress">The resulting MAC address if one was found. In any case there will be a result. If 
		/// none has been found, <see cref="EmptyMACAddress"/> is returned.</param>
		/// <returns><c>true</c> if a MAC address has been found; otherwise, <c>false</c>.</returns>
		public static bool TryParse( string macAddressString, out MacAddress macAddress ) {
			// On failure the output is EmptyMACAddress, which equals a parsed all-zero address.
			// Callers must test the return value, not IsEmpty.
			byte[] macBytes = Parse( macAddressString );

			if ( macBytes == null ) {
				macAddress = EmptyMACAddress;
				return ( false );
			}

			macAddress = new MacAddress( macBytes );
			return ( true );
		}

		/// <summary>
		/// Parses the specified MAC address string.
		/// </summary>
		/// <param name="macAddressString">The string to be parsed.</param>
		/// <returns>null or an array of size <see cref="MacAddressByteCount"/> with the resulting MAC bytes.</returns>
		private static byte[] Parse( string macAddressString ) {
			Group macPartsGroup = null;
			byte[] macBytes = null;
			// The pattern allows one or two hex digits per byte and ':' or '-' between bytes, even
			// mixed, e.g. "1:22-3:44:5:66".
			Match macMatch = MACRegex.Match( macAddressString );
			if ( macMatch.Success ) {
				macPartsGroup = macMatch.Groups[ "MacParts" ];
				// A successful match always yields six captures. The count check still keeps the
				// six-byte invariant tied to the constant.
				if ( macPartsGroup.Captures.Count == MacAddressByteCount ) {
					macBytes = new byte[MacAddressByteCount];
					for ( int i = 0; i < macPartsGroup.Captures.Count; i++ ) {
						// At most two hex digits means each value is 0..255, so the byte cast
						// never truncates, e.g. "a" gives 0x0a and "FF" gives 255.
						macBytes[ i ] = (byte)int.Parse(macPartsGroup.Captures[i].Value, NumberStyles.HexNumber);
					}
				}
			}
			return ( macBytes );
		}

		/// <summary>
		/// Converts this instance to its string representation in hex notation, e.g. "a5:42:fc:bd:93:04".
		/// </summary>
		public override string ToString() {
			// Each byte always becomes two lowercase hex digits, e.g. 0x0a becomes "0a". With the
			// default separator the output parses back to an equal address.
			StringBuilder sb = new StringBuilder();

			// Compose MAC address string
			for ( int i = 0; i < macBytes.Length; i++ ) {
				// Add a separating character if set
				if ( i != 0 ) {
					// The separator is a static field, so changing it alters the output of every
					// instance. Parsing does not use it and accepts ':' or '-'.
					sb.Append( MACSeparatorCharacter );
				}

				// Format: 2-digit hex notation
				sb.AppendFormat( "{0:x2}", macBytes[ i ] );
			}

			return ( sb.ToString() );
		}
		#region Equality and Comparison

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals( object obj ) {
			return ( ( obj is MacAddress ) && ( this == ( MacAddress )obj ) );
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode() {
			// Iterate through bytes increasing the shift offset
			// Example: 0x11 0x22 0x33 0x44 0x55 0x66
			// 0x11 << 0 | 0x22 << 8 | 0x33 << 16 | 0x44 << 24
			// 0x55 << 0 | 0x66 << 8
			int byteShiftOffset = 0;
			// Because the offset wraps from 32 to 0, bytes 4 and 5 are ORed onto the bits of bytes
			// 0 and 1. For example, 01:00:00:00:00:02 and 00:02:00:00:01:00 both hash to 0x201.
			int hashCode = 0;
			for ( int i = 0; i < this.macBytes.Length; i++ ) {
				// Modify last address part byte (max.: 4 bytes * 8 = 32 bits)
				hashCode |= this.macBytes[ i ] << byteShiftOffset;

				// Shift 8 bits further in next part
				byteShiftOffset += 8;
				byteShiftOffset %= 32;
			}

			return ( hashCode );
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <param name="right">The right value.</param>
		/// <returns>The result of the operator. true if the value of <see cref="left"/> is the same as the value of <see cref="right"/>; otherwise, false.</returns>
		public static bool operator ==( MacAddress left, MacAddress right ) {
			// Equality compares bytes, not array references, so two instances built separately
			// from the same six bytes are equal.
			if ( ( left.macBytes == null ) || ( right.macBytes == null ) ) {
				return ( left.macBytes == right.macBytes );
			}
			if ( left.macBytes.Length != right.macBytes.Length ) {
				return ( false );
			}

			for ( int i = 0; i < left.macBytes.Length; i++ ) {
				if (left.macBytes[i] != right.macBytes[i]) {
					return (false);
				}
			}
			return ( true );
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <param name="right">The right value.</param>
		/// <returns>The result of the operator. true if the value of <see cref="left"/> is not the same as the value of <see cref="right"/>; otherwise, false.</returns>
		public static bool operator !=( MacAddress left, MacAddress right ) {
			return ( !(left == right) );
		}

		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
		/// </summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes <paramref name="obj" /> in the sort order. Zero This instance occurs in the same position in the sort order as <paramref name="obj" />. Greater than zero This instance follows <paramref name="obj" /> in the sort order.
		/// </returns>
		/// <exception cref="T:System.ArgumentException">
		/// 	<paramref name="obj" /> is not the same type as this instance.</exception>
		public int CompareTo( object obj ) {
			if ( obj is MacAddress ) {
				return ( this.CompareTo( ( MacAddress )obj ) );
			}
			return ( 0 );
		}

		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
		/// </summary>
		/// <param name="other">An object to compare with this instance.</param>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes <paramref name="obj" /> in the sort order. Zero This instance occurs in the same position in the sort order as <paramref name="obj" />. Greater than zero This instance follows <paramref name="obj" /> in the sort order.
		/// </returns>
		/// <exception cref="T:System.ArgumentException">
		/// 	<paramref name="obj" /> is not the same type as this instance.</exception>
		public int CompareTo( MacAddress other ) {
			// A null byte array, as in default(MacAddress), sorts before every constructed
			// address. Two null arrays compare equal.
			if ( ( this.macBytes == null ) || ( other.macBytes == null ) ) {
				return ( this.macBytes == null ? ( other.macBytes == null ? 0 : -1 ) : 1 );
			}

			if ( this.macBytes.Length == other.macBytes.Length ) {
				// Compare values, if not equal, return
				for ( int i = 0; i < macBytes.Length; i++ ) {
					// The first differing byte decides, which orders addresses as six-byte
					// big-endian numbers, e.g. 00:ff:ff:ff:ff:ff before 01:00:00:00:00:00.
					if ( macBytes[ i ] != other.macBytes[ i ] ) {   // Part less or greater
						return ( macBytes[ i ].CompareTo( other.macBytes[ i ] ) );
					}
				}

				// All parts equal
				return ( 0 );
			} else { // Return length comparison
				return ( macBytes.Length.CompareTo( other.macBytes.Length ) );
			}
		}
		#endregion
	}
}
