using System;

namespace AlleLix
{
    /// <summary>
    /// Contains Modbus information about the exception status of the device.
    /// </summary>
    [Serializable]
    public sealed class MBReadExceptionStatusRes
        : ModbusResponse
    {
        /// <summary>
        /// This single byte holds the whole status reply, and it is printed in hex.
        /// </summary>
        private byte _outputData;

        /// <summary>
        /// Gets and sets the output data.
        /// </summary>
        public byte OutputData
        {
            get { return _outputData; }
            set { _outputData = value; }
        }

        /// <summary>
        /// returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.ReadExceptionStatus
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.ReadExceptionStatus; }
        }

        /// <summary>
        /// Creates MBReadExceptionStatusRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="outputData">Status of the exception data.</param>
        public MBReadExceptionStatusRes(byte modbusAddress, uint reference, byte outputData)
            : base(modbusAddress, reference)
        {
            // No decoding is done here, so the status bits are stored exactly as received.
            _outputData = outputData;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBReadExceptionStatusRes(ModbusAddress: 32, Reference: 0, OutputData: 0x41)
        /// </returns>
        public override string ToString()
        {
            // For example, a status byte of 65 prints as 0x41.
            return "AlleLix.MBReadExceptionStatusRes(" + base.ToString() +
                ", OutputData: " + ErrorCodeHelper.ConvertToHexString(_outputData) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadExceptionStatusRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadExceptionStatusRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadExceptionStatusRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // Only the status byte is compared beyond the base fields and the type.
            if (base.Equals(obj) && obj is MBReadExceptionStatusRes)
            {
                MBReadExceptionStatusRes res = obj as MBReadExceptionStatusRes;
                if (_outputData == res._outputData)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBReadExceptionStatusRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadExceptionStatusRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is repeated here as well as in the base hash, so the two cancel
            // and only the address, reference and status byte affect the result.
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _outputData.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the MBReadExceptionStatusRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBReadExceptionStatusRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // The copy is independent because the status is a plain byte.
            return new MBReadExceptionStatusRes(ModbusAddress, Reference, _outputData);
        }

        #endregion
    }
}
