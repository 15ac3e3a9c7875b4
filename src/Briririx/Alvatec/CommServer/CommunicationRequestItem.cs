/*
 * Abstract request item that carries the transaction management client which issued a request and
 * the ALVATEC connection handle it applies to. The handle field is protected and not readonly, so
 * OpenRequestItem can fill it in once the connection exists.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Alvatec.CommServer
{
    public abstract class CommunicationRequestItem : RequestItem
    {
        private readonly ITransactionManagementClient _client;
        protected AlvatecConnectionHandle _connectionHandle;      

        public ITransactionManagementClient Client
        {
            get { return this._client; }
        }

        public AlvatecConnectionHandle ConnectionHandle
        {
            get { return this._connectionHandle; }
        }

        /// <summary>
        /// The handle may be null here; OpenRequestItem passes null.
        /// </summary>
        protected CommunicationRequestItem(int requestId, ITransactionManagementClient client, AlvatecConnectionHandle connectionHandle, string sequenceDomainName, PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer)
            : base(requestId, sequenceDomainName, timerServer)
        {
            this._client = client;
            this._connectionHandle = connectionHandle;
        }

    }
}
