using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// XD_ERROR of an FF transducer block: no error, or one of the error codes FF-902 gives
    /// transducer blocks.
    /// </summary>
    public enum XDErrorEnum
    {
        [EnumEntryLabel("NoError")]
        NoError = 0,
        [EnumEntryLabel("UnspecifiedError")]
        UnspecifiedError = 16,
        [EnumEntryLabel("GeneralError")]
        GeneralError = 17,
        [EnumEntryLabel("CalibrationError")]
        CalibrationError = 18,
        [EnumEntryLabel("ConfigurationError")]
        ConfigurationError = 19,
        [EnumEntryLabel("ElectronicsFailure")]
        ElectronicsFailure = 20,
        [EnumEntryLabel("MechanicalFailure")]
        MechanicalFailure = 21,
        [EnumEntryLabel("IOFailure")]
        IOFailure = 22,
        [EnumEntryLabel("DataIntegrityError")]
        DataIntegrityError = 23,
        [EnumEntryLabel("SoftwareError")]
        SoftwareError = 24,
        [EnumEntryLabel("AlgorithmError")]
        AlgorithmError = 25
    }
}
