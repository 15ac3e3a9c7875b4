/*
 * Groups the oscilloscope record settings and recording containers in one container that exists
 * only in the device model.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    [DeviceModelOnlyContainerAttribute()]
    public class OscilloscopeContainer : DataObjectContainerBase
    {
        public OscilloscopeRecordSettingsContainer RecordSettings;
        public OscilloscopeRecordingContainer Recording;
    }
}
