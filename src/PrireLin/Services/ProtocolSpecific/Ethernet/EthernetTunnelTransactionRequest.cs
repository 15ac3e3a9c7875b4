/*
 * Wraps another transaction request together with the Ethernet address it is tunneled to. It takes
 * the reference and MayFail flag from that inner request, so the wrapper matches it in shared base
 * logic. The address and the inner request also appear in ToString and in the hash data.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.Ethernet
{
	[Serializable]
	public class EthernetTunnelTransactionRequest : TransactionRequestBase
	{

		#region Constructors

		/// <summary>
		/// tunneledTransaction must not be null, because its members are read before the body runs.
		/// </summary>
		public EthernetTunnelTransactionRequest(string ethernetAddress, TransactionRequestBase tunneledTransaction) : base(tunneledTransaction.Reference, tunneledTransaction.MayFail)
		{
			TunneledTransaction = tunneledTransaction;
			EthernetAddress = ethernetAddress;
		}

		#endregion Constructors

		#region Public Properties

		public readonly TransactionRequestBase TunneledTransaction;
		public readonly string EthernetAddress;

		#endregion Public Properties

		#region Public Member Functions 

		public override string ToString()
		{
			return base.ToString() + " IPAddress: " + EthernetAddress + " Tunneled: " + TunneledTransaction;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			customHashFields.Add(EthernetAddress);
			customHashFields.Add(TunneledTransaction);
		}
		#endregion Public Member Functions
	}
}
