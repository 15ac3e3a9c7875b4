using System;

using Briririx.Services.Application.SnapshotLocationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace Briririx.Services.Implementation.Application.SnapshotLocationService
{
  /// <summary>
  /// Provides an asynchronous client implementation for the <see cref="SnapshotLocationService"/> class.
  /// </summary>
  public class SnapshotLocationClient : StimulusServiceBase, ISnapshotLocationClient
  {
    #region ISnapshotLocationClient Members
    /// <summary>
    /// This method is to be used for asynchronous calls and does not return anything.
    /// </summary>
    /// <param name="requestId">The corresponding context, which has been passed to the asynchronous 
    /// call before.</param>
    /// <param name="result">The result of the operation 
    /// ( is null, if no exception has been thrown).</param>
    /// <param name="snapshotLocatationType">Type of the snapshot locatation.</param>
    /// <param name="snapshotLocationPath">The snapshot location path.</param>
    /// <param name="uniqueClientId">The unique client id.</param>
    void ISnapshotLocationClient.GetSnapshotLocationResponse(int requestId, CoDIAException result, EnumSnapshotLocation snapshotLocatationType, string snapshotLocationPath, Guid uniqueClientId)
    {
      // Logs the arguments on entry, before the waiting sequence resumes.
      LogTrace.Method.Enter(this, "GetSnapshotLocationResponse", new object[] { requestId, result, snapshotLocatationType, snapshotLocationPath, uniqueClientId });

      // Resumes the coroutine waiting on requestId, passing all reply values packed into one
      // response object. The request id must match the id used when the call was made.
      CoRoutine.ContinueSequence(requestId, new SnapshotLocationClientData.GetSnapshotLocationResponse(requestId, result, snapshotLocatationType, snapshotLocationPath, uniqueClientId));
      // Called only after the sequence has been continued, which closes this stimulus.
      StimulusFinished();
    }
    #endregion
  }

  /// <summary>
  /// Provides a way to store the data of the respective service method calls in a convenient way.
  /// </summary>
  public class SnapshotLocationClientData
  {
    #region GetSnapshotLocationResponse
    /// <summary>
    /// Provides a result object for the 'GetSnapshotLocation' operation.
    /// </summary>
    public sealed class GetSnapshotLocationResponse : ServiceClientBaseData
    {
      /// <summary>
      /// Gets the snapshot location of the specified type.
      /// </summary>
      public readonly EnumSnapshotLocation SnapshotLocatationType;

      /// <summary>
      /// Gets the snapshot location of the specified type.
      /// </summary>
      public readonly string SnapshotLocationPath;

      /// <summary>
      /// Gets unique client id of the client to which SnapshotPathChanged signal must be sent when snapshot location is changed
      /// </summary>
      public readonly System.Guid UniqueClientId;

      /// <summary>
      /// Initializes a new <see cref="Briririx.Services.Implementation.Application.SnapshotLocationService.SnapshotLocationClient">SnapshotLocationClient.GetSnapshotLocation</see> 
      /// instance with the specified parameters.
      /// </summary>
      /// <param name="requestId">The request identifier.</param>
      /// <param name="result">The result.</param>
      /// <param name="snapshotLocatationType">Type of the snapshot locatation.</param>
      /// <param name="uniqueClientId">The unique client id.</param> 
      public GetSnapshotLocationResponse(int requestId, CoDIAException result, EnumSnapshotLocation snapshotLocatationType, string snapshotLocationPath, System.Guid uniqueClientId)
        : base(requestId, result)
      {
        // Stored as received, with no null or range checks; a caller checks the result exception
        // before using the location values.
        SnapshotLocatationType = snapshotLocatationType;
        SnapshotLocationPath = snapshotLocationPath;
        UniqueClientId = uniqueClientId;
        
      }
    }
    #endregion
  }
}
