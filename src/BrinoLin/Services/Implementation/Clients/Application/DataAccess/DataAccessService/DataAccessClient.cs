/*
 * Turns each data-access reply into a DataAccessClientData response object and hands it to
 * CoRoutine.ContinueSequence under the reply's requestId, so the sequence that issued the request
 * can carry on with it. Every method takes the same three steps: trace the entry with its
 * arguments, pass the wrapped response on, then call StimulusFinished. The outcome arrives as a
 * CoDIAException argument rather than as a thrown exception, so the reply is passed on whether or
 * not it reports an error.
 */
using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService
{
    /// <summary>
    /// Each interface method is void, so a reply goes only into the waiting sequence and never back
    /// to the caller.
    /// </summary>
    public sealed class DataAccessClient : StimulusServiceBase, IDataAccessClient
    {
        #region IDataAccessClient Members
        
        public void SetAccessModeResponse(int requestId, CoDIAException result)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "SetAccessModeResponse", new object[]{
                                                                                   requestId,result});
            DataAccessClientData.SetAccessModeResponse response = new DataAccessClientData.SetAccessModeResponse(requestId, result);     
            // The requestId must be the one the waiting sequence is keyed by. ContinueSequence is
            // called before StimulusFinished, so the response is handed over before the stimulus
            // is finished.
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }

        public void ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData[] dataObjects)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "ReadDataObjectsResponse", new object[]{
                                                                                   requestId,result,dataObjects});
            // dataObjects is passed to the response constructor as received; this method neither
            // checks nor copies it, so a null or empty array goes on as is.
            DataAccessClientData.ReadDataObjectsResponse response = new DataAccessClientData.ReadDataObjectsResponse(requestId, result, dataObjects);     
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }

        public void WriteDataObjectsResponse(int requestId, CoDIAException result, int[] clientReferences)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "WriteDataObjectsResponse", new object[]{
                                                                                   requestId,result,clientReferences});
            // clientReferences is passed on as received, in the same way as dataObjects above.
            DataAccessClientData.WriteDataObjectsResponse response = new DataAccessClientData.WriteDataObjectsResponse(requestId, result, clientReferences);     
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }

        public void CommitResponse(int requestId, CoDIAException result)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "CommitResponse", new object[]{
                                                                                   requestId,result});
            // CommitResponse, RollbackResponse and FreezeResponse carry only the result, like
            // SetAccessModeResponse.
            DataAccessClientData.CommitResponse response = new DataAccessClientData.CommitResponse(requestId, result);     
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }
        
        public void RollbackResponse(int requestId, CoDIAException result)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "RollbackResponse", new object[]{
                                                                                   requestId,result});
            DataAccessClientData.RollbackResponse response = new DataAccessClientData.RollbackResponse(requestId, result);     
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }
        
        public void FreezeResponse(int requestId, CoDIAException result)
        {
            BrinoLin.Infrastructure.Logging.LogTrace.Method.Enter( this, "FreezeResponse", new object[]{
                                                                                   requestId,result});
            DataAccessClientData.FreezeResponse response = new DataAccessClientData.FreezeResponse(requestId, result);     
            CoRoutine.ContinueSequence(requestId,  response);
            StimulusFinished( );
        }

        #endregion
    }
}
