/*
 * Carries an FF error reply for a request reference: a localized description plus raw class and
 * code bytes, all of which go into the hash data.
 */
#region Using directives

using System;
using System.Collections;

using BrinoLin.Infrastructure.Localization;

#endregion

namespace PrireLin.Services.ProtocolSpecific.FF {
	/// <summary>
	/// Class to copy an FF error response.
	/// </summary>
	[Serializable]
	public class FFErrorResponse : FFResponseBase {
		#region EErrorClass

		/// <summary>
		/// PNIO Error Class Type according http://www.profibus.com/english/products/profinet/downloads.php.
		/// </summary>
		public enum EErrorClass : sbyte {
			vfd_state = 0, 
			application_reference = 2, 
			definition = 3, 
			resource = 4, 
			service = 5, 
			access = 6, 
			od = 7, 
			other = 8, 
			pfInternalNoShow = 21
		}

		#endregion

		public readonly LocalizedString ErrorDescription;
		/// <summary>
		/// Stored as a raw SByte rather than EErrorClass, so values outside the enum are kept as
		/// received.
		/// </summary>
		public readonly SByte ErrorClass;
		public readonly SByte ErrorCode;

		public FFErrorResponse(UInt32 reference, LocalizedString errorDescription,SByte errorClass,SByte errorCode) : base(reference) {
			this.ErrorDescription = errorDescription;
			this.ErrorClass = errorClass;
			this.ErrorCode = errorCode;
		}

		public override String ToString() {
			// Only the description is appended; class and code are left out of the text.
			return base.ToString() + " Error: " + this.ErrorDescription;
		}

		/// <summary>
		/// Base fields go first, then description, class and code, so all three take part in the
		/// hash data.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields) {
			base.OnGetHashData(customHashFields);
			customHashFields.Add(this.ErrorDescription);
			customHashFields.Add(this.ErrorClass);
			customHashFields.Add(this.ErrorCode);
		}
	}
}
