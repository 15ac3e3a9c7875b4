/*
 * Defines the block modes of a Profibus standard block parameter as single-bit flags in an
 * unsigned 32-bit value, so one mode word can hold several modes at once. Each member carries an
 * EnumEntryLabel that points into the Profibus Strings resources with a key under
 * StandardBlockParameter.BlockMode and a short English text such as 'Remote-Output'.
 */
using System;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    #region EBlockMode
    /// <summary>
    /// Each member is one bit from 0x01 to 0x80, so modes combine by OR and all fit in the low byte
    /// of the uint. For example, Automatic | Manual = 0x08 | 0x10 = 0x18, and ToString gives
    /// 'Automatic, Manual'. No member is zero, so a value of 0 prints as '0'.
    /// </summary>
    [Flags]
    public enum EBlockMode : uint
    {
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.RemoteOutput.Label", "d456a9d6-3ed8-460e-9698-a3c3a2a39aaf",
            "Remote-Output", "Label for entry of 'RemoteOutput' field of BlockMode enum")]
        RemoteOutput = 0x01,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.RemoteCascade.Label", "6621f63e-cebb-4ff4-a77f-7571e1084a93",
            "Remote-Cascade", "Label for entry of 'RemoteCascade' field of BlockMode enum")]
        RemoteCascade = 0x02,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.Cascade.Label", "fe09bde4-2a68-4a5f-8194-4979913a1d14",
            "Cascade", "Label for entry of 'Cascade' field of BlockMode enum")]
        Cascade = 0x04,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.Automatic.Label", "40da5083-9bda-4244-9fef-46657f548f11",
            "Automatic", "Label for entry of 'Automatic' field of BlockMode enum")]
        Automatic = 0x08,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.Manual.Label", "a5d989fb-5351-4dc2-b13d-04b67a5447d2",
            "Manual", "Label for entry of 'Manual' field of BlockMode enum")]
        Manual = 0x10,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.LocalOverride.Label", "9c8f04a3-44e5-4475-8393-e02aa9ead950",
            "Local Override", "Label for entry of 'LocalOverride' field of BlockMode enum")]
        LocalOverride = 0x20,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.InitializationManually.Label", "60e4c3fc-9b3c-4575-b3f0-44d71ecd1a0f",
            "Initialization Manually", "Label for entry of 'InitializationManually' field of BlockMode enum")]
        InitializationManually = 0x40,

        /// <summary>
        /// OutOfService is the highest defined bit, 0x80. A set bit above it has no member, and
        /// ToString then prints the plain number: 0x101 gives '257'.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "StandardBlockParameter.BlockMode.OutOfService.Label", "41e7df4f-08ac-4d1a-9cda-ee6082c214db",
            "Out of Service", "Label for entry of 'OutOfService' field of BlockMode enum")]
        OutOfService = 0x80
    }
    #endregion EBlockMode
}
