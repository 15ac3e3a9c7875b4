namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
  using BrinoLin.Services.Implementation;
  using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

  using BrinoLin.Infrastructure.Exceptions;
  using BrinoLin.Infrastructure.DesignByContract;

  /// <summary>
  /// Grants every lock and unlock at once with a success result; only a counter tracks balance.
  /// </summary>
  internal class DataSynchronizationServiceImplementation : ServiceBase, IDataSynchronizationServer
  {
    private readonly IDataSynchronizationClient _ServiceClient;

    ///<summary>
    ///	Constructor of DataSynchronizationServiceImplementation
    ///</summary>
    ///<param name="serviceClient">The service client</param>
    public DataSynchronizationServiceImplementation( IDataSynchronizationClient serviceClient )
    {
      _ServiceClient = serviceClient;
    }

    /// <summary>
    /// LockDataset: Access operation for oprLockDataset
    /// </summary>
    /// <param name="RequestId"></param>
    public void LockDatasetRequest( System.Int32 RequestId ) 
    {
      // Counts the lock before answering, so a client that unlocks from inside its response
      // callback sees a consistent count.
      _lockCount++;
      _ServiceClient.LockDatasetResponse( RequestId, CoDIAException.Success );
    }

    /// <summary>
    /// UnlockDataset: Access operation for oprUnlockDataset
    /// </summary>
    /// <param name="RequestId"></param>
    public void UnlockDatasetRequest( System.Int32 RequestId ) 
    {
      // The counter is unsigned: an unlock without a preceding lock wraps it to uint.MaxValue
      // instead of going negative.
      _lockCount--;
      _ServiceClient.UnlockDatasetResponse( RequestId, CoDIAException.Success );
    }

    private uint _lockCount;

    /// <summary> Clean up any resources being used. </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing == true )
      {
        // Every lock must have been matched by an unlock before disposal; checked only on explicit
        // disposal.
        DbC.Assert( this, _lockCount==0, "Lock count is not 0 on shutdown" );
      }
      base.Dispose( disposing );
    }
  }
}
