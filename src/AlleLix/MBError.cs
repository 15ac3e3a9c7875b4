using System;

namespace AlleLix
{
    /// <summary>
    /// Class that will hold all of the error parameters.
    /// </summary>
    [Serializable]
    public sealed class MBError : ICloneable
    {
        /// <summary>
        /// Every field is a value type, so a copy made through Clone shares no state with the
        /// original.
        /// </summary>
        private ushort _errorCode;
        private uint _exceptionCode;
        private byte _meiType;
        private uint _lockedBy;

        /// <summary>
        /// Error code that the Modbus returned as a result of a bad response.
        /// </summary>
        public ushort ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// The operation performed when the error occurred.
        /// </summary>
        public uint ExceptionCode
        {
            get { return _exceptionCode; }
            set { _exceptionCode = value; }
        }

        /// <summary>
        /// Number defining the request type.
        /// </summary>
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
        /// Gets and sets LockedBy.
        /// </summary>
        /// <example>
        /// The event number of the event that is currently using this register.
        /// </example>
        public uint LockedBy
        {
            get { return _lockedBy; }
            set { _lockedBy = value; }
        }

        /// <summary>
        /// Creates MBError.
        /// </summary>
        /// <param name="errorCode">Error code that the ModbusClassClient returned as a result of an bad response.</param>
        /// <param name="exceptionCode">The operation performed when the error occurred.</param>
        /// <param name="meiType">Number defining the request type.</param>
        public MBError(ushort errorCode, uint exceptionCode, byte meiType)
            : this(errorCode, exceptionCode, meiType, 0)
        {
        }

        /// <summary>
        /// Creates MBError.
        /// </summary>
        /// <param name="errorCode">Error code that the ModbusClassClient returned as a result of an bad response.</param>
        /// <param name="exceptionCode">The operation performed when the error occurred.</param>
        /// <param name="meiType">Number defining the request type.</param>
        /// <param name="lockedBy">The event number of the event that is currently using this register.</param>
        public MBError(ushort errorCode, uint exceptionCode, byte meiType, uint lockedBy)
        {
            // The three-argument constructor arrives here with lockedBy set to 0, so "not locked"
            // is represented as 0.
            _errorCode = errorCode;
            _exceptionCode = exceptionCode;
            _meiType = meiType;
            _lockedBy = lockedBy;
        }

        /// <summary>
        /// returns a string that describes the class.
        /// </summary>
        /// <returns></returns>
        /// <example>
        /// "AlleLix.MBError(ErrorCode: ..., ExceptionCode: ..., MEI type: 0x00, LockedBy: 0)"
        /// </example>
        public override string ToString()
        {
            // MEI type is printed in hex but LockedBy in decimal, so a LockedBy of 16 appears as
            // "16" while a MEI type of 16 appears in hex.
            return "AlleLix.MBError(ErrorCode: " + ErrorCodeHelper.FormatErrorString(_errorCode) +
                ", ExceptionCode: " + ErrorCodeHelper.FormatExceptionString(_exceptionCode) + ", MEI type: " +
                ErrorCodeHelper.ConvertToHexString(_meiType) +
                ", LockedBy: " + _lockedBy + ")";
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the MBError object.
        /// </summary>
        /// <param name="obj">
        /// A System.Object to compare with the MBError object.
        /// </param>
        /// <returns>
        /// True if the specified System.Object is equal to the MBError object; otherwise, false.
        /// </returns>
        /// <b>Version 2.12.00</b>
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, and since the class is sealed this rejects only
            // null and objects of other types.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            MBError other = obj as MBError;
            if (other != null && _errorCode == other._errorCode && _exceptionCode == other._exceptionCode && _meiType == other._meiType
                && _lockedBy == other._lockedBy)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the MBError object.
        /// </summary>
        /// <returns>
        /// Hash code for the MBError object.
        /// </returns>
        /// <b>Version:</b> 2.12.00
        public override int GetHashCode()
        {
            // XOR lets equal fields cancel each other out, so errorCode 5 with lockedBy 5 hashes
            // like both fields being 0. Collisions can occur, but equal objects still always get
            // equal hashes.
            return _errorCode.GetHashCode() ^ _exceptionCode.GetHashCode() ^ _meiType.GetHashCode()
                ^ _lockedBy.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the MBError object.
        /// </summary>
        /// <returns>
        /// Deeply copied MBError object.
        /// </returns>
        /// <b>Version:</b> 3.10.00
        public object Clone()
        {
            // A fresh instance is built from the four field values, so changing the copy leaves
            // the original unchanged.
            return new MBError(_errorCode, _exceptionCode, _meiType, _lockedBy);
        }

        #endregion
    }
}
