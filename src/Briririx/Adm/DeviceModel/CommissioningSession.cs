using Briririx.Adm.DeviceModel.Container.DmaSystem;
using PrireLin.Frameworks.DataObjects;
using GenericType1 = Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineSessionContainer;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Session-only data container representing information for device commissioning.
    /// </summary>
    [SessionOnlyContainerAttribute()]
    public class CommissioningSession : CommissioningSessionBase
    {
        public UIModeOnlineSessionContainer UIMode;

        [DataObjectContainerArrayAttribute(4)]
        public GenericType1[] Segment;

        /// <summary>
        /// Typesafe accessor for UIMode_ member
        /// </summary>
        public override IUIModeOnlineSessionContainer UIMode_
        {
            get
            {
                return this.UIMode;
            }
        }

        /// <summary>
        /// Typesafe accessor for the Segment_ member
        /// </summary>
        public override GenericType1[] Segment_
        {
            get
            {
                return this.Segment;
            }
        }
    }
}
