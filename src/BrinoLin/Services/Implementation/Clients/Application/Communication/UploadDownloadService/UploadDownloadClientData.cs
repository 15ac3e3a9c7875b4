/*
 * Wraps each upload/download reply in an object derived from ServiceClientBaseData so it can
 * travel as an asynchronous execution result. The three response classes pass their request id and
 * result to the base and add a static FromResult that casts ExecutionResult.Result back to the
 * expected type under a DbC check. The two finished notifications pass request id 0 and offer no
 * such unwrapping.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.UploadDownloadService;

namespace BrinoLin.Services.Implementation.Clients.Application.Communication.UploadDownloadService
{
    /// <summary>
    /// Response and notification payloads for the upload/download client. Each carries the handle
    /// of the transfer it concerns.
    /// </summary>
    public static class UploadDownloadClientData
    {
        public class StartUploadResponse : ServiceClientBaseData
        {
            public readonly UploadDownloadHandle Handle;

            public StartUploadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
                : base(requestId, result)
            {
                Handle = handle;
            }

            /// <summary>
            /// Fails the DbC contract when the async result holds anything other than a
            /// StartUploadResponse.
            /// </summary>
            public static StartUploadResponse FromResult(ExecutionResult executionResult)
            {
                // The as cast yields null both when Result is null and when it holds another
                // payload type, while a null executionResult throws NullReferenceException before
                // any check.
                var data = executionResult.Result as StartUploadResponse;
                // The check is by class: a StartDownloadResponse passed here is not a
                // StartUploadResponse, so data is null and the contract fails although both carry
                // a handle.
                DbC.Ensure(typeof(StartUploadResponse), data != null, "unexpected async result");
                return data;
            }
        }

        public class StartDownloadResponse : ServiceClientBaseData
        {
            public readonly UploadDownloadHandle Handle;

            public StartDownloadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
                : base(requestId, result)
            {
                Handle = handle;
            }

            public static StartDownloadResponse FromResult(ExecutionResult executionResult)
            {
                var data = executionResult.Result as StartDownloadResponse;
                // Same check as the upload variant, against StartDownloadResponse.
                DbC.Ensure(typeof(StartDownloadResponse), data != null, "unexpected async result");
                return data;
            }
        }

        public class CancelResponse : ServiceClientBaseData
        {
            public readonly UploadDownloadHandle Handle;

            public CancelResponse(int requestId, CoDIAException result, UploadDownloadHandle handle)
                : base(requestId, result)
            {
                Handle = handle;
            }

            public static CancelResponse FromResult(ExecutionResult executionResult)
            {
                // An instance of a subclass of CancelResponse also passes this cast, since the
                // class is not sealed.
                var data = executionResult.Result as CancelResponse;
                DbC.Ensure(typeof(CancelResponse), data != null, "unexpected async result");
                return data;
            }
        }

        /// <summary>
        /// Notifications answer no request, so the request id passed to the base is always 0.
        /// </summary>
        public class DownloadFinishedNotification : ServiceClientBaseData
        {
            public readonly UploadDownloadHandle Handle;

            /// <summary>
            /// The error of the finished transfer goes into the base as its result, next to request
            /// id 0.
            /// </summary>
            public DownloadFinishedNotification(CoDIAException result, UploadDownloadHandle handle)
                : base(0, result)
            {
                Handle = handle;
            }
        }

        /// <summary>
        /// This class has no FromResult, so it offers no way to unwrap this payload from an
        /// ExecutionResult.
        /// </summary>
        public class UploadFinishedNotification : ServiceClientBaseData
        {
            public readonly UploadDownloadHandle Handle;

            /// <summary>
            /// Like the download notification, it uses request id 0 because it answers no request.
            /// </summary>
            public UploadFinishedNotification(CoDIAException result, UploadDownloadHandle handle)
                : base(0, result)
            {
                Handle = handle;
            }
        }
    }
}
