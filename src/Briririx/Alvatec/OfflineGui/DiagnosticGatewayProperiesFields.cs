namespace Briririx.Alvatec.OfflineGui
{
    /// <summary>
    /// Client references of the two writes that drop a diagnostic gateway on a port of the
    /// topology (the gateway item and the port context it is added to).
    /// </summary>
    public enum DiagnosticGatewayProperiesFields
    {
        DiagnosticGateway,
        AddDiagnosticGateway
    }
}
