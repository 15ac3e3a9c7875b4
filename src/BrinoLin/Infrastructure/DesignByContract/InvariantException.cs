/*
 * Exception for a failed invariant check. It adds no state, and each constructor passes its
 * message, inner exception or serialized data straight to DesignByContractException.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.DesignByContract
{
    /// <summary>
    /// An invariant (DbC.Invariant) failed.
    /// </summary>
    [Serializable]
    public class InvariantException : DesignByContractException
    {
        public InvariantException(string message)
            : base(message, null)
        {
        }

        public InvariantException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used by deserialization, which the Serializable attribute allows.
        /// </summary>
        protected InvariantException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
