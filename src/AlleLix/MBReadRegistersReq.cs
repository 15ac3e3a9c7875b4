using System;

namespace AlleLix
{

    /// <summary>
    /// Base class that all Modbus Read Registers requests are derived from.
    /// </summary>
    [Serializable]
    public abstract class MBReadRegistersReq : ModbusRequest
    {
        /// <summary>
        /// The starting address and quantity are shared by both read-register request types, which
        /// differ only in function code.
        /// </summary>
        private ushort _startingAddress;
        private ushort _quantity;

        /// <summary>
        /// This is offset to begin reading the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.
        /// </summary>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        ///     _startingAddress = 32; // modbus will receive starting at mapping 2.
        /// </example>
        public ushort StartingAddress
        {
            get { return _startingAddress; }
            set { _startingAddress = value; }
        }

        /// <summary>
        /// This is the amount of 16-bit registers that are to be received.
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
        /// Used only internally.  This method is overridden in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="startingAddress">This is offset to begin reading the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.</param>
        /// <param name="quantity">This is the amount of 16-bit registers that are to be received.</param>
        protected MBReadRegistersReq(byte modbusAddress, uint reference, uint maxRetries, ushort startingAddress, ushort quantity)
            : base(modbusAddress, reference, maxRetries)
        {
            // No check ties the quantity to the starting address, so start plus quantity can go
            // past 65535 without any error here.
            _startingAddress = startingAddress;
            _quantity = quantity;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "ModbusAddress: 32, Reference: 0, MaxRetries: 0, StartingAddress: 2, Quantity: 1"
        /// </returns>
        public override string ToString()
        {
            // Concrete read requests wrap this text in their own class name.
            return base.ToString() + ", StartingAddress: " + _startingAddress +
                ", Quantity: " + _quantity;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadRegistersReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadRegistersReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadRegistersReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // Because the base check already tested the runtime type, the cast below cannot be
            // null.
            if (base.Equals(obj) && obj is MBReadRegistersReq)
            {
                MBReadRegistersReq req = obj as MBReadRegistersReq;
                if (_startingAddress == req._startingAddress && _quantity == req._quantity)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBReadRegistersReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadRegistersReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is not included here. The concrete subclasses add it, so an
            // input-register read and a holding-register read with the same fields hash
            // differently.
            return base.GetHashCode() ^ _startingAddress.GetHashCode() ^ _quantity.GetHashCode();
        }
    }
}
