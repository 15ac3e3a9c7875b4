using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Refresh parameters of a diverse segment with signal level hight alarm
    /// </summary>
    public class DmaSegmentOffline_SIGNAL_LEVEL_High : DmaSegment_SIGNAL_LEVEL_High
    {
        #region data objects

        /// <summary>
        /// Alarm configuration.
        /// </summary>
        [ProcessClassAttributes]
        [DeviceParameterWritable("AC_H1_LEVEL_HIGH")]
        public AlarmHighConfigOffline AlarmHighConfig;
        #endregion

    }
}
