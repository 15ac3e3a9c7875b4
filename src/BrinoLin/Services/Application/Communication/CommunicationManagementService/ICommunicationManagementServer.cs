/*
 * Requests to open, close or abort a connection, paired by name with the Response methods of
 * ICommunicationManagementClient.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
    public interface ICommunicationManagementServer : IAbstractServer
    {
        void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters);
        void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters);
        /// <summary>
        /// Open takes a name and a clientReference; close and abort take the ConnectionHandle from
        /// OpenConnectionResponse.
        /// </summary>
        void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters);
    }
}
