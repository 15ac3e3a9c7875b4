using System;

namespace AlleLix
{
    /// <summary>
    /// Class for the Read Encapsulated Response.
    /// </summary>
    /// <b>Usage:</b>
    /// <code>
    /// ModbusClassClient client;
    /// client = new ModbusClassClient(host, port);
    /// MBReadEncapsulatedRes res = client.SubmitRequest(request) as MBReadEncapsulatedRes;
    /// </code>
    [Serializable]
    public sealed class MBReadEncapsulatedRes
        : ModbusResponse
    {
        /// <summary>
        /// The MEI type is stored exactly as received and is never validated.
        /// </summary>
        private byte _meiType;
        private byte[] _meiData;

        /// <summary>
        /// Gets and sets MeiType.
        /// </summary>
        /// <example>
        /// 	mb_res.MeiType = 0x01;
        /// </example>
        public byte MeiType
        {
            get { return _meiType; }
            set { _meiType = value; }
        }

        /// <summary>
        /// Gets and sets MeiData.
        /// </summary>
        /// <example>
        /// 	mb_res.MeiData[0] = 09;
        /// </example>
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
        /// Creates MBReadEncapsulatedRes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of where the request was sent from.</param>
        /// <param name="reference">Integer data that was received on the response.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="meiData">Data to be sent with the request.</param>
        public MBReadEncapsulatedRes(byte modbusAddress, uint reference, byte meiType, byte[] meiData) : base(modbusAddress, reference)
        {
            _meiType = meiType;
            // A null meiData leaves the field null. A non-null one is copied so that the receive
            // buffer can be reused.
            if (meiData != null)
            {
                _meiData = new byte[meiData.Length];
                meiData.CopyTo(_meiData, 0);
            }
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns>
        /// AlleLix.MBReadEncapsulatedRes(ModbusAddress: 32, Reference: 0, MeiType: 0x0e, MeiData[11]: 0x02 0x01 0x03 0x01 0x0f 0x03 0x56 0x32 0x35 0x4d 0x4d)
        /// </returns>
        public override string ToString()
        {
            // A null array is printed as length 0, and each byte is listed after the count.
            return "AlleLix.MBReadEncapsulatedRes(" + base.ToString() +
                ", MeiType: " + ErrorCodeHelper.ConvertToHexString(_meiType) +
                ", MeiData[" + ((_meiData != null) ? _meiData.Length : 0) +
                "]: " + StringOutputHelper.ArrayToStringBuilder(_meiData) + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBReadEncapsulatedRes object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBReadEncapsulatedRes object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBReadEncapsulatedRes object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) && obj is MBReadEncapsulatedRes)
            {
                MBReadEncapsulatedRes res = obj as MBReadEncapsulatedRes;
                if (_meiType == res._meiType && (_meiData == null || res._meiData == null))
                {
                    return _meiData == res._meiData;
                }
                // The payload bytes are compared one by one after the MEI type and length match.
                if (_meiType == res._meiType && _meiData.Length == res._meiData.Length)
                {
                    for (int i = 0; i < _meiData.Length; ++i)
                    {
                        if (_meiData[i] != res._meiData[i])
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
        /// Returns the hash code for the MBReadEncapsulatedRes object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBReadEncapsulatedRes object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // The function code appears twice and the two cancel. The payload term is computed
            // from the array's contents.
            return base.GetHashCode() ^ FunctionCode.GetHashCode() ^ _meiType.GetHashCode() ^ DataHash(_meiData);
        }

        private static int DataHash(byte[] data)
        {
            if (data == null)
            {
                return 0;
            }
            int hash = 17;
            unchecked
            {
                foreach (byte b in data)
                {
                    hash = hash * 31 + b;
                }
            }
            return hash;
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the MBReadEncapsulatedRes object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBReadEncapsulatedRes object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public override object Clone()
        {
            // The clone gets its own byte array, or null if the original is null.
            byte[] newData = null;
            if (_meiData != null)
            {
                newData = new byte[_meiData.Length];
                _meiData.CopyTo(newData, 0);
            }
            return new MBReadEncapsulatedRes(ModbusAddress, Reference, _meiType, newData);
        }

        #endregion


    }
}
