using System;
using System.Net;

namespace AlleLix
{
    /// <summary>A set of methods intended to interpret Alvatec Error Codes.
    /// </summary>
    public static class AlvatecError
    {
        /// <summary>Check whether a given error code is defined as Modbus Error Code
        /// </summary>
        /// <param name="errorCode">The error code to check</param>
        /// <returns>Returns true if the error code is a Modbus error code, otherwise false.</returns>
        public static bool IsModbusError(ushort errorCode)
        {
            // Codes 0..255 are Modbus codes; AlvatecErrorCode values start at 0x0100.
            if (errorCode <= 255)
            {
                return true;
            }
            return false;
        }

        /// <summary>Get the Modbus function the given error code refers to.
        /// </summary>
        /// <param name="errorCode">The error code to check</param>
        /// <returns>Every Modbus error code has a Modbus function code defined. This function will return the function code for the given error code.</returns>
        public static MBFuncCode GetFunctionCode(ushort errorCode)
        {
            if (!IsModbusError(errorCode))
                return MBFuncCode.Unavailable;

            // This cannot overflow, because the check above limits the value to 0..255.
            byte code = Convert.ToByte(errorCode);

            // Clearing bit 7 removes the Modbus exception flag; for example, 0x83 gives function
            // 0x03.
            byte function = Convert.ToByte(code & 0x7F);
            // The value is boxed as a byte, so this works only if MBFuncCode uses byte as its
            // underlying type; otherwise IsDefined throws.
            if (Enum.IsDefined(typeof(MBFuncCode), function))
            {
                return (MBFuncCode)function;
            }
            else
                return MBFuncCode.Unavailable;
        }

        /// <summary>Interpret a given error code.
        /// </summary>
        /// <remarks>This is mostly intended to be used with a switch statement, like switch (AlvatecError.GetAlvatecError(error)).</remarks>
        /// <param name="errorCode">The error code to interpret.</param>
        /// <returns>The alvatec error code.</returns>
        public static AlvatecErrorCode GetAlvatecError(ushort errorCode)
        {
            // The value is boxed as an int to match the int underlying type of AlvatecErrorCode, which
            // IsDefined requires. Unknown values, including 0xFFFF itself, map to Invalid.
            if (Enum.IsDefined(typeof(AlvatecErrorCode), (int)errorCode))
                return (AlvatecErrorCode)errorCode;
            else
                return AlvatecErrorCode.Invalid;
        }

        /// <summary>Interpret a given exception code.
        /// </summary>
        /// <remarks>
        /// This is mostly intended to be used with a switch statement, like switch (AlvatecError.GetAlvatecException())
        /// </remarks>
        /// <param name="exceptionCode">The exception code to interpret.</param>
        /// <returns>The alvatec exception.</returns>
        public static AlvatecExceptionCode GetAlvatecException(uint exceptionCode)
        {
            // Values above Int32.MaxValue would become negative when cast to int, so they are
            // treated as Unknown first.
            if (exceptionCode > Int32.MaxValue)
                return AlvatecExceptionCode.Unknown;

            if (Enum.IsDefined(typeof(AlvatecExceptionCode), (int)exceptionCode))
                return (AlvatecExceptionCode)((int)exceptionCode);

            // Any code with bit 29 set that has no named member falls back to PF_ErrorUnknown.
            if ((exceptionCode & 0x20000000) != 0)
                return AlvatecExceptionCode.PF_ErrorUnknown; // default LORVINOR error

            return AlvatecExceptionCode.Unknown;
        }

        /// <summary>
        /// Sorts an exception code into the error category it belongs to; unlisted codes default to
        /// AlvatecSvr.
        /// </summary>
        public static AlvatecErrorCode GetErrorCodeForExceptionCode(uint exceptionCode)
        {
            switch (exceptionCode)
            {
                case 110:
                case 0x2000000B:
                case 0x20000205:
                case 0x20000401:
                case 0x20000402:
                case 0x20000403:
                case 0x22000001:
                case 0x22000002:
                case 0x22000003:
                case 0x22000004:
                case 0x22000006:
                case 0x22000007:
                case 0x2200000A:
                case 0x2200000B:
                case 0x2200000C:
                case 0x2200000D:
                case 0x2200000E:
                case 0x2200000F:
                case 0x22100011:
                case 0x23000001:
                case 0x23000002:
                case 0x23000003:
                case 0x23000004:
                case 0x23000005:
                    return AlvatecErrorCode.Port;

                case 1460:
                case 0x20000004:
                case 0x20000005:
                case 0x20000008:
                case 0x20000201:
                case 0x20000204:
                case 0x20000206:
                case 0x20000210:
                case 0x22000005:
                case 0x22000008:
                case 0x22000009:
                    return AlvatecErrorCode.Device;

                // These match the default and are listed only so the mapping is explicit.
                case 0x20000006:
                case 0x20000007:
                case 0x20000202:
                case 0x20000203:
                    return AlvatecErrorCode.AlvatecSvr;

                default:
                    return AlvatecErrorCode.AlvatecSvr;
            }
        }

        /// <summary>Get the error code for a .NET web exception
        /// </summary>
        /// <param name="webException">The .NET web exception object</param>
        /// <returns>The exception code for the correponding web exception.</returns>
        public static uint GetExceptionCode(WebException webException)
        {
            // UInt32.MaxValue stands for statuses that are not handled below.
            uint exceptionCode = UInt32.MaxValue;
            switch (webException.Status)
            {
                case WebExceptionStatus.Success:
                    exceptionCode = 0x20000500;
                    break;

                case WebExceptionStatus.ConnectFailure:
                    // Plain Winsock numbers are used here and for name resolution, so
                    // FormatExceptionString can give the system message for them.
                    exceptionCode = 10061;
                    break;

                case WebExceptionStatus.ConnectionClosed:
                    exceptionCode = 0x20000502;
                    break;

                case WebExceptionStatus.KeepAliveFailure:
                    exceptionCode = 0x20000503;
                    break;

                case WebExceptionStatus.MessageLengthLimitExceeded:
                    exceptionCode = 0x20000504;
                    break;

                case WebExceptionStatus.NameResolutionFailure:
                    exceptionCode = 11001;
                    break;

                case WebExceptionStatus.Pending:
                    exceptionCode = 0x20000506;
                    break;

                case WebExceptionStatus.PipelineFailure:
                    exceptionCode = 0x20000507;
                    break;

                case WebExceptionStatus.ProtocolError:
                    exceptionCode = 0x20000508;
                    break;

                case WebExceptionStatus.ProxyNameResolutionFailure:
                    exceptionCode = 0x20000509;
                    break;

                case WebExceptionStatus.ReceiveFailure:
                    // ReceiveFailure and Timeout reuse codes from other ranges instead of the
                    // 0x200005xx series.
                    exceptionCode = 0x20000007;
                    break;

                case WebExceptionStatus.RequestCanceled:
                    exceptionCode = 0x2000050B;
                    break;

                case WebExceptionStatus.SecureChannelFailure:
                    exceptionCode = 0x2000050C;
                    break;

                case WebExceptionStatus.SendFailure:
                    exceptionCode = 0x2000050D;
                    break;

                case WebExceptionStatus.ServerProtocolViolation:
                    exceptionCode = 0x2000050E;
                    break;

                case WebExceptionStatus.Timeout:
                    exceptionCode = 0x20000306;
                    break;

                case WebExceptionStatus.TrustFailure:
                    exceptionCode = 0x20000510;
                    break;

                case WebExceptionStatus.UnknownError:
                    exceptionCode = 0x20000511;
                    break;
            }

            return exceptionCode;
        }
    }
}
