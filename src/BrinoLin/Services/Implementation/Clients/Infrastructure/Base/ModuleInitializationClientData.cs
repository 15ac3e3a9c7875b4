/*
 * Data holders for module-initialization answers, one class for each IModuleInitializationClient
 * response method, each passing requestId and result to ServiceClientBaseData.
 * InitializeModuleResponse also keeps the IApplicationClient it is given. InitializeModuleResponse
 * and InitializeResponse add FromResult, which takes the Result of an ExecutionResult and checks
 * that it is of that class before returning it.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Infrastructure.ApplicationService;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.Base
{
    public static class ModuleInitializationClientData
    {
        public class InitializeModuleResponse : ServiceClientBaseData
        {
            public readonly IApplicationClient ApplicationServiceClient;
            public InitializeModuleResponse(int requestId, CoDIAException result, IApplicationClient applicationServiceClient)
                : base(requestId, result)
            {
                ApplicationServiceClient = applicationServiceClient;
            }

            public static InitializeModuleResponse FromResult(ExecutionResult executionResult)
            {
                // The as cast also accepts a subclass, since these classes are not sealed.
                var data = executionResult.Result as InitializeModuleResponse;
                // A Result of another type, for example an ActivateResponse, or a null Result
                // becomes null through the as cast and fails this check with the message
                // unexpected async result.
                DbC.Ensure(typeof(InitializeModuleResponse), data != null, "unexpected async result");
                return data;
            }
        }

        public class InitializeResponse : ServiceClientBaseData
        {
            public InitializeResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }

            public static InitializeResponse FromResult(ExecutionResult executionResult)
            {
                // Same check as in InitializeModuleResponse.FromResult, for this class.
                var data = executionResult.Result as InitializeResponse;
                DbC.Ensure(typeof(InitializeResponse), data != null, "unexpected async result");
                return data;
            }
        }

        /// <summary>
        /// The Activate through Release answers carry nothing beyond requestId and result, and have
        /// no FromResult.
        /// </summary>
        public class ActivateResponse : ServiceClientBaseData
        {
            public ActivateResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        public class DeactivateResponse : ServiceClientBaseData
        {
            public DeactivateResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        public class StopResponse : ServiceClientBaseData
        {
            public StopResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        public class ReleasePortsResponse : ServiceClientBaseData
        {
            public ReleasePortsResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        public class ReleaseResponse : ServiceClientBaseData
        {
            public ReleaseResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }
    }
}
