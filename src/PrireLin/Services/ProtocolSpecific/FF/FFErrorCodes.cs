namespace PrireLin.Services.ProtocolSpecific.FF
{
	using System;

	/// <summary>
	/// Summary description for FFErrorCodes.
	/// </summary>
	public abstract class FFErrorCodes
	{
		#region PF - Function specific errors class
		/// <summary>
		/// Stored as sbyte: codes from 1 count upward and codes from -127 count upward, so
		/// E_FB_NO_SUBIDX_ACCESS is -124.
		/// </summary>
		public enum EPFErrors : sbyte
		{
			E_FB_PARA_CHECK = 1,
			E_FB_PARA_LIMIT,
			E_FB_WRONG_MODE,
			E_FB_WRITE_LOCK,
			E_FB_DATA_NO_WRITE,
			E_FB_BLK_CREATE_FAIL,
			E_FB_BLK_DELETE_FAIL,
			E_FB_ALM_ACK,
			E_FB_EEP_NO_WRITE = -127,
			E_FB_TEMP_ERROR,
			E_FB_DATA_NO_READ,
			E_FB_NO_SUBIDX_ACCESS
		}
		#endregion // PF - Function specific errors class

		/// <summary>
		/// The code of a successful FF service, and the code "other" of an error class.
		/// </summary>
		public const sbyte NoError = 0;
		public const sbyte Others = 0;

		#region PF - Error Convert methods
		/// <summary>
		/// Converts an unsigned byte to a signed byte without the use of checked.
		/// </summary>
		public static sbyte ToSByte(byte value)
		{
			// Values 0..127 convert directly.
			if (value <= SByte.MaxValue)
			{
				return (sbyte)value;
			} 
			
			// Values 128..255 wrap to negatives, for example 129 - 255 - 1 = -127.
			return (sbyte)(value - Byte.MaxValue - 1);
		}

		/// <summary>
		/// Converts a signed byte to an unsigned byte without the use of checked.
		/// </summary>
		public static byte ToByte(sbyte value)
		{
			// Inverse of ToSByte: -127 becomes -127 + 255 + 1 = 129.
			if (value >= 0)
			{
				return (byte)value;
			}

			return (byte)(value + Byte.MaxValue + 1);
		}
		#endregion // PF - Error Convert methods

		/// <summary>
		/// Unknown codes come back as their signed number, for example "-3".
		/// </summary>
		public static string PFErrorCodeToString(sbyte errorCode)
		{
			switch (errorCode)
			{
				case (sbyte)EPFErrors.E_FB_PARA_CHECK:
					return "E_FB_PARA_CHECK";
				case (sbyte)EPFErrors.E_FB_PARA_LIMIT:
					return "E_FB_PARA_LIMIT";
				case (sbyte)EPFErrors.E_FB_WRONG_MODE:
					return "E_FB_WRONG_MODE";
				case (sbyte)EPFErrors.E_FB_WRITE_LOCK:
					return "E_FB_WRITE_LOCK";
				case (sbyte)EPFErrors.E_FB_DATA_NO_WRITE:
					return "E_FB_DATA_NO_WRITE";
				case (sbyte)EPFErrors.E_FB_BLK_CREATE_FAIL:
					return "E_FB_BLK_CREATE_FAIL";
				case (sbyte)EPFErrors.E_FB_BLK_DELETE_FAIL:
					return "E_FB_BLK_DELETE_FAIL";
				case (sbyte)EPFErrors.E_FB_ALM_ACK:
					return "E_FB_ALM_ACK";
				case (sbyte)EPFErrors.E_FB_EEP_NO_WRITE:
					return "E_FB_EEP_NO_WRITE";
				case (sbyte)EPFErrors.E_FB_TEMP_ERROR:
					return "E_FB_TEMP_ERROR";
				case (sbyte)EPFErrors.E_FB_DATA_NO_READ:
					return "E_FB_DATA_NO_READ";
				case (sbyte)EPFErrors.E_FB_NO_SUBIDX_ACCESS:
					return "E_FB_NO_SUBIDX_ACCESS";
				default:
					return errorCode.ToString();
			}
		}
	}
}
