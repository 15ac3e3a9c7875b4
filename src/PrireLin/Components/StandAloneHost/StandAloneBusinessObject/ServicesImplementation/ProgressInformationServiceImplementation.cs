/*
 * Keeps a single slot for the open progress indicator and passes progress to the host's show and
 * hide callbacks. Create fills the slot, update checks the handle and the percentage before
 * showing progress, and close hides it and empties the slot. Every request answers its client
 * synchronously with Success or a specific exception. Each request asserts that it runs on the GUI
 * thread.
 */
using System;

using BrinoLin.Services;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
	/// <summary>
	/// Provides the implementation for IProgressInformationService
	/// </summary>
	internal class ProgressInformationServiceImplementation : ServiceBase, IProgressInformationServer
	{
		public ProgressInformationServiceImplementation(StandAloneBusinessObjectImpl moduleContainer, IProgressInformationClient serviceClient)
		{
			_moduleContainer = moduleContainer;
			_serviceClient = serviceClient;
		}
		
		#region IProgressInformationServer Members - requests

		public void CreateProgressRequest(int requestId, BrinoLin.BasicDataTypes.LocalizedStringValue name)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);

			CoDIAException response = CoDIAException.Success;
			ProgressInformationHandle handle = null;
			// A second create while one is open gets ProgressAlreadyOpenException and a null
			// handle, and the open progress is kept.
			if (_progressHandle != null)
			{
				response = new ProgressAlreadyOpenException();
			}
			else
			{
				_progressHandle = new ProgressInformationHandle(name);
				handle = _progressHandle;
			}

			// send response
			_serviceClient.CreateProgressResponse(requestId, response, handle);
		}

		public void UpdateProgressRequest(int requestId, ProgressInformationHandle handle, uint percent)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);

			CoDIAException response = CoDIAException.Success;
			// The handle must equal the one currently open, so a handle from a progress that has
			// already been closed is rejected.
			if (_progressHandle == null || !(_progressHandle.Equals(handle)))
			{
				response = new InvalidProgressHandleException();
			}
			else if (percent > 100)
			{
				response = new InvalidProgressValueException();
			}
			else
			{
				// Percent is unsigned, so only the upper bound needs checking; 0 to 100 inclusive
				// is accepted and 150 is rejected. The host receives the name's default text, a
				// range of 0 to 100, and the value as an int.
				_moduleContainer.HostRuntimeInformation.HostCallbacks.RaiseShowProgress(_progressHandle.Name.Value.DefaultText, 0, 100, (int)percent);
			}

			// send response
			_serviceClient.UpdateProgressResponse(requestId, response);
		}

		public void CloseProgressRequest(int requestId, ProgressInformationHandle handle)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);

			CoDIAException response = CoDIAException.Success;
			if (_progressHandle == null || !(_progressHandle.Equals(handle)))
			{
				response = new InvalidProgressHandleException();
			}
			else
			{
				_moduleContainer.HostRuntimeInformation.HostCallbacks.RaiseHideProgress();
				// Emptying the slot lets the next create succeed.
				_progressHandle = null;
			}			
		
			// send response
			_serviceClient.CloseProgressResponse(requestId, response);
		}


		#endregion
		
		StandAloneBusinessObjectImpl _moduleContainer;
		IProgressInformationClient  _serviceClient;

		/// <summary>
		/// Null means no progress is open; it is the only state shared across the three requests.
		/// </summary>
		ProgressInformationHandle _progressHandle = null;
	}
}
