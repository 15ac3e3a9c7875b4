using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using IDataSynchronizationServer = BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer;


namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.DataSynchronizationService
{
  /// <summary>
  /// Provides a proxy for all asynchronous communication-based method calls within the real subject.
  /// DataSynchronizationService is used by function service in order to request a dataset lock manually (in general the dataset lock is transfered automatically) during user interaction.
  /// </summary>
  public class DataSynchronizationServerProxy :
    ServiceBase,
    IDataSynchronizationServer
  {
    private IDataSynchronizationServer _realSubject;


    #region Constructor
    /// <summary>
    /// Initializes a new instance of the DataSynchronizationServerProxy class.
    /// </summary>
    /// <param name="realSubject">Actual server instance to forward every method call to.</param>
    public DataSynchronizationServerProxy(IDataSynchronizationServer realSubject)
    {
      DbC.RequireParameterNotNull(this, realSubject);

      _realSubject = realSubject;
    }
    #endregion Constructor


    #region Methods (IDataSynchronizationServer)
    /// <summary>
    /// This notification indicates that a dataset is locked (as a consequence of user interaction done by the function service) successfully at a client, which will stay locked until the UnlockDatasetRequest is called.
    /// </summary>
    /// <param name="requestId">This identifier references the previous request to lock the dataset.</param>
    public void LockDatasetRequest(int requestId)
    {
      // Every call goes straight to the real subject; after Dispose it is null and calls throw.
      _realSubject.LockDatasetRequest(requestId);
    }


    /// <summary>
    /// This method is used to release dataset lock (requested by calling LockDatasetRequest) which is still  active (open).
    /// </summary>
    /// <param name="requestId">This identifier references the previous request to lock the dataset.</param>
    public void UnlockDatasetRequest(int requestId)
    {
      _realSubject.UnlockDatasetRequest(requestId);
    }
    #endregion Methods (IDataSynchronizationServer)


    #region Methods (non-public)
    /// <summary>
    /// Abstract class IDisposable pattern implementation - may be overridden.
    /// </summary>
    /// <param name="disposing">
    /// true - method Dispose() was called; 
    /// false - destructor was called.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // The base type is disposed before the real subject is released.
      base.Dispose(disposing);

      if (disposing)
      {
        // dispose managed resources
        if (_realSubject != null && _realSubject is IDisposable)
        {
          (_realSubject as IDisposable).Dispose();
        }
        // Cleared so that a second Dispose does not dispose the real subject twice.
        _realSubject = null;
      }
    }
    #endregion Methods (non-public)
  }
}
