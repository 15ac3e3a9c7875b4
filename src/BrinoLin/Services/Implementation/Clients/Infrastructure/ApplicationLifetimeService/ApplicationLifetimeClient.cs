/*
 * Receives asynchronous replies from the application initialization and data persistency services
 * and hands each one to the sequence waiting for it; it also relays system failure notifications
 * as events. Each response method follows one pattern: log entry, wrap the request id, result
 * exception and any payload into a response data object, then call CoRoutine.ContinueSequence with
 * that same request id so the sequence that issued the request resumes with the object. The
 * notifications carry no request id and go straight to event subscribers.
 */
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Remoting;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.ApplicationLifetimeService
{
  public class ApplicationLifetimeClient : ServiceBase, IApplicationLifetimeClient, IApplicationInitializationClient, IDataPersistencyClient, 
                                           ISystemFailureClient
  {
#region Implementation of IApplicationInitializationClient

    /// <summary>
    /// The request id given to ContinueSequence is the only value linking this response to its
    /// waiting sequence, so it must be passed through unchanged; the factory travels inside the
    /// response object, not as a separate argument.
    /// </summary>
    public void GetControlFactoryResponse(int requestId, CoDIAException result, IControlFactory factory)
    {
      LogTrace.Method.Enter(this, "GetControlFactoryResponse", requestId, result, factory);
      ApplicationInitializationClientData.GetControlFactoryResponse getControlFactoryResponse = 
        new ApplicationInitializationClientData.GetControlFactoryResponse(requestId, result, factory);
      CoRoutine.ContinueSequence(requestId, getControlFactoryResponse);
    }

    public void InitializeResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "InitializeResponse", requestId, result);
      ApplicationInitializationClientData.InitializeResponse initializeResponse = 
        new ApplicationInitializationClientData.InitializeResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, initializeResponse);
    }

    public void InitializeApplicationResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "InitializeApplicationResponse", requestId, result);
      ApplicationInitializationClientData.InitializeApplicationResponse initializeApplicationResponse = 
        new ApplicationInitializationClientData.InitializeApplicationResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, initializeApplicationResponse);
    }

    public void ReleaseApplicationResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "ReleaseApplicationResponse", requestId, result);
      ApplicationInitializationClientData.ReleaseApplicationResponse releaseApplicationResponse = 
        new ApplicationInitializationClientData.ReleaseApplicationResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, releaseApplicationResponse);
    }

#endregion

#region Implementation of IDataPersistencyClient

    public void SetDefaultDataResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "SetDefaultDataResponse", requestId, result);
      DataPersistencyClientData.SetDefaultDataResponse setDefaultDataResponse = 
        new DataPersistencyClientData.SetDefaultDataResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, setDefaultDataResponse);
    }

    /// <summary>
    /// The byte array and both encoding numbers are stored as given, with no check or decoding
    /// here, so the resumed sequence must interpret data according to dataEncodingVersion and
    /// dataEncodingFormat.
    /// </summary>
    public void GetPersistentDataResponse(int requestId, CoDIAException result, byte[] data, int dataEncodingVersion, int dataEncodingFormat)
    {
      LogTrace.Method.Enter(this, "GetPersistentDataResponse", requestId, result, data, dataEncodingVersion, dataEncodingFormat);
      DataPersistencyClientData.GetPersistentDataResponse getPersistentDataResponse = 
        new DataPersistencyClientData.GetPersistentDataResponse(requestId, result, data, dataEncodingVersion, dataEncodingFormat);
      CoRoutine.ContinueSequence(requestId, getPersistentDataResponse);
    }

    public void SetPersistentDataResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "SetPersistentDataResponse", requestId, result);
      DataPersistencyClientData.SetPersistentDataResponse setPersistentDataResponse = 
        new DataPersistencyClientData.SetPersistentDataResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, setPersistentDataResponse);
    }

#endregion

#region Implementation of ISystemFailureClient

    public event DirtyEventHandler Dirty;

    public event FatalErrorEventHandler FatalError;

    public void DirtyNotification(string additionalInfo)
    {
      LogTrace.Method.Enter(this, "DirtyNotification");
      // An event with no subscribers is null in C#, so invoking it without this check would throw
      // NullReferenceException; with no subscribers the notification is simply dropped.
      if (Dirty != null)
      {
        Dirty(additionalInfo);
      }
    }

    public void FatalErrorNotification(string moduleId, CoDIAException fatalError)
    {
      // Unlike the response methods, only the method name is logged, not the module id or the
      // exception.
      LogTrace.Method.Enter(this, "FatalErrorNotification");
      if (FatalError != null)
      {
        // Handlers run synchronously on the caller's thread, so an exception thrown by a
        // subscriber propagates back to the caller of FatalErrorNotification.
        FatalError(moduleId, fatalError);
      }
    }

#endregion

    /// <summary>
    /// These nested delegate types fix the signatures of the Dirty and FatalError events, so
    /// subscribers name them as ApplicationLifetimeClient.DirtyEventHandler and
    /// ApplicationLifetimeClient.FatalErrorEventHandler.
    /// </summary>
    public delegate void DirtyEventHandler(string additionalInfo);

    public delegate void FatalErrorEventHandler(string moduleId, CoDIAException fatalError);
  }
}
