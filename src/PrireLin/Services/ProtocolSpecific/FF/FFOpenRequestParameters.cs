using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
    /// <summary>
    /// Defines all parameters which can be used to open a <see cref="FFCommChannel"/>
    /// device.
    /// </summary>
    [Serializable]
    public class FFOpenRequestParameters : OpenRequestParameters
    {
        /// <summary>
        /// The address of the FF remote device to which the open request shall relate.
        /// </summary>
        public readonly byte Address;
        /// <summary>
        /// The physical device tag of the FF remote device to which the open request shall relate.
        /// </summary>
        public readonly string PDTag;
        /// <summary>
        /// The FF link identifier.
        /// </summary>
        public readonly UInt16 LinkId;
        /// <summary>
        /// The selector specifies whether scheduled (cyclic) or unscheduled (acyclic) data transfer shall be used by the open request.
        /// <see cref="FFCommChannel"/>.<see cref="FFCommChannel.SelectorValueScheduled"/> specifies scheduled, <see cref="FFCommChannel"/>.
        /// <see cref="FFCommChannel.SelectorValueUnscheduled"/> specifies unscheduled data transfer.
        /// </summary>
        public readonly Byte Selector;

        /// <summary>
        /// Initializes a new instance of the <see cref="FFOpenRequestParameters"/> class.
        /// </summary>
		/// <param name="channel">Defines the local FF channel name, which will be used to establish the communication with the 
		/// FF remote device. The <paramref name="channel"/> parameter must correspond with the <see name="FFCommChannel.Channel"/>
		/// device configuration parameter.</param>
        /// <param name="address">The address of the FF remote device to which the open request shall relate.</param>
        /// <param name="pdTag">The physical device tag of the FF remote device to which the open request shall relate.</param>
        /// <param name="linkId">The FF link identifier.</param>
        /// <param name="selector">The selector specifies whether scheduled (cyclic) or unscheduled (acyclic) data transfer shall be used by the open request.
        /// <see cref="FFCommChannel"/>.<see cref="FFCommChannel.SelectorValueScheduled"/> specifies scheduled, <see cref="FFCommChannel"/>.
        /// <see cref="FFCommChannel.SelectorValueUnscheduled"/> specifies unscheduled data transfer.</param>
		public FFOpenRequestParameters (
            String channel, 
            Byte address, 
            String pdTag,
            UInt16 linkId, 
            Byte selector)
            : base (channel)
		{
            Address = address;
            PDTag = pdTag;
            LinkId = linkId;
			Selector = selector;
		}

        public override string ToString()
        {
            return "FFOpenRequestParameters: Address: " + Address + " PDTag: " + PDTag + " LinkId: " + LinkId + " Selector: " + Selector;
        }

        /// <summary>
        /// All four connection fields take part in the hash data, so requests to different devices
        /// or links differ even on the same channel.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(Address);
            customHashFields.Add(PDTag);
            customHashFields.Add(LinkId);
            customHashFields.Add(Selector);
        }
    }
}
