using Briririx.Services.Application.NodeTagRepositoryService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients;

namespace Briririx.Services.Implementation.Application.NodeTagRepositoryService
{
  /// <summary>
  /// Provides an asynchronous client implementation for the <see cref="NodeTagRepositoryService"/> class.
  /// </summary>
  public class NodeTagRepositoryClient : StimulusServiceBase, INodeTagRepositoryClient
  {
    #region INodeTagRepositoryClient Members
    #region Responses
    /// <summary>
    /// This method is to be used for asynchronous calls and does not return anything.
    /// </summary>
    /// <param name="responseId">The corresponding context, which has been passed to the asynchronous 
    /// call before.</param>
    /// <param name="result">The result of the operation 
    /// ( is null, if no exception has been thrown).</param>
    /// <param name="sources">The list of all node tag sources.</param>
    void INodeTagRepositoryClient.GetAvailableSourcesResponse(int responseId, CoDIAException result, string[] sources)
    {
      // Logs the arguments on entry, before the waiting sequence resumes.
      LogTrace.Method.Enter(this, "GetAvailableSourcesResponse", new object[] { responseId, result, sources });

      // Resumes the sequence that issued the request, identified by responseId. The sources array
      // is passed by reference, not copied.
      CoRoutine.ContinueSequence(responseId, new NodeTagRepositoryClientData.GetAvailableSourcesResponse(responseId, result, sources));
      // Called after ContinueSequence so the stimulus ends only once the reply has been handed
      // over.
      StimulusFinished();
    }

    /// <summary>
    /// This method is to be used for asynchronous calls and does not return anything.
    /// </summary>
    /// <param name="responseId">The corresponding context, which has been passed to the asinchronous 
    /// call before.</param>
    /// <param name="result">The result of the operation 
    /// ( is null, if no exception has been thrown).</param>
    /// <param name="nodes">The node tags.</param>
    void INodeTagRepositoryClient.GetNodeTagsResponse(int responseId, CoDIAException result, NodeTagInfo[] nodes)
    {
      // Logs the arguments on entry, before the waiting sequence resumes.
      LogTrace.Method.Enter(this, "GetNodeTagsResponse", new object[] { responseId, result, nodes });

      // Passes the node tags to the waiting sequence for this responseId.
      CoRoutine.ContinueSequence(responseId, new NodeTagRepositoryClientData.GetNodeTagsResponse(responseId, result, nodes));
      // Ends the stimulus after the reply has been passed on.
      StimulusFinished();
    }
    #endregion
    #endregion
  }

  /// <summary>
  /// Provides a way to store the data of the respective service method calls in a convenient way.
  /// </summary>
  public class NodeTagRepositoryClientData
  {
    #region GetAvailableSourcesResponse
    /// <summary>
    /// Provides a result object for the 'GetAvailableSource' operation.
    /// </summary>
    public sealed class GetAvailableSourcesResponse : ServiceClientBaseData
    {
      /// <summary>
      /// Gets an array containing all available sources.
      /// </summary>
      public readonly string[] Sources;

      /// <summary>
      /// Initializes a new <see cref="Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClient.GetAvailableSources">NodeTagRepositoryClient.GetAvailableSources</see> 
      /// instance with the specified parameters.
      /// </summary>
      /// <param name="requestId">The request identifier.</param>
      /// <param name="result">The result.</param>
      /// <param name="sources">The sources.</param>
      public GetAvailableSourcesResponse(int requestId, CoDIAException result, string[] sources)
        : base(requestId, result)
      {
        // The array reference is stored as is; it may be null when the result holds an exception.
        Sources = sources;
      }
    }
    #endregion

    #region GetNodeTagsResponse
    /// <summary>
    /// Provides a result object for the 'GetNodeTags' operation.
    /// </summary>
    public sealed class GetNodeTagsResponse : ServiceClientBaseData
    {
      /// <summary>
      /// Gets an array containing all available node tags.
      /// </summary>
      public readonly NodeTagInfo[] NodeTags;

      /// <summary>
      /// Initializes a new <see cref="Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClient.GetNodeTags">NodeTagRepositoryClient.GetNodeTags</see> 
      /// instance with the specified parameters.
      /// </summary>
      /// <param name="requestId">The request identifier.</param>
      /// <param name="result">The result.</param>
      /// <param name="nodes">The nodes.</param>
      public GetNodeTagsResponse(int requestId, CoDIAException result, NodeTagInfo[] nodes)
        : base(requestId, result)
      {
        // The array reference is stored as is; it may be null when the result holds an exception.
        NodeTags = nodes;
      }
    }
    #endregion
  }
}
