namespace Briririx.DataTypes
{
    /// <summary>
    /// State of a diagnostic gateway in the gateway list of an ALVATEC: as found by the last search
    /// for neighbours (Normal, Available), newly entered, not of a gateway type, not found, or why the
    /// search gave nothing for its access point.
    /// </summary>
    public enum DiagnosticGatewayStatus
    {
        Normal,
        Available,
        NewlyCreated,
        NotAssigned,
        InvalidType,
        NotFound,
        NoDiagGateways,
        DiagGatewayUnreachable,
        AlvatecNotResponding,
        Error
    }
}
