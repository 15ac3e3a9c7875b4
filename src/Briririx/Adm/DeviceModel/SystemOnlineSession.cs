/*
 * Online session model that adds a UI-mode container and a four-element segment array, and returns
 * both through the base class's overridden accessors UIMode_ and Segment_.
 */
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    public class SystemOnlineSession : SystemOnlineSessionBase
    {
        public UIModeOnlineSessionContainer UIMode;

        public override IUIModeOnlineSessionContainer UIMode_ {
            get { return UIMode; }
        }

        [DataObjectContainerArray(4)]
        public SegmentOnlineSessionContainer[] Segment;

        public override SegmentOnlineSessionContainer[] Segment_
        {
            get { return Segment; }
        }
    }
}
