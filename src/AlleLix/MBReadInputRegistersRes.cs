using System;

namespace AlleLix
{
    /// <summary>
    /// This response holds values read from device's input registers
    /// </summary>
    [Serializable]
    public sealed class MBReadInputRegistersRes : MBReadRegistersRes
    {
        #region Properties

        /// <summary>
        /// Modbus function code for this response.
        /// </summary>
        public override MBFuncCode FunctionCode
        {
            // Equals and GetHashCode use this value to tell input-register responses from
            // holding-register ones.
            get { return MBFuncCode.ReadInputRegisters; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new object with values specified.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of a device that the response came from.</param>
        /// <param name="reference">Reference of the response that links it with a request.</param>
        /// <param name="inData">Register values that were read from a device.</param>
        public MBReadInputRegistersRes(byte modbusAddress, uint reference, ushort[] inData)
            : base(modbusAddress, reference, inData) { }

        #endregion

        #region Cloning

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Copy of this object.</returns>
        public override object Clone()
        {
            // A null InData stays null in the clone.
            ushort[] dataCopy = null;
            if(this.InData != null)
            {
                dataCopy = new ushort[this.InData.Length];
                this.InData.CopyTo(dataCopy, 0);
            }
            // The base constructor copies dataCopy again, so the clone shares no array with this
            // object.
            return new MBReadInputRegistersRes(
                this.ModbusAddress, this.Reference, dataCopy);
        }

        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.MBReadInputRegistersRes(" + base.ToString() + ")";
        }

        public override bool Equals(object obj)
        {
            // Requiring the exact subclass keeps this response from equalling a holding-register
            // response with the same data.
            if(base.Equals(obj) && obj is MBReadInputRegistersRes)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Mixing in the function code separates this hash from a holding-register response
            // with equal data.
            return base.GetHashCode()
                ^ this.FunctionCode.GetHashCode();
        }

        #endregion
    }
}
