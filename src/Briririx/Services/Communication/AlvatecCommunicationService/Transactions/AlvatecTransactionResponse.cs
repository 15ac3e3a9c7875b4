/*
 * Wraps one ALVATEC answer in a single transaction response type, using that answer in its text
 * form and hash data.
 */
using System;
using System.Collections;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
	/// <summary>
	/// Common transaction response for all types: the answer to an AlvatecTransactionRequest.
	/// </summary>
	[Serializable()]
	public class AlvatecTransactionResponse : TransactionResponseBase
	{
		public readonly AlvatecResponseBase Response;

		public AlvatecTransactionResponse(AlvatecResponseBase response)
		{
			this.Response = response;
		}

		public override string ToString()
		{
			// A null Response concatenates as empty text, giving Response = "".
			return this.GetType().ToString() + "(Response = \"" + Response + "\")";
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			// Appended after the base fields, so the wrapped answer also shapes the hash data.
			customHashFields.Add(Response);
		}
	}
}
