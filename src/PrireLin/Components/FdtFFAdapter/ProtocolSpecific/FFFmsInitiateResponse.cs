/*
 * Holds an initiate response that carries an FMS communication reference string, adding that
 * reference to the text form and the hash data from the base response.
 */
using System;
using System.Collections;


namespace PrireLin.Components.FdtFFAdapter.ProtocolSpecific
{
	/// <summary>
	/// FFFmsInitiateResponse
	/// </summary>
	[Serializable]
	public class FFFmsInitiateResponse : PrireLin.Services.Application.Communication.TransactionManagementService.TransactionResponseBase
	{
		public readonly string FmsCommReference;
		public FFFmsInitiateResponse( string fmsCommReference )
		{
			this.FmsCommReference = fmsCommReference;
		}

		public override string ToString()
		{
			string result = base.ToString();
			// A null reference is left out of the text rather than printed as empty.
			if( this.FmsCommReference != null )
				result += " FmsCommReference: " + this.FmsCommReference;
			return result;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData (customHashFields);
			// Appended after the base fields, so two responses that differ only in their reference
			// give different hash data. A null reference is still added as an entry.
			customHashFields.Add(this.FmsCommReference);
		}
	}
}
