using System;

namespace AlleLix
{
    /// <summary>
    /// Class to send a Modbus request to read the exception status from the device.
    /// </summary>
    [Serializable]
    public sealed class MBReadExceptionStatusReq
        : ModbusRequest
    {
        /// <summary>
        /// Returns MBFuncCode.ReadExceptionStatus
        /// </summary>
        /// <returns>
        /// MBFuncCode.ReadExceptionStatus
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            // This fixed function code is what tells this request apart from other request types
            // that carry no extra fields.
            get { return MBFuncCode.ReadExceptionStatus; }
        }

        /// <summary>
        /// Creates new MBReadExceptionStatusReq object.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        public MBReadExceptionStatusReq(byte modbusAddress, uint reference, uint maxRetries)
            : base(modbusAddress, reference, maxRetries)
        {
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "AlleLix.MBReadExceptionStatusReq(ModbusAddress: 32, Reference: 0, MaxRetries: 0)"
        /// </returns>
        public override string ToString()
        {
            // The class name is added here because the base text has none.
            return "AlleLix.MBReadExceptionStatusReq(" + base.ToString() + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadExceptionStatusReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadExceptionStatusReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadExceptionStatusReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // There are no extra fields, so equality comes down to the inherited fields plus the
            // exact type.
            if (base.Equals(obj) && obj is MBReadExceptionStatusReq)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBReadExceptionStatusReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadExceptionStatusReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is mixed in so this type's hash differs from the hash of another
            // request with the same base fields.
            return base.GetHashCode() ^ FunctionCode.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the MBReadExceptionStatusReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBReadExceptionStatusReq object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // All fields are value types, so rebuilding through the constructor produces an
            // independent copy.
            return new MBReadExceptionStatusReq(ModbusAddress, Reference, MaxRetries);
        }

        #endregion
    }
}
