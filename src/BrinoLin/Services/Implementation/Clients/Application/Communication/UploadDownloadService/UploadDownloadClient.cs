/*
 * Receives upload and download callbacks and routes them in two ways. The three response methods
 * wrap their arguments in the matching UploadDownloadClientData response object and pass it to
 * CoRoutine.ContinueSequence under the caller's request id. The three notification methods instead
 * raise the matching public event. Every one of the six callback methods calls StimulusFinished as
 * its last step, even when an event has no subscribers.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.UploadDownloadService;


namespace BrinoLin.Services.Implementation.Clients.Application.Communication.UploadDownloadService
{
	public class UploadDownloadClient : StimulusServiceBase, IUploadDownloadClient
	{
		#region Delegates
		public delegate void UploadFinishedEventHandler(CoDIAException result, UploadDownloadHandle handle);
		public delegate void DownloadFinishedEventHandler(CoDIAException result, UploadDownloadHandle handle);
		/// <summary>
		/// Percent is unsigned, so it cannot be negative; no upper bound is checked anywhere in
		/// this class.
		/// </summary>
		public delegate void ProgressEventHandler(UploadDownloadHandle handle, UInt32 percent);
		#endregion


		#region Events
		public event UploadFinishedEventHandler UploadFinished;
		public event DownloadFinishedEventHandler DownloadFinished;
		public event ProgressEventHandler Progress; 
		#endregion


		#region IUploadDownloadClient
		/// <summary>
		/// The requestId is the key handed to ContinueSequence, so it must be the id the waiting
		/// sequence used; result and handle travel unchanged inside the response object.
		/// </summary>
		public void StartUploadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
		{
			LogTrace.Method.Enter(this, "StartUploadResponse", requestId, result, handle);
			UploadDownloadClientData.StartUploadResponse startUploadResponse = new UploadDownloadClientData.StartUploadResponse(requestId, result, handle);
			CoRoutine.ContinueSequence(requestId, startUploadResponse);
			StimulusFinished();
		}


		public void StartDownloadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
		{
			LogTrace.Method.Enter(this, "StartDownloadResponse", requestId, result, handle);
			UploadDownloadClientData.StartDownloadResponse startDownloadResponse = new UploadDownloadClientData.StartDownloadResponse(requestId, result, handle);
			CoRoutine.ContinueSequence(requestId, startDownloadResponse);
			StimulusFinished();
		}


		public void CancelResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
		{
			LogTrace.Method.Enter(this, "CancelResponse", requestId, result, handle);
			UploadDownloadClientData.CancelResponse cancelResponse = new UploadDownloadClientData.CancelResponse(requestId, result, handle);
			CoRoutine.ContinueSequence(requestId, cancelResponse);
			StimulusFinished();
		}


		public void UploadFinishedNotification(CoDIAException result, UploadDownloadHandle handle)
		{
			// An event with no subscribers is null, so this check skips raising it, while
			// StimulusFinished below still runs.
			if (null != UploadFinished)
			{
				UploadFinished(result, handle);
			}
			StimulusFinished();
		}


		public void DownloadFinishedNotification(CoDIAException result, UploadDownloadHandle handle)
		{
			if (null != DownloadFinished)
			{
				DownloadFinished(result, handle);
			}
			StimulusFinished();
		}


		public void ProgressNotification(UploadDownloadHandle handle, UInt32 percent)
		{
			if (null != Progress)
			{
				Progress(handle, percent);
			}
			StimulusFinished();
		}
		#endregion
	}
}
