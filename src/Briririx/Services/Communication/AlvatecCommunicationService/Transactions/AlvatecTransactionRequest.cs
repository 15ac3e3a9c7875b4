/*
 * Wraps one AlvatecRequestBase so the transaction framework can carry it. The wrapped request
 * appears in the ToString text and in the hash data.
 */
using System;
using System.Collections;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
	/// <summary>
	/// Common transaction request for all types.
	/// </summary>
	[Serializable()]
	public class AlvatecTransactionRequest : TransactionRequestBase
	{
		public readonly AlvatecRequestBase Request;

		/// <summary>
		/// Exists only so the type can be built without a request; the public constructor is the
		/// one that sets Request.
		/// </summary>
		private AlvatecTransactionRequest() { }

		public AlvatecTransactionRequest(AlvatecRequestBase request)
		{
			this.Request = request;
		}

		#region Overwritten methods

		public override string ToString()
		{
			return this.GetType().ToString() + "(Request = \"" + Request + "\")";
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData (customHashFields);
			// The base fields are collected first, then the wrapped request is appended.
			customHashFields.Add (Request);
		}

		#endregion
	}
}
