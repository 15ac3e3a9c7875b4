/*
 * Receives the asynchronous responses and notifications of the host's infrastructure services and
 * turns them into host behaviour. Response callbacks hand their result, or a packed response
 * object, to CoRoutine.ContinueSequence under their request id. The data persistency responses
 * first update the persistency state held in the shared HostRuntimeConfiguration. Unsolicited
 * notifications act directly: a dirty notification marks the configuration changed and informs the
 * dataset, and a fatal error notification is reported through the exceptions handler and then
 * raised to OnFatalError subscribers. Both notifications assert that they run on the GUI thread.
 */
#region Using Directives

using System;
using System.Reflection;

using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.ModuleInformationService;
using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Infrastructure.ApplicationService;

#endregion

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// Base implementation of a client for the server services.
    /// </summary>
    internal sealed class HostServicesImplementation : ServiceBase, IApplicationLifetimeClient, IApplicationInitializationClient,
        IDataPersistencyClient, ISystemFailureClient, IApplicationClient, IModuleInformationClient, IServiceProviderClient,
        ITimerClient
    {
        #region Members

        /// <summary>
        /// Receives each fatal error for reporting before the OnFatalError subscribers run.
        /// </summary>
        private readonly ExceptionsHandler _exceptionsHandler;
        /// <summary>
        /// Shared runtime state. The persistency responses and the dirty notification write its
        /// persistency state, and the dirty notification also sets IsDirty and triggers a dataset
        /// action.
        /// </summary>
        private readonly HostRuntimeConfiguration _hostRuntimeConfiguration;
        /// <summary>
        /// Backing delegate for OnFatalError; null while nobody subscribes. The add and remove
        /// accessors replace it as a whole instead of modifying it in place.
        /// </summary>
        private HostServicesImplementation.OnFatalErrorHandler onFatalErrorHandler;

        #endregion Members

        // constructor(s)
        #region public HostServicesImplementation ()

        /// <summary>
        /// This constructor creates a new instance of the <see cref="HostServicesImplementation"/> class.
        /// </summary>
        /// <param name="exceptionsHandler">The exceptions handler for the host.</param>
        /// <param name="hostRuntimeConfiguration">The runtime configuration of the host.</param>
        public HostServicesImplementation(ExceptionsHandler exceptionsHandler,
            HostRuntimeConfiguration hostRuntimeConfiguration)
        {
            // Both fields are readonly, so these two dependencies stay fixed for the lifetime of
            // the instance.
            _exceptionsHandler = exceptionsHandler;
            _hostRuntimeConfiguration = hostRuntimeConfiguration;
            return;
        }

        #endregion

        #region Events

        #region OnFatalError
        public event OnFatalErrorHandler OnFatalError
        {
            add
            {
                // Lock-free subscription. The loop reads the current delegate, builds a combined
                // one, and publishes it with CompareExchange only if the field still holds the
                // value that was read. If another thread changed the field in between,
                // CompareExchange returns that newer value and the loop retries with it, so
                // neither subscription is lost.
                OnFatalErrorHandler handler;
                OnFatalErrorHandler currentHandler = onFatalErrorHandler;
                do
                {
                    handler = currentHandler;
                    OnFatalErrorHandler newHandler = (OnFatalErrorHandler)Delegate.Combine(handler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref onFatalErrorHandler,
                        newHandler, handler);
                }
                while (currentHandler != handler);
            }
            remove
            {
                // Same retry loop as add. Delegate.Remove returns the delegate without the last
                // occurrence of value, returns it unchanged when value is not subscribed, and
                // returns null when the last handler is removed.
                OnFatalErrorHandler handler;
                OnFatalErrorHandler currentHandler = onFatalErrorHandler;
                do
                {
                    handler = currentHandler;
                    OnFatalErrorHandler newHandler = (OnFatalErrorHandler)Delegate.Remove(handler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref onFatalErrorHandler,
                        newHandler, handler);
                }
                while (currentHandler != handler);
            }
        }
        #endregion

        #endregion Events

        // non events
        #region IDataPersistencyClient

        // non blocking methods
        void IDataPersistencyClient.SetDefaultDataResponse(int requestId, CoDIAException result)
        {
            // Only a successful reset marks the data as unsaved (Transient). The sequence is
            // resumed with the result either way, so a failure reaches the waiting code instead of
            // leaving it waiting.
            if (result.IsSuccess())
                _hostRuntimeConfiguration.Persistency.PersistencyState = PersistencyState.Transient;
            CoRoutine.ContinueSequence(requestId, result);
            return;
        }

        void IDataPersistencyClient.GetPersistentDataResponse(int requestId, CoDIAException result,
            byte[] data, int dataEncodingVersion, int dataEncodingFormat)
        {
            // All response values are packed into one object so the continued sequence receives
            // the loaded bytes together with their encoding version and format; the persistency
            // state is not changed here.
            BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData.GetPersistentDataResponse reaction =
                new BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData.GetPersistentDataResponse(
                    requestId,result, data, dataEncodingVersion, dataEncodingFormat);
            CoRoutine.ContinueSequence(requestId, reaction);
            return;
        }

        void IDataPersistencyClient.SetPersistentDataResponse(int requestId, CoDIAException result)
        {
            // This assignment goes through the container's setter. If the container is
            // PersistentCached and a Transient was recorded meanwhile, this success ends in
            // Transient rather than Persistent.
            if (result.IsSuccess())
                _hostRuntimeConfiguration.Persistency.PersistencyState = PersistencyState.Persistent;
            CoRoutine.ContinueSequence(requestId, result);
            return;
        }

        void IDataPersistencyClient.DirtyNotification(string additionalInfo)
        {
            // The state, dataset and dirty-flag updates below are made only after this GUI-thread
            // assertion.
            DbC.AssertCurrentThreadIsGuiThread(this);
            // Marking the state first means that anything reacting to the dataset's
            // ConsistentChangeNotification already sees Transient.
            _hostRuntimeConfiguration.Persistency.PersistencyState = PersistencyState.Transient;
            _hostRuntimeConfiguration.Dataset.InvokeAction(DatasetAction.ConsistentChangeNotification);
            _hostRuntimeConfiguration.IsDirty = true;
            return;
        }
        #endregion IDataPersistencyClient
        #region IApplicationInitializationClient

        // non blocking methods
        void IApplicationInitializationClient.GetControlFactoryResponse(int requestId, CoDIAException result,
            IControlFactory factory)
        {
            BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ApplicationInitializationClientData.GetControlFactoryResponse reaction =
                new BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ApplicationInitializationClientData.GetControlFactoryResponse(
                    requestId,result, factory);
            // Unlike the persistent data load response, this passes the result separately as well
            // as inside the packed reaction.
            CoRoutine.ContinueSequence(requestId, result, reaction);
            return;
        }

        void IApplicationInitializationClient.InitializeResponse(int requestId, CoDIAException result)
        {
            // The initialization responses carry no data and only resume the waiting sequence with
            // the result.
            CoRoutine.ContinueSequence(requestId, result);
            return;
        }

        void IApplicationInitializationClient.InitializeApplicationResponse(int requestId, CoDIAException response)
        {
            CoRoutine.ContinueSequence(requestId, response);
            return;
        }

        void IApplicationInitializationClient.ReleaseApplicationResponse(int requestId, CoDIAException response)
        {
            CoRoutine.ContinueSequence(requestId, response);
            return;
        }
        #endregion IApplicationInitializationClient

        #region ISSystemFailureClient
        void ISystemFailureClient.FatalErrorNotification(string clientId,
            CoDIAException reason)
        {
            // Both the exception handling and the subscriber call below run only after this
            // GUI-thread assertion.
            DbC.AssertCurrentThreadIsGuiThread(this);
            /* The handling of the dumped exception is left for this place
            * to be founf as easily as possible
            * Be definition this place must be located in the GUI thread.
            */
            Exception e = new InvalidOperationException("Fatal error occured in module " + clientId +
                ". The device application cannot be recovered and will be terminated.", reason);
            // The module id goes into the message and the original exception becomes the inner
            // exception. The handler reports the error first; subscribers then receive the
            // unchanged clientId and reason.
            _exceptionsHandler.ProcessExceptionHandling(null, MethodInfo.GetCurrentMethod(), e, false, false);
            // The field is read once, so a concurrent unsubscribe cannot turn it null between the
            // check and the call; with no subscribers this line does nothing.
            onFatalErrorHandler?.Invoke(clientId, reason);
            return;
        }
        #endregion ISSystemFailureClient

        #region IModuleInformationClient
        void IModuleInformationClient.LookupAttributeResponse(int requestId, CoDIAException result, string attributeValue)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        /// <summary>
        /// Response method to the request for getting an attribute value.
        /// </summary>
        /// <param name="requestId"> A unique request ID to identify requests in case of multiple simultaneous requests.</param>
        /// <param name="result">Operational response of the request. Null if operation was successful (Coding guideline)</param>
        /// <param name="attributeValue"></param>
        public void LookupAttributeResponse(int requestId, CoDIAException result, LocalizedStringValue attributeValue)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }
        #endregion IModuleInformationClient

        #region IServiceProviderClient
        void IServiceProviderClient.OpenPortResponse(int requestId, CoDIAException response, int portId)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void IServiceProviderClient.GetServiceResponse(int requestId, CoDIAException result, IAbstractServer serviceServer)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void IServiceProviderClient.ReleaseServiceResponse(int requestId, CoDIAException result)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void IServiceProviderClient.ClosePortResponse(int requestId, CoDIAException response)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }
        #endregion IServiceProviderClient

        #region ITimerClient
        void ITimerClient.StartTimerResponse(int requestId, CoDIAException result, int timerId)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void ITimerClient.StopTimerResponse(int requestId, CoDIAException result)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void ITimerClient.TimerElapsedNotification(CoDIAException result, int clientRef, int timerId)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void ITimerClient.DelayResponse(int requestId, CoDIAException result)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }

        void ITimerClient.SynchronizeResponse(int requestId, CoDIAException result)
        {
            DbC.Fail(this, "Not implemented");
            return;
        }
        #endregion ITimerClient

        #region Delegate definitions
        /// <summary>
        /// Signature of OnFatalError subscribers; they receive the module id and reason exactly as
        /// passed to FatalErrorNotification.
        /// </summary>
        public delegate void OnFatalErrorHandler(string clientId, CoDIAException reason);
        #endregion

    }
}
