/*
 * Describes a write to an index and subindex with a payload of bytes, which must not be null.
 */
#region Using directives

using System;
using System.Collections;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

#endregion

namespace PrireLin.Services.ProtocolSpecific.FF {
	/// <summary>
	/// Class encapsulating a universal FF write request.
	/// </summary>
	[Serializable]
	public class FFFmsWriteRequest : FFRequest {
		public readonly Byte[] Data;

		public FFFmsWriteRequest(UInt32 reference, Boolean mayFail, UInt16 index, Byte subIndex, Byte[] data) : base(reference, mayFail, index, subIndex) {
			DbC.RequireParameterNotNull(this, data);
			this.Data = data;
		}

		public override String ToString() {
			return base.ToString() + " DataLength: " + this.Data.Length;
		}

		protected override void OnGetHashData(ArrayList customHashFields) {
			base.OnGetHashData(customHashFields);
			// Each payload byte is added as its own hash field, so two requests differing in any
			// byte differ in hash data.
			customHashFields.AddRange(this.Data);
		}
	}
}
