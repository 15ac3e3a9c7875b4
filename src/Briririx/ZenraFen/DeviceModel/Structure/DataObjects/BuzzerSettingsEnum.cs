/*
 * Holds buzzer settings: a plain int enum of five modes numbered 1 to 5, and a one-bit flags enum
 * over uint with an invert option.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    /// Enumerierungsdefinition BuzzerSettings
    /// </summary>
    public enum BuzzerSettingsEnum
    {
        /// <summary>
        /// No member has the value 0, so default(BuzzerSettingsEnum) has no name and prints as "0".
        /// Values 1 to 4 step the label in 0.5 Hz increments, value × 0.5.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsEnum.On0_5Hz", "89b0b5b0-3650-41aa-8f1e-9d0524b6665f","0.5Hz","BuzzerSettingsEnum")]
        On0_5Hz = 1,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsEnum.On1_0Hz", "8043f715-1dac-4086-aaf8-5173379cb49e","1.0Hz","BuzzerSettingsEnum")]
        On1_0Hz = 2,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsEnum.On1_5Hz", "3eeb8adc-8de3-446d-bd2c-e10b2f591134","1.5Hz","BuzzerSettingsEnum")]
        On1_5Hz = 3,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsEnum.On2_0Hz", "0966cc51-6cc5-412d-a1e7-8e6846bd1889","2.0Hz","BuzzerSettingsEnum")]
        On2_0Hz = 4,

        /// <summary>
        /// OnPermanent, value 5, breaks the 0.5 Hz step and carries the text Permanently On.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsEnum.OnPermanent", "9d8266c0-4afc-4302-8bc8-d6e81e2ea7b1","Permanently On","BuzzerSettingsEnum")]
        OnPermanent = 5
    }

    /// <summary>
    /// Unlike the mode enum, this one is marked Flags, and its only bit is 0x0001.
    /// </summary>
    [Flags]
    public enum BuzzerSettingsOptionsBitEnum : uint
    {
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings","TBIO.BuzzerSettingsOptionsBitEnum.Invert", "4c3be222-3d29-4627-b17e-ba85d9452723","Invert","BuzzerSettingsOptionsBitEnum")]
        Invert = 0x0001
    }
}
