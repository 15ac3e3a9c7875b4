/*
 * Measurement GUI online port that offers data access and subscription services over a
 * MeasurementsSession and couples that session to the main port's Ethernet communication server.
 * InitializeInternal checks whether the main port has a direct Ethernet server. If it does, it
 * wraps that server in a session-bound server and keeps both in fields. Activating the online port
 * uses those two servers to start the oscilloscope and then starts the session's monitoring.
 * Deactivating kills monitoring as a child sequence, waits for it, and only then deactivates the
 * oscilloscope.
 */
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Frameworks.DataObjects.Communication;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using System.Collections;

namespace Briririx.ZenraFen.DeviceModel
{
  /// <summary>
  /// The attributes declare that this port serves data access and extended subscription clients and
  /// needs a data synchronization server registered as DataSync.
  /// </summary>
  [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
  [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer), typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
  [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
  public class MeasurementsGuiPort : PrireLin.Frameworks.BaseModules.DataAccessServerOnlinePortBase
  {
    #region Constructor
    /// <summary>
    /// Default construction locks the dataset and starts with a fresh MeasurementsSession.
    /// </summary>
    public MeasurementsGuiPort()
      : base(true, new Structure.MeasurementsSession())
    { }

    protected MeasurementsGuiPort(bool lockDataset, Structure.MeasurementsSession session)
      : base(lockDataset, session)
    { }
    #endregion

    protected override void Initialize()
    {
      // Restricts the session manager's data references to this port's session container, using
      // the typed property below.
      SessionManager.SetDataReferenceFilter(this.SessionDataObjectContainer);
      
    }
    #region InitializeServices

    protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
    {
      // Answers at once; no required service is looked up here.
      InitializeServicesResponse();
    }

    protected override void GetSessionInitData(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices, IDictionary initData)
    {
      // Dataset must be a SystemOfflineDeviceModel or the cast throws; its snapshot store goes to
      // the session under the SnapshotDataStore key, and IDictionary.Add throws if that key is
      // already present.
      initData.Add("SnapshotDataStore", ((Structure.SystemOfflineDeviceModel)this.Dataset).SnapshotStore);

      base.GetSessionInitData(requiredServices, initData);
    }
    #endregion

    #region Dataset

    /// <summary>
    /// Hides the base property with a typed view; the as-cast yields null when the base container
    /// is not a MeasurementsSession.
    /// </summary>
    protected Structure.MeasurementsSession SessionDataObjectContainer
    {
      get { return base.SessionDataObjectContainer as Structure.MeasurementsSession; }
    }
    #endregion
    #region InitializeInternal

    protected override void InitializeInternal()
    {
      base.InitializeInternal();

      // MainPort must be a StaticMainPort, since a failed as-cast makes the member access throw;
      // its direct Ethernet server may itself be null.
      _admEthernetMainPortCommunicationServer = (this.MainPort as StaticMainPort).AdmEthernetDirectCommunicationServer;

      // The session-bound wrapper is built only when a main-port server exists, so the two fields
      // are either both null or both set.
      if (_admEthernetMainPortCommunicationServer != null)
      {
        PrireLin.Frameworks.DataObjects.Communication.Implementation.SessionExplicitDataObjectCommunicationServer sessionExplicitDataObjectCommunicationServer;

        // The wrapper runs in this port's sequence domain, forwards to the main-port server, binds
        // to the current session and reports through the port's explicit data object client.
        sessionExplicitDataObjectCommunicationServer = new PrireLin.Frameworks.DataObjects.Communication.Implementation.SessionExplicitDataObjectCommunicationServer(SequenceDomain);
        sessionExplicitDataObjectCommunicationServer.SetServer(_admEthernetMainPortCommunicationServer);
        sessionExplicitDataObjectCommunicationServer.SetSession(this.SessionManager.SessionManager);
        sessionExplicitDataObjectCommunicationServer.SetClient(this.ExplicitDataObjectCommunicationClient);

        _admEthernetSessionCommunicationServer = sessionExplicitDataObjectCommunicationServer;
      }
      else
        _admEthernetSessionCommunicationServer = null;
    }

    #endregion

    #region Sequence_ActivateOnlinePort

    /// <summary>
    /// Single-step sequence with no yield: only position 0 is valid, and a later re-entry throws
    /// ExecutionFinishedException.
    /// </summary>
    private void Sequence_ActivateOnlinePort_Impl_A8EE877B(SequenceContext context)
    {
      Structure.SystemOnlineDeviceModel admOnline;

      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition != 0) admOnline = (Structure.SystemOnlineDeviceModel)context.PopObject();
      if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // The oscilloscope needs both Ethernet servers; without them only monitoring starts.
      if (this._admEthernetMainPortCommunicationServer != null && _admEthernetSessionCommunicationServer != null)
      {
        admOnline = this.MainPort.OnlineDeviceModel as Structure.SystemOnlineDeviceModel;
        
        this.SessionDataObjectContainer.ActivateOscilloscope(admOnline, this._admEthernetMainPortCommunicationServer, _admEthernetSessionCommunicationServer);
      }

      // Monitoring starts whether or not the oscilloscope was activated.
      this.SessionDataObjectContainer.StartMonitoringSequence();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }


#pragma warning disable 0169
[SequenceImplementationFound]
private void Sequence_ActivateOnlinePort_Proxy_A8EE877B(SequenceContext context)
{
object[] _params_ = context.SequenceParameters;
Sequence_ActivateOnlinePort_Impl_A8EE877B(context);
}
#pragma warning restore 0169
/// <summary>
/// A null context is replaced by a new one and a disposed one is refused; the proxy is then set as
/// the sequence function and CoRoutine runs it with no parameters.
/// </summary>
protected override void Sequence_ActivateOnlinePort(SequenceContext context)
{
SequenceFunction func = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_A8EE877B);
    if ((object)context == null) context = new SequenceContext();
        if (context.IsDisposed()) 
            throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = func;
            object[] baseParams= {};
            CoRoutine.ExecuteSequence(context, baseParams);
}

    #endregion

    #region Sequence_DeactivateOnlinePort
    /// <summary>
    /// Two positions: at 0 monitoring is stopped through a child sequence, and at 1 the
    /// oscilloscope is torn down once that child has answered.
    /// </summary>
    private void Sequence_DeactivateOnlinePort_Impl_127BB214(SequenceContext context)
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

      if (context.ExecutionPosition == 0)
      {
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        this.SessionDataObjectContainer.Sequence_KillMonitoring(context.NewChild());

        context.Yield();

        // While the child has not answered, return now and resume at position 1; otherwise
        // continue straight on in this call.
        if (context.WaitForResponse(1)) return;
        context.BreakAfterYield = true;
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Same check as during activation, so the oscilloscope is deactivated only when it could
      // have been activated.
      if (this._admEthernetMainPortCommunicationServer != null && _admEthernetSessionCommunicationServer != null)
        this.SessionDataObjectContainer.DeactivateOscilloscope();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
#pragma warning disable 0169
[SequenceImplementationFound]
private void Sequence_DeactivateOnlinePort_Proxy_127BB214(SequenceContext context)
{
object[] _params_ = context.SequenceParameters;
Sequence_DeactivateOnlinePort_Impl_127BB214(context);
}
#pragma warning restore 0169
/// <summary>
/// Same wrapper pattern as Sequence_ActivateOnlinePort.
/// </summary>
protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
{
SequenceFunction func = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_127BB214);
    if ((object)context == null) context = new SequenceContext();
        if (context.IsDisposed()) 
            throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = func;
            object[] baseParams= {};
            CoRoutine.ExecuteSequence(context, baseParams);
}
    #endregion
    #region Members
    /// <summary>
    /// Direct Ethernet server of the main port, set in InitializeInternal; may be null.
    /// </summary>
    PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _admEthernetMainPortCommunicationServer;
    /// <summary>
    /// Session-bound wrapper around the field above; null whenever that field is null.
    /// </summary>
    PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _admEthernetSessionCommunicationServer;
    #endregion
  }
}
