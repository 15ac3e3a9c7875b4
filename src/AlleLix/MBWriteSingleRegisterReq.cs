using System;

namespace AlleLix
{
    /// <summary>
    /// Class to send a Modbus request to write a single register.
    /// </summary>
    [Serializable]
    public sealed class MBWriteSingleRegisterReq
        : MBWriteReq
    {
        /// <summary>
        /// Both fields are value types, so no defensive copying is needed.
        /// </summary>
        private ushort _registerValue;
        private ushort _registerAddress;

        /// <summary>
        /// Register value that is to be written.
        /// </summary>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        ///     _registerValue = 0x10; // to write the value of 0x10  or 16 in decimal.
        /// </example>
        public ushort RegisterValue
        {
            get { return _registerValue; }
            set { _registerValue = value; }
        }

        /// <summary>
        /// Offset to begin writing the 16bit integers register in CP-Z2 non-pvcam (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.
        /// </summary>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        /// 	_registerAddress = 0x100; // modbus start address.
        /// </example>
        public ushort RegisterAddress
        {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }

        /// <summary>
        /// returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.WriteSingleRegister
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.WriteSingleRegister; }
        }

        /// <summary>
        /// Creates new MBWriteSingleRegisterReq object.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="registerValue">Register value that is to be written.</param>
        /// <param name="registerAddress"> This is offset to begin writing the 16bit integers register in CP-Z2 non-pvcam (non-redundant) address space. This is NOT a CP-Z2 register address or PT address. To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</param>
        /// <example>
        /// 	ushort registerValue = 10; // To write the value of 0x0a or 10 in decimal at 2 in Power Guide.
        /// 	ushort registerAddress = 0x200; // To write at Mapping 2.
        /// </example>
        public MBWriteSingleRegisterReq(byte modbusAddress, uint reference, uint maxRetries, ushort registerValue,
            ushort registerAddress)
            : base(modbusAddress, reference, maxRetries)
        {
            // No range checks are made, so any ushort value or address is accepted as given.
            _registerValue = registerValue;
            _registerAddress = registerAddress;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBWriteSingleRegisterReq(ModbusAddress: 200, Reference: 0, MaxRetries: 0, RegisterAddress: 2, RegisterValue: 188)
        /// </returns>
        public override string ToString()
        {
            // The address is printed before the value, which is the reverse of the constructor's
            // parameter order.
            return "AlleLix.MBWriteSingleRegisterReq(" + base.ToString() + ", RegisterAddress: " + _registerAddress + ", RegisterValue: " + _registerValue + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBWriteSingleRegisterReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBWriteSingleRegisterReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBWriteSingleRegisterReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // Both the address and the value must match, in addition to the base fields and the
            // exact type.
            if (base.Equals(obj) && obj is MBWriteSingleRegisterReq)
            {
                MBWriteSingleRegisterReq req = obj as MBWriteSingleRegisterReq;
                if (_registerValue == req._registerValue && _registerAddress == req._registerAddress)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBWriteSingleRegisterReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBWriteSingleRegisterReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // XOR of value and address is symmetric, so swapping the two gives the same hash. This
            // is a collision, not an equality.
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _registerValue.GetHashCode() ^
                _registerAddress.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the MBWriteSingleRegisterReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBWriteSingleRegisterReq object.
        /// </returns>
        public override object Clone()
        {
            // Only value fields are copied, so this produces an independent request.
            return new MBWriteSingleRegisterReq(ModbusAddress, Reference, MaxRetries, _registerValue, _registerAddress);
        }

        #endregion
    }
}
