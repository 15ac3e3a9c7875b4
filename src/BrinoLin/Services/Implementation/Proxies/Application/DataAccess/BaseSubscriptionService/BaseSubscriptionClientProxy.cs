/*
 * Wraps another IBaseSubscriptionClient and forwards every subscription callback to it unchanged:
 * publish responses, notifications, subscribe responses and unsubscribe responses. The wrapped
 * client must be non-null at construction. On disposal it is disposed if it implements IDisposable
 * and then released.
 */
namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.BaseSubscriptionService
{
	using System;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Services.AbstractService;
	using BrinoLin.Services.Implementation.Proxies;
	using BrinoLin.Services.Application.DataAccess;
	using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
	using PrireLin.Services.Application.DataAccess;


	public class BaseSubscriptionClientProxy: ServiceBase, IBaseSubscriptionClient, IAbstractClient
	{
		/// <summary>
		/// Set once in the constructor and cleared in Dispose, so the forwarding methods must be
		/// called before disposal.
		/// </summary>
		private IBaseSubscriptionClient     _realSubject;


		public BaseSubscriptionClientProxy(IBaseSubscriptionClient realSubject)
		{
			// Rejects a null subject up front, so the forwarding methods need no null checks of
			// their own.
			DbC.RequireParameterNotNull(this, realSubject);

			_realSubject = realSubject;
		}
		#region IBaseSubscriptionClient implementation

		public void PublishResponse(int requestId, CoDIAException result, 
									PublishNotificationData[] data)
		{
			_realSubject.PublishResponse(requestId, result, data);
		}

		public void PublishNotification(PublishNotificationData[] data)
		{
			_realSubject.PublishNotification(data);
		}

		public void SubscribeResponse(int requestId, CoDIAException result,
									  int[] clientReferences, int subscriptionId)
		{
			_realSubject.SubscribeResponse(requestId, result,
										   clientReferences, subscriptionId);
		}

		public void UnsubscribeResponse(int requestId,CoDIAException result)
		{
			_realSubject.UnsubscribeResponse(requestId, result);
		}
		#endregion // IBaseSubscriptionClient implementation

		protected override void Dispose(bool disposing)
		{
			// The base cleanup runs first; with disposing false the wrapped client is left alone
			// and only base cleanup happens.
			base.Dispose(disposing);

			if (disposing)
			{
				if (_realSubject != null && _realSubject is IDisposable)
				{
					((IDisposable) _realSubject).Dispose();
				}
				// After this, a second Dispose call fails the is-IDisposable test on null and does
				// not dispose the inner client again.
				_realSubject = null;
			}
		}

	}
}
