/*
 * Relays the data-access client's response callbacks for access mode, reading, writing, commit,
 * rollback and freeze to the client passed to the constructor. Each method checks that the target
 * is set and then calls the same method on it with identical arguments. The call runs on the
 * calling thread and returns only after the target returns, so any exception thrown by the target
 * reaches whoever called the proxy.
 */
#region Using Directives

using BrinoLin.Services.Implementation;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

#endregion

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// This proxy class forwards the calls of the <see cref="IDataAccessClient"/> interface to a next client.
    /// </summary>
    public class GuiThreadProxyingDaClient : ServiceBase, IDataAccessClient
    {
        /// <summary>
        /// Wrapped client; assigned only in the constructor, so it is fixed for the proxy's
        /// lifetime.
        /// </summary>
        private IDataAccessClient _nextClient;

        #region constructor

        /// <summary>
        /// This constructor creates a new instance of the <see cref="GuiThreadProxyingDaClient"/> class.
        /// </summary>
        /// <param name="nextClient">The interface to which calls are forwarded.</param>
        public GuiThreadProxyingDaClient(IDataAccessClient nextClient)
        {
            // Failing on a null target here keeps every later forwarding call from reaching a
            // missing client.
            DbC.RequireParameterNotNull(this, nextClient);
            _nextClient = nextClient;
        }
        #endregion constructor

        #region IDAClient methods collection
        /// <summary>
        /// All six responses share this shape: a contract check on the target, then a direct call
        /// with the same request id and result.
        /// </summary>
        void IDataAccessClient.SetAccessModeResponse(int requestId, CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.SetAccessModeResponse(requestId, result);
        }

        /// <summary>
        /// Arrays are reference types, so the target receives the same ReadResponseData array
        /// instance, and any change it makes is visible to the code that produced the array.
        /// </summary>
        void IDataAccessClient.ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData [] dataObjects)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.ReadDataObjectsResponse(requestId, result, dataObjects);
        }

        void IDataAccessClient.WriteDataObjectsResponse(int requestId, CoDIAException result, int [] clientReferences)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.WriteDataObjectsResponse(requestId, result, clientReferences);
        }

        void IDataAccessClient.CommitResponse(int requestId, CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.CommitResponse(requestId, result);
        }

        void IDataAccessClient.RollbackResponse(int requestId, CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.RollbackResponse(requestId, result);
        }

        void IDataAccessClient.FreezeResponse(int requestId, CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.FreezeResponse(requestId, result);
        }
        #endregion IDAClient methods collection

    }
}
