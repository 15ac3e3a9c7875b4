/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Implementation;

namespace BrinoLin.Services.Application.Communication.UploadDownloadService
{
	/// <summary>
	/// Forwards each IUploadDownloadServer call unchanged to the wrapped server and takes over that
	/// server's disposal.
	/// </summary>
	public class UploadDownloadServerProxy : ServiceBase, IUploadDownloadServer
	{
		private IUploadDownloadServer _realSubject;

		public UploadDownloadServerProxy( IUploadDownloadServer realSubject )
		{
			// Every forwarding method dereferences the field set from this argument, so it must be
			// set before any call.
			DbC.RequireParameterNotNull( this, realSubject );

         _realSubject = realSubject;
		}
		
		#region IUploadDownloadServer members 
			#region Upload service
		public void StartUploadRequest(int requestId)
		{
			_realSubject.StartUploadRequest(requestId);
		}

		public void StartDownloadRequest(int requestId)
		{
			_realSubject.StartDownloadRequest(requestId);
		}

		/// <summary>
		/// These overloads are explicit implementations, so they can be called only through an
		/// IUploadDownloadServer reference. The one-argument forms are public on the class.
		/// </summary>
		void IUploadDownloadServer.StartUploadRequest(int requestId, UploadParameters parameters)
		{
			_realSubject.StartUploadRequest(requestId, parameters);
		}

		void IUploadDownloadServer.StartDownloadRequest(int requestId, DownloadParameters parameters)
		{
			_realSubject.StartDownloadRequest(requestId, parameters);
		}

		public void CancelRequest(int requestId, UploadDownloadHandle handle)
		{
			_realSubject.CancelRequest(requestId, handle);
		}

			#endregion
		#endregion

		protected override void Dispose( bool disposing )
		{
			// The base class is disposed first, then the wrapped server if it implements
			// IDisposable.
			base.Dispose( disposing );
			if ( disposing )
			{
				if ( _realSubject != null && _realSubject is IDisposable )
				{
					( _realSubject as IDisposable ).Dispose();
				}

				// Once the field is cleared, a second Dispose skips the wrapped server and any
				// later forwarded call throws NullReferenceException.
				_realSubject = null;
			}
		}
	}
}
