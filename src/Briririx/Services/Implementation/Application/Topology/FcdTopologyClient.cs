/*
 * Receives the asynchronous responses to topology requests and resumes the sequence waiting on
 * each one. Every response method logs its entry with its arguments and wraps them in the matching
 * FcdTopologyClientData response object. It then passes that object to CoRoutine.ContinueSequence
 * under the request id and finally calls StimulusFinished. The order is the same in all six
 * methods.
 */
using BrinoLin.Services.Implementation;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.Implementation.Application.Topology
{
    /// <summary>
    /// All members are explicit interface implementations, so they can only be called through an
    /// IFcdTopologyClient reference.
    /// </summary>
    public class FcdTopologyClient : StimulusServiceBase, IFcdTopologyClient
    {
        #region IFcdTopologyClient Members

        #region CanAddChild

        void IFcdTopologyClient.CanAddChildResponse(int requestId, CoDIAException result, LocalizedString errorMessage)
        {
            LogTrace.Method.Enter(this, "CanAddChildResponse", new object[] { requestId, result, errorMessage });
            FcdTopologyClientData.CanAddChildResponse crrsp = new FcdTopologyClientData.CanAddChildResponse(requestId, result, errorMessage);

            // The requestId selects which suspended sequence gets the response. A failure travels
            // inside the response object as result and is not thrown here.
            CoRoutine.ContinueSequence(requestId, crrsp);
            // Called last, after the sequence has been resumed, to end the handling of this
            // incoming call.
            StimulusFinished();
        }

        #endregion

        #region AddChild

        void IFcdTopologyClient.ChildAddedResponse(int requestId, CoDIAException result, FcdDtmParameters newParameters)
        {
            LogTrace.Method.Enter(this, "ChildAddedResponse", new object[] { requestId, result, newParameters });
            // newParameters is passed on unchecked, whether or not result reports an error.
            FcdTopologyClientData.ChildAddedResponse crrsp = new FcdTopologyClientData.ChildAddedResponse(requestId, result, newParameters);

            CoRoutine.ContinueSequence(requestId, crrsp);
            StimulusFinished();
        }
        #endregion

        #region ChildRemoved

        void IFcdTopologyClient.ChildRemovedResponse(int requestId, CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ChildRemovedResponse", new object[] { requestId, result });

            // Carries only the request id and result, because a removal returns no payload.
            FcdTopologyClientData.ChildRemovedResponse crrsp = new FcdTopologyClientData.ChildRemovedResponse(requestId, result);

            CoRoutine.ContinueSequence(requestId, crrsp);
            StimulusFinished();
        }
        #endregion

        #region PrivateParametersChanged

        void IFcdTopologyClient.PrivateParametersChangedResponse(int requestId, CoDIAException result)
        {
            LogTrace.Method.Enter(this, "PrivateParametersChangedResponse", new object[] { requestId, result });
            FcdTopologyClientData.PrivateParametersChangedResponse crrsp = new FcdTopologyClientData.PrivateParametersChangedResponse(requestId, result);

            CoRoutine.ContinueSequence(requestId, crrsp);
            StimulusFinished();
        }
        #endregion

        #region GetDeviceStatus

        void IFcdTopologyClient.GetDeviceStatusResponse(int requestId, CoDIAException result, FcdDeviceStatus status)
        {
            LogTrace.Method.Enter(this, "GetDeviceStatusResponse", new object[] { requestId, result, status });
            // status is passed through as received; this method inspects neither status nor
            // result.
            FcdTopologyClientData.GetDeviceStatusResponse crrsp = new FcdTopologyClientData.GetDeviceStatusResponse(requestId, result, status);

            CoRoutine.ContinueSequence(requestId, crrsp);
            StimulusFinished();
        }
        #endregion


        #region LoadedClearTopology

        void IFcdTopologyClient.LoadedClearTopologyResponse(int requestId, CoDIAException result)
        {
            LogTrace.Method.Enter(this, "LoadedClearTopologyResponse", new object[] { requestId, result });

            // Like ChildRemoved, this response carries only the request id and result.
            FcdTopologyClientData.LoadedClearTopologyResponse crrsp = new FcdTopologyClientData.LoadedClearTopologyResponse(requestId, result);

            CoRoutine.ContinueSequence(requestId, crrsp);
            StimulusFinished();
        }
        #endregion


        #endregion
    }
}
