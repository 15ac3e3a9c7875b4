using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The port's side of the module's activation state machine: the module builder requests a
    /// port (de)activation, the port answers with the response of the same request id. A port that
    /// does not subscribe to a request is (de)activated at once.
    /// </summary>
    public class PortConnectClient
    {
        public delegate void StateChangeResponseDelegate(int requestId, CoDIAException result);

        public event StateChangeRequestDelegate PortActivateRequest;
        public event StateChangeRequestDelegate PortDeactivateRequest;

        /// <summary>
        /// Raised with each answer, for the module builder.
        /// </summary>
        public event StateChangeResponseDelegate PortActivated;
        public event StateChangeResponseDelegate PortDeactivated;

        /// <summary>
        /// Asks the port to activate.
        /// </summary>
        public void RequestActivate(int requestId)
        {
            if (PortActivateRequest != null)
                PortActivateRequest(requestId);
            else
                PortActivateResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// Asks the port to deactivate.
        /// </summary>
        public void RequestDeactivate(int requestId)
        {
            if (PortDeactivateRequest != null)
                PortDeactivateRequest(requestId);
            else
                PortDeactivateResponse(requestId, CoDIAException.Success);
        }

        public void PortActivateResponse(int requestId, CoDIAException result)
        {
            if (PortActivated != null)
                PortActivated(requestId, result);
        }

        public void PortDeactivateResponse(int requestId, CoDIAException result)
        {
            if (PortDeactivated != null)
                PortDeactivated(requestId, result);
        }
    }
}
