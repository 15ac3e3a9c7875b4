using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace LORVINOR.FT.Net {
	/// <summary>
	/// MAC address with mask
	/// </summary>
	public struct MacAddressMask {

		/// <summary>
		/// A MAC address mask contains a maximum of six bytes, e.g. 11:22:33:44:55:66/xx
		/// </summary>
		public const int MacAddressMaskByteCount = 6;

		/// <summary>
		/// (Optional) character used to separate MAC address bytes
		/// </summary>
		public static char MaskSeparatorCharacter = ':';

		/// <summary>
		/// Regex pattern for parsing MAC address mask strings
		/// </summary>
		public static readonly Regex MaskRegex = new Regex( @"^(?<MacParts>[0-9a-fA-F]{1,2})(?:[\:-](?<MacParts>[0-9a-fA-F]{1,2})){0,5}(?:/(?<Mask>\d{1,2}))?$" );

		/// <summary>
		/// Can be used to compare the result of a parse method against.
		/// </summary>
		public static readonly MacAddressMask EmptyMACAddressMask = new MacAddressMask( false );

		/// <summary>
		/// The maximum six bytes of this MAC address mask.
		/// </summary>
		private byte[] maskBytes;
		/// <summary>
		/// Number of valid bits in ,  e.g. 16 to validate: 11:22/16.
		/// </summary>
		private int maskLength;


		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddressMask"/> struct.
		/// <remarks>Not be used because it initializes with invalid data </remarks>
		/// </summary>
		/// <param name="avoidEmptyStructConstructorError">Avoid C# standard compiler error</param>
		private MacAddressMask( bool avoidEmptyStructConstructorError ) {
			// The empty mask is six zero bytes with length 0. A parsed "00/0" or "0:0:0:0:0:0/0"
			// equals it, and IsMatch returns false for such a mask.
			this.maskBytes = new byte[MacAddressMaskByteCount];
			for ( int i = 0; i < this.maskBytes.Length; i++ ) {
				this.maskBytes[ i ] = 0;
			}
			this.maskLength = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddressMask" /> struct.
		/// </summary>
		/// <param name="maskString">The MAC string.</param>
		public MacAddressMask( string maskString ) {
			int maskLength;
			byte[] maskBytes = Parse( maskString, out maskLength );

			if ( maskBytes == null ) {
				throw new ArgumentException( "Parameter has an invalid format!", "macString" );
			}

			this.maskBytes = maskBytes;
			this.maskLength = maskLength;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MacAddressMask"/> struct.
		/// </summary>
		/// <param name="maskBytes">The mask bytes.</param>
		/// <param name="maskLength">Length of the mask.</param>
		public MacAddressMask( byte[] maskBytes, int? maskLength = null )
			: this( false ) {
			// At most six bytes are accepted; fewer are allowed and padded with zeros.
			if ( ( maskBytes == null ) || ( maskBytes.Length > MacAddressMaskByteCount ) ) {
				throw new ArgumentException( string.Format( "Invalid number of bytes for MAC address! Expected: max.{0}.", MacAddressMaskByteCount ), "macBytes" );
			}

			if ( maskLength.HasValue ) {
				// The length is in bits, so 48 covers all six bytes.
				if ( ( maskLength.Value < 0 ) || ( maskLength.Value > 8 * MacAddressMaskByteCount ) ) {
					throw new ArgumentException( "Invalid length of mask! Expected: 0..48.", "maskLength" );
				}

				this.maskLength = maskLength.Value;
			} else {
				// Without an explicit length every given byte counts, e.g. three bytes give 24
				// bits.
				this.maskLength = maskBytes.Length * 8;
			}

			// This copies into the six-byte zeroed array created by this(false). {0x11, 0x22} is
			// stored as 11:22:00:00:00:00.
			maskBytes.CopyTo( this.maskBytes, 0 );
		}


		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is empty; otherwise, <c>false</c>.
		/// </value>
		public bool IsEmpty { get { return ( this == EmptyMACAddressMask ); } }
		/// <summary>
		/// Gets the mask bytes.
		/// </summary>
		public byte[] MaskBytes {
			// The clone always has six elements, which lets callers index bytes 0 and 1 even for a
			// one-byte mask.
			get {
				return ( ( byte[] )this.maskBytes.Clone( ) );
			}
		}
		/// <summary>
		/// Gets the length of the mask in bits.
		/// </summary>
		public int MaskLength { get { return ( this.maskLength ); } }


		/// <summary>
		/// Determines whether the give string is a valid MAC address mask.
		/// </summary>
		/// <param name="maskString">The string to check.</param>
		/// <returns>
		/// 	<c>true</c> if the given string is a valid MAC address; otherwise, <c>false</c>.
		/// </returns>
		public static bool TryParse( string maskString ) {
			// Checks the pattern only. The 0..48 range is enforced in Parse, so "11/60" passes
			// here but fails in the out overload.
			return ( MaskRegex.IsMatch( maskString ) );
		}

		/// <summary>
		/// Parses the given string and returns whether a MAC address mask has been found or not.
		/// </summary>
		/// <param name="maskString">The macAddressString.</param>
		/// <param name="macAddressMask">The resulting MAC address mask if one was found. In any case there will be a result. If 
		/// none has been found, <see cref="EmptyMACAddressMask"/> is returned.</param>
		/// <returns><c>true</c> if a MAC address mask has been found; otherwise, <c>false</c>.</returns>
		public static bool TryParse( string maskString, out MacAddressMask macAddressMask ) {
			int maskLength;
			byte[] maskBytes = Parse( maskString, out maskLength );

			if ( maskBytes == null ) {
				macAddressMask = EmptyMACAddressMask;
				return ( false );
			}

			// The constructor checks the length range again and copies the bytes.
			macAddressMask = new MacAddressMask( maskBytes, maskLength );
			return ( true );
		}

		/// <summary>
		/// Parses the specified MAC address mask string.
		/// </summary>
		/// <param name="maskString">The string to be parsed.</param>
		/// <param name="maskLength">Length of the mask.</param>
		/// <returns>null or an array with the resulting MAC address mask bytes.</returns>
		private static byte[] Parse( string maskString, out int maskLength ) {
			byte[] maskBytes = null;
			maskLength = 0;
			Match macMatch = MaskRegex.Match( maskString );

			if ( macMatch.Success ) {
				// Parse assigned MAC bytes, e.g. 11... or 11:22...
				Group subGroup = macMatch.Groups[ "MacParts" ];
				// The pattern allows at most six captures, so this holds whenever the match
				// succeeded.
				if ( ( subGroup != null ) && ( subGroup.Captures.Count <= MacAddressMaskByteCount ) ) {
					// This is the default length, e.g. "11:22:33" gives 24 bits unless a "/n"
					// suffix follows.
					maskLength = subGroup.Captures.Count * 8;
					maskBytes = new byte[MacAddressMaskByteCount];

					for ( int i = 0; i < maskBytes.Length; i++ ) {
						if ( i < subGroup.Captures.Count ) {
							maskBytes[ i ] = ( byte )int.Parse( subGroup.Captures[ i ].Value, NumberStyles.HexNumber );
						} else {
							// Bytes after the given ones stay zero. An explicit length longer than
							// the given bytes therefore requires zeros there: "11/24" only matches
							// addresses starting 11:00:00.
							maskBytes[ i ] = 0;
						}
					}
				}

				// Parse mask length, e.g. .../16
				subGroup = macMatch.Groups[ "Mask" ];
				if ( ( subGroup != null ) && ( subGroup.Captures.Count == 1 ) ) {
					// An explicit length overrides the byte count. NumberStyles.None accepts
					// digits only, so the value is 0..99 and the byte cast keeps it unchanged.
					maskLength = ( byte )int.Parse( subGroup.Captures[ 0 ].Value, NumberStyles.None );
				}

				// Lengths 49..99 pass the pattern but are rejected here by discarding the bytes.
				if (( maskLength < 0) || (maskLength > MacAddressMaskByteCount * 8)) {
					maskBytes = null;
				}
			}

			return ( maskBytes );
		}

		/// <summary>
		/// Determines whether the specified MAC address matches this mask or not.
		/// </summary>
		/// <param name="macAddress">The MAC address.</param>
		/// <returns>
		/// 	<c>true</c> if the specified MAC address matches; otherwise, <c>false</c>.
		/// </returns>
		public bool IsMatch( MacAddress macAddress ) {
			// Compare address against mask
			if ( ( ( !this.IsEmpty ) && ( !macAddress.IsEmpty ) ) && ( macAddress.MACAddressBytes.Length >= this.maskBytes.Length ) ) {
				// Compare each byte of both MAC address arrays
				// Example: ( 12... & FF ) == ( 12.. & FF )
				//          ( 12... & AB ) == ( 12.. & AB )
				for ( int maskBits = this.maskLength, i = 0; ( maskBits > 0 ) && ( i < this.maskBytes.Length ); maskBits -= 8, i++ ) {
					// Whole bytes are compared while at least eight bits remain. The byte holding
					// the last bits is compared on its high bits only, and the loop stops once no
					// bits remain. A mask of length 0 that is not empty matches every non-empty
					// address.
					byte mask = 0xff;           // Compare a whole byte
					if ( maskBits < 8 ) {       // ... if not compare only a part of it
						// The compound shift on a byte drops the overflow, keeping the high bits:
						// with 4 bits left, 0xff << 4 becomes 0xf0.
						mask <<= ( 8 - ( maskBits % 8 ) );
					}
					// MACAddressBytes returns a new copy on every access, so each iteration
					// allocates one array.
					if ( ( macAddress.MACAddressBytes[ i ] & mask ) != ( this.maskBytes[ i ] & mask ) ) {
						// Mismatch, return
						return ( false );
					}
				}

				// All parts matched
				return ( true );
			} else {
				// Empty mask or MAC address, or MAC address shorter than mask
				return ( false );
			}
		}

		/// <summary>
		/// Converts this instance to its string representation in hex notation, e.g. "a5:42:fc:bd:93:04".
		/// </summary>
		public override string ToString() {
			// The output always shows all six bytes plus the length, e.g. "11:22:00:00:00:00/16",
			// and parses back to an equal mask.
			StringBuilder sb = new StringBuilder();

			// Compose MAC address string
			for ( int i = 0; i < this.maskBytes.Length; i++ ) {
				// Add a separating character if set
				if ( i != 0 ) {
					sb.Append( MaskSeparatorCharacter );
				}

				// Format: 2-digit hex notation
				sb.AppendFormat( "{0:x2}", this.maskBytes[ i ] );
			}
			sb.AppendFormat( "/{0}", this.maskLength );

			return ( sb.ToString( ) );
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
			return ( ( obj is MacAddressMask ) && ( this == ( MacAddressMask )obj ) );
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode() {
			// Iterate through bytes increasing the shift offset
			// Example: 0x11 0x22 0x33 0x44 0x55 0x66
			// 0x11 << 0 | 0x22 << 8 | 0x33 << 16 | 0x44 << 24
			// 0x55 << 0 | 0x66 << 8, and masklength is included
			int byteShiftOffset = 0;
			// Bytes are folded as in MacAddress, then the length is XORed in, so "11/8" hashes to
			// 0x19 and "11/16" to 0x01.
			int hashCode = 0;
			for ( int i = 0; i < this.maskBytes.Length; i++ ) {
				// Modify last address part byte (max.: 4 bytes * 8 = 32 bits)
				hashCode |= this.maskBytes[ i ] << byteShiftOffset;

				// Shift 8 bits further in next part
				byteShiftOffset += 8;
				byteShiftOffset %= 32;
			}
			hashCode ^= this.maskLength;

			return ( hashCode );
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <param name="right">The right value.</param>
		/// <returns>The result of the operator. true if the value of <see cref="left"/> is the same as the value of <see cref="right"/>; otherwise, false.</returns>
		public static bool operator ==( MacAddressMask left, MacAddressMask right ) {
			// Both bytes and length must agree. "11/8" equals "11:00/8" because both store
			// 11:00:00:00:00:00 with length 8. "11:22/8" differs from them even though it matches
			// the same addresses.
			if ( left.maskBytes.Length != right.maskBytes.Length ) {
				return ( false );
			}

			// Compare mask bytes
			for ( int i = 0; i < left.maskBytes.Length; i++ ) {
				if ( left.maskBytes[ i ] != right.maskBytes[ i ] ) {
					return ( false );
				}
			}

			// Compare mask lenght
			if ( left.maskLength != right.maskLength ) {
				return ( false );
			}

			// Both instances are equal
			return ( true );
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <param name="right">The right value.</param>
		/// <returns>The result of the operator. true if the value of <see cref="left"/> is not the same as the value of <see cref="right"/>; otherwise, false.</returns>
		public static bool operator !=( MacAddressMask left, MacAddressMask right ) {
			return ( !( left == right ) );
		}

		#endregion
	}
}
