/*
 * Wraps the replies to locking and unlocking a dataset. Neither type carries a payload of its own.
 * Each only passes the request id and CoDIAException result to the ServiceClientBaseData base
 * constructor, so that result is all the reply holds. Unlike the data-access responses, neither
 * class has a FromResult helper, so any conversion from an asynchronous result happens outside
 * these classes.
 */
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService
{
	#region Class ClientData Definition ---------------------------------------

	public static class DataSynchronizationClientData
	{
		#region Nested Class LockDatasetResponse Definition -----------------------

		public sealed class LockDatasetResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public LockDatasetResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------
		}

		#endregion Nested Class LockDatasetResponse Definition --------------------
        #region Nested Class UnlockDatasetResponse Definition ---------------------

        public sealed class UnlockDatasetResponse : ServiceClientBaseData
        {
            #region Constructors ------------------------------------------------------

            public UnlockDatasetResponse(int requestId,
                CoDIAException result)
                : base(requestId, result)
            {
            }

            #endregion Constructors ---------------------------------------------------
        }

        #endregion Nested Class UnlockDatasetResponse Definition ------------------
    }

	#endregion Class ClientData Definition ------------------------------------
}
