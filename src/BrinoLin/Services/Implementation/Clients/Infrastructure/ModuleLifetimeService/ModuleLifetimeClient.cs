#region Using Directives

using System;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using static BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ServiceProviderClientData;
using BrinoLin.Services.AbstractService;
using static BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData;
using static BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ModuleInitializationClientData;
using BrinoLin.Services.Infrastructure.ApplicationService;
using BrinoLin.Services.Infrastructure.ModuleLifetimeService;

#endregion

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.ModuleLifetimeService
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// 
    /// Implementation class for class ModuleLifetimeClient.
    /// 
    /// @designAspects part of the Technology Definitions - CoDS Platform
    /// @designAspects performance critical
    /// @designAspects mock
    /// @designAspects individual design
    /// @designAspects was directional in nature with the Technology Definitions - CoDS Platform as client
    /// @designAspects is_of_type new for CoDIA
    /// @designAspects origin none
    /// @designAspects service CoDIA.Infrastructure.ModuleLifetime
    /// @designAspects direction down
    /// @designAspects server_Type service
    /// @remarks Realisierung ist Voraussetzung zur Nutzung des entsprechenden CoDIA-Servers.
    /// </summary>
    public class ModuleLifetimeClient
        : ServiceBase
        , IModuleLifetimeClient
    {
        #region IServiceProviderClient Members
        #region Public Methods

        /// <summary>
        /// Implementation of OpenPortResponse
        /// </summary>
        public void OpenPortResponse(int requestId,
        	CoDIAException result,
        	int portId)
        {
            // Each response is traced on entry before it is handed on, so the log shows the reply
            // even if the sequence fails.
            LogTrace.Method.Enter(this, "OpenPortResponse", requestId, result, portId);
            // The arguments are packed into one response object, so the waiting sequence receives
            // one value.
            OpenPortResponse response = new OpenPortResponse(requestId, result, portId);
            // Resumes the coroutine that waits for this requestId; the id must match the one used
            // when the request was sent.
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of ClosePortResponse
        /// </summary>
        public void ClosePortResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ClosePortResponse", requestId, result);
            ClosePortResponse response = new ClosePortResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of GetServiceResponse
        /// </summary>
        public void GetServiceResponse(int requestId,
        	CoDIAException result,
        	IAbstractServer serviceServer)
        {
            // The server reference goes to the waiting sequence inside the response object.
            LogTrace.Method.Enter(this, "GetServiceResponse", requestId, result, serviceServer);
            GetServiceResponse response = new GetServiceResponse(requestId, result, serviceServer);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of ReleaseServiceResponse
        /// </summary>
        public void ReleaseServiceResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ReleaseServiceResponse", requestId, result);
            ReleaseServiceResponse response = new ReleaseServiceResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        #endregion Public Methods
        #endregion IServiceProviderClient Members
        #region IModuleLifetimeClient Members
        #region Delegates

        /// <summary>
        /// Delegate for Dirty event of client interface
        /// </summary>
        public delegate void DirtyEventHandler(string additionalInfo);

        #endregion

        #region Events

        /// <summary>
        /// The event of delegate type DirtyEventHandler.
        /// </summary>
        public event DirtyEventHandler Dirty;

        #endregion
        #region Delegates

        /// <summary>
        /// Delegate for FatalError event of client interface
        /// </summary>
        public delegate void FatalErrorEventHandler(string moduleId,
        	CoDIAException fatalError);

        #endregion

        #region Events

        /// <summary>
        /// The event of delegate type FatalErrorEventHandler.
        /// </summary>
        public event FatalErrorEventHandler FatalError;

        #endregion
        #region Public Methods

        /// <summary>
        /// Implementation of FatalErrorNotification
        /// </summary>
        public void FatalErrorNotification(string moduleId,
        	CoDIAException fatalError)
        {
            // Without a subscriber the notification is dropped silently.
            if (FatalError != null)
            {
                // The handler runs synchronously on the calling thread, so an exception it throws
                // reaches the caller.
                FatalError(
                    moduleId,
                    fatalError
                );
            }
        }

        #endregion Public Methods
        #endregion IModuleLifetimeClient Members
        #region IDataPersistencyClient Members
        #region Public Methods

        /// <summary>
        /// Implementation of SetDefaultDataResponse
        /// </summary>
        public void SetDefaultDataResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "SetDefaultDataResponse", requestId, result);
            SetDefaultDataResponse response = new SetDefaultDataResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of GetPersistentDataResponse
        /// </summary>
        public void GetPersistentDataResponse(int requestId,
        	CoDIAException result,
        	byte[] data,
        	int dataEncodingVersion,
        	int dataEncodingFormat)
        {
            // The data array and its encoding version and format are passed on as they are; they
            // are not checked or copied here.
            LogTrace.Method.Enter(this, "GetPersistentDataResponse", requestId, result, data, dataEncodingVersion, dataEncodingFormat);
            GetPersistentDataResponse response = new GetPersistentDataResponse(requestId, result, data, dataEncodingVersion, dataEncodingFormat);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of SetPersistentDataResponse
        /// </summary>
        public void SetPersistentDataResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "SetPersistentDataResponse", requestId, result);
            SetPersistentDataResponse response = new SetPersistentDataResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of DirtyNotification
        /// </summary>
        public void DirtyNotification(string additionalInfo)
        {
            // Only the method name is traced, without additionalInfo, unlike the response methods.
            LogTrace.Method.Enter(this, "DirtyNotification");
            // Without a subscriber the dirty notice is lost.
            if (Dirty != null)
            {
                Dirty(
                    additionalInfo
                );
            }
        }

        #endregion Public Methods
        #endregion IDataPersistencyClient Members
        #region IModuleInitializationClient Members
        #region Public Methods

        /// <summary>
        /// Implementation of InitializeModuleResponse
        /// </summary>
        public void InitializeModuleResponse(int requestId,
        	CoDIAException result,
        	IApplicationClient applicationServiceClient)
        {
            LogTrace.Method.Enter(this, "InitializeModuleResponse", requestId, result, applicationServiceClient);
            // The application client reference goes to the waiting module init sequence.
            InitializeModuleResponse response = new InitializeModuleResponse(requestId, result, applicationServiceClient);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of InitializeResponse
        /// </summary>
        public void InitializeResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "InitializeResponse", requestId, result);
            InitializeResponse response = new InitializeResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of ActivateResponse
        /// </summary>
        public void ActivateResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ActivateResponse", requestId, result);
            ActivateResponse response = new ActivateResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of DeactivateResponse
        /// </summary>
        public void DeactivateResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "DeactivateResponse", requestId, result);
            DeactivateResponse response = new DeactivateResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of StopResponse
        /// </summary>
        public void StopResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "StopResponse", requestId, result);
            StopResponse response = new StopResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of ReleasePortsResponse
        /// </summary>
        public void ReleasePortsResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ReleasePortsResponse", requestId, result);
            ReleasePortsResponse response = new ReleasePortsResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        /// <summary>
        /// Implementation of ReleaseResponse
        /// </summary>
        public void ReleaseResponse(int requestId,
        	CoDIAException result)
        {
            LogTrace.Method.Enter(this, "ReleaseResponse", requestId, result);
            ReleaseResponse response = new ReleaseResponse(requestId, result);
            CoRoutine.ContinueSequence(requestId, response);
        }

        #endregion Public Methods
        #endregion IModuleInitializationClient Members
    }
}
