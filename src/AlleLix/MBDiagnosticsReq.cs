using System;

namespace AlleLix
{

    /// <summary>
    /// Class to send a Modbus request to read diagnostics.
    /// </summary>
    [Serializable]
    public sealed class MBDiagnosticsReq
        : ModbusRequest
    {
        /// <summary>
        /// The sub-function selects which diagnostic is run, and the data travels with it.
        /// </summary>
        private ushort _subFunction;
        private ushort[] _data;

        /// <summary>
        /// Diagnostics Sub Function.
        /// </summary>
        /// <example>
        ///     _subFunction = 0; // Query Diagnostics subfunction.
        /// </example>
        public ushort SubFunction
        {
            get { return _subFunction; }
            set { _subFunction = value; }
        }

        /// <summary>
        /// Diagnostics data to be transmitted/received.
        /// </summary>
        /// <example>
        ///     _data = {0x04, 0x11}; // in C#
        /// </example>
        public ushort[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.Diagnostics
        /// </returns>
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.Diagnostics; }
        }

        /// <summary>
        /// Constructor to for a Modbus request to read diagnostics.
        /// </summary>
        /// <param name="modbusAddress">Modbus address to send to.</param>
        /// <param name="reference">Modbus reference number.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="subFunction">Diagnostics Sub Function.</param>
        /// <param name="data">Diagnostics data to be transmitted/received.</param>
        public MBDiagnosticsReq(byte modbusAddress, uint reference, uint maxRetries, ushort subFunction, ushort[] data)
            : base(modbusAddress, reference, maxRetries)
        {
            _subFunction = subFunction;
            // A null data array stays null. A non-null one is copied so that the caller's array
            // stays separate.
            if (data != null)
            {
                _data = new ushort[data.Length];
                data.CopyTo(_data, 0);
            }
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "AlleLix.MBDiagnosticsReq(ModbusAddress: 32, Reference: 0, MaxRetries: 0, SubFunction: 0x0000, Data[2]: 0x0004 0x0011)"
        /// </returns>
        public override string ToString()
        {
            // The sub-function is printed in hex, and a null data array is printed as length 0.
            return "AlleLix.MBDiagnosticsReq(" + base.ToString() +
                ", SubFunction: " + ErrorCodeHelper.ConvertToHexString(_subFunction) +
                ", Data[" + ((_data != null) ? _data.Length : 0) +
                "]: " + StringOutputHelper.ArrayToStringBuilder(_data) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBDiagnosticsReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBDiagnosticsReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBDiagnosticsReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBDiagnosticsReq)
            {
                MBDiagnosticsReq req = obj as MBDiagnosticsReq;
                // The data words are compared one by one after the sub-function and length match.
                if (_subFunction == req._subFunction && _data == null && req._data == null)
                {
                    return true;
                }
                if (_subFunction == req._subFunction && _data != null && req._data != null && _data.Length == req._data.Length)
                {
                    for (int i = 0; i < _data.Length; ++i)
                    {
                        if (_data[i] != req._data[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBDiagnosticsReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBDiagnosticsReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The data term is computed from the array's contents.
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _subFunction.GetHashCode() ^ DataHashCode(_data);
        }

        private static int DataHashCode(ushort[] data)
        {
            int hash = 0;
            if (data != null)
            {
                foreach (ushort value in data)
                {
                    hash = unchecked(hash * 31 + value);
                }
            }
            return hash;
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the MBDiagnosticsReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBDiagnosticsReq object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // A null data array is kept as null. Otherwise the clone gets its own array.
            ushort[] newData = null;
            if (_data != null)
            {
                newData = new ushort[_data.Length];
                _data.CopyTo(newData, 0);
            }
            return new MBDiagnosticsReq(ModbusAddress, Reference, MaxRetries, _subFunction, newData);
        }
        #endregion
    }
}
