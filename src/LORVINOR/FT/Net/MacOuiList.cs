using System;
using System.Collections.Generic;
using System.IO;

namespace LORVINOR.FT.Net {

	/// <summary>
	/// A MAC OUI represents the vendor part of a MAC address
	/// </summary>
	public class MacOui {
		/// <summary>
		/// Gets the MAC mask of this OUI.
		/// </summary>
		public MacAddressMask Mask { get; private set; }
		/// <summary>
		/// Gets the vendor of this OUI.
		/// </summary>
		public string Vendor { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="MacOui"/> class.
		/// </summary>
		/// <param name="mask">The mask.</param>
		/// <param name="vendor">The vendor name.</param>
		public MacOui(MacAddressMask mask, string vendor) {
			this.Mask = mask;
			this.Vendor = vendor;
		}
	}

	/// <summary>
	/// A list of MAC OUIs of vendors
	/// </summary>
	public class MacOuiList {
		/// <summary>
		/// A 2-dimensional array of lists that contains all OUIs. Performance is improved having using two indexes.
		/// </summary>
		private List<MacOui>[,] macOuiLists;

		/// <summary>
		/// Initializes a new instance of the <see cref="MacOuiList"/> class.
		/// </summary>
		/// <param name="stream">The stream to read the OUI list data from.</param>
		public MacOuiList(Stream stream) {
			// Initialize the list
			this.Initialize(stream);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MacOuiList"/> class.
		/// </summary>
		/// <param name="file">The file containing the OUI list data.</param>
		public MacOuiList(string file) {
			// Read the file and initialize the MAC OUI list
			using (FileStream fileStream = File.OpenRead(file)) {
				// The using closes the file even if Initialize throws.
				this.Initialize(fileStream);
			}
		}

		/// <summary>
		/// Initializes the specified stream. Each line must contain the OUI in the first part and 
		/// optionally the full vendor name in the last part. Both parts must be separated using the 
		/// tab character '\t'. A line starting with a '#' is interpreted as a comment.
		/// </summary>
		/// <param name="stream">The stream.</param>
		protected void Initialize(Stream stream) {
			// Create OUI lists
			this.macOuiLists = new List<MacOui>[256, 256];

			// Read all lines
			using (StreamReader reader = new StreamReader(stream)) {
				// Disposing the reader also closes the underlying stream, including a stream
				// passed to the Stream constructor.
				string line;
				while ((line = reader.ReadLine()) != null) {
					// Empty lines and lines starting with '#' are skipped. A line holding only
					// whitespace is not empty and is dropped later because it fails to parse.
					if ((!string.IsNullOrEmpty(line)) && (line[0] != '#')) { // Ignore empty lines and comments
						string[] lineParts = line.Split('\t');

						MacAddressMask parsedMask;
						// A line needs at least one tab and a parsable mask. Any other line is
						// ignored without an error.
						if (lineParts.Length >= 2 && MacAddressMask.TryParse(lineParts[0], out parsedMask)) {
							// Entries are bucketed by the first two mask bytes in a 256 x 256
							// table. A bucket list is created only when its first entry arrives.
							List<MacOui> actualOuiList = this.macOuiLists[parsedMask.MaskBytes[0], parsedMask.MaskBytes[1]];

							if (actualOuiList == null) {
								actualOuiList = new List<MacOui>();
								this.macOuiLists[parsedMask.MaskBytes[0], parsedMask.MaskBytes[1]] = actualOuiList;
							}

							// With three or more fields the third is the vendor, otherwise the
							// second. "00:11:22\tShort\tFull Name" stores "Full Name", and further
							// fields are ignored.
							actualOuiList.Add(new MacOui(parsedMask, (lineParts.Length >= 3 ? lineParts[2] : lineParts[1])));
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the OUI/vendor of the given MAC address.
		/// </summary>
		/// <param name="macAddress">The MAC address.</param>
		/// <returns>The vendor</returns>
		public MacOui GetVendor(MacAddress macAddress) {
			// Only the bucket for the address's first two bytes is searched. The first matching
			// entry in file order wins, so earlier lines take precedence over later ones.
			if ((!macAddress.IsEmpty) && (macAddress.MACAddressBytes.Length >= 2)) {
				List<MacOui> actualOuiList = this.macOuiLists[macAddress.MACAddressBytes[0], macAddress.MACAddressBytes[1]];

				if (actualOuiList != null) {
					foreach (MacOui mac in actualOuiList) {
						if (mac.Mask.IsMatch(macAddress)) {
							return mac;
						}
					}
				}
			}
			// Null is returned for an empty address or when no entry matches.
			return null;
		}
	}
}
