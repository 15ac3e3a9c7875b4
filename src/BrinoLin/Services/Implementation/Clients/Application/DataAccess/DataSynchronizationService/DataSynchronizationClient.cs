using System;

using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation.Clients;

namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService
{
    /// <summary>
    /// <para>Service that processes the asynchronous operations. Mainly this comprehends the conditional waiting
    /// that must be done in the generated code for requests.</para>
    /// <para>[Design-Text]: Service (Client): 'DataSynchronization'</para>
    /// <para>[Design-Text]: Service-URI(s), seperated by a semicolon: 'CoDIA:/DataSynchronization;'</para>
    /// <para>[Design-Text]: Service-GUID: '3ce78b7d-aaaf-4f14-80f0-bd156beea95b'</para>
    /// </summary>
    /// <version> $Revision: 1.0 $ </version>
    public class DataSynchronizationClient : 
        StimulusServiceBase
        , IDataSynchronizationClient // Abstract Service: DataSynchronization client
        , IAbstractClient
    {
        #region Service Client delegates

        // --- OnSignalService ---

        /// <summary>
        /// Occurs if a dataset has changed its lock state
        /// </summary>
        public event LockStateChangedEventHandler LockStateChanged;
        
        /// <summary>
        /// Delegate type for the <see cref="LockStateChanged"/> event
        /// </summary>
        public delegate void LockStateChangedEventHandler(Services.Application.DataAccess.DataSynchronizationService.DatasetLockState oldLockState, BrinoLin.Services.Application.DataAccess.DataSynchronizationService.DatasetLockState newLockState);

        #endregion

        #region Service Client methods

        #region Asynchronous methods

        /// <summary> Dataset lock state was changed (can only happen during edit session).
        /// </summary>
        public void LockStateChangedNotification(
            BrinoLin.Services.Application.DataAccess.DataSynchronizationService.DatasetLockState oldLockState
            , BrinoLin.Services.Application.DataAccess.DataSynchronizationService.DatasetLockState newLockState
            )
        {
            // Notifications are not tied to a request id, so no sequence is resumed; subscribers
            // are only informed through the event.
            LogTrace.Method.Enter(this, "LockStateChangedNotification", oldLockState, newLockState);
            // With no subscriber the notification is dropped, but the stimulus is still marked
            // finished.
            if (LockStateChanged != null)
                LockStateChanged(
                    oldLockState
                    , newLockState
                    );

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }


        /// <summary> Locks the dataset active version.
        /// </summary>
        public void LockDatasetResponse(
            int requestId
            , CoDIAException result
            )
        {
            // Resumes the sequence waiting on requestId with the lock outcome; a non-null result
            // carries the error raised on the server.
            LogTrace.Method.Enter(this, "LockDatasetResponse", requestId, result);
            DataSynchronizationClientData.LockDatasetResponse responseData = new DataSynchronizationClientData.LockDatasetResponse(
                requestId
                , result
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }

        /// <summary> unlock the dataset active version
        /// </summary>
        public void UnlockDatasetResponse(
            int requestId
            , CoDIAException result
            )
        {
            // Mirrors LockDatasetResponse for unlocking, with its own response type so the waiting
            // sequence can tell the two answers apart.
            LogTrace.Method.Enter(this, "UnlockDatasetResponse", requestId, result);
            DataSynchronizationClientData.UnlockDatasetResponse responseData = new DataSynchronizationClientData.UnlockDatasetResponse(
                requestId
                , result
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }


        #endregion

        #endregion

    }
}
