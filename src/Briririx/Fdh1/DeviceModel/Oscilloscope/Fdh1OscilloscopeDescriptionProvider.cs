/*
 * Builds an oscilloscope description from the segment tag of the main port's online device model,
 * read at each call and returned the same for every segmentId.
 */
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

namespace Briririx.Fdh1.DeviceModel.Oscilloscope
{
    public class Fdh1OscilloscopeDescriptionProvider : IOscilloscopeDescriptionProvider
    {
        private readonly StaticMainPort _mainPort;

        public Fdh1OscilloscopeDescriptionProvider(StaticMainPort mainPort)
        {
             _mainPort = mainPort;
        }

        public LocalizedString GetDescription(byte segmentId)
        {
            // Wrapped as unlocalized text with no format arguments, so the tag is shown as read.
            return new UnlocalizedString(_mainPort.OnlineDeviceModel.CommInformation.SegmentTag.Value, new object[0]);
        }

    }
}
