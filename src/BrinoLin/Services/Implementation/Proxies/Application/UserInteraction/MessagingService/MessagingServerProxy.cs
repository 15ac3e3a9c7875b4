/*
 * Forwards error-message and input-dialog requests unchanged to a wrapped IMessagingServer given
 * at construction, and on managed disposal disposes that server if it is IDisposable before
 * clearing the reference.
 */
#region Using directives

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.AbstractService;

#endregion

namespace BrinoLin.Services.Implementation.Proxies.Application.UserInteraction.MessagingService {
	public class MessagingServerProxy : ServiceBase, IMessagingServer, IAbstractServer {
		#region public constructor

		public MessagingServerProxy(IMessagingServer realSubject)
			: base() {
			// A null server is rejected here, so forwarding only meets a null field after Dispose.
			DbC.RequireParameterNotNull(this, realSubject);
			_realSubject = realSubject;
		}

		#endregion

		#region IMessagingServer Members

		public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description) {
			_realSubject.ShowErrorMessageRequest(requestId, title, description);
		}

		/// <summary>
		/// Icon, button set and default button pass through untouched; no check that the default
		/// button belongs to the set is made here.
		/// </summary>
		public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton) {
			_realSubject.ShowInputDialogRequest(requestId, title, description, icon, buttons, defaultButton);
		}

		#endregion

		#region Protected / Dispose pattern implementation

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing) {
				if(_realSubject != null && _realSubject is System.IDisposable) {
					(_realSubject as System.IDisposable).Dispose();
				}
				_realSubject = null;
			}
		}

		#endregion
		#region Private fields

		private IMessagingServer _realSubject;

		#endregion
	}
}
