/*
 * Relays progress create, update and close requests unchanged to a wrapped
 * IProgressInformationServer supplied at construction; on managed disposal it disposes that server
 * when it implements IDisposable and clears the field.
 */
#region Using Directives

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using BrinoLin.Services.AbstractService;


#endregion

namespace BrinoLin.Services.Implementation.Proxies.Application.UserInteraction.MessagingService {
	public class ProgressInformationServerProxy:ServiceBase,IProgressInformationServer,IAbstractServer {
		#region public constructor

		public ProgressInformationServerProxy(IProgressInformationServer realSubject)
			: base() {
			DbC.RequireParameterNotNull(this, realSubject);
			_realSubject = realSubject;
		}

		#endregion

		#region IProgressInformationServer Members

		public void CreateProgressRequest(int requestId,LocalizedStringValue name) {
			_realSubject.CreateProgressRequest(requestId,name);
		}

		/// <summary>
		/// The percent value is forwarded as given; no range check is made in this proxy.
		/// </summary>
		public void UpdateProgressRequest(int requestId,ProgressInformationHandle handle,uint percent) {
			_realSubject.UpdateProgressRequest(requestId,handle,percent);
		}

		public void CloseProgressRequest(int requestId,ProgressInformationHandle handle) {
			_realSubject.CloseProgressRequest(requestId,handle);
		}

		#endregion

		#region Protected / Dispose pattern implementation

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);

			// The base class is disposed first, then the wrapped server; the field is nulled even
			// when the server is not disposable.
			if(disposing) {
				if(_realSubject != null && _realSubject is System.IDisposable) {
					(_realSubject as System.IDisposable).Dispose();
				}
				_realSubject = null;
			}
		}

		#endregion
		#region Private fields

		private IProgressInformationServer _realSubject;

		#endregion
	}
}
