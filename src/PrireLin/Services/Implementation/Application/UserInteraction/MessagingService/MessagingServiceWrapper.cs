/*
 * Wraps an IMessagingServer in a ServiceBase and forwards both dialog requests to the wrapped
 * implementation unchanged. The wrapper owns the implementation: disposing the wrapper also
 * disposes it when it is IDisposable.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.MessagingService
{
    public class MessagingServiceWrapper : ServiceBase, IMessagingServer
    {
        public MessagingServiceWrapper(IMessagingServer implementation) : base() 
        {
            this._implementation = implementation;
        }
        private IMessagingServer _implementation;
        /// <summary>
        /// Only the disposing path touches the implementation; a call with disposing false goes
        /// straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if( _implementation != null && _implementation is IDisposable )
                {
                    ( _implementation as IDisposable ).Dispose( );
                }
                // The field is cleared even when the implementation is not disposable, so a
                // request after Dispose dereferences null and throws NullReferenceException.
                _implementation = null;
            }
            
            // Base disposal runs last, after the implementation is released.
            base.Dispose( disposing );
        }
        #region IMessagingServer Members
        
        public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
        {
            _implementation.ShowInputDialogRequest( requestId, title, description, icon, buttons, defaultButton );
        }
        
        public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
        {
            _implementation.ShowErrorMessageRequest( requestId, title, description );
        }
        
        #endregion
    }
}
