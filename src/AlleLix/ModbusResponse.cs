using System;

namespace AlleLix
{
    /// <summary>
    /// Base class that a Modbus response uses.
    /// </summary>
    [Serializable]
    public abstract class ModbusResponse : ModbusProtocol
    {

        /// <summary>
        /// Used internally.  This method is overridden in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        protected ModbusResponse(byte modbusAddress, uint reference)
            : base(modbusAddress, reference)
        {
        }


        /// <summary>
        /// Determines whether the specified System.Object is equal to the ModbusResponse object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the ModbusResponse object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the ModbusResponse object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // The type test here stops a response from equalling a request with the same address
            // and reference.
            if (base.Equals(obj) && obj is ModbusResponse)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the ModbusResponse object.
        /// </summary>
        /// <returns>
        /// Hash code for the ModbusResponse object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // Mixing in the function code gives response types with the same base fields different
            // hashes. Subclasses that XOR the function code in again cancel this term out.
            return base.GetHashCode() ^ FunctionCode.GetHashCode();
        }
    }
}
