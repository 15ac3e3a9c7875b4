/*
 * Carries the details of a failed communication open as an OpenResponseParameters subtype, with
 * the description required and the error text, raw error code bytes and tag optional.
 */
using System;
using System.Collections;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;


namespace BrinoLin.Services.Application.Communication.CommunicationManagementService {
	// CommErrorOpenResponse
	//   .CommunicationError
	//   .ErrorDescription
	//   .ErrorCode
	//   .Tag
	[Serializable()]
	public class CommErrorOpenResponse : OpenResponseParameters {
		public readonly string CommunicationError;
		public readonly string ErrorDescription;
		public readonly byte[] ErrorCode;
		public readonly string Tag;

		public CommErrorOpenResponse(string errorDescription, string communicationError = null, byte[] errorCode = null, string tag = null) {
			ErrorDescription = errorDescription;
			CommunicationError = communicationError;
			ErrorCode = errorCode;
			Tag = tag;
		}

		/// <summary>
		/// Adds the four fields after the base class's own entries, so they take part in the hash
		/// data the base builds from this list.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields) {
			base.OnGetHashData(customHashFields);
			customHashFields.Add(ErrorDescription);
			customHashFields.Add(CommunicationError);
			customHashFields.Add(ErrorCode);
			customHashFields.Add(Tag);
		}

		/// <summary>
		/// The error code prints as lowercase two-digit hex with no separators, e.g. {0x0A, 0xFF}
		/// gives "0aff"; a null or empty code prints as nothing.
		/// </summary>
		public override string ToString() {
			string errorCode = "";
			if (ErrorCode != null && ErrorCode.Length > 0) {
				foreach (byte ch in ErrorCode) {
					errorCode += ch.ToString("x2");
				}
			}

			return base.ToString() + "; ErrorDescription: " + ErrorDescription + "; CommunicationError: " + CommunicationError + "; ErrorCode: " + errorCode + "; Tag: " + Tag;
		}
	}
}
