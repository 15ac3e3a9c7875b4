using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Alvatec.Controls
{
    /// <summary>
    /// The client references DiagnosticGatewaysListControl subscribes and writes under: the gateway
    /// list is the control's own value, the remove and locate commands its extra data paths.
    /// </summary>
    public enum EClientReference
    {
        GatewayList = ParameterControlBase.ValueSubscriptionId,
        RemoveAccessPoint = 1,
        LocateGatewayList = 2
    }
}
