/*
 * Gives numeric names to error outcomes, from success through system, LORVINOR, web, SK3, DGW and
 * Hessian failures, in an int-backed enum. High bits pick a range: 0x200000xx to 0x200004xx hold
 * LORVINOR sub-blocks, 0x200005xx web outcomes, and a top byte of 0x21, 0x22 or 0x23 opens the
 * SK3, DGW or Hessian range. Declaration order is not numeric order.
 */
namespace AlleLix
{
    /// <summary>
    /// Values are grouped by their upper bits: small numbers mirror system error codes, 0x20000000
    /// and up are LORVINOR errors, and each later block starts at its own base.
    /// </summary>
    public enum AlvatecExceptionCode : int
    {
        /// <summary>
        /// 805306367 is 0x2FFFFFFF, one below 0x30000000, so Unknown lies above every other value
        /// declared here and cannot collide with any of them.
        /// </summary>
        Unknown = 805306367,
        /// <summary>
        /// Zero is success; every other value names a failure except System_WebSuccess, which is a
        /// success code inside the web range.
        /// </summary>
        Success = 0,
        System_ErrorInvalidFunction = 1,
        System_ErrorFileNotFound = 2,
        System_ErrorAccessDenied = 5,
        System_ErrorInvalidHandle = 6,
        System_ErrorBadFormat = 11,
        System_ErrorBadUnit = 20,
        System_ErrorCrc = 23,
        System_ErrorBadLength = 24,
        System_ErrorWriteFault = 29,
        System_ErrorReadFault = 30,
        System_ErrorOutOfStructures = 84,
        System_ErrorInvalidParameter = 87,
        System_ErrorOpenFailed = 110,
        System_ErrorCallNotImplemented = 120,
        System_ErrorInsufficientBuffer = 122,
        System_ErrorBadArguments = 160,
        System_ErrorAlreadyExists = 183,
        System_ErrorNoMoreItems = 259,
        System_ErrorIoPending = 997,
        System_ErrorBusReset = 1111,
        System_ErrorIoDevice = 1117,
        System_ErrorAlreadyInitialized = 1247,
        System_ErrorInternalError = 1359,
        System_ErrorTimeout = 1460,
        System_ErrorUnknownPort = 1796,
        System_SockConnectionRefused = 10061,
        System_SockHostNotFound = 11001,
        /// <summary>
        /// 536870912 is 0x20000000, the first LORVINOR-specific code; LORVINOR codes then step in
        /// sub-blocks of 0x100.
        /// </summary>
        PF_ErrorUnknown = 536870912,
        PF_ErrorCannotSendModbusrequest = 536870913,
        PF_ErrorPortIsNotConfigured = 536870914,
        PF_ErrorInternalCannotGetScheduler = 536870915,
        PF_ErrorBadResponseDataAddress = 536870916,
        PF_ErrorBadResponseDataFuncCode = 536870917,
        PF_ErrorConfigurationFault = 536870918,
        PF_ErrorAlvatecIsShuttingDown = 536870919,
        PF_ErrorBadResponseData = 536870920,
        PF_ErrorPortOpenFailed = 536870921,
        PF_ErrorDmaIsNotConfigured = 536870922,
        PF_ErrorPortDoesNorExist = 536870923,
        PF_ErrorUserDataInvalidKey = 536870924,
        PF_ErrorUserDataFileIoFailed = 536870925,
        PF_ErrorTooManyRequests = 536870926,
        PF_ErrorConfigFaultUnassignedDgw = 536870927,
        PF_ErrorConfigFaultInvalidTag = 536870928,
        PF_ErrorConfigFaultDuplicateTag = 536870929,
        /// <summary>
        /// 536871168 is 0x20000100, the second LORVINOR sub-block; the first sub-block ends at
        /// 0x20000011 with PF_ErrorConfigFaultDuplicateTag.
        /// </summary>
        PF_ErrorNoValidDiagserver = 536871168,
        PF_ErrorNoMoreDiagserver = 536871169,
        PF_ErrorInvalidPtr = 536871170,
        PF_ErrorInvalidAccessHandle = 536871171,
        PF_ErrorParameterOutOfRange = 536871172,
        PF_ErrorConfigrevisionMismatch = 536871173,
        PF_ErrorClientNotConnected = 536871424,
        PF_ErrorDmaAlreadyLocked = 536871425,
        PF_ErrorDmaNotLocked = 536871426,
        PF_ErrorDmaNotFound = 536871427,
        PF_ErrorDmaConnectTypeUnknown = 536871428,
        PF_ErrorCreatingPortFailed = 536871429,
        PF_ErrorCreatingDmaFailed = 536871430,
        PF_ErrorScanportPortBusy = 536871431,
        PF_ErrorMagicKeyCantConnectDma = 536871432,
        PF_ErrorDmaInFwupMode = 536871433,
        PF_ErrorInvalidPortType = 536871434,
        /// <summary>
        /// 536871440 is 0x20000210, so this code skips 0x2000020B to 0x2000020F after
        /// PF_ErrorInvalidPortType at 0x2000020A.
        /// </summary>
        PF_ErrorInvalidModbusAddress = 536871440,
        /// <summary>
        /// 536871680 is 0x20000300, opening the fourth sub-block, which runs to 0x2000030A.
        /// </summary>
        PF_ErrorLockingAlvatec = 536871680,
        PF_ErrorUserAborted = 536871681,
        PF_ErrorSetConfigFailed = 536871682,
        PF_ErrorGetConfigFailed = 536871683,
        PF_ErrorDisconnectNotLocked = 536871684,
        PF_ErrorCommNotAllowed = 536871685,
        PF_ErrorSoapTimeout = 536871686,
        PF_ErrorPrmIdInvalid = 536871687,
        PF_ErrorInvalidProtocolRevision = 536871688,
        PF_ErrorCommunicationLost = 536871689,
        PF_ErrorDgwNotSupported = 536871690,
        /// <summary>
        /// 536871937 is 0x20000401; this sub-block starts at offset 1, and no name here has
        /// 0x20000400.
        /// </summary>
        PF_ErrorDgwLocked = 536871937,
        PF_ErrorDgwInvalidDevice = 536871938,
        PF_ErrorDgwInvalidProtocolRevision = 536871939,
        /// <summary>
        /// 536872192 is 0x20000500; the web block runs from 0x20000500 to 0x20000511 and, although
        /// it lies inside the LORVINOR range, uses the System_ prefix.
        /// </summary>
        System_WebSuccess = 536872192,
        System_WebConnectFailure = 536872193,
        System_WebConnectionClosed = 536872194,
        System_WebKeepAliveFailure = 536872195,
        System_WebMessageLengthLimitExceeded = 536872196,
        System_WebNameResolutionFailure = 536872197,
        System_WebPending = 536872198,
        System_WebPipelineFailure = 536872199,
        System_WebProtocolError = 536872200,
        System_WebProxyNameResolutionFailure = 536872201,
        System_WebReceiveFailure = 536872202,
        System_WebRequestCanceled = 536872203,
        System_WebSecureChannelFailure = 536872204,
        System_WebSendFailure = 536872205,
        System_WebServerProtocolViolation = 536872206,
        System_WebTimeout = 536872207,
        System_WebTrustFailure = 536872208,
        System_WebUnknownError = 536872209,
        /// <summary>
        /// 553648128 is 0x21000000, the start of the SK3 range, and PF_ErrorSk3_NoAdmPresent shares
        /// it, so Enum.ToString on that value returns one of the two names without saying which.
        /// </summary>
        PF_ErrorSk3_Base = 553648128,
        PF_ErrorSk3_NoAdmPresent = 553648128,
        PF_ErrorSk3_ModbusTimeout = 553648129,
        PF_ErrorSk3_ResponseDoesNotFitIntoC2Telegram = 553648130,
        PF_ErrorSk3_ModbusCrcError = 553648131,
        /// <summary>
        /// 570425343 is 0x21FFFFFF, the last value before the DGW base, so the SK3 range spans
        /// 0x21000000 to 0x21FFFFFF.
        /// </summary>
        PF_ErrorSk3_Max = 570425343,
        /// <summary>
        /// 570425344 is 0x22000000; the plain DGW errors follow it at 0x22000001 to 0x2200000F.
        /// </summary>
        PF_ErrorDgw_Base = 570425344,
        /// <summary>
        /// These two are declared before the plain DGW codes but are numerically above them:
        /// 572522496 is 0x22200000 and 571473920 is 0x22100000.
        /// </summary>
        PF_ErrorDgw_SourceDevice = 572522496,
        PF_ErrorDgw_SourcePort = 571473920,
        PF_ErrorDgw_InvalidClientId = 570425345,
        PF_ErrorDgw_UnexpectedReq = 570425346,
        PF_ErrorDgw_ReqQueueFull = 570425347,
        PF_ErrorDgw_NoResponseAvailable = 570425348,
        PF_ErrorDgw_AddressConflict = 570425349,
        PF_ErrorDgw_InvalidRequestId = 570425350,
        PF_ErrorDgw_NoMorePollReqProvided = 570425351,
        PF_ErrorDgw_ResponseCorrupted = 570425352,
        PF_ErrorDgw_DeviceNotAvailable = 570425353,
        PF_ErrorDgw_NotReady = 570425354,
        PF_ErrorDgw_TooManyAddresses = 570425355,
        PF_ErrorDgw_InvalidValue = 570425356,
        PF_ErrorDgw_ResourceBlocked = 570425357,
        PF_ErrorDgw_NotSupported = 570425358,
        PF_ErrorDgw_Undefined = 570425359,
        /// <summary>
        /// 571473937 is 0x22100011, which is PF_ErrorDgw_SourcePort plus 0x11, so it lies in that
        /// value's sub-range rather than beside the plain DGW codes.
        /// </summary>
        PF_ErrorDgw_InFFMode = 571473937,
        /// <summary>
        /// 587202560 is 0x23000000; the Hessian errors run from 0x23000001 to 0x23000009.
        /// </summary>
        PF_ErrorHessianBase = 587202560,
        PF_ErrorHessian_Fault = 587202561,
        PF_ErrorHessian_BadResponseType = 587202562,
        PF_ErrorHessian_Timeout = 587202563,
        PF_ErrorHessian_SendFailed = 587202564,
        PF_ErrorHessian_BadResponseData = 587202565,
        PF_ErrorHessian_ConnectionAborted = 587202566,
        PF_ErrorHessian_NestedCallAlreadyActive = 587202567,
        PF_ErrorHessian_NestedCallIdNotFound = 587202568,
        PF_ErrorHessian_FunctionUnknown = 587202569
    }
}
