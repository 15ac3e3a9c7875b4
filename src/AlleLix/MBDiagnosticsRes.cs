using System;

namespace AlleLix
{
    /// <summary>
    /// Provides Modbus information that were received in response to a diagnostics requests.
    /// </summary>
    [Serializable]
    public sealed class MBDiagnosticsRes
        : ModbusResponse
    {
        /// <summary>
        /// The response data is copied when it comes in. The setter, though, stores whatever array
        /// it is given without copying it.
        /// </summary>
        private ushort[] _inData;
        private ushort _subFunction;

        /// <summary>
        /// Diagnostics Response Data.
        /// </summary>
        public ushort[] InData
        {
            get { return _inData; }
            set { _inData = value; }
        }

        /// <summary>
        /// Diagnostics Sub Function.
        /// </summary>
        /// <example>
        /// 	_subFunction = 0x0000; // Query Diagnostics Subfunction
        /// </example>
        public ushort SubFunction
        {
            get { return _subFunction; }
            set { _subFunction = value; }
        }

        /// <summary>
        /// returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.Diagnostics
        /// </returns>
        /// <b>Version:</b> 2.3.13
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.Diagnostics; }
        }

        /// <summary>
        /// Creates MBDiagnosticsRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="inData">Diagnostics Response Data.</param>
        /// <param name="subFunction">Diagnostics Sub Function.</param>
        public MBDiagnosticsRes(byte modbusAddress, uint reference, ushort[] inData, ushort subFunction)
            : base(modbusAddress, reference)
        {
            // A null inData leaves the field null. A non-null one is copied so that the caller's
            // buffer can be reused.
            if (inData != null)
            {
                _inData = new ushort[inData.Length];
                inData.CopyTo(_inData, 0);
            }
            _subFunction = subFunction;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBDiagnosticsRes(ModbusAddress: 32, Reference: 0, SubFunction: 0x0000, InData[2]: 0x0000 0x0000)
        /// </returns>
        public override string ToString()
        {
            // The sub-function is printed in hex, and a null array is printed as length 0.
            return "AlleLix.MBDiagnosticsRes(" + base.ToString() +
                ", SubFunction: " + ErrorCodeHelper.ConvertToHexString(_subFunction) +
                ", InData[" + ((_inData != null) ? _inData.Length : 0) +
                "]: " + StringOutputHelper.ArrayToStringBuilder(_inData) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBDiagnosticsRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBDiagnosticsRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBDiagnosticsRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBDiagnosticsRes)
            {
                MBDiagnosticsRes res = obj as MBDiagnosticsRes;
                // The comparison is by content, so separately received responses carrying the same
                // words are equal.
                if (_inData == null || res._inData == null)
                {
                    return _subFunction == res._subFunction && _inData == res._inData;
                }
                if (_subFunction == res._subFunction && _inData.Length == res._inData.Length)
                {
                    for (int i = 0; i < _inData.Length; ++i)
                    {
                        if (_inData[i] != res._inData[i])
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
        /// Returns the hash code for the MBDiagnosticsRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBDiagnosticsRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code appears twice, once from the base hash and once here, so the two
            // cancel. The array term is computed from its contents.
            int dataHash = 0;
            if (_inData != null)
            {
                foreach (ushort word in _inData)
                {
                    dataHash = unchecked(dataHash * 31 + word);
                }
            }
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _subFunction.GetHashCode() ^ dataHash;
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the MBDiagnosticsRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBDiagnosticsRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // The clone gets its own copy of the data, or null if the original is null.
            ushort[] newData = null;
            if (_inData != null)
            {
                newData = new ushort[_inData.Length];
                _inData.CopyTo(newData, 0);
            }
            return new MBDiagnosticsRes(ModbusAddress, Reference, newData, _subFunction);
        }

        #endregion
    }
}
