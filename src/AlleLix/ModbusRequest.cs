using System;

namespace AlleLix
{
    /// <summary>
    /// Base class that all Modbus requests are derived from.
    /// </summary>
    [Serializable]
    public abstract class ModbusRequest : ModbusProtocol
    {
        /// <summary>
        /// The retry count is part of equality, so two requests that differ only in MaxRetries are
        /// not equal.
        /// </summary>
        private uint _maxRetries;

        /// <summary>
        /// Max amount of retries before failing.
        /// </summary>
        public uint MaxRetries
        {
            get { return _maxRetries; }
            set { _maxRetries = value; }
        }

        /// <summary>
        /// Used only internally.  The method is overridden in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of tries before failing.</param>
        protected ModbusRequest(byte modbusAddress, uint reference, uint maxRetries)
            : base(modbusAddress, reference)
        {
            _maxRetries = maxRetries;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "ModbusAddress: 1, Reference: 1, MaxRetries: 0"
        /// </returns>
        public override string ToString()
        {
            // Derived requests build on this text, so the order of fields in their output is
            // address, reference, retries, and then their own fields.
            return base.ToString() + ", MaxRetries: " + _maxRetries;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the ModbusRequest object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the ModbusRequest object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the ModbusRequest object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // The base check runs first and already rejects null, so the cast below cannot yield
            // null.
            if (base.Equals(obj) && obj is ModbusRequest)
            {
                ModbusRequest mr = obj as ModbusRequest;
                if (_maxRetries == mr._maxRetries)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the ModbusRequest object.
        /// </summary>
        /// <returns>
        /// Hash code for the ModbusRequest object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ _maxRetries.GetHashCode();
        }
    }
}
