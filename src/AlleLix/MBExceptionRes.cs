using System;

namespace AlleLix
{
    /// <summary>
    /// Contains Modbus information about an exception that were received on a ModbusRequest.  This contains information that was received.
    /// </summary>
    /// <b>Usage:</b>
    /// <code>
    /// ModbusClassClient client;
    /// client = new ModbusClassClient(host, port);
    /// MBExceptionRes res = client.SubmitRequest(request) as MBExceptionRes;
    /// </code>
    [Serializable]
    public sealed class MBExceptionRes : ModbusResponse
    {
        /// <summary>
        /// The original function code is readonly, so it is fixed at construction. The Error
        /// property, however, can be replaced.
        /// </summary>
        private readonly MBFuncCode _originalFunctionCode;
        private MBError _error;

        /// <summary>
        /// Gets and sets Error.
        /// </summary>
        public MBError Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Returns MBFuncCode.ModbusException
        /// </summary>
        /// <returns>
        /// MBFuncCode.ModbusException
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.ModbusException; }
        }

        /// <summary>
        /// Gets Function Code Of The Request That Resulted In This Exception.
        /// </summary>
        /// <example>
        /// 	_originalFunctionCode = MBFuncCode.ReadHoldingRegisters;
        /// </example>
        public MBFuncCode OriginalFunctionCode
        {
            get { return _originalFunctionCode; }
        }

        /// <summary>
        /// Creates MBExceptionRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="errorCode">Error code that the Modbus returned as a result of a bad response.</param>
        /// <param name="exceptionCode">The operation performed when the error occurred.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="originalFunctionCode">Function code of the request that resulted in this exception.</param>
        public MBExceptionRes(byte modbusAddress, uint reference, ushort errorCode, uint exceptionCode, byte meiType,
            MBFuncCode originalFunctionCode)
            : this(modbusAddress, reference, errorCode, exceptionCode, meiType, 0, originalFunctionCode)
        {
        }

        /// <summary>
        /// Creates MBExceptionRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="errorCode">Error code that the Modbus returned as a result of a bad response.</param>
        /// <param name="exceptionCode">The operation performed when the error occurred.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="lockedBy">The event number of the event that is currently using this register.</param>
        /// <param name="originalFunctionCode">Function code of the request that resulted in this exception.</param>
        public MBExceptionRes(byte modbusAddress, uint reference, ushort errorCode, uint exceptionCode, byte meiType,
            uint lockedBy, MBFuncCode originalFunctionCode)
            : base(modbusAddress, reference)
        {
            _originalFunctionCode = originalFunctionCode;
            // The error details are packed into their own MBError, so the error and exception
            // codes live there rather than on this response.
            _error = new MBError(errorCode, exceptionCode, meiType, lockedBy);
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBExceptionRes(ModbusAddress: 32, Reference: 0, Error: AlleLix.MBError(...), OriginalFunctionCode: ReadHoldingRegisters)
        /// </returns>
        public override string ToString()
        {
            // The error is embedded through MBError.ToString, and the function code is printed as
            // its enum name.
            return "AlleLix.MBExceptionRes(" + base.ToString()
                 + ", Error: " + _error + ", OriginalFunctionCode: " + _originalFunctionCode + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBExceptionRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBExceptionRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBExceptionRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBExceptionRes)
            {
                MBExceptionRes res = obj as MBExceptionRes;
                // Error is dereferenced here, so if Error has been set to null this throws instead
                // of returning false.
                if (_originalFunctionCode == res._originalFunctionCode && _error.Equals(res._error))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBExceptionRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBExceptionRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // FunctionCode is XORed again on top of the base hash, which already includes it, so
            // the two terms cancel and the result does not depend on it.
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _originalFunctionCode.GetHashCode() ^ _error.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the MBExceptionRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBExceptionRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // A new MBError is built from the existing values instead of sharing the same MBError
            // instance.
            return new MBExceptionRes(ModbusAddress, Reference, _error.ErrorCode, _error.ExceptionCode, _error.MeiType,
                _error.LockedBy, _originalFunctionCode);
        }

        #endregion
    }

}
