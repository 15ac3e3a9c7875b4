/*
 * Carries a service provider's replies for opening and closing a port and for getting and
 * releasing a service. Each passes the request id and CoDIAException result to
 * ServiceClientBaseData. Each also has a static FromResult that casts an asynchronous
 * ExecutionResult's Result to its own type, hands the cast's success to DbC.Ensure and returns the
 * cast value. An open-port response adds a port id and a get-service response adds an
 * IAbstractServer reference, while close and release carry no payload.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.Base
{
    #region Class ClientData Definition ---------------------------------------

    public static class ServiceProviderClientData
    {
        #region Nested Class OpenPortResponse Definition --------------------------

        public class OpenPortResponse : ServiceClientBaseData
        {
            /// <summary>
            /// Port identifier from the open reply, stored as given; no range is checked, so zero
            /// or negative values pass through unchanged.
            /// </summary>
            public readonly int PortId;

            public OpenPortResponse(int requestId,
                CoDIAException result,
                int portId)
                : base(requestId, result)
            {
                PortId = portId;
            }

            public static OpenPortResponse FromResult(ExecutionResult executionResult)
            {
                // The as cast returns null when Result is null or of another type; a null
                // executionResult throws NullReferenceException on this line.
                OpenPortResponse result = executionResult.Result as OpenPortResponse;
                DbC.Ensure(typeof(OpenPortResponse), result != null, "unexpected async result");
                return result;
            }
        }

        #endregion Nested Class OpenPortResponse Definition -----------------------
        #region Nested Class ClosePortResponse Definition -------------------------

        public class ClosePortResponse : ServiceClientBaseData
        {
            public ClosePortResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }

            public static ClosePortResponse FromResult(ExecutionResult executionResult)
            {
                ClosePortResponse result = executionResult.Result as ClosePortResponse;
                DbC.Ensure(typeof(ClosePortResponse), result != null, "unexpected async result");
                return result;
            }
        }

        #endregion Nested Class ClosePortResponse Definition ----------------------
        #region Nested Class GetServiceResponse Definition ------------------------

        public class GetServiceResponse : ServiceClientBaseData
        {
            /// <summary>
            /// Server object returned by the provider, stored by reference; this response neither
            /// owns nor disposes it.
            /// </summary>
            public readonly IAbstractServer ServiceServer;

            public GetServiceResponse(int requestId,
                CoDIAException result,
                IAbstractServer serviceServer)
                : base(requestId, result)
            {
                ServiceServer = serviceServer;
            }

            public static GetServiceResponse FromResult(ExecutionResult executionResult)
            {
                // Same cast as the other FromResult methods here; a mismatch leaves result null
                // for the DbC.Ensure check below.
                GetServiceResponse result = executionResult.Result as GetServiceResponse;
                DbC.Ensure(typeof(GetServiceResponse), result != null, "unexpected async result");
                return result;
            }
        }

        #endregion Nested Class GetServiceResponse Definition ---------------------
        #region Nested Class ReleaseServiceResponse Definition --------------------

        public class ReleaseServiceResponse : ServiceClientBaseData
        {
            public ReleaseServiceResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }

			public static ReleaseServiceResponse FromResult(ExecutionResult executionResult)
			{
				ReleaseServiceResponse result = executionResult.Result as ReleaseServiceResponse;
				DbC.Ensure(typeof(ReleaseServiceResponse), result != null, "unexpected async result");
				return result;
			}
        }

        #endregion Nested Class ReleaseServiceResponse Definition -----------------
    }

    #endregion Class ClientData Definition ------------------------------------
}
