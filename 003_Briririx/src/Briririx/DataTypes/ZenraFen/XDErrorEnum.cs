namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// XD_ERROR of an FF transducer block: no error, or one of the error codes FF-902 gives
    /// transducer blocks.
    /// </summary>
    public enum XDErrorEnum
    {
        NoError = 0,
        UnspecifiedError = 16,
        GeneralError = 17,
        CalibrationError = 18,
        ConfigurationError = 19,
        ElectronicsFailure = 20,
        MechanicalFailure = 21,
        IOFailure = 22,
        DataIntegrityError = 23,
        SoftwareError = 24,
        AlgorithmError = 25
    }
}
