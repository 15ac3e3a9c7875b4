using System;

namespace PrireLin.Services.ProtocolSpecific.FF {
	/// <summary>
	/// FMS read of an object (index, subindex); answered by FFFmsReadResponse.
	/// </summary>
	[Serializable]
	public class FFFmsReadRequest : FFRequest {
		public FFFmsReadRequest(UInt32 reference, Boolean mayFail, UInt16 index, Byte subIndex) : base(reference, mayFail, index, subIndex) {
		}
	}
}
