/*
 * Keeps the index and sub-index of the addressed object for the FF transaction requests, next to
 * the reference and may-fail flag passed to the base constructor; both values appear in the text
 * form and in the hash data.
 */
using System;
using System.Collections;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	/// <summary>
	/// Base of the FF transaction requests: the object they address by index and sub-index.
	/// </summary>
	[Serializable]
	public abstract class FFRequest : TransactionRequestBase
	{
		public readonly UInt16 Index;
		public readonly Byte SubIndex;

		protected FFRequest(UInt32 reference, Boolean mayFail, UInt16 index, Byte subIndex) : base(reference, mayFail)
		{
			this.Index = index;
			this.SubIndex = subIndex;
		}

		public override String ToString()
		{
			return base.ToString() + " Index: " + this.Index + " SubIndex: " + this.SubIndex;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// The base fields go first, and subclasses append theirs after Index and SubIndex.
			base.OnGetHashData(customHashFields);
			customHashFields.Add(this.Index);
			customHashFields.Add(this.SubIndex);
		}
	}
}
