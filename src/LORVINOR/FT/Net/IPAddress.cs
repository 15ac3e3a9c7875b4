using System;
using System.Globalization;
using System.Text.RegularExpressions;
using DotNetIPAddress = System.Net.IPAddress;


namespace LORVINOR.FT.Net {
	/// <summary>
	/// Represents an IP address (v4 or v6)
	/// </summary>
	public struct IPAddress : IComparable, IComparable<IPAddress> {
		/// <summary>
		/// Regular expression for IPv4 addresses. It is recommended to ignore IPv6 addresses.
		/// <remarks>
		/// Verifies for each byte whether it is between 0 and 255.
		/// </remarks>
		/// </summary>
		public static readonly Regex IPv4Regex = new Regex(@"^(?<ipParts>2[0-4]\d|25[0-5]|[01]?\d\d?)(?:\.(?<ipParts>2[0-4]\d|25[0-5]|[01]?\d\d?)){3}$");

		/// <summary>
		/// Array size used for creating a new <see cref="IPAddress" /> struct - for compatibility with System.Net.IPAddress
		/// </summary>
		public static readonly int IPv4AddressSize = 4;
		/// <summary>
		/// Array size used for creating a new <see cref="IPAddress" /> struct (IPv6) - for compatibility with System.Net.IPAddress
		/// </summary>
		public static readonly int IPv6AddressSize = 16;

		/// <summary>
		/// An IP address instance of the broadcasy IP address
		/// </summary>
		public static readonly IPAddress BroadcastIPv4Address = new IPAddress( new byte[] { 0xff, 0xff, 0xff, 0xff } );
		/// <summary>
		/// An empty IPv4 address instance
		/// </summary>
		public static readonly IPAddress EmptyIPv4Address = new IPAddress(new byte[IPAddress.IPv4AddressSize]);
		/// <summary>
		/// An empty IPv6 address instance
		/// </summary>
		public static readonly IPAddress EmptyIPv6Address = new IPAddress(new ushort[IPAddress.IPv6AddressSize / 2]);

		/// <summary>
		/// The address bytes (IPv4 or IPv6)
		/// </summary>
		private byte[] addressBytes;


		/// <summary>
		/// Internal constructor
		/// <para>The public constructor has a parameter of type array with IP addres bytes. If this constructor is unused the compiler
		/// is screaming FATAL when trying to differentiate between the public an this one.</para>
		/// </summary>
		/// <param name="addressBytes">The address bytes.</param>
		/// <param name="paramJustForDifferentiationFromPublicConstructorSoPassWhateverYouWant">param just for differentiation from public constructor so pass whatever you want.</param>
		private IPAddress( byte[] addressBytes, bool paramJustForDifferentiationFromPublicConstructorSoPassWhateverYouWant ) {
			// The array is taken without copy or length check, so only arrays built inside this
			// type and never shared should be passed.
			this.addressBytes = addressBytes;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddress" /> struct.
		/// </summary>
		/// <param name="ipvXAddressBytes">The IPv4 or IPv6 address bytes.</param>
		public IPAddress( byte[] ipvXAddressBytes ) {
			// Only 4 bytes (IPv4) or 16 bytes (IPv6) are accepted, and the length alone decides
			// the version everywhere. The array is cloned.
			if ( ( ipvXAddressBytes.Length != IPv4AddressSize ) && ( ipvXAddressBytes.Length != IPv6AddressSize ) ) {
				throw new ArgumentException( "Invalid number of address bytes! Expected: 4 for IPv4 addresses or 16 for IPv6 addresses", "ipvXAddressBytes" );
			}

			this.addressBytes = ( byte[] )ipvXAddressBytes.Clone( );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddress"/> struct.
		/// <remarks>Mainly for compatibility.</remarks>
		/// </summary>
		/// <param name="dotNetIpAddress">The .NET IP Address.</param>
		public IPAddress( DotNetIPAddress dotNetIpAddress )
			: this( dotNetIpAddress.GetAddressBytes( ) ) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddress"/> struct.
		/// </summary>
		/// <param name="ipv4Address">The IPv4 address as 32-bit unsigned integer.</param>
		/// <param name="isLittleEndian">if set to <c>true</c> the address is in little endian format, otherwise it is in big endian format.</param>
		public IPAddress( uint ipv4Address, bool isLittleEndian = false ) {
			// By default the most significant byte becomes the first octet. With isLittleEndian
			// the order is reversed: 0x0100a8c0 also gives 192.168.0.1.
			this.addressBytes = new byte[IPv4AddressSize];

			// Example: 0xc0a80001 becomes 192.168.0.1
			this.addressBytes[ 0 ] = ( byte )( ( ipv4Address >> 24 ) & 0xff );
			this.addressBytes[ 1 ] = ( byte )( ( ipv4Address >> 16 ) & 0xff );
			this.addressBytes[ 2 ] = ( byte )( ( ipv4Address >> 8 ) & 0xff );
			this.addressBytes[ 3 ] = ( byte )( ipv4Address & 0xff );

			// Correct address byte order
			if ( isLittleEndian ) {
				Array.Reverse( this.addressBytes );
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddress"/> struct.
		/// </summary>
		/// <param name="ipv6AddressParts">The array of address parts (16-bit each -> 8 parts = 16 bytes).</param>
		public IPAddress( ushort[] ipv6AddressParts ) {
			if ( ( ipv6AddressParts.Length * 2 ) != IPv6AddressSize ) {
				throw new ArgumentException( "Invalid number of address parts! Expected: 8.", "ipv6AddressParts" );
			}

			// Create address byte array from double-byte address parts
			this.addressBytes = new byte[ipv6AddressParts.Length * 2];
			for ( int i = 0; i < ipv6AddressParts.Length; i++ ) {
				// Each part is stored high byte first, e.g. 0x20ab becomes 0x20, 0xab.
				this.addressBytes[ i * 2 ] = ( byte )( ( ipv6AddressParts[ i ] & 0xff00 ) >> 8 );
				this.addressBytes[ i * 2 + 1 ] = ( byte )( ipv6AddressParts[ i ] & 0x00ff );
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPAddress" /> struct.
		/// </summary>
		/// <param name="addressString">The IP address string.</param>
		public IPAddress( string addressString ) {
			if ( ( addressString == null ) || ( addressString.Length == 0 ) ) {
				this.addressBytes = IPAddress.EmptyIPv4Address.addressBytes;
				return;
			}

			// Parse returns a fresh array, so no copy is made.
			byte[] bytes = Parse( addressString );
			if ( bytes == null ) {
				throw new ArgumentException( "Parameter has an invalid format!", "ipAddress" );
			}

			this.addressBytes = bytes;
		}


		/// <summary>
		/// Gets a value indicating whether this IP address is IPv4 or not.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is IPv4; otherwise, <c>false</c>.
		/// </value>
		public bool IsIPv4 { get { return ( this.addressBytes.Length == IPv4AddressSize ); } }

		/// <summary>
		/// Gets a value indicating whether this IP address is IPv6 or not.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is IPv6; otherwise, <c>false</c>.
		/// </value>
		public bool IsIPv6 { get { return ( this.addressBytes.Length == IPv6AddressSize ); } }

		/// <summary>
		/// Gets a value indicating whether this IP address is 0.
		/// </summary>
		public bool IsEmpty {
			get {
				// Check all bytes if non-null
				for ( int i = 0; i < this.addressBytes.Length; i++ ) {
					if ( this.addressBytes[ i ] != 0 ) {
						return ( false );
					}
				}
				return ( true );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is the broadcast IP address or not.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is broadcast; otherwise, <c>false</c>.
		/// </value>
		public bool IsBroadcast {
			// This checks for all bits set in either version, so an all-ones IPv6 address also
			// reports true.
			get {
				// Check all bytes if they are 0xff
				for ( int i = 0; i < this.addressBytes.Length; i++ ) {
					if ( this.addressBytes[ i ] != 0xff ) {
						return ( false );
					}
				}
				return ( true );
			}
		}

		/// <summary>
		/// Returns a copy of the address bytes.
		/// </summary>
		public byte[] AddressBytes { get { return ( ( byte[] )this.addressBytes.Clone( ) ); } }

		/// <summary>
		/// Returns the address in its 16-bit form any parts.
		/// </summary>
		public ushort[] Ipv6AddressParts {
			get {
				if ( !this.IsIPv6 ) {
					throw new InvalidOperationException( "Can not return an IPv6 address because this address instance is IPv4!" );
				}

				// Compose 16-bit value from adjacent byte pairs
				ushort[] parts = new ushort[IPv6AddressSize / 2];

				for ( int i = 0; i < parts.Length; i++ ) {
					// This is the inverse of the ushort[] constructor: bytes 0x20, 0xab give
					// 0x20ab.
					parts[ i ] = ( ushort )( ( this.addressBytes[ i * 2 ] << 8 ) | this.addressBytes[ i * 2 + 1 ] );
				}

				return ( parts );
			}
		}
		/// <summary>
		/// Returns the address in its 32-bit form.
		/// </summary>
		public uint Ipv4Address {
			get {
				if ( !this.IsIPv4 ) {
					throw new InvalidOperationException( "Can not return an IPv4 address because this address instance is IPv6!" );
				}

				return ( ( uint )( this.addressBytes[ 0 ] | ( this.addressBytes[ 1 ] << 8 ) | ( this.addressBytes[ 2 ] << 16 ) | ( this.addressBytes[ 3 ] << 24 ) ) );
			}
		}
		/// <summary>
		/// Gets the .NET IP address object.
		/// </summary>
		public DotNetIPAddress DotNetIpAddress {
			get {
				if ( this.IsIPv6 ) {
					return ( new DotNetIPAddress( this.addressBytes ) );
				} else {
					// System.Net.IPAddress(long) takes the lowest byte as the first octet, which
					// matches the layout of Ipv4Address.
					return ( new DotNetIPAddress( ( long )this.Ipv4Address ) );
				}
			}
		}


		/// <summary>
		/// Parses the given string and determines whether it represents an IPv4 or/and an IPv4 address or not.
		/// </summary>
		/// <param name="ipAddressString">The address string.</param>
		/// <param name="allowIPv4">Whether to allow IPv4-based addresses or not.</param>
		/// <param name="allowIPv6">Whether to allow IPv6-based addresses or not.</param>
		/// <returns>
		/// 	<c>true</c> if the given string is a valid IP address; otherwise, <c>false</c>.
		/// </returns>
		public static bool TryParse( string ipAddressString, bool allowIPv4 = true, bool allowIPv6 = true ) {
			IPAddress ipAddress;
			return ( TryParse( ipAddressString, allowIPv4, allowIPv6, out ipAddress ) );
		}

		/// <summary>
		/// Parses the given string and returns whether a IP address has been found or not.
		/// </summary>
		/// <param name="ipAddressString">The ipAddressString.</param>
		/// <param name="ipAddress">The resulting IP address if one was found. In any case there will be a result. If 
		/// none has been found, <see cref="EmptyIPv4Address"/> is returned.</param>
		/// <returns><c>true</c> if a IP address has been found; otherwise, <c>false</c>.</returns>
		public static bool TryParse( string ipAddressString, out IPAddress ipAddress ) {
			return ( TryParse( ipAddressString, true, true, out ipAddress ) );
		}

		/// <summary>
		/// Parses the given string and returns whether a IP address has been found or not.
		/// </summary>
		/// <param name="ipAddressString">The ipAddressString.</param>
		/// <param name="allowIPv4">if set to <c>true</c> allow IPv4 addresses.</param>
		/// <param name="allowIPv6">if set to <c>true</c> allow IPv6 addresses.</param>
		/// <param name="ipAddress">The resulting IP address if one was found. In any case there will be a result. If 
		/// none has been found or the found IP address is not supported, 
		/// <see cref="EmptyIPv4Address"/> is returned.</param>
		/// <returns><c>true</c> if a supported IP address has been found; otherwise, <c>false</c>.</returns>
		public static bool TryParse( string ipAddressString, bool allowIPv4, bool allowIPv6, out IPAddress ipAddress ) {
			byte[] bytes = ( ipAddressString == null ) ? null : Parse( ipAddressString );

			if ( bytes != null ) {
				// A valid address of a version that is not allowed is treated like a parse
				// failure.
				if ( ( ( bytes.Length == IPv4AddressSize ) && ( allowIPv4 != false ) ) || ( ( bytes.Length == IPv6AddressSize ) && ( allowIPv6 != false ) ) ) {
					ipAddress = new IPAddress( bytes );
					return ( true );
				}
			}

			ipAddress = EmptyIPv4Address;
			return ( false );
		}

		/// <summary>
		/// Parses the string to an IPv4 or IPv6 IP address.
		/// </summary>
		/// <param name="ipAddress">The string to parse.</param>
		/// <returns>null or the parsed address bytes.</returns>
		public static byte[] Parse( string ipAddress ) {
			byte[] bytes = null;
			// IPv4 is tried first. Regex.Match throws ArgumentNullException for null input.
			Match match = IPv4Regex.Match( ipAddress );

			if ( match.Success ) {
				// Parse IPv4 address (four bytes)
				Group subGroup = match.Groups[ "ipParts" ];
				if ( subGroup.Captures.Count == IPv4AddressSize ) {
					bytes = new byte[IPv4AddressSize];
					for ( int i = 0; i < subGroup.Captures.Count; i++ ) {
						// The pattern limits each octet to 0..255, so Convert.ToByte cannot
						// overflow. Octets are decimal even with a leading zero: "010" gives 10.
						bytes[ i ] = Convert.ToByte( subGroup.Captures[ i ].Value );
					}
				}
			} else {
				// Every string that is not dotted IPv4 goes to the IPv6 parser, which returns null
				// when it fails.
				bytes = ParseIPv6Address( ipAddress );
			}

			return ( bytes );
		}

		private static byte[] ParseIPv6Address( string ipAddress ) {
			// These are all the options for reduced IPv6 address formatting
			// - Leading '0' can be left out: /1080::8:800:200C:417A/
			// - All leading 0 values become empty components: /FF01:0:0:0:0:0:0:101/ becomes /FF01::101/
			// - It is allowed only once that empty components are present: "::"
			byte[] bytes = null;

			// Split block at colon
			string[] ipAddressParts = ipAddress.Split( ':' );

			// Three parts minimum, eight parts at maximum
			if ( ( ipAddressParts.Length >= 3 ) && ( ipAddressParts.Length <= 8 ) ) {
				// Ensure that all parts are hex values with 4 digits or shorter
				// Later parsing respects the shortening of values
				for ( int i = 0; i < ipAddressParts.Length; i++ ) {
					if ( ipAddressParts[ i ].Length > 0 ) {
						// Parts longer than four hex digits are invalid
						if ( ipAddressParts[ i ].Length > 4 ) {
							return ( null );
						}

						// Parts that are no hex values are invalid
						try {
							// AllowHexSpecifier accepts hex digits only, with no sign, prefix or
							// whitespace. Four digits or fewer keeps each group within 0..0xffff.
							int.Parse( ipAddressParts[ i ], NumberStyles.AllowHexSpecifier );
						} catch {
							return ( null );
						}
					}
				}

				// A leading "::" yields empty parts 0 and 1, a trailing "::" the last two, and one
				// in the middle a single empty part. Every other pattern of empty parts returns
				// null, e.g. ":1:2" or "1::2::3". "::" alone is accepted and yields all zeros.
				bool isEmptyPartAtBeginning = false;
				bool isEmptyPartInMiddle = false;
				bool isEmptyPartAtEnd = false;
				for ( int i = 0; i < ipAddressParts.Length; i++ ) {
					if ( ipAddressParts[ i ].Length == 0 ) {
						bool isEmptyParamAllowed = false;

						// 0. check, if valid leading ':' or in the middle
						if ( i == 0 ) {
							// If '::' at the beginning, ensure that it is not the only empty part
							if ( ipAddressParts[ 1 ].Length > 0 ) {
								return ( null );
							}

							// Mark as allowed
							isEmptyPartAtBeginning = true;
							isEmptyParamAllowed = true;
						} else if ( i == 1 ) {
							// Having a '::' in the middle of the string ':::' might also be valid, 
							// but just skip the second empty part
							if ( isEmptyPartAtBeginning ) {
								isEmptyParamAllowed = true;
							}
						}

						// 1. check, if valid trailing ':'
						if ( i == ipAddressParts.Length - 2 ) {
							if ( ipAddressParts[ ipAddressParts.Length - 1 ].Length == 0 ) {
								// Was preceeded by a '::' at the beginning
								if ( ( isEmptyPartAtBeginning && ( !isEmptyParamAllowed ) ) || isEmptyPartInMiddle ) {
									return ( null );
								}

								// Mark as allowed
								isEmptyPartAtEnd = true;
								isEmptyParamAllowed = true;
							}
						} else if ( i == ipAddressParts.Length - 1 ) {
							if ( !isEmptyPartAtEnd ) {
								// Empty part at the end is not valid because not preceeded by '::' in the middle
								return ( null );
							}

							isEmptyParamAllowed = true;
						}

						// Everything else is not allowed
						if ( !isEmptyParamAllowed ) {
							// If an empty one in the middle already exists this part is also invalid
							if ( isEmptyPartInMiddle || isEmptyPartAtBeginning ) {
								return ( null );
							}

							// Mark as allowed
							isEmptyPartInMiddle = true;
						}
					}
				}

				// -1 marks groups not yet filled. The left parse fills from index 0 up to the
				// first empty part, and the right parse fills from index 7 down to the last empty
				// part. The groups left over form the "::" gap. "1::2" gives 1, -1, -1, -1, -1,
				// -1, -1, 2.
				int[] parts = new int[] { -1, -1, -1, -1, -1, -1, -1, -1 };

				// Parse left part
				if ( !isEmptyPartAtBeginning ) {
					for ( int i = 0; i < ipAddressParts.Length; i++ ) {
						if ( ipAddressParts[ i ].Length <= 0 ) {
							break;
						}

						parts[ i ] = int.Parse( ipAddressParts[ i ], NumberStyles.HexNumber );
					}
				}

				// Parse right part
				if ( !isEmptyPartAtEnd ) {
					if ( isEmptyPartAtBeginning || isEmptyPartInMiddle ) {
						int leftPartIndex = parts.Length - 1;
						for ( int i = ipAddressParts.Length - 1; i >= 0; i-- ) {
							if ( ipAddressParts[ i ].Length <= 0 ) {
								break;
							}

							parts[ leftPartIndex ] = int.Parse( ipAddressParts[ i ], NumberStyles.HexNumber );
							leftPartIndex--;
						}
					}
				}

				// Replace missing address parts with 0
				for ( int i = 0; i < parts.Length; i++ ) {
					// Gap groups become zero, so "1::2" ends as 1:0:0:0:0:0:0:2.
					if ( parts[ i ] < 0 ) {
						parts[ i ] = 0;
					}
				}

				// Compose address
				bytes = new byte[IPv6AddressSize];
				for ( int i = 0; i < parts.Length; i++ ) {
					// High byte first, as in the ushort[] constructor.
					bytes[ i * 2 ] = ( byte )( ( parts[ i ] & 0xff00 ) >> 8 );
					bytes[ i * 2 + 1 ] = ( byte )( parts[ i ] & 0x00ff );
				}
			}

			return ( bytes );
		}

		/// <summary>
		/// Gets an URL reference to this IP address.
		/// </summary>
		public string GetURL(bool isHttps = false) {
			string access = "http";
			if (isHttps) {
				access = "https";
			}

			if (this.IsIPv4) {
				return string.Format("{0}://{1}/", access, this.ToString());
			} else {
				return string.Format("{0}://[{1}]/", access, this.ToString());
			}
		}

		/// <summary>
		/// Determines whether this instance of IP address is compatible with the given one.
		/// </summary>
		/// <param name="address">The address with which to compare.</param>
		/// <returns><c>true</c> if both address instances do have the same IP protocol version ; 
		/// otherwise, <c>false</c>.</returns>
		public bool IsCompatible( IPAddress address ) {
			// Lengths are only ever 4 or 16, so both comparisons always agree. The result is true
			// exactly when both addresses have the same version.
			return ( ( address.IsIPv4 == this.IsIPv4 ) || ( address.IsIPv6 == this.IsIPv6 ) );
		}

		/// <summary>
		/// Determines whether this instance of IP address is compatible with the given subnet mask.
		/// </summary>
		/// <param name="subnetMask">The subnet mask with which to compare.</param>
		/// <returns>
		/// 	<c>true</c> if both address instances do have the same IP protocol version; 
		/// otherwise, <c>false</c>.
		/// </returns>
		public bool IsCompatible( SubnetMask subnetMask ) {
			return ( ( subnetMask.IsIPv4 == this.IsIPv4 ) || ( subnetMask.IsIPv6 == this.IsIPv6 ) );
		}

		/// <summary>
		/// Checks if another IP address is located in the same subnet as this instance using the 
		/// passed subnet mask.
		/// </summary>
		/// <param name="address">The address to check against.</param>
		/// <param name="subnetMask">The subnet mask.</param>
		/// <returns>
		/// 	<c>true</c> if the target is in the same subnet; otherwise, <c>false</c>.
		/// </returns>
		public bool IsLocatedInSameSubnet( IPAddress address, SubnetMask subnetMask ) {
			// A mask reporting IsEmpty never places two addresses in the same subnet.
			if ( ( !this.IsCompatible( address ) ) || ( subnetMask.IsEmpty ) || ( !this.IsCompatible( subnetMask ) ) ) {
				return ( false );
			}

			return ( this.GetMaskedIPAddress( subnetMask ) == address.GetMaskedIPAddress( subnetMask ) );
		}

		/// <summary>
		/// Returns the masked IP address using the passed subnet mask.
		/// </summary>
		/// <param name="subnetMask">The subnet mask.</param>
		/// <returns>The masked IP address.</returns>
		public IPAddress GetMaskedIPAddress( SubnetMask subnetMask ) {
			if ( !this.IsCompatible( subnetMask ) ) {
				throw new ArgumentException( "IP version of passed subnet mask does not match the IP version of this instance!", "subnetMask" );
			}

			// The mask must supply at least as many bytes as this address, and each byte is ANDed
			// at the same index.
			byte[] newAddressBytes = new byte[this.addressBytes.Length];

			for ( int i = 0; i < this.addressBytes.Length; i++ ) {
				newAddressBytes[ i ] = ( byte )( this.addressBytes[ i ] & subnetMask.MaskBytes[ i ] );
			}

			// The private constructor avoids copying the freshly built array a second time.
			return new IPAddress( newAddressBytes, false );
		}

		/// <summary>
		/// Returns the IP address in dot notation.
		/// </summary>
		public override string ToString() {
			if ( this.IsIPv4 ) {
				// IPv6 is always printed as eight groups of four uppercase hex digits without "::"
				// compression. Both forms parse back to an equal address.
				return ( string.Format( "{0}.{1}.{2}.{3}", this.addressBytes[ 0 ], this.addressBytes[ 1 ], this.addressBytes[ 2 ], this.addressBytes[ 3 ] ) );
			} else {
				// IPv6: Do not remove "empty components" for readablity issues
				return ( string.Format( "{0:X2}{1:X2}:{2:X2}{3:X2}:{4:X2}{5:X2}:{6:X2}{7:X2}:{8:X2}{9:X2}:{10:X2}{11:X2}:{12:X2}{13:X2}:{14:X2}{15:X2}", Array.ConvertAll( this.addressBytes, b => ( object )b ) ) );
			}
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
			if ( obj is IPAddress ) {
				return ( this == ( IPAddress )obj );
			} else if ( obj is DotNetIPAddress ) {
				// A System.Net.IPAddress is converted and compared byte by byte. Null and any
				// other type give false.
				return ( this == new IPAddress( obj as DotNetIPAddress ) );
			}
			return ( false );
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode() {
			// Iterate through parts increasing the byte shift offset
			// IPv4: 11.22.33.44
			// 11 << 0 | 22 << 8 | 33 << 16 | 44 << 24
			//
			// IPv6: 11.22.33.44.55.66.77.88.99.00.ab.cd.ef.ff.aa.bb
			// 11 << 0 | 22 << 8 | 33 << 16 | 44 << 24
			// 55 << 0 | 66 << 8 | 77 << 16 | 88 << 24
			// 99 << 0 | 00 << 8 | ab << 16 | cd << 24
			// ef << 0 | ff << 8 | aa << 16 | bb << 24
			int hashCode = 0;
			for ( int i = 0; i < this.addressBytes.Length; i += 4 ) {
				hashCode ^= this.addressBytes[ i ] | ( this.addressBytes[ i + 1 ] << 8 ) | ( this.addressBytes[ i + 2 ] << 16 ) | ( this.addressBytes[ i + 3 ] << 24 );
			}

			return ( hashCode );
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <param name="right">The right value.</param>
		/// <returns>The result of the operator. true if the value of <see cref="left"/> is the same as the value of <see cref="right"/>; otherwise, false.</returns>
		public static bool operator ==( IPAddress left, IPAddress right ) {
			if ( left.addressBytes.Length != right.addressBytes.Length ) {
				return ( false );
			}

			for ( int i = 0; i < left.addressBytes.Length; i++ ) {
				if ( left.addressBytes[ i ] != right.addressBytes[ i ] ) {
					return ( false );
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
		public static bool operator !=( IPAddress left, IPAddress right ) {
			return ( !( left == right ) );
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
			if ( obj is IPAddress ) {
				return ( this.CompareTo( ( IPAddress )obj ) );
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
		public int CompareTo( IPAddress other ) {
			// Compare array references (same array = actually the same IP address instance)
			if ( ( this.addressBytes == null ) || ( other.addressBytes == null ) ) {
				// A null byte array, as in default(IPAddress), sorts before every constructed
				// address.
				return ( this.addressBytes == null ? ( other.addressBytes == null ? 0 : -1 ) : 1 );
			}

			// If the object lengths are the sam compare each index (both are != 0?)
			if ( this.addressBytes.Length == other.addressBytes.Length ) {
				for ( int i = 0; i < this.addressBytes.Length; i++ ) {
					// If not equal, compre the value at this index
					if ( addressBytes[ i ] != other.addressBytes[ i ] ) {
						return ( this.addressBytes[ i ].CompareTo( other.addressBytes[ i ] ) );
					}
				}

				// If the parts are all equal return 0
				return ( 0 );
			} else { // Return length comparison as quick alternative
				// Because 4 is less than 16, every IPv4 address sorts before every IPv6 address.
				return ( this.addressBytes.Length.CompareTo( other.addressBytes.Length ) );
			}
		}
		#endregion
	}
}
