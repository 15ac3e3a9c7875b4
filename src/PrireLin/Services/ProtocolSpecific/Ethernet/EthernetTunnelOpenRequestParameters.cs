/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.Ethernet
{
	/// <summary>
	/// Open-request parameters that carry an Ethernet address and the open request to tunnel
	/// through it.
	/// </summary>
	[Serializable]
	public class EthernetTunnelOpenRequestParameters : OpenRequestParameters
	{
		#region Constructors
		/// <summary>
		/// The base receives an empty string, and the address is kept in EthernetAddress.
		/// </summary>
		public EthernetTunnelOpenRequestParameters(string ethernetAddress, OpenRequestParameters tunneledOpenRequest) : base(string.Empty)
		{
			EthernetAddress = ethernetAddress;
			TunneledOpenRequest = tunneledOpenRequest;
		}
		#endregion

		#region Public members
		
		public readonly OpenRequestParameters TunneledOpenRequest;
		public readonly string EthernetAddress;
		#endregion
		
		#region Object overrides

		public override string ToString()
		{
			// The tunneled request appears through its own ToString under the PDTag label. A null
			// address or request adds nothing to the text.
			return "EthernetTunnelOpenRequestParameters: Address: " + EthernetAddress + " PDTag: " + TunneledOpenRequest;
		}
		#endregion
		
		#region AbstractCloneable implementation

		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			customHashFields.Add(EthernetAddress);
			// Adds the nested request object itself, so the hash data depends on how that type
			// hashes.
			customHashFields.Add(TunneledOpenRequest);
		}

		#endregion
	}
}
