/*
 * Recording amplitude ranges as plain int values 0 to 3, not flags; the label texts give each
 * range without a unit. The last two members carry EnumEntryVisible(false), and the first two
 * carry no such attribute.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public enum OsciRecordAmplitude : int
    {
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.625mv.Label", "b5acfb2a-4471-4443-a5ad-402f6b5f7f6e", "+/- 0.625", "Enum value used for oscilloscope record amplitude enum.")]
        Amplitude625mv = 0x0,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.1250mv.Label", "e677f702-69a1-45e1-bbdc-c9547481a32f", "+/- 1.250", "Enum value used for oscilloscope record amplitude enum.")]
        Amplitude1250mv = 0x1,

        /// <summary>
        /// Amplitude2290mv stays defined even though it is marked not visible, so a stored value of
        /// 2 still maps to a name.
        /// </summary>
        [EnumEntryVisible(false)]
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.2290mv.Label", "f5874331-9c3b-4bd4-afc5-34666bf84643", "+/- 2.290", "Enum value used for oscilloscope record amplitude enum.")]
        Amplitude2290mv = 0x2,

        /// <summary>
        /// The 4 V range of a recorder (as the FDH-1's scope shots give it); hidden from selection
        /// on the ADM.
        /// </summary>
        [EnumEntryVisible(false)]
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.4V.Label", "0c7e6b53-3a55-4d55-9a4e-6f1d6f0f9a41", "+/- 4.000", "Enum value used for oscilloscope record amplitude enum.")]
        Mode_4_V = 0x3
    }
}
