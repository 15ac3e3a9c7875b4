/*
 * Standard FMS response type that takes a 32-bit reference, hands it to FFResponseBase, and adds
 * only its own type to the hash data.
 */
namespace PrireLin.Services.ProtocolSpecific.FF
{
	using System;
	using System.Collections;


	/// <summary>
	/// Summary description for FFFmsStandardResponse.
	/// </summary>
	[Serializable]
	public class FFFmsStandardResponse: FFResponseBase
	{
		public FFFmsStandardResponse(UInt32 reference)
			: base(reference)
		{}
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			// Appended after the base fields, so the type itself becomes part of the hash data.
			customHashFields.Add(typeof(FFFmsStandardResponse));
		}
	}
}
