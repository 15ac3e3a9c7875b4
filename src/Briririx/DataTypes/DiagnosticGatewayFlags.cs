using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Properties of the access point a diagnostic gateway is reached through: Local is the
    /// computer's own network.
    /// </summary>
    [Flags]
    public enum DiagnosticGatewayFlags
    {
        None = 0,
        Local = 0x1
    }
}
