/*
 * Wraps the replies to data-access operations: reading and writing data objects, setting the
 * access mode, freezing, committing and rolling back. Each response passes its request id and
 * CoDIAException result to ServiceClientBaseData. Each also has a static FromResult that casts the
 * Result of an asynchronous ExecutionResult to its own type and hands the cast's success to
 * DbC.Ensure before returning it. The read response also offers GetValue, which finds a single
 * value by client reference among the returned objects.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService
{
	#region Class ClientData Definition ---------------------------------------

	public static class DataAccessClientData
	{
		#region Nested Class ReadDataObjectsResponse Definition -------------------

		public sealed class ReadDataObjectsResponse : ServiceClientBaseData
		{
			#region Fields ------------------------------------------------------------

			/// <summary>
			/// Read results, each pairing a ClientReference with a CoDIAValue; GetValue scans this
			/// array, so it must be non-null for lookups. The full type name is written out because
			/// no using directive for its namespace is present.
			/// </summary>
			public readonly BrinoLin.Services.Application.DataAccess.DataAccessService.ReadResponseData[] DataObjects;

			#endregion Fields ---------------------------------------------------------

			#region Constructors ------------------------------------------------------

			public ReadDataObjectsResponse(int requestId,
				CoDIAException result,
				BrinoLin.Services.Application.DataAccess.DataAccessService.ReadResponseData[] dataObjects)
				: base(requestId, result)
			{
				DataObjects = dataObjects;
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static ReadDataObjectsResponse FromResult(ExecutionResult executionResult)
			{
				// A null Result and a result of another response type both give null here, because
				// as never throws on a type mismatch.
				ReadDataObjectsResponse result = executionResult.Result as ReadDataObjectsResponse;
				// Same check as the other FromResult methods in this file: the cast outcome goes
				// to DbC.Ensure with this type as context.
				DbC.Ensure(typeof(ReadDataObjectsResponse), result != null, "unexpected async result");
				return result;
			}

			/// <summary>
			/// Returns the Value of the first entry whose ClientReference equals dataReference, or
			/// null when none matches. Example: with references 4, 7 and 7 in that order,
			/// GetValue(7) returns the value at index 1 and GetValue(9) returns null. A null
			/// DataObjects throws NullReferenceException when Length is read.
			/// </summary>
			public CoDIAValue GetValue(int dataReference)
			{
				// Null is the not-found result, so a caller cannot tell a missing reference from
				// an entry whose stored Value is itself null.
				CoDIAValue result = null;
				for (int i = 0; i < DataObjects.Length; ++i)
				{
					if (DataObjects[i].ClientReference == dataReference)
					{
						result = DataObjects[i].Value;
						// Stopping at the first match means earlier entries win when the reply
						// holds duplicate references.
						break;
					}
				}
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class ReadDataObjectsResponse Definition ----------------

		#region Nested Class RollbackResponse Definition --------------------------

		/// <summary>
		/// Carries only the request id and result; a rollback reply has no payload.
		/// </summary>
		public sealed class RollbackResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public RollbackResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static RollbackResponse FromResult(ExecutionResult executionResult)
			{
				RollbackResponse result = executionResult.Result as RollbackResponse;
				DbC.Ensure(typeof(RollbackResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class RollbackResponse Definition -----------------------
		#region Nested Class SetAccessModeResponse Definition ---------------------

		/// <summary>
		/// Carries only the request id and result of a set-access-mode request.
		/// </summary>
		public sealed class SetAccessModeResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public SetAccessModeResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static SetAccessModeResponse FromResult(ExecutionResult executionResult)
			{
				SetAccessModeResponse result = executionResult.Result as SetAccessModeResponse;
				DbC.Ensure(typeof(SetAccessModeResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class SetAccessModeResponse Definition ------------------
		#region Nested Class WriteDataObjectsResponse Definition ------------------

		public sealed class WriteDataObjectsResponse : ServiceClientBaseData
		{
			#region Fields ------------------------------------------------------------

			/// <summary>
			/// Client references from the write reply, filled from the constructor parameter
			/// clientReferences under a different name; held by array reference, so the caller's
			/// array is shared.
			/// </summary>
			public readonly int[] ClientRefIds;

			#endregion Fields ---------------------------------------------------------

			#region Constructors ------------------------------------------------------

			public WriteDataObjectsResponse(int requestId,
				CoDIAException result,
				int[] clientReferences)
				: base(requestId, result)
			{
				ClientRefIds = clientReferences;
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static WriteDataObjectsResponse FromResult(ExecutionResult executionResult)
			{
				WriteDataObjectsResponse result = executionResult.Result as WriteDataObjectsResponse;
				DbC.Ensure(typeof(WriteDataObjectsResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}
		#endregion Nested Class WriteDataObjectsResponse Definition ---------------

		#region Nested Class FreezeResponse Definition ----------------------------

		/// <summary>
		/// Carries only the request id and result, as the commit and rollback responses in this
		/// file also do.
		/// </summary>
		public sealed class FreezeResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public FreezeResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static FreezeResponse FromResult(ExecutionResult executionResult)
			{
				FreezeResponse result = executionResult.Result as FreezeResponse;
				DbC.Ensure(typeof(FreezeResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class FreezeResponse Definition -------------------------
		#region Nested Class CommitResponse Definition ----------------------------

		public sealed class CommitResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public CommitResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static CommitResponse FromResult(ExecutionResult executionResult)
			{
				CommitResponse result = executionResult.Result as CommitResponse;
				DbC.Ensure(typeof(CommitResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}
		#endregion Nested Class CommitResponse Definition -------------------------
	}

	#endregion Class ClientData Definition ------------------------------------
}
