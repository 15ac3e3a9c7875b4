using System;

namespace AlleLix
{
    /// <summary>
    /// This class encapsulates an ESF failure.
    /// It holds 1.) a failure number relating position in the desire/current failure table.
    /// 2.) a set of topology elements to be concerned on (name of the element e.g.
    /// "digital meter 1" (to display the desired information on
    /// the plant overview..., 3.) an error message referenz and 4.) a repair instruction referenz.
    /// Note that we use an array of topology elements as esf does only hold topology elements vecotr-wise,
    /// not scalar wise.
    /// Note: This class is meant to "mirror" the esf-failures ips registers.
    /// </summary>
    [Serializable]
    public sealed class ESFailure : ICloneable
    {
        /// <summary>
        /// Register'ish id of the failure.
        /// </summary>
        /// <example>
        /// A 4 indicates that the failuretable's 4th entry will be displayed within on ALVATEC.
        /// </example>
        private UInt32 _id;

        /// <summary>
        /// Handling rate.
        /// </summary>
        private UInt32 _rate;

        /// <summary>
        /// Encapsulated pointer to a failure message ie. internal address to 
        /// a "message".
        /// </summary>
        private ESMessage _failureMsg;

        /// <summary>
        /// Encapsulated pointer to a "repair instruction" ie. internal address to
        /// instructions to be done to clear the failure.
        /// </summary>
        private ESMessage _instructionMsg;

        /// <summary>
        /// Pointer to the topology element to be concerned on. Can contain 0 or more elements.
        /// </summary>
        private ESTopologyElement[] _concernedElements;


        /// <summary>
        /// Get or set failures id.
        /// </summary>
        public uint ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Get or set failures rate.
        /// </summary>
        public uint Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        /// <summary>
        /// Get or set failures message.
        /// </summary>
        public ESMessage FailureMsg
        {
            get { return _failureMsg; }
            set { _failureMsg = value; }
        }

        /// <summary>
        /// Get or set failures instruction message.
        /// </summary>
        public ESMessage InstructionMsg
        {
            get { return _instructionMsg; }
            set { _instructionMsg = value; }
        }

        /// <summary>
        /// Get or set topologies concerned on.
        /// </summary>
        public ESTopologyElement[] ConcernedElements
        {
            get { return _concernedElements; }
            // Together with the constructor's own null check, this keeps the array non-null.
            // ToString, Equals, GetHashCode and Clone read its Length without a test.
            set { _concernedElements = value ?? new ESTopologyElement[] { }; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"> Failures id.</param>
        /// <param name="rate">Failures rate.</param>
        /// <param name="failureMsg">Failures message.</param>
        /// <param name="instructionMsg">Failures instruction message.</param>
        /// <param name="concernedElements">Associated topology array.</param>
        public ESFailure(UInt32 id, UInt32 rate, ESMessage failureMsg,
            ESMessage instructionMsg, ESTopologyElement[] concernedElements)
        {
            _id = id;
            _rate = rate;
            _failureMsg = failureMsg;
            _instructionMsg = instructionMsg;
            _concernedElements = concernedElements;
            // Both messages are required. The checks throw NullReferenceException, not
            // ArgumentNullException, and they run before the instance reaches a caller.
            if (_failureMsg == null)
                throw new NullReferenceException("_failureMsg may not be null");
            if (_instructionMsg == null)
                throw new NullReferenceException("_instructionMsg may not be null");
            // A missing element list becomes empty, so a failure built with null equals one built
            // with an empty array.
            if (_concernedElements == null)
                _concernedElements = new ESTopologyElement[] { };
        }


        /// <summary>
        /// 'Register'ish id of the failure, it's error message and it's repair instruction,
        /// together with a rate that applies for it and a list of topology elements
        /// that this failure is concerned on.'
        /// </summary>
        public override string ToString()
        {
            // Elements are printed through ArrayToStringBuilder. Two elements give
            // ConcernedElements[2]({AlleLix.ESTopologyElement();
            // AlleLix.ESTopologyElement()}).
            return "AlleLix.ESFailure(ID(" + _id +"), Rate(" + _rate + "), FailureMsg(" +
                _failureMsg + "), InstructionMsg(" + _instructionMsg +
                "), ConcernedElements[" + _concernedElements.Length + "](" + 
                StringOutputHelper.ArrayToStringBuilder(_concernedElements) + "))";
        }


        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                ESFailure o = obj as ESFailure;

                // Element counts are checked here, so the loop below can index both arrays with
                // the same index.
                if (o != null && this._id == o._id && this._rate == o._rate
                    && this._failureMsg.Equals(o._failureMsg) 
                    && this._concernedElements.Length == o._concernedElements.Length
                    && this._failureMsg.Equals(o._failureMsg))
                {
                    // Elements are compared pairwise in order, so the same elements in another
                    // order are unequal.
                    if (this._instructionMsg.Equals(o._instructionMsg))
                    {
                        for (int i = 0; i < this._concernedElements.Length; i++)
                        {
                            if (!this._concernedElements[i].Equals(o._concernedElements[i]))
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
            // Every ESTopologyElement hashes to 0. The element loop therefore adds nothing, and
            // only the count distinguishes the topology part of the hash.
            int hashcode = _id.GetHashCode() ^ _rate.GetHashCode() ^ _failureMsg.GetHashCode() ^
                _instructionMsg.GetHashCode() ^ _concernedElements.Length.GetHashCode();
            foreach (ESTopologyElement elem in _concernedElements)
                hashcode ^= elem.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Each element and both messages are cloned, so the copy shares no element or message
            // object with the original.
            ESTopologyElement[] otherConcernedElements
                = new ESTopologyElement[this._concernedElements.Length];
            for (int i = 0; i < otherConcernedElements.Length; i++)
            {
                otherConcernedElements[i]
                    = this._concernedElements[i].Clone() as ESTopologyElement;
            }
            // Cloned messages are non-null, so the constructor's null checks pass for any instance
            // that was itself constructed.
            return new ESFailure(this._id, this._rate, this._failureMsg.Clone() as ESMessage,
                this._instructionMsg.Clone() as ESMessage, otherConcernedElements);
        }
        #endregion
    }
}
