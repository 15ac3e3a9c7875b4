/*
 * Holds the replies to persistence requests: setting default data, reading persistent data and
 * writing persistent data. Each passes the request id and CoDIAException result to
 * ServiceClientBaseData. The read response carries the raw bytes together with two int values for
 * their encoding version and format. It is the only one here with a FromResult helper, which casts
 * an asynchronous ExecutionResult's Result to its type and passes the cast's success to
 * DbC.Ensure.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.Base
{
    #region Class ClientData Definition ---------------------------------------

    public static class DataPersistencyClientData
    {
        #region Nested Class SetDefaultDataResponse Definition --------------------

        public class SetDefaultDataResponse : ServiceClientBaseData
        {
            public SetDefaultDataResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        #endregion Nested Class SetDefaultDataResponse Definition -----------------
        #region Nested Class GetPersistentDataResponse Definition -----------------

        public class GetPersistentDataResponse : ServiceClientBaseData
        {
            /// <summary>
            /// Raw bytes from the read reply, held by array reference; this class does not
            /// interpret them.
            /// </summary>
            public readonly byte[] Data;
            public readonly int DataEncodingVersion;
            public readonly int DataEncodingFormat;

            /// <summary>
            /// Version comes before format in the parameter list; both are int, so swapping the two
            /// arguments at a call site compiles silently and stores them in the wrong fields.
            /// </summary>
            public GetPersistentDataResponse(int requestId,
                CoDIAException result,
                byte[] data,
                int dataEncodingVersion,
                int dataEncodingFormat)
                : base(requestId, result)
            {
                Data = data;
                DataEncodingFormat = dataEncodingFormat;
                DataEncodingVersion = dataEncodingVersion;
            }

            public static GetPersistentDataResponse FromResult(ExecutionResult executionResult)
            {
                // Null results both from a null Result and from a Result of another type; a null
                // executionResult throws NullReferenceException on this line.
                GetPersistentDataResponse result = executionResult.Result as GetPersistentDataResponse;
                DbC.Ensure(typeof(GetPersistentDataResponse), result != null, "unexpected async result");
                return result;
            }
        }

        #endregion Nested Class GetPersistentDataResponse Definition --------------
        #region Nested Class SetPersistentDataResponse Definition -----------------

        public class SetPersistentDataResponse : ServiceClientBaseData
        {
            public SetPersistentDataResponse(int requestId,
                CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        #endregion Nested Class SetPersistentDataResponse Definition --------------
    }

    #endregion Class ClientData Definition ------------------------------------
}
