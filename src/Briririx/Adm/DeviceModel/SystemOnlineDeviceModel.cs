/*
 * Online device model type with four segment containers and a UI mode container, both also exposed
 * through the base type's override properties.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Described here the OnlineType of the Device Model.
    /// </summary>
    public class SystemOnlineDeviceModel : SystemOnlineDeviceModelBase
    {
        #region Constructors / Disposal

        public SystemOnlineDeviceModel() : base()
        {
        }
        #endregion
        #region Properties

        /// <summary>
        /// The attribute fixes the array at four segments; StaticMainPort reads indices 0 to 3.
        /// </summary>
        [DataObjectContainerArray(4)]
        public SegmentOnlineDeviceModelContainer[] Segment;
        public UIModeOnlineContainer UIMode;

        /// <summary>
        /// The overrides return the same fields, so base code sees the same containers as code that
        /// uses this type directly.
        /// </summary>
        public override IUIModeOnlineContainer UIMode_ { get { return UIMode; } }
        public override SegmentOnlineDeviceModelContainer[] Segment_ { get { return Segment; } }

        #endregion
    }
}
