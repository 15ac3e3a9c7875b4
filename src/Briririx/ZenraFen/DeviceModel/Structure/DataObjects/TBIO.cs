using System;
using System.Xml.Serialization;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    #region public enum OnOffSettingsOptionsBitEnum : uint
 
    /// <summary>
/// OnOff source option bit enumeration 
/// </summary>
    [Flags]
    public enum OnOffSettingsOptionsBitEnum : uint 
    {
        /// <summary>
/// Invert option
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsOptionsBitEnum.Invert")]
        Invert = 1
    }
 
    #endregion

    #region enum OutputSourceSettingsEnum
 
    /// <summary>
/// Output Source select
/// </summary>
    public enum OutputSourceSettingsEnum
    {
        /// <summary>
/// The value is not connected to any input or execution engine
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.NotConnected")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.NotConnected.Help")]
        NotConnected = 0,

        /// <summary>
/// The Output source value is provided through an FF channel
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FFChannel")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FFChannel.Help")]
        FFChannel = 1,


        /// <summary>
/// The Output value is linked to BINARY_INPUT_1
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 1 )]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 1)]
        BINARY_INPUT_1 = 2,


        /// <summary>
/// The Output value is linked to BINARY_INPUT_2
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 2)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 2)]
        BINARY_INPUT_2 = 3,



        /// <summary>
/// The Output value is linked to BINARY_INPUT_3
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 3)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 3)]
        BINARY_INPUT_3 = 4,


        /// <summary>
/// The Output value is linked to BINARY_INPUT_4
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 4)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 4)]
        BINARY_INPUT_4 = 5,



        /// <summary>
/// The Output value is linked to BINARY_INPUT_5
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 5)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 5)]
        BINARY_INPUT_5 = 6,


        /// <summary>
/// The Output value is linked to BINARY_INPUT_6
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 6)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 6)]
        BINARY_INPUT_6 = 7,



        /// <summary>
/// The Output value is linked to BINARY_INPUT_7
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 7)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 7)]
        BINARY_INPUT_7 = 8,


        /// <summary>
/// The Output value is linked to BINARY_INPUT_8
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT", 8)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.BINARY_INPUT.Help", 8)]
        BINARY_INPUT_8 = 9,

        #region On Off Options Available
        /// <summary>
/// The Output value is linked to ON_OFF_CONT_1
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT", 1)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT.Help", 1)]
        ON_OFF_CONT_1 = 10,



        /// <summary>
/// The Output value is linked to ON_OFF_CONT_2
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT", 2)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT.Help", 2)]
        ON_OFF_CONT_2 = 11,


        /// <summary>
/// The Output value is linked to ON_OFF_CONT_3
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT", 3)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT.Help", 3)]
        ON_OFF_CONT_3 = 12,



        /// <summary>
/// The Output value is linked to ON_OFF_CONT_4
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT", 4)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.ON_OFF_CONT.Help", 4)]
        ON_OFF_CONT_4 = 13,

        #endregion

        #region Device diagnostics
        #region FD_FAIL


        /// <summary>
/// The output is set to 1 if FD_FAIL_ALARM is active
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdFail")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdFail.Help")]
        FdFail = 32,

        /// <summary>
/// Same as FdFail but with inverted output
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdFailInvert")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdFailInvert.Help")]
        FdFailInvert = 33,
        #endregion

        #region FD_OOS, FD_MR, FD_CHECK

        /// <summary>
/// The output is set to 1 if FD_FAIL_ALARM or FD_OFFSPEC_ALM is active
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdOos")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdOos.Help")]
        FdOos = 34,

        /// <summary>
/// Same as FD_OOS but with inversed output
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdOosInvert")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdOosInvert.Help")]
        FdOosInvert = 35,

        /// <summary>
/// The output is set to 1 if FD_FAIL_ALARM or FD_OFFSPEC_ALM or FD_MAINT_ALM is active
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdMr")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdMr.Help")]
        FdMr = 36,

        /// <summary>
/// Same as FD_MR but with inversed output
/// </summary>
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdMrInvert.Help")]
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdMrInvert")]
        FdMrInvert = 37,

        /// <summary>
/// The output is set to 1 if FD_FAIL_ALARM or FD_OFFSPEC_ALM or
/// FD_MAINT_ALM or FD_CHECK_ALM is active
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdCheck")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdCheck.Help")]
        FdCheck = 38,

        /// <summary>
/// Same as FD_CHECK but with inversed output
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdCheckInvert")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OutputSourceSettingsEnum.FdCheckInvert.Help")]
        FdCheckInvert = 39
        #endregion
        #endregion
    }

    #endregion

    #region public enum OnOffSettingsInputEnum 
 
    /// <summary>
/// On off source selection
/// </summary>
    public enum OnOffSettingsInputEnum
    {
        /// <summary>
        /// Not used
        /// </summary>
        [EnumEntryLabel(typeof (StringHelp.TBIO), "OnOffSettingsInputEnum.Unused")]
        Unused = 0,

        /// <summary>
/// A temperature input 1 as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT" , 1 )]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT.Help", 1)]
        TEMP_INPUT_1 = 1 ,


        /// <summary>
/// A temperature input 2 as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT", 2)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT.Help", 2)]
        TEMP_INPUT_2 = 2,
        /// <summary>
/// Differential temperature built off temperature 1 and 2 as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT_DIFF")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT_DIFF.Help")]
        TEMP_INPUT_DIFF = 3,


        /// <summary>
/// Internal temperature input as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT_INT")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.TEMP_INPUT_INT.Help")]
        TEMP_INPUT_INT = 4,


        /// <summary>
/// Humidity input as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.HUMIDITY_INPUT")]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.HUMIDITY_INPUT.Help")]
        HUMIDITY_INPUT = 5,



        /// <summary>
/// Frequency 1 count input as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.FREQ_INPUT", 1)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.FREQ_INPUT.Help", 1)]
        FREQ_INPUT_1 = 6,



        /// <summary>
/// Frequency 2 count input as source
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.FREQ_INPUT", 2)]
        [EnumEntryHelp(typeof(StringHelp.TBIO), "OnOffSettingsInputEnum.FREQ_INPUT.Help", 2)]
        FREQ_INPUT_2 = 7
    }
 
    #endregion

    #region  public enum FdBinaryMapEnum
 

    /// <summary>
/// Device status value status map 
/// </summary>
    [Flags]
    public enum FdBinaryMapEnum : uint
    {
        /// <summary>
/// Bit 0 (LSB)
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 1 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 1 )]
        BINARY_INPUT_1 = 1,

        /// <summary>
/// Bit 1
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 2 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 2 )]
        BINARY_INPUT_2 = 2,

        /// <summary>
/// Bit 2
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 3 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 3 )]
        BINARY_INPUT_3 = 4,

        /// <summary>
/// Bit 3
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 4 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 4 )]
        BINARY_INPUT_4 = 8,

        /// <summary>
/// Bit 4
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 5 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 5 )]
        BINARY_INPUT_5 = 16,

        /// <summary>
/// Bit 5
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 6 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 6 )]
        BINARY_INPUT_6 = 32,

        /// <summary>
/// Bit 6
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 7 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 7 )]
        BINARY_INPUT_7 = 64,

        /// <summary>
/// Bit 7 (MSB)
/// </summary>
        [EnumEntryLabel(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT" , 8 )]
        [EnumEntryHelp(typeof(StringHelp.ZenraFen), "FdBinaryMapEnum.BINARY_INPUT.Help" , 8 )]
        BINARY_INPUT_8 = 128
    }
 
    #endregion

}
