using System;

namespace AlleLix
{
    /// <summary>
    /// This class encapsulates an ESF message.
    /// It holds the messages text and the internal message number.
    /// </summary>
    [Serializable]
    public sealed class ESMessage : ICloneable
    {
        /// <summary>
        /// Messages id.
        /// </summary>
        private UInt32 _id;

        /// <summary>
        /// Messages text
        /// </summary>
        private String _text;


        /// <summary>
        /// Get or set messages id.
        /// </summary>
        public UInt32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Get or set messages text.
        /// </summary>
        public String Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Internal ESF message id.</param>
        /// <param name="text">Message text. Can be null.</param>
        public ESMessage(UInt32 id, String text)
        {
            _id = id;
            // A null text is stored as an empty string. A message built with null therefore equals
            // one built with "", and Equals and GetHashCode can read the text directly.
            _text = text ?? string.Empty;
        }


        public override string ToString()
        {
             return "AlleLix.ESMessage(ID(" +_id + "), Text(" +
                 _text + "))";
        }


        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                ESMessage o = obj as ESMessage;
                // Text comparison here is ordinal and case-sensitive.
                if (o != null && this._id == o._id && this._text.Equals(o._text))
                    return true;
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
           // The ID is combined with the text's hash by XOR. Example: ID 5 alone does not decide
           // the hash; two messages with ID 5 and different texts usually hash differently.
           return _id.GetHashCode() ^ _text.GetHashCode();
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public Object Clone()
        {
            // The copy is built through the constructor and so gets the same null-to-empty rule.
            return new ESMessage(_id, _text);
        }
        #endregion
    }

}
