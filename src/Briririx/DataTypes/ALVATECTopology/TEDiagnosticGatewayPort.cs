using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// The element under which a topology shows the diagnostic gateways not yet assigned to a port.
	/// </summary>
	[Serializable]
	public class TEDiagnosticGatewayPort : TopologyElement
	{
	}
}
