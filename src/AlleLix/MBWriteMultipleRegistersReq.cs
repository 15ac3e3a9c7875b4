using System;

namespace AlleLix
{
    /// <summary>
    /// Class to send a Modbus request to write more than one 16-bit register.
    /// </summary>
    [Serializable]
    public sealed class MBWriteMultipleRegistersReq
        : MBWriteReq
    {
        /// <summary>
        /// Quantity is stored apart from the array and can drift out of step with it through the
        /// setters. Equality and the hash check both of them.
        /// </summary>
        private ushort[] _registerValues;
        private ushort _quantity;
        private ushort _startingAddress;

        /// <summary>
        /// Register values that are to be written.
        /// </summary>
        /// <example>
        ///   ushort[] _registerValues = {0,1,2,3,4};  // in C#
        /// </example>
        public ushort[] RegisterValues
        {
            get { return _registerValues; }
            set { _registerValues = value; }
        }

        /// <summary>
        /// This is the amount of 16-bit registers that are to be transmitted.
        /// </summary>
        /// <returns>
        /// Quantity of 16-bit registers.
        /// </returns>
        /// <example>
        ///     _quantity = 0x5; // only 5 registers.
        /// </example>
        public ushort Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// This is offset to begin writing the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.
        /// </summary>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        /// 	_startingAddress = 0x100; // modbus start address.
        /// </example>
        public ushort StartingAddress
        {
            get { return _startingAddress; }
            set { _startingAddress = value; }
        }

        /// <summary>
        /// returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.WriteMultipleRegisters
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.WriteMultipleRegisters; }
        }

        /// <summary>
        /// Constructor for MBWriteMultipleRegistersReq.  Used when the ushort[] registerValues is known.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="registerValues">Register values that are to be written.</param>
        /// <param name="startingAddress">This is offset to begin writing the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.</param>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        /// 	ushort[] registerValues = {0,1,2,3}; //To write 4 registers.
        /// 	int startingAddress = 0x200; // To write at Mapping 2.
        /// </example>
        public MBWriteMultipleRegistersReq(byte modbusAddress, uint reference, uint maxRetries, ushort[] registerValues,
            ushort startingAddress)
            : base(modbusAddress, reference, maxRetries)
        {
            // A null array leaves _registerValues null and Quantity 0. The constructor does not
            // throw here, but Equals and GetHashCode dereference the array.
            if (registerValues != null)
            {
                // The length is cast to ushort, so an array longer than 65535 entries wraps. For
                // example, a length of 65536 gives a Quantity of 0.
                _quantity = (ushort)registerValues.Length;
                // The values are copied so that later changes to the caller's array do not alter
                // this request.
                _registerValues = new ushort[registerValues.Length];
                registerValues.CopyTo(_registerValues, 0);
            }
            _startingAddress = startingAddress;
        }

        /// <summary>
        /// Constructor for MBWriteMultipleRegistersReq.  Used when the ushort[] registerValues does not have to be known.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="quantity">This is the amount of 16-bit registers that are to be transmitted.</param>
        /// <param name="startingAddress">This is offset to begin writing the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.</param>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        public MBWriteMultipleRegistersReq(byte modbusAddress, uint reference, uint maxRetries, ushort quantity,
            ushort startingAddress)
            : base(modbusAddress, reference, maxRetries)
        {
            // An array of zeros sized to quantity is allocated, so the register values start at 0
            // and can be filled in afterwards.
            _registerValues = new ushort[quantity];
            _quantity = quantity;
            _startingAddress = startingAddress;
        }

        #region ICloneable Members

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBWriteMultipleRegistersReq(ModbusAddress: 200, Reference: 0, MaxRetries: 0, StartingAddress: 1, Quantity: 3, RegisterValues[3]: 0x000a 0x000b 0x000c)
        /// </returns>
        public override string ToString()
        {
            // A null array is printed with a length of 0, and the printed length comes from the
            // array rather than from Quantity.
            return "AlleLix.MBWriteMultipleRegistersReq(" + base.ToString() + ", StartingAddress: " + _startingAddress +
                ", Quantity: " + _quantity + ", RegisterValues[" + ((_registerValues != null) ? _registerValues.Length : 0) +
                "]: " + StringOutputHelper.ArrayToStringBuilder(_registerValues) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBWriteMultipleRegistersReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBWriteMultipleRegistersReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBWriteMultipleRegistersReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBWriteMultipleRegistersReq)
            {
                MBWriteMultipleRegistersReq req = obj as MBWriteMultipleRegistersReq;
                if (_registerValues == null || req._registerValues == null)
                {
                    return _startingAddress == req._startingAddress && _quantity == req._quantity &&
                        _registerValues == req._registerValues;
                }
                // The array contents are compared element by element, so two separate arrays
                // holding the same values are equal.
                if (_startingAddress == req._startingAddress && _quantity == req._quantity &&
                    _registerValues.Length == req._registerValues.Length)
                {
                    for (int i = 0; i < _registerValues.Length; ++i)
                    {
                        if (_registerValues[i] != req._registerValues[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBWriteMultipleRegistersReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBWriteMultipleRegistersReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The array term is computed from its contents, matching Equals.
            int hash = base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _startingAddress.GetHashCode() ^
                _quantity.GetHashCode();
            if (_registerValues != null)
            {
                foreach (ushort v in _registerValues)
                {
                    hash = unchecked(hash * 31 + v);
                }
            }
            return hash;
        }

        /// <summary>
        /// Clone the MBWriteMultipleRegistersReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBWriteMultipleRegistersReq object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // A null array stays null in the copy. The constructor it passes through copies the
            // array a second time.
            ushort[] values = null;
            if (_registerValues != null)
            {
                values = new ushort[_registerValues.Length];
                _registerValues.CopyTo(values, 0);
            }
            return new MBWriteMultipleRegistersReq(ModbusAddress, Reference, MaxRetries, values, _startingAddress);
        }

        #endregion
    }
}
