using System;

namespace AlleLix
{

    /// <summary>
    /// Class to send a Modbus request to read the Input Registers.
    /// </summary>
    [Serializable]
    public sealed class MBReadInputRegistersReq
        : MBReadRegistersReq
    {
        /// <summary>
        /// Returns MBFuncCode.ReadInputRegisters
        /// </summary>
        /// <returns>
        /// MBFuncCode.ReadInputRegisters
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            // This code is the only thing that separates this class from the holding-register
            // read.
            get { return MBFuncCode.ReadInputRegisters; }
        }

        /// <summary>
        /// Constructor for MBReadInputRegistersReq
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="startingAddress">This is offset to begin reading the 16bit integers registers in &lt;b&gt;PT->CP-Z2 non-pvcam&lt;/b&gt; (non-redundant) address space. This is NOT a CP-Z2 register address or PT address.</param>
        /// <param name="quantity">This is the amount of 16-bit registers that are to be received.</param>
        /// <remarks>To see Modbus Mapping, go PT->Setup->Modbus in Power Guide.</remarks>
        /// <example>
        ///     int startingAddress = 0x300; //will read at 3.2 in PG
        ///     int quantity = 0x3; // will read 3 registers.
        /// </example>
        public MBReadInputRegistersReq(byte modbusAddress, uint reference, uint maxRetries, ushort startingAddress,
            ushort quantity)
            : base(modbusAddress, reference, maxRetries, startingAddress, quantity)
        {
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "AlleLix.MBReadInputRegistersReq(ModbusAddress: 32, Reference: 0, MaxRetries: 0, StartingAddress: 2, Quantity: 1)"
        /// </returns>
        public override string ToString()
        {
            // The class name prefix matters here because the fields printed are identical to the
            // holding-register request.
            return "AlleLix.MBReadInputRegistersReq(" + base.ToString() + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadInputRegistersReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadInputRegistersReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadInputRegistersReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // The exact-type test keeps this request from equalling a holding-register request
            // with the same fields.
            if (base.Equals(obj) && obj is MBReadInputRegistersReq)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBReadInputRegistersReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadInputRegistersReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is mixed in so its hash differs from a holding-register request
            // with the same fields.
            return base.GetHashCode() ^ FunctionCode.GetHashCode();
        }

        /// <summary>
        /// Clone the MBReadInputRegistersReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBReadInputRegistersReq object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // The inherited properties are passed back through the constructor, which gives an
            // independent copy.
            return new MBReadInputRegistersReq(ModbusAddress, Reference, MaxRetries, StartingAddress, Quantity);
        }

    }
}
