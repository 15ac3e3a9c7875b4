using System;

namespace AlleLix
{
    /// <summary>
    /// Class for holding the information about the Write Multiple Registers response.
    /// </summary>
    [Serializable]
    public sealed class MBWriteMultipleRegistersRes
        : MBWriteRes
    {
        /// <summary>
        /// This quantity is only a count echoed back. No register values are carried in the reply.
        /// </summary>
        private ushort _quantityRegisters;

        /// <summary>
        /// Amount of registers that was written.
        /// </summary>
        public ushort QuantityRegisters
        {
            get { return _quantityRegisters; }
            set { _quantityRegisters = value; }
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
        /// Creates MBWriteMultipleRegistersRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="startingAddress">The offset requested.  &lt;b&gt;Note: &lt;/b&gt; Corresponds to the offset or starting position in the PT->CP-Z2 non-pvcam setup file modbus section (non-redundant).</param>
        /// <param name="quantityRegisters">Amount of registers that was written.</param>
        public MBWriteMultipleRegistersRes(byte modbusAddress, uint reference, ushort startingAddress,
            ushort quantityRegisters)
            : base(modbusAddress, reference, startingAddress)
        {
            // This count is not checked against any request's Quantity.
            _quantityRegisters = quantityRegisters;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBWriteMultipleRegistersRes(ModbusAddress: 32, Reference: 0, StartingAddress: 2, QuantityRegisters: 3)
        /// </returns>
        public override string ToString()
        {
            // The count is printed in decimal, after the inherited starting address.
            return "AlleLix.MBWriteMultipleRegistersRes(" + base.ToString() +
                ", QuantityRegisters: " + _quantityRegisters + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBWriteMultipleRegistersRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBWriteMultipleRegistersRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBWriteMultipleRegistersRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBWriteMultipleRegistersRes)
            {
                MBWriteMultipleRegistersRes res = obj as MBWriteMultipleRegistersRes;
                // The starting address was already compared by MBWriteRes.
                if (_quantityRegisters == res._quantityRegisters)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBWriteMultipleRegistersRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBWriteMultipleRegistersRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is not repeated here, so the term from the base hash remains in
            // effect.
            return base.GetHashCode() ^ _quantityRegisters.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the MBWriteMultipleRegistersRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBWriteMultipleRegistersRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // Every field is a value type, so the copy shares nothing with the original.
            return new MBWriteMultipleRegistersRes(ModbusAddress, Reference, StartingAddress, _quantityRegisters);
        }

        #endregion
    }
}
