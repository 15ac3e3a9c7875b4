using System;

namespace AlleLix
{
    /// <summary>
    /// Class for holding the information about the Write Single Register response.
    /// </summary>
    [Serializable]
    public sealed class MBWriteSingleRegisterRes
        : MBWriteRes
    {
        /// <summary>
        /// This field holds the register value echoed back by the device.
        /// </summary>
        private ushort _registerValue;

        /// <summary>
        /// Register value that was written to.
        /// </summary>
        public ushort RegisterValue
        {
            get { return _registerValue; }
            set { _registerValue = value; }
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
        /// Creates MBWriteSingleRegisterRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="startingAddress">The offset requested.  &lt;b&gt;Note: &lt;/b&gt; Corresponds to the offset or starting position in the PT->CP-Z2 non-pvcam setup file modbus section (non-redundant).</param>
        /// <param name="registerValue">Register value that was written to.</param>
        public MBWriteSingleRegisterRes(byte modbusAddress, uint reference, ushort startingAddress, ushort registerValue)
            : base(modbusAddress, reference, startingAddress)
        {
            // The value is stored as received. No comparison is made with the written value.
            _registerValue = registerValue;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBWriteSingleRegisterRes(ModbusAddress: 32, Reference: 0, StartingAddress: 2, RegisterValue: 1)
        /// </returns>
        public override string ToString()
        {
            // The value is printed in decimal, not hex.
            return "AlleLix.MBWriteSingleRegisterRes(" + base.ToString() + ", RegisterValue: " + _registerValue + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBWriteSingleRegisterRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBWriteSingleRegisterRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBWriteSingleRegisterRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBWriteSingleRegisterRes)
            {
                MBWriteSingleRegisterRes res = obj as MBWriteSingleRegisterRes;
                // The starting address was already compared by MBWriteRes.
                if (_registerValue == res._registerValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBWriteSingleRegisterRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBWriteSingleRegisterRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code is not repeated here, so the term from the base hash remains in
            // effect.
            return base.GetHashCode() ^ _registerValue.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the MBWriteSingleRegisterRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBWriteSingleRegisterRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // Every field is a value type, so the copy shares nothing with the original.
            return new MBWriteSingleRegisterRes(ModbusAddress, Reference, StartingAddress, _registerValue);
        }

        #endregion
    }
}
