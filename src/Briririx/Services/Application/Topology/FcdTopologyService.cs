/*
 * Carries topology questions and notices between DTMs: whether given child types may be added,
 * that a child was added, removed or given new parameters, the device status of a port and ADM
 * pair, and a cleared topology on load. Every request has a client response that echoes the
 * request id together with an exception result.
 */
using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Application.Topology
{
    public interface IFcdTopologyServer : IAbstractServer
    {
        void CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes, System.Guid parentUuid);
        /// <summary>
        /// The added child's parameters go in here as oldParameters and come back as newParameters
        /// in ChildAddedResponse.
        /// </summary>
        void ChildAddedRequest(int requestId, EnumFcdChildDescription childType, System.Guid parentUuid, FcdDtmParameters oldParameters);
        void ChildRemovedRequest(int requestId, System.Guid uuid);
        void PrivateParametersChangedRequest(int requestId, System.Guid oldUuid, FcdDtmParameters parameters);
        void GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm);
        void LoadedClearTopologyRequest(int requestId);
    }

    public interface IFcdTopologyClient : IAbstractClient
    {
        void CanAddChildResponse(int requestId, CoDIAException result, LocalizedString errorMessage);
        void ChildAddedResponse(int requestId, CoDIAException result, FcdDtmParameters newParameters);
        void ChildRemovedResponse(int requestId, CoDIAException result);
        void PrivateParametersChangedResponse(int requestId, CoDIAException result);
        void GetDeviceStatusResponse(int requestId, CoDIAException result, FcdDeviceStatus status);
        void LoadedClearTopologyResponse(int requestId, CoDIAException result);
    }
}
