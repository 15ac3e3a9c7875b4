/*
 * Hosts a direct-port transaction server as a dynamic port that provides
 * ITransactionManagementServer and requires a parent transaction server and a messaging server.
 * InitializeServicesRequest builds the user interaction and the server and gives them the
 * messaging and timer services. It then registers the server as a worker thread of the main port
 * and signals InitializeServicesResponse. GetService returns the same server instance to each
 * client, so it works only after that initialization. Dispose removes the worker-thread
 * registration and drops the server.
 */
using System;
using Briririx.Alvatec.CommServer.DirectPort;
using CoDIA;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using PrireLin.Infrastructure.Threading;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;

namespace Briririx.Fdh1.TransactionServer
{
  [ProvidedService( typeof(ITransactionManagementServer), typeof(ITransactionManagementClient)), RequiredService("DummyParentCommunication", typeof(ITransactionManagementServer)), RequiredService("Messaging", typeof(IMessagingServer))]
  public class TransactionPort : DynamicPortBase
  {
    #region Variables
    /// <summary>
    /// Created in InitializeServicesRequest, and null before that and after Dispose.
    /// </summary>
    private DirectPortTransactionServer _server;
    private DirectPortUserInteraction _ui;
    #endregion Variables

    #region Constructor
    public TransactionPort() : base(false)
    {
    }
    #endregion Constructor

    /// <summary>
    /// Allows initializing after components are created.
    /// </summary>
    protected override void Initialize()
    {
    }
    /// <summary>
    /// InitializeServicesRequest is used to request services for a DynamicPort. After all 
    /// dynamic ports have asked for services InitializeServicesResponse is called.
    /// </summary>
    /// <param name="requiredServices">the request services</param>
    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      // Both services are looked up by the alias names declared in the RequiredService attributes,
      // and only the messaging server is checked for null.
      IMessagingServer messaging = requiredServices.GetService("Messaging", typeof(IMessagingServer)) as IMessagingServer;
      ITransactionManagementServer parent = requiredServices.GetService("DummyParentCommunication", typeof(ITransactionManagementServer)) as ITransactionManagementServer;
      DbC.RequireParameterNotNull( this, messaging );
      // The user interaction is built first because the server constructor takes it, and the
      // product is fixed to Hydraulik.
      _ui = new Fdh1DirectPortUserInteraction(SequenceDomain, ResourceManager, Briririx.Services.DmaConst.EProduct.Hydraulik);
      // SharedDataPath must be configured, while RegistryOverridePath defaults to String.Empty
      // when absent.
      _server = new DirectPortTransactionServer( SequenceDomain, parent, _ui, true, GetConfigAttribute("SharedDataPath"), GetOptionalConfigAttribute("RegistryOverridePath", String.Empty));
      _ui.SetMessagingServer(messaging);
      // One timer server instance is created and given to both the user interaction and the
      // server.
      IModuleTimerServer timerService = CreateTimer();
      _ui.SetTimerServer( timerService );
      _server.SetTimerServer( timerService );
      PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate( PortConnectClient_PortDeactivateRequest );
      ( MainPort as EmptyStaticMainPort ).AddModuleWorkerThread( _server );
      // Called last, once the server, UI and timer are wired.
      base.InitializeServicesResponse();
    }
    
    private void PortConnectClient_PortDeactivateRequest(int requestId)
    {
      DeactivateWhenNoRunningCoRoutinesSynchronized(requestId);
    }

    public override IAbstractClient GetServiceClient(string portAliasName,Type requestedService)
    {
      // Returns client objects for the two required-service aliases, and any other alias or type
      // falls through to the base port.
      if (portAliasName == "Messaging" && requestedService == typeof(IMessagingServer))
        return new MessagingClient();
      else if (portAliasName == "DummyParentCommunication" && requestedService == typeof(ITransactionManagementServer))
        return new TransactionManagementClient();
      else
        return base.GetServiceClient(portAliasName,requestedService);
    }

    /// <summary>
    /// The GetServiceServer is used to allow the DynamicPort to create the services it containes. This service
    /// must be defined in the DynamicPort ProvideService Attribute.
    /// </summary>
    /// <param name="serviceName">the ProvidedService that is to be created</param>
    /// <param name="client">the client that will communicate to this service</param>
    /// <returns></returns>
    public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
    {
      if (serviceName == typeof(ITransactionManagementServer))
      {
        // Requires InitializeServicesRequest to have run, and every request gets the same server
        // with the caller's client set on it.
        DbC.RequireMemberNotNull( this, _server );
        _server.SetClient( client as ITransactionManagementClient );
        return _server;
      }
      else
        return base.GetService(serviceName,client);
    }

    private IModuleTimerServer CreateTimer()
    {
      // ApplicationServer must already be set, which holds from InitializeServices onward.
      DbC.Require( this, ApplicationServer != null, "You can only call this in InitializeServices or later" );
      IModuleTimerServer timerService = new ModuleTimerServer(SequenceDomain, ModuleName, new ModuleTimerClient(), ApplicationServer);
      return timerService;
    }

    #region Dispose(bool disposing)
    protected override void Dispose(bool disposing)
    {
      // Because _server is cleared below, a repeated Dispose skips the server cleanup.
      if (_server != null)
      {
        _server.Dispose();
        // The server is always disposed, but it is removed from the main port's worker threads
        // only when disposing is true and _disposed is not yet set.
        if (disposing && !_disposed)
          ( MainPort as EmptyStaticMainPort ).RemoveModuleWorkerThread( _server );
        _server = null;
      }
      base.Dispose(disposing);
    }
    #endregion Dispose(bool disposing)
  }
}
