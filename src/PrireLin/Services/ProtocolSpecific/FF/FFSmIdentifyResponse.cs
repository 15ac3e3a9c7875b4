/*
 * Carries the tag and device id that answer an SM identify request, along with the reference
 * passed to the base constructor; both strings join the text form and the hash data after the base
 * fields.
 */
using System;
using System.Collections;

namespace PrireLin.Services.ProtocolSpecific.FF {
	/// <summary>
	/// Answer of an SM identify request: the device's tag and device id.
	/// </summary>
	[Serializable]
	public class FFSmIdentifyResponse : FFResponseBase {
		public readonly String Tag;
		public readonly String DeviceId;

		public FFSmIdentifyResponse(UInt32 reference, String tag, String deviceId) : base(reference) {
			this.Tag = tag;
			this.DeviceId = deviceId;
		}

		public override String ToString() {
			// A null tag or device id shows as empty text here.
			return base.ToString() + " Tag: " + Tag + " DeviceId: " + DeviceId;
		}

		protected override void OnGetHashData(ArrayList customHashFields) {
			base.OnGetHashData(customHashFields);
			customHashFields.Add(Tag);
			customHashFields.Add(DeviceId);
		}
	}
}
