using System;

namespace AlleLix
{
    /// <summary>
    /// Base class for all Write Responses.
    /// </summary>
    [Serializable]
    public abstract class MBWriteRes
        : ModbusResponse
    {
        /// <summary>
        /// The starting address is shared by both write replies and is part of equality for each of
        /// them.
        /// </summary>
        private ushort _startingAddress;

        /// <summary>
        /// The offset requested.
        /// </summary>
        /// <remarks>
        /// Corresponds to the offset or starting position in the PT->CP-Z2 non-pvcam setup file modbus section (non-redundant).
        /// </remarks>
        public ushort StartingAddress
        {
            get { return _startingAddress; }
            set { _startingAddress = value; }
        }

        /// <summary>
        /// Used only internally.  This method is overridden in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="startingAddress">The offset requested.  &lt;b&gt;Note: &lt;/b&gt; Corresponds to the offset or starting position in the PT->CP-Z2 non-pvcam setup file modbus section (non-redundant).</param>
        protected MBWriteRes(byte modbusAddress, uint reference, ushort startingAddress)
            : base(modbusAddress, reference)
        {
            // The address is stored as the device reported it. No check matches it against the
            // request.
            _startingAddress = startingAddress;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "ModbusAddress: 32, Reference: 0, StartingAddress: 2"
        /// </returns>
        public override string ToString()
        {
            // Concrete write replies wrap this text in their own class name.
            return base.ToString() + ", StartingAddress: " + _startingAddress;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBWriteRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBWriteRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBWriteRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // By this point the base check has already compared the address, the reference and the
            // runtime type.
            if (base.Equals(obj) && obj is MBWriteRes)
            {
                MBWriteRes res = obj as MBWriteRes;
                if (_startingAddress == res._startingAddress)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBWriteRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBWriteRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // No function code is added here. The ModbusResponse part of the hash already includes
            // it.
            return base.GetHashCode() ^ _startingAddress.GetHashCode();
        }
    }
}
