/*
 * Close-request parameters that carry an Ethernet address and a nested close request for the
 * device reached through that address.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.Ethernet
{
	/// <summary>
	/// Summary description for EthernetTunnelCloseRequestParameters.
	/// </summary>
	[Serializable]
	public class EthernetTunnelCloseRequestParameters : CloseRequestParameters
	{
		public EthernetTunnelCloseRequestParameters(String ethernetAddress, CloseRequestParameters tunneledCloseRequest)
		{
			EthernetAddress = ethernetAddress;
			TunneledCloseRequest = tunneledCloseRequest;
		}
		
		public readonly CloseRequestParameters TunneledCloseRequest;
		public readonly String EthernetAddress;

		public override string ToString()
		{
			return "EthernetTunnelCloseRequestParameters: Address: " + EthernetAddress + " TunneledClose: " + TunneledCloseRequest;
		}
		/// <summary>
		/// Adds the address and the nested request after the base fields, so two requests with the
		/// same address but different tunneled requests contribute different hash data.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			customHashFields.Add(EthernetAddress);
			customHashFields.Add(TunneledCloseRequest);
		}
	}
}
