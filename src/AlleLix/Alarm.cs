using System;

namespace AlleLix
{
    /// <summary>
    /// This class wraps an alarm message ot type 4xxx,3xxx and 2xxx.
    /// It holds the port and DMA identifications and an array of ESFailures
    /// to be displayed.
    /// </summary>
    [Serializable]
    public sealed class Alarm : ICloneable
    {
        /// <summary>
        /// Alarms port identification.
        /// </summary>
        private PortHandle _port;

        /// <summary>
        /// Alarms DMA identification
        /// </summary>
        private DmaHandle _dma;

        /// <summary>
        /// DMA status.
        /// </summary>
        /// <remarks>
        /// For example :
        /// FrameTerminated 0x01/bit1,
        /// OpenLoopMode    0x02/bit2,
        /// InWorkingMode   0x04/bit3,
        /// Idle            0x08/bit4,
        /// Warning         0x10/bit5
        /// </remarks>
        private UInt32 _status;
        
        /// <summary>
        /// This DSMA presumably does hold an array of failures. 
        /// Encapsulated fdsfailures of the dma to be displayed.
        /// </summary>
        private ESFailure[] _failures;

        /// <summary>
        /// Some sort of cyclic error register, holds firing times of doing it.
        /// </summary>
        private UInt32[] _lastAlarmTimes;

        /// <summary>
        /// Some sort of error register, includes the alarms error registers.
        /// </summary>
        private Byte[] _errorInfo;
                

        #region Getter /Setter

        /// <summary>
        /// Getter / Setter for encapsulated port data.
        /// </summary>
        public PortHandle Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Getter / Setter for encapsulated dma data.
        /// </summary>
        public DmaHandle Dma
        {
            get { return _dma; }
            set { _dma = value; }
        }

        /// <summary>
        /// Getter / Setter encapsulated for status data.
        /// </summary>
        public UInt32 Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Getter / Setter for encapsulated Failures data.
        /// </summary>
        public ESFailure[] Failures
        {
            get { return _failures; }
            // The three array setters replace null with an empty array, matching the constructor.
            // The Length reads in ToString, Equals and GetHashCode then need no null test.
            set { _failures = value ?? new ESFailure[] { }; }
        }

        /// <summary>
        /// Getter / Setter for encapsulated LastAlarmTimes register.
        /// </summary>
        public UInt32[] LastAlarmTimes
        {
            get { return _lastAlarmTimes; }
            set { _lastAlarmTimes = value ?? new UInt32[] { }; }
        }

        /// <summary>
        /// Getter/ Setter for encapsulated ErrorInfos rgister
        /// </summary>
        public Byte[] ErrorInfo
        {
            get { return _errorInfo; }
            set { _errorInfo = value ?? new Byte[] { }; }
        }

        #endregion



        /// <summary>
        /// Constructor
        /// Creates a new instance of the alarm class without any other special information than:
        /// </summary>
        /// <param name="port">port this instance is to be created for.</param>
        /// <param name="dma">dma this instance is to be created for.</param>
        /// <param name="status">status fields values.</param>
        /// <param name="failures">failures to be represented in this instance.</param>
        /// <param name="lastAlarmTimes">all of the last message times this instance was quitted.
        /// The time elapsed is usually in ms elapsed since the equipments booting-up.</param>
        public Alarm(PortHandle port, DmaHandle dma, UInt32 status, ESFailure[] failures,
            UInt32[] lastAlarmTimes) : this(port, dma, status, failures, lastAlarmTimes, null)
        { }


        /// <summary>
        /// Constructor
        /// Creates a new instance of the alarm class with detailed error description.
        /// </summary>
        /// <param name="port">port this instance is to be created for.</param>
        /// <param name="dma">dma this instance is to be created for.</param>
        /// <param name="status">status fields values.</param>
        /// <param name="failures">failures to be represented in this instance.</param>
        /// <param name="lastAlarmTimes">all of the last message times this instance was quitted.
        /// The time elapsed is usually in ms elapsed since the equipments booting-up.</param>
        /// <param name="errorInfo">holds protocol errors on the respective port that was quitted.
        /// E.g. a FrameError(CrcWrong) will result in errorInfo containing 0x01;</param>
        public Alarm(PortHandle port, DmaHandle dma, UInt32 status, ESFailure[] failures,
            UInt32[] lastAlarmTimes, Byte[] errorInfo)
        {
            _port = port;
            _dma = dma;
            _status = status;
            // Each failure is cloned, so later changes to the caller's failures do not reach this
            // alarm. A null entry in the array throws here.
            if (failures != null)
            {
                _failures = new ESFailure[failures.Length];
                for (int i = 0; i < failures.Length; i++)
                    _failures[i] = failures[i].Clone() as ESFailure;
            }
            else
            {
                _failures = new ESFailure[] { };
            }
            if (lastAlarmTimes != null)
            {
                // Times are copied element by element, so the caller may reuse its array
                // afterwards.
                _lastAlarmTimes = new UInt32[lastAlarmTimes.Length];
                for (int k = 0; k < lastAlarmTimes.Length; k++)
                    _lastAlarmTimes[k] = lastAlarmTimes[k];
            }
            else
            {
                _lastAlarmTimes = new UInt32[] { };
            }
            // A missing error register becomes an empty array, so an alarm built with the
            // five-argument constructor has an ErrorInfo of length 0.
            _errorInfo = errorInfo ?? new Byte[] { };
        }


        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
            // Each array prints with its length and its elements. For example, a single error byte
            // 0x01 appears as ErrorInfo[1]({1}).
            return "AlleLix.Alarm(Port(" + _port + "), DmaHandle(" + _dma +
                "), Status=" + _status + ", Failures[" + _failures.Length + "](" +
                StringOutputHelper.ArrayToStringBuilder(_failures) + ", LastAlarmTimes[" +
                _lastAlarmTimes.Length + "](" +
                StringOutputHelper.ArrayToStringBuilder(_lastAlarmTimes) +
                ", ErrorInfo[" + _errorInfo.Length + "](" +
                StringOutputHelper.ArrayToStringBuilder(_errorInfo) + "))";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                Alarm o = obj as Alarm;
                // All array lengths are checked here, so the loops below can index both sides with
                // one index.
                if (o != null && this._status == o._status 
                    && this._port.Equals(o._port) 
                    && this._failures.Length == o._failures.Length
                    && this._lastAlarmTimes.Length == o._lastAlarmTimes.Length
                    && this._errorInfo.Length == o._errorInfo.Length)
                {
                    // The DMA is compared by value, including its address, all tags and its node
                    // arrays.
                    if (this._dma.Equals(o._dma))
                    {
                        // Failures, times and error bytes are compared pairwise in order, so the
                        // same values in another order are unequal.
                        for (int i = 0; i < this._failures.Length; i++)
                        {
                            if (!this._failures[i].Equals(o._failures[i]))
                                return false;
                        }
                        for (int i = 0; i < this._lastAlarmTimes.Length; i++)
                        {
                            if (this._lastAlarmTimes[i] != o._lastAlarmTimes[i])
                                return false;
                        }
                        for (int i = 0; i < this._errorInfo.Length; i++)
                        {
                            if (this._errorInfo[i] != o._errorInfo[i])
                                return false;
                        }
                    }
                    else
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // With XOR, repeated values cancel. Two equal alarm times 7 and 7 add 7 ^ 7 = 0, so
            // only the count part still reflects them.
            int hashcode = _port.GetHashCode() ^ _dma.GetHashCode() ^ _status.GetHashCode() ^ 
                _failures.Length.GetHashCode() ^ _lastAlarmTimes.Length.GetHashCode();
            foreach (ESFailure failure in _failures)
                hashcode ^= failure.GetHashCode();
            foreach (UInt32 lastAlarmTime in _lastAlarmTimes)
                hashcode ^= lastAlarmTime.GetHashCode();
            // Each byte widens to UInt32, whose hash is its value, so an error byte 0x01 adds 1.
            foreach (UInt32 errByte in _errorInfo)
                hashcode ^= errByte.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Port and DMA are cloned here. Failures and times need no copy at this point because
            // the constructor copies them.
            return new Alarm(this._port.Clone() as PortHandle, 
                this._dma.Clone() as DmaHandle, this._status, this._failures,
                this._lastAlarmTimes, this._errorInfo);
        }
        #endregion
    }
}
