/*
 * Passes each data access response callback (access mode, read, write, commit, rollback, freeze)
 * straight through to a wrapped IDataAccessClient supplied at construction, adding no logic of its
 * own. Disposal disposes the wrapped client when it implements IDisposable and then drops the
 * reference, so the proxy owns the wrapped object's lifetime.
 */
#region Using directives

using System;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;


#endregion

namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.DataAccessService {
	public class DataAccessClientProxy : ServiceBase, IDataAccessClient, IAbstractClient {
		#region public constructor

		public DataAccessClientProxy(IDataAccessClient realSubject)
			: base() {
			// Fails the contract on null, so the field is non-null from here until Dispose clears
			// it.
			DbC.RequireParameterNotNull(this, realSubject);

			_realSubject = realSubject;
		}

		#endregion

		#region IDataAccessService Member

		/// <summary>
		/// Every response method below passes the same arguments, in the same order, to the wrapped
		/// client and returns nothing of its own.
		/// </summary>
		public void SetAccessModeResponse(int requestId, CoDIAException result) {
			_realSubject.SetAccessModeResponse(requestId, result);
			return;
		}

		public void ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData[] dataObjects) {
			_realSubject.ReadDataObjectsResponse(requestId, result, dataObjects);
			return;
		}

		public void WriteDataObjectsResponse(int requestId, CoDIAException result, Int32[] clientReferences) {
			_realSubject.WriteDataObjectsResponse(requestId, result, clientReferences);
			return;
		}

		public void CommitResponse(int requestId, CoDIAException result) {
			_realSubject.CommitResponse(requestId, result);
			return;
		}

		public void RollbackResponse(int requestId, CoDIAException result) {
			_realSubject.RollbackResponse(requestId, result);
			return;
		}

		public void FreezeResponse(int requestId, CoDIAException result) {
			_realSubject.FreezeResponse(requestId, result);
			return;
		}

		#endregion
		#region Protected / Dispose pattern implementation

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// Only managed disposal releases the wrapped client; the other path leaves it
			// untouched.
			if (disposing) {
				if(_realSubject != null && _realSubject is System.IDisposable) {
					(_realSubject as System.IDisposable).Dispose();
				}
				_realSubject = null;
			}
		}

		#endregion

		#region private fields

		private IDataAccessClient _realSubject;

		#endregion
	}
}
