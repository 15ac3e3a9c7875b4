namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.DataAccessService
{
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Services.AbstractService;
	using BrinoLin.Services.Application.DataAccess;
	using BrinoLin.Services.Application.DataAccess.DataAccessService;
	using System;

	/// <summary>
	/// Forwards every call unchanged to the wrapped implementation. Remoting lifetime handling and
	/// disposal come from ServiceBase.
	/// </summary>
	public class DataAccessServerProxy : ServiceBase, IDataAccessServer, IAbstractServer
	{
		#region private fields

		private IDataAccessServer _realSubject;

		#endregion

		#region public methods

		///<summary>
		/// Creates a new instance of Proxy type with the real subject set to the given the service
		/// implementation given by the argument.
		///</summary>
		/// <param name="realSubject">The service implementation</param>
		public DataAccessServerProxy(IDataAccessServer realSubject)
		{
			// Required because every forwarding method below dereferences it without a check.
			DbC.RequireParameterNotNull(this, realSubject);
			_realSubject = realSubject;
		}

		#endregion

		#region Methods from IDataAccessServer

		/// <summary>
		/// Sets the mode in which the data server operates
		/// </summary>
		///	<param name="requestId">
		/// An unique request id used for detecting correct asynchronous responses
		/// </param>
		/// <param name="accessMode">
		/// Flags that configure direct/safe mode
		/// </param>
		/// <remarks>
		/// Safe mode has the purpose to run multiple requests serially. If more than one
		/// data access server wants to access the same process value, it has to use safe mode.
		/// This means that such a data server will not write directly to a process value. The
		/// process value will remain unchanged until a <see cref="DataAccessService"/> in
		/// safe mode will give the command to execute all current available write operations.
		/// A relation between requests can be established by using the parameter <paramref name="requestId"/>.
		/// </remarks>
		public void SetAccessModeRequest(int requestId, DataAccessMode accessMode)
		{
			// Once the proxy is disposed, _realSubject is null and every forwarding call throws
			// NullReferenceException.
			_realSubject.SetAccessModeRequest(requestId, accessMode);
		}

		///<summary>
		/// Reads the data values specified by the data references.
		///</summary>
		///<param name="requestId">
		/// Identifier for this request. The response will use the same identifier.
		/// Identifiers could be chosen explicitly by the caller. Number of parallel transactions
		/// are limited by this identifier count.
		///</param>
		///<param name="dataReferences">
		/// All data references this request will get data values for.</param>
		public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences)
		{
			// Arguments are not checked here; null or empty arrays reach the real subject as they
			// are.
			_realSubject.ReadDataObjectsRequest(requestId, dataReferences);
		}

		///<summary>
		/// Writes to the data objects referenced by the array. A transaction combines all write
		/// requests so far between this request and the last call to <see cref="CommitRequest"/>.
		///</summary>
		///<param name="requestId">
		/// Identifier for this request. The response will use the same identifier.
		/// Identifiers could be chosen explicitly by the caller. Number of parallel transactions
		/// are limited by this identifier count.
		///</param>
		///<param name="writeRequestDatas">
		/// Data references whith their appropriate value.
		/// This serves as the parameter <code>IDataAccessServer.WriteDataObjects</code>
		///</param>
		public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas)
		{
			// Arguments are not checked here; null or empty arrays reach the real subject as they
			// are.
			_realSubject.WriteDataObjectsRequest(requestId, writeRequestDatas);
		}

		///<summary>
		/// Commits all data data changes made by write requests so far. A new transaction
		/// should start with the next write request.
		///</summary>
		///<param name="requestId">
		/// Identifier for this request. The response will use the same identifier.
		/// Identifiers could be chosen explicitly by the caller. Number of parallel transactions
		/// are limited by this identifier count.
		///</param>
		public void CommitRequest(int requestId)
		{
			_realSubject.CommitRequest(requestId);
		}

		///<summary>
		/// Rolls back all data data changes made by write requests so far. A new transaction
		/// should start with the next write request.
		///</summary>
		///<param name="requestId">
		/// Identifier for this request. The response will use the same identifier.
		/// Identifiers could be chosen explicitly by the caller. Number of parallel transactions
		/// are limited by this identifier count.
		///</param>
		public void RollbackRequest(int requestId)
		{
			_realSubject.RollbackRequest(requestId);
		}

		/// <summary>
		/// Causes all future calls (already issued calls will be completed correctly, with a data response) to
		/// this object to fail with the <see cref="Exceptions.InvalidObjectException"/> error.
		/// One cannot unfreeze an access module using this call.
		/// </summary>
		/// <param name="requestId">
		/// Identifier for this request. The response will use the same identifier.
		/// Identifiers could be chosen explicitly by the caller. Number of parallel transactions
		/// are limited by this identifier count.
		/// </param>
		public void FreezeRequest(int requestId)
		{
			_realSubject.FreezeRequest(requestId);
		}

		#endregion

		#region Overrides to ServiceBase

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Infrastructure=true)]
		protected override void Dispose(bool disposing)
		{
			// The base runs first, so the lease sponsor is unregistered before the real subject is
			// disposed.
			base.Dispose(disposing);
			if (disposing)
			{
				if (null != _realSubject)
				{
					// The real subject is disposed only if it implements IDisposable, but the
					// reference is dropped in either case.
					if (_realSubject is IDisposable)
					{
#pragma warning disable 0612, 0618
						((IDisposable)_realSubject).Dispose();
#pragma warning restore 0612, 0618
					}
					// Clearing the reference lets a repeated Dispose(true) skip the subject.
					_realSubject = null;
				}
			}
		}

		#endregion
	}
}
