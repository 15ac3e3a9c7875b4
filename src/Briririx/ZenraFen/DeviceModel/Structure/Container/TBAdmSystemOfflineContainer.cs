/*
 * Holds one persistent, device-writable enumeration, HISTORY_PERIOD, configured entirely through
 * attributes. It is used as the System member of TBAdmOfflineSessionContainer.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;

using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class TBAdmSystemOfflineContainer : DataObjectContainerBase
    {
        #region Fields
        /// <summary>
        /// The device U16 passes through U16ToI32 into HistoryPeriodEnum with default 1440. The
        /// write attribute is tied to OOS block mode.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantLabel( "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.HISTORY_PERIOD", "8edcd892-20e1-4eab-ba89-d0b7355ba1ab", "HISTORY_PERIOD", "Device Parameter" )]
        [ConstantHelp( "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.HISTORY_PERIOD.Help", "c4124975-78ec-4ee4-89ca-875946d45ab5", "HISTORY_PERIOD", "Device Parameter Help" )]
        [DynamicEnumerationEnum( typeof( HistoryPeriodEnumList.HistoryPeriodEnum ) )]
        [ConstantDeviceFilter( typeof( U16ToI32 ) )]
        [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode( EBlockMode.OOS )]
        [ConstantEnumerationDefault( 1440 )]
        [NoConstraints]
        [Persistent]
        public EnumerationDataObject HISTORY_PERIOD;
        #endregion
    }
}
