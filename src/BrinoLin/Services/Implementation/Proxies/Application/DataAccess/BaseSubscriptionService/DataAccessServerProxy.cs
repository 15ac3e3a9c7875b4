using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.BaseSubscriptionService
{
	/// <summary>
	/// Server-side interface to the <see cref="IBaseSubscriptionServer"/> used by 
	/// subscription services.
	/// </summary>
	public class DataAccessServerProxy : ServiceBase, IBaseSubscriptionServer
	{
		#region Data
      ///<summary>
      /// The reference to the real implementation of IBaseSubscriptionServer.
      ///</summary>
      private IBaseSubscriptionServer _realSubject;
	   #endregion
		#region Construction and Destruction
      /// <summary>
      /// Initializes a new instance.
      /// </summary>
      ///<param name="realSubject">
      /// The reference to the real implementation of IBaseSubscriptionServer.
      /// </param>
      public DataAccessServerProxy( IBaseSubscriptionServer realSubject )
         : base()
      {
         // Checking for null here lets every forwarding method below use _realSubject without
         // checks, until Dispose clears it.
         DbC.RequireParameterNotNull(this, realSubject);
         _realSubject = realSubject;
      }
		#endregion
		#region IBaseSubscriptionServer Members

      /// <summary>
      /// Sends a current rawValue for the specified subscription.
      /// </summary>
      /// <param name="requestId">The CallIdentifier used in the request.</param>
      /// <param name="subscriptionId">The id of the subscription.</param>
      public void PublishRequest( int requestId, int subscriptionId )
      {
         // Calls are passed through unchanged; the proxy adds no validation or state of its own.
         _realSubject.PublishRequest( requestId, subscriptionId );
      }

      /// <summary>
      /// Creates a subscription for service s.
      /// </summary>
      /// <param name="requestId">The CallIdentifier used in the request.</param>
      /// <param name="dataReferences">The data references to be validated.</param>
      public void SubscribeRequest( int requestId, DataReference[] dataReferences )
      {
         _realSubject.SubscribeRequest( requestId, dataReferences );
      }

      /// <summary>
      /// Stops a subscription specified by its handle id.
      /// </summary>
      /// <param name="requestId">The CallIdentifier used in the request.</param>
      /// <param name="subscriptionId">The id of the subscription.</param>
      public void UnsubscribeRequest( int requestId, int subscriptionId )
      {
         _realSubject.UnsubscribeRequest( requestId, subscriptionId );
      }
      #endregion

      /// <summary>
      /// Disposes unmanaged and managed resources.
      /// </summary>
      /// <param name="disposing">Are we disposing?</param>
      /// <note>Recipe from .NET help</note>
      protected override void Dispose(Boolean disposing)
      {
          // The base is disposed before the wrapped subject is released.
          base.Dispose(disposing);
          if (disposing)
          {
                // The proxy disposes the wrapped subject, so the subject is owned by the proxy and
                // must not be used elsewhere after it is disposed.
                if (_realSubject != null && _realSubject is IDisposable)
                {
                    (_realSubject as IDisposable).Dispose();
                }
                // After disposing, any request method throws NullReferenceException because the
                // reference has been cleared.
                _realSubject = null;
          }
      }
   }
}
