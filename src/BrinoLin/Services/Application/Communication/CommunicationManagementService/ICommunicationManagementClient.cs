/*
 * Callbacks from a communication-management server: each Response carries the requestId of its
 * request and a CoDIAException result, and the open response also carries a ConnectionHandle,
 * while an aborted connection is reported without any requestId.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
    public interface ICommunicationManagementClient : IAbstractClient
    {
        void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters);
        void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters);
        void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters);
        void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters);
    }
}
