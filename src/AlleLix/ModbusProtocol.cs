using System;

namespace AlleLix
{
    /// <summary>
    /// Base class that a Modbus request or response uses
    /// </summary>
    [Serializable]
    public abstract class ModbusProtocol : ICloneable
    {
        /// <summary>
        /// Every message carries the device address and reference, and every subclass compares,
        /// hashes and prints them.
        /// </summary>
        private byte _modbusAddress;
        private uint _reference;

        /// <summary>
        /// Modbus address that will be transmitted or was received.
        /// </summary>
        public byte ModbusAddress
        {
            get { return _modbusAddress; }
            set { _modbusAddress = value; }
        }

        /// <summary>
        /// Integer data to be transmitted.
        /// </summary>
        public uint Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        /// <summary>
        /// returns the modbus function code.
        /// </summary>
        /// <returns>
        /// modbus function code.
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public virtual MBFuncCode FunctionCode
        {
            // The base type reports Unavailable. Each concrete request or response overrides this,
            // and most subclass hashes mix the value in.
            get { return MBFuncCode.Unavailable; }
        }

        /// <summary>
        /// Used only internally.  This method is overwritten in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        protected ModbusProtocol(byte modbusAddress, uint reference)
        {
            _modbusAddress = modbusAddress;
            _reference = reference;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "ModbusAddress: 1, Reference: 1"
        /// </returns>
        public override string ToString()
        {
            // Subclasses wrap this text inside their own "ClassName(...)" prefix, so it carries no
            // class name of its own.
            return "ModbusAddress: " + _modbusAddress + ", Reference: " + _reference;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the ModbusProtocol object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the ModbusProtocol object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the ModbusProtocol object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // This check accepts any ModbusProtocol subclass. Subclass overrides add their own
            // type test after calling this, which keeps a request from equalling a response that
            // has the same address and reference.
            if (obj is ModbusProtocol)
            {
                ModbusProtocol op = obj as ModbusProtocol;
                if (_modbusAddress == op._modbusAddress && _reference == op._reference)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the ModbusProtocol object.
        /// </summary>
        /// <returns>
        /// Hash code for the ModbusProtocol object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The hash covers only the address and reference. Subclasses XOR their own fields on
            // top of it.
            return _modbusAddress.GetHashCode() ^ _reference.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the ModbusProtocol object.
        /// </summary>
        /// <returns>
        /// Deeply copied ModbusProtocol object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public abstract object Clone();

        #endregion
    }
}
