/*
 * Passes progress-information responses (create, update, close) straight through to the
 * IProgressInformationClient handed to the constructor, which rejects null. The methods add no
 * logic, so each result and handle reaches the wrapped client exactly as received. The proxy owns
 * the wrapped client and disposes it along with itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;


namespace BrinoLin.Services.Implementation.Proxies.Application.UserInteraction.MessagingService
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Proxy - operations have high fan-out for each locationt o communicate")]
    public class ProgressInformationClientProxy : ServiceBase, IProgressInformationClient
    {
        private IProgressInformationClient _realSubject;

        public ProgressInformationClientProxy( IProgressInformationClient realSubject )
        {
            DbC.RequireParameterNotNull( this, realSubject );
            _realSubject = realSubject;
        }


        #region Implementation of IProgressInformationClient

        /// <summary>
        /// The handle is passed on as-is. The proxy keeps no record of created progress handles.
        /// </summary>
        public void CreateProgressResponse( int requestId, CoDIAException result, ProgressInformationHandle handle )
        {
            _realSubject.CreateProgressResponse( requestId, result, handle );
        }


        public void UpdateProgressResponse( int requestId, CoDIAException result )
        {
            _realSubject.UpdateProgressResponse( requestId, result );
        }


        public void CloseProgressResponse( int requestId, CoDIAException result )
        {
            _realSubject.CloseProgressResponse( requestId, result );
        }

        #endregion


        #region Implementation of ServiceBase

        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "IDispose ok in ServiceBase")]
        [SuppressMessage("Microsoft.Usage", "CA2213: DisposableFieldsShouldBeDisposed", MessageId = "_realSubject", Justification = "Item cleaned up")]
        protected override void Dispose( bool disposing )
        {
            // Here base cleanup runs first, before the wrapped client is disposed and cleared, so
            // the wrapped client is still referenced while the base class tears down.
            base.Dispose( disposing );
            if ( disposing )
            {
                if ( _realSubject != null && _realSubject is IDisposable )
                {
                    (_realSubject as IDisposable).Dispose();
                }
                // After the field is cleared, a repeated Dispose skips the wrapped client, and
                // later forwarding calls fail on a null reference.
                _realSubject = null;
            }
        }

        #endregion
    }
}
