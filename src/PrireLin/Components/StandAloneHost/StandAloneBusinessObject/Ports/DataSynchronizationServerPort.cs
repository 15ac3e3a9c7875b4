namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

  using BrinoLin.Services.AbstractService;
  using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

  using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
  using BrinoLin.Services.Implementation;
  using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation;

  using PrireLin.Services.Implementation;
  using PrireLin.Services.Implementation.Application.DataAccess.DataSynchronizationService;

  /// <summary>
  /// One port answers for both the server and the client interface of data synchronization.
  /// </summary>
  [ProvidedService(typeof(IDataSynchronizationServer), typeof(IDataSynchronizationClient))]
  public class DataSynchronizationServerPort : DynamicPortBase
  {
    ///////////////////////////////////////////////////////////////////
    // Constructing / destructing
    ///////////////////////////////////////////////////////////////////
    #region

    ///<summary>
    ///	Constructor of DataSynchronizationServer
    ///</summary>
    public  DataSynchronizationServerPort()
      : base( false )
    { }
    #endregion Constructing / destructing

    ///////////////////////////////////////////////////////////////////
    // Implementation protected/private methods
    ///////////////////////////////////////////////////////////////////
    #region

    /// <summary>
    /// Initialize: Implementation of PortThread.Initialize
    /// </summary>
    protected override void Initialize() { }
    #endregion methods

    /// <summary>
    /// Initialize the services requested by the port. This method is automaticaly called by the framework.
    /// You must implement this method, if the port is required other services. 
    /// </summary>
    /// <param name="requiredServices">Object which allows to obtain arbitrarily required services.</param>
    protected override void InitializeServicesRequest( RequiredServices requiredServices )
    {
      // No services are required, so the response is signalled at once; without this call the port
      // initialization would not complete.
      base.InitializeServicesResponse();
    }

    /// <summary>
    /// Holds only the most recently created wrapper; every request for the server replaces it.
    /// </summary>
    private IDataSynchronizationServer _dataSync;

    ///<summary>
    ///	Returns the asked service
    ///</summary>
    ///<param name="client">The requesting client</param>
    public override IAbstractServer GetService( System.Type serviceName, IAbstractClient client )
    {
      if( serviceName == typeof( IDataSynchronizationServer ) )
      {
        // A new implementation is built per request and answers the requesting client, so each
        // client gets its own lock counter.
        IDataSynchronizationServer dataSync = new DataSynchronizationServiceImplementation( client as IDataSynchronizationClient );
        // Calls pass through a proxy to the GUI thread before reaching the implementation, then
        // through the wrapper.
        _dataSync = new DataSynchronizationServiceWrapper( GuiThreadProxyFactory.CreateProxy( dataSync, typeof( IDataSynchronizationServer ) ) as IDataSynchronizationServer );
        return _dataSync;
      }

      // Any other service type is left to the base port.
      return base.GetService( serviceName, client );
    }
  }
}
