/*
 * Forwards messaging-client responses unchanged to the IMessagingClient given to the constructor,
 * which rejects null. The proxy owns that object. Disposing the proxy also disposes the wrapped
 * client when it implements IDisposable, then clears the reference before base cleanup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;


namespace BrinoLin.Services.Implementation.Proxies.Application.UserInteraction.MessagingService
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Proxy - operations have high fan-out for each locationt o communicate")]
    public class MessagingClientProxy : ServiceBase, IMessagingClient
    {
        /// <summary>
        /// Null only after Dispose. Any forwarding call made after that dereferences null.
        /// </summary>
        private IMessagingClient _realSubject;
        
        public MessagingClientProxy( IMessagingClient realSubject )
        {
            DbC.RequireParameterNotNull( this, realSubject );
            _realSubject = realSubject;
        }


        #region Implementation of IMessagingClient

        public void ShowErrorMessageResponse( int requestId, CoDIAException result )
        {
            _realSubject.ShowErrorMessageResponse( requestId, result );
        }


        public void ShowInputDialogResponse( int requestId, CoDIAException result, InputDialogButton messageBoxButton )
        {
            _realSubject.ShowInputDialogResponse( requestId, result, messageBoxButton );
        }

        #endregion


        #region Implementation of ServiceBase

        [SuppressMessage( "Microsoft.Usage", "CA2213: DisposableFieldsShouldBeDisposed", MessageId = "_realSubject", Justification="Item cleaned up" )]
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // The is-check lets the proxy wrap clients that are not disposable. The null test
                // covers a repeated Dispose, when the field has already been cleared.
                if ( _realSubject != null && ( _realSubject is IDisposable ) )
                {
                    ( _realSubject as IDisposable ).Dispose();
                }
                _realSubject = null;
            }  
            // Base cleanup runs after the wrapped client is released, the reverse of the order in
            // ProgressInformationClientProxy.
            base.Dispose( disposing );
        }
        #endregion
    }
}
