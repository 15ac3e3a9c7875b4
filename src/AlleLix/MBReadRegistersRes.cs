using System;

namespace AlleLix
{
    /// <summary>
    /// This is a response for read holding/input registers Modbus function codes.
    /// </summary>
    [Serializable]
    public abstract class MBReadRegistersRes : ModbusResponse
    {
        #region Variables

        /// <summary>
        /// Null when the constructor was given null; the property setter stores the array as given,
        /// without copying.
        /// </summary>
        private ushort[] _inData;

        #endregion

        #region Properties

        /// <summary>
        /// InData
        /// </summary>
        public ushort[] InData
        {
            get { return _inData; }
            set { _inData = value; }
        }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Creates new object with values specified.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of a device that the response came from.</param>
        /// <param name="reference">Reference of the response that links it with a request.</param>
        /// <param name="inData">Register values that were read from a device.</param>
        protected MBReadRegistersRes(byte modbusAddress, uint reference, 
            ushort[] inData)
            : base(modbusAddress, reference)
        {
            // A null input leaves _inData null, so ToString reports a length of 0.
            if (inData != null)
            {
                // The constructor copies the input so later changes to the caller's array don't
                // reach this response.
                _inData = new ushort[inData.Length];
                inData.CopyTo(_inData, 0);
            }
        }

        #endregion

        #region Method overrides

        public override string ToString()
        {
            object[] values = new object[5];
            values[0] = base.ToString();
            values[1] = ", InData[";
            // A null array prints as length 0, so ToString works even when no data was given.
            values[2] = _inData != null ? _inData.Length : 0;
            values[3] = "]: ";
            values[4] = StringOutputHelper.ArrayToStringBuilder(_inData);
            return string.Concat(values);
        }

        public override bool Equals(object obj)
        {
            if(base.Equals(obj) && obj is MBReadRegistersRes)
            {
                MBReadRegistersRes other = obj as MBReadRegistersRes;
                // Two responses are equal only when their register values match element by
                // element.
                if(_inData == null || other._inData == null)
                    return _inData == other._inData;
                if(_inData.Length == other._inData.Length)
                {
                    for(int i = 0; i < _inData.Length; i++)
                    {
                        if(_inData[i] != other._inData[i])
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // This hashes the array contents, so equal responses give equal hash codes.
            int hash = base.GetHashCode();
            if (_inData != null)
            {
                unchecked
                {
                    foreach (ushort value in _inData)
                        hash = hash * 31 + value;
                }
            }
            return hash;
        }

        #endregion
    }
}
