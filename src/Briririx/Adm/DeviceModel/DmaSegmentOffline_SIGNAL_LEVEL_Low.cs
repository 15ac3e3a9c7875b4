using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Refresh parameters of a diverse segment with signal level low alarm
    /// </summary>
    public class DmaSegmentOffline_SIGNAL_LEVEL_Low : DmaSegment_SIGNAL_LEVEL_Low
    {
        #region data objects

        /// <summary>
        /// Alarm configuration.
        /// </summary>
        [ProcessClassAttributes]
        [DeviceParameterWritable("AC_H1_LEVEL_LOW")]
        public AlarmLowConfigOffline AlarmLowConfig;
		#endregion
	
	}
}
