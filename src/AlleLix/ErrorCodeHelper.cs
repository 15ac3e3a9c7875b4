using System;
using System.ComponentModel;

namespace AlleLix
{
    /// <summary>Collection of static helper methods to convert numeric error codes into the corrent <see cref="AlleLix.AlvatecErrorCode" /> and <see cref="AlleLix.AlvatecExceptionCode" />
    /// </summary>
    public static class ErrorCodeHelper
    {
        /// <summary>Convert a byte to a hex string format ("0x" + hex value)
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string ConvertToHexString(byte hex)
        {
            // Gives lowercase hex without padding, for example 10 becomes "0xa".
            return "0x" + Convert.ToString(hex, 16);
        }

        /// <summary>Convert a 16-bit unsigned integer to a hex string format ("0x" + hex value)
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string ConvertToHexString(ushort hex)
        {
            return "0x" + Convert.ToString(hex, 16);
        }

        /// <summary>Convert a 32-bit unsigned integer to a hex string format ("0x" + hex value)
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string ConvertToHexString(uint hex)
        {
            return "0x" + Convert.ToString(hex, 16);
        }

        /// <summary>Format a given error code in a human readable format.
        /// </summary>
        /// <param name="error">The error code to format.</param>
        /// <returns>A human readable string representing the error code.</returns>
        public static string FormatErrorString(ushort error)
        {
            string desc = ConvertToHexString(error);

            // The value is boxed as an int because AlvatecErrorCode uses int as its underlying type.
            if (Enum.IsDefined(typeof(AlvatecErrorCode), (int)error))
                desc += " (" + ((AlvatecErrorCode)error).ToString() + ")";
            return desc;
        }

        /// <summary>Format a given exception code in a human readable format.
        /// </summary>
        /// <param name="exceptionCode">The exception code to format.</param>
        /// <returns>A human readable string representing the exception code.</returns>
        public static string FormatExceptionString(uint exceptionCode)
        {
            string desc = ConvertToHexString(exceptionCode);

            string errDesc;
            // The cast to int turns codes above Int32.MaxValue negative; they are then not defined
            // and go to Win32Exception.
            if (Enum.IsDefined(typeof(AlvatecExceptionCode), (int)exceptionCode))
                errDesc = ((AlvatecExceptionCode)((int)exceptionCode)).ToString();
            else
            {
                // Codes that are not named are treated as Win32 error numbers to get a system
                // message.
                Win32Exception win32exception = new Win32Exception((int)exceptionCode);
                errDesc = win32exception.Message;
            }

            desc += " (" + errDesc + ")";

            return desc;
        }

        /// <summary>Format a given error code/exception code tuple in a human readable format.
        /// </summary>
        /// <remarks>Depending on the error code, the exception code will be interpreted as an alvatec exception code or as a modbus exception code.
        /// </remarks>
        /// <param name="errorCode">The error code</param>
        /// <param name="exceptionCode">The exception code</param>
        /// <returns>A human readable string representing the error code/exception code tuple.</returns>
        public static string FormatExceptionString(ushort errorCode, uint exceptionCode)
        {
            string errDesc;

            // Above 255 the code pair is an ALVATEC error; at 255 or below it is a Modbus error,
            // matching AlvatecError.IsModbusError.
            if (errorCode > 255)
            {
                errDesc = ConvertToHexString(exceptionCode);
                if (Enum.IsDefined(typeof(AlvatecExceptionCode), (int)exceptionCode))
                    return errDesc + " (" + ((AlvatecExceptionCode)((int)exceptionCode)).ToString() + ")";
                else
                    return errDesc;
            }
            else
            {
                errDesc = ConvertToHexString(exceptionCode);

                // The range check comes first so that the byte cast cannot wrap a larger value
                // into a defined Modbus code.
                if (exceptionCode <= 255 && Enum.IsDefined(typeof(ModbusExceptionCode), (byte)exceptionCode))
                	return errDesc + " (" + ((ModbusExceptionCode)((byte)exceptionCode)).ToString() + ")";
                else
                    return errDesc;
            }
        }
    }
}
