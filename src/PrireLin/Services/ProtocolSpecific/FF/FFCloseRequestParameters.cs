/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	/// <summary>
	/// Close-request parameters identifying the target by a one-byte address (0 to 255) and a PD
	/// tag.
	/// </summary>
	[Serializable]
	public class FFCloseRequestParameters : CloseRequestParameters
	{
		#region Constructors

		public FFCloseRequestParameters(byte address, string pdTag)
		{
			Address = address;
			PDTag = pdTag;
		}
		
		#endregion

		#region Public members

		public readonly byte Address;
		public readonly string PDTag;

		#endregion
		
		#region Object overrides

		public override string ToString()
		{
			// A null PDTag prints as nothing after its label.
			return "FFCloseRequestParameters: Address: " + Address + " PDTag: " + PDTag;
		}
		#endregion
		
		#region AbstractCloneable implementation

		/// <summary>
		/// Base hash fields come first, then Address and PDTag. Two instances with equal base data
		/// and equal values for these two fields give the same hash data.
		/// </summary>
		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			customHashFields.Add(Address);
			customHashFields.Add(PDTag);
		}

		#endregion
	}
}
