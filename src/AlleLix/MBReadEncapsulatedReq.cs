using System;

namespace AlleLix
{

    /// <summary>
    /// Class to send a Modbus request to read the encapsulated.
    /// </summary>
    [Serializable]
    public sealed class MBReadEncapsulatedReq
        : ModbusRequest
    {
        /// <summary>
        /// The MEI type byte is passed along as given and is never checked against the values
        /// listed in the summary.
        /// </summary>
        private byte _meiType;
        private byte[] _meiData;

        /// <summary>
        /// Number defining the request type.
        /// </summary>
        /// <returns>
        /// MEI code for the data being read or written.
        /// </returns>
        /// <example>
        /// 13 - CANOpen general reference request and response PDU
        /// 14 - Read Device Identification
        /// </example>
        public byte MeiType
        {
            get { return _meiType; }
            set { _meiType = value; }
        }

        /// <summary>
        /// Data to be sent with the request.
        /// </summary>
        public byte[] MeiData
        {
            get { return _meiData; }
            set { _meiData = value; }
        }

        /// <summary>
        /// returns the function code.
        /// </summary>
        /// <returns>
        /// MBFuncCode.EncapsulatedInterfaceTransport
        /// </returns>
        public override MBFuncCode FunctionCode
        {
            get { return MBFuncCode.EncapsulatedInterfaceTransport; }
        }

        /// <summary>
        /// Constructor for MBReadEncapsulatedReq
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="meiData">Data to be sent with the request.</param>
        public MBReadEncapsulatedReq(byte modbusAddress, uint reference, uint maxRetries, byte meiType, byte[] meiData)
            : base(modbusAddress, reference, maxRetries)
        {
            _meiType = meiType;
            // A null meiData leaves the field null. A non-null one is copied, so later changes to
            // the caller's array do not reach this request.
            if (meiData != null)
            {
                _meiData = new byte[meiData.Length];
                meiData.CopyTo(_meiData, 0);
            }
        }

        /// <summary>
        /// Constructor for MBReadEncapsulatedReq
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="meiDataLength">Length of data to be sent with the request.</param>
        public MBReadEncapsulatedReq(byte modbusAddress, uint reference, uint maxRetries, byte meiType, byte meiDataLength)
            : base(modbusAddress, reference, maxRetries)
        {
            _meiType = meiType;
            // Because the length is a byte, this constructor allocates at most 255 bytes, all of
            // them zero.
            _meiData = new byte[meiDataLength];
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// "AlleLix.MBReadEncapsulatedReq(ModbusAddress: 32, Reference: 0, MaxRetries: 0, MeiType: 0x01, MeiData[2]: 0x09 0x1b)"
        /// </returns>
        public override string ToString()
        {
            // A null array is printed as length 0, and the MEI type is shown in hex.
            return "AlleLix.MBReadEncapsulatedReq(" + base.ToString() +
                ", MeiType: " + ErrorCodeHelper.ConvertToHexString(_meiType) +
                ", MeiData[" + ((_meiData != null) ? _meiData.Length : 0) +
                "]: " + StringOutputHelper.ArrayToStringBuilder(_meiData) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadEncapsulatedReq object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadEncapsulatedReq object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadEncapsulatedReq object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBReadEncapsulatedReq)
            {
                MBReadEncapsulatedReq req = obj as MBReadEncapsulatedReq;
                if (_meiData == null || req._meiData == null)
                {
                    return _meiType == req._meiType && _meiData == req._meiData;
                }
                // The payload bytes are compared one by one, so two separate arrays with the same
                // content are equal.
                if (_meiType == req._meiType && _meiData.Length == req._meiData.Length)
                {
                    for (int i = 0; i < _meiData.Length; ++i)
                    {
                        if (_meiData[i] != req._meiData[i])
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
        /// Returns the hash code for the MBReadEncapsulatedReq object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadEncapsulatedReq object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The payload term is computed from the array's bytes, or 0 when there is no array.
            int dataHash = 0;
            if (_meiData != null)
            {
                foreach (byte b in _meiData)
                {
                    dataHash = dataHash * 31 + b;
                }
            }
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _meiType.GetHashCode() ^ dataHash;
        }

        /// <summary>
        /// Clone the MBReadEncapsulatedReq object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBReadEncapsulatedReq object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // The bytes are copied here and copied again in the constructor, so the clone never
            // shares an array with the original.
            byte[] newData = null;
            if (_meiData != null)
            {
                newData = new byte[_meiData.Length];
                _meiData.CopyTo(newData, 0);
            }
            return new MBReadEncapsulatedReq(ModbusAddress, Reference, MaxRetries, _meiType, newData);
        }

    }
}
