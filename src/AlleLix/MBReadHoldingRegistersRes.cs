using System;

namespace AlleLix
{
    /// <summary>
    /// This response holds values read from device's holding registers
    /// </summary>
    [Serializable]
    public sealed class MBReadHoldingRegistersRes : MBReadRegistersRes
    {
        #region Properties
        
        /// <summary>
        /// Modbus function code for this response.
        /// </summary>
        public override MBFuncCode FunctionCode
        {
            // Equals and GetHashCode use this value to tell holding-register responses from
            // input-register ones.
            get { return MBFuncCode.ReadHoldingRegisters; }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Creates new object with values specified.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of a device that the response came from.</param>
        /// <param name="reference">Reference of the response that links it with a request.</param>
        /// <param name="inData">Register values that were read from a device.</param>
        public MBReadHoldingRegistersRes(byte modbusAddress, uint reference, ushort[] inData)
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
            // The base constructor copies the array again, so dataCopy is never shared with this
            // object.
            return new MBReadHoldingRegistersRes(
                this.ModbusAddress, this.Reference, dataCopy);
        }

        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.MBReadHoldingRegistersRes(" + base.ToString() + ")";
        }

        public override bool Equals(object obj)
        {
            // Requiring the exact subclass keeps a holding-register response from equalling an
            // input-register one with the same data.
            if(base.Equals(obj) && obj is MBReadHoldingRegistersRes)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Mixing in the function code separates this hash from an input-register response with
            // the same address and reference.
            return base.GetHashCode()
                ^ this.FunctionCode.GetHashCode();
        }

        #endregion
    }
}
