/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace BrinoLin.Services.Implementation.Proxies.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// Passes each IFunctionExecutionServer call straight to the wrapped server and takes over that
	/// server's disposal.
	/// </summary>
	public class FunctionExecutionServerProxy : ServiceBase, IFunctionExecutionServer
	{
		private IFunctionExecutionServer _realSubject;
      
		public FunctionExecutionServerProxy( IFunctionExecutionServer realSubject )
		{
			// Both forwarding methods dereference the field set from this argument.
			DbC.RequireParameterNotNull( this, realSubject );

         _realSubject = realSubject;
		}

		#region IFunctionExecutionServer implementation
		/// <summary>
		/// This is an explicit implementation, so InvokeFunctionRequest is callable only through an
		/// IFunctionExecutionServer reference. CancelRequest is public on the class.
		/// </summary>
		void IFunctionExecutionServer.InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
		{
			_realSubject.InvokeFunctionRequest(requestId, functionIdentifier, parameters);
		}
		public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
		{
			_realSubject.CancelRequest(requestId, functionHandle);
		}
		#endregion
		
		#region Implementation of IAbstractServer interface via IFunctionExecutionServer

		protected override void Dispose( bool disposing )
		{
			// Base disposal runs first. When disposing is false, the wrapped server is left
			// untouched.
			base.Dispose( disposing );
			if ( disposing )
			{
				if ( _realSubject != null && _realSubject is IDisposable )
				{
					( _realSubject as IDisposable ).Dispose();
				}

				// After the field is cleared, a repeated Dispose does nothing to the wrapped
				// server and forwarded calls throw NullReferenceException.
				_realSubject = null;
			}
		}

		#endregion
	}
}
