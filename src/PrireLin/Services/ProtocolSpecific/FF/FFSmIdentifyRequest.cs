/*
 * Describes an identify request addressed by node id, link id and selector; the base index and
 * subindex are fixed at zero.
 */
#region Using directives

using System;
using System.Collections;
using System.Runtime.Remoting;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;

#endregion

namespace PrireLin.Services.ProtocolSpecific.FF {
	#region FFSmIdentifyRequest

	[Serializable]
	public class FFSmIdentifyRequest : FFRequest {
		public readonly UInt16 NodeId;
		public readonly UInt16 LinkId;
		public readonly Byte Selector;

		public FFSmIdentifyRequest(UInt32 reference, Boolean mayFail, UInt16 nodeId, UInt16 linkId, Byte selector)
			 : base(reference, mayFail, 0, 0) {
			this.NodeId = nodeId;
			this.LinkId = linkId;
			this.Selector = selector;
		}

		public override String ToString() {
			return base.ToString() + " NodeId: " + NodeId + " LinkId: " + LinkId + " Selector: " + Selector;
		}

		protected override void OnGetHashData(ArrayList customHashFields) {
			base.OnGetHashData(customHashFields);
			customHashFields.Add(NodeId);
			customHashFields.Add(LinkId);
			customHashFields.Add(Selector);
		}
	}

	#endregion
}
