/*
 * Exception for a failed assertion check. It adds no state, and its constructors pass a message,
 * an inner exception or serialized data on to DesignByContractException.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.DesignByContract
{
    /// <summary>
    /// An assertion (DbC.Assert, DbC.Require) failed.
    /// </summary>
    [Serializable]
    public class AssertionException : DesignByContractException
    {
        /// <summary>
        /// No inner exception: null is passed on with the message.
        /// </summary>
        public AssertionException(string message)
            : base(message, null)
        {
        }

        public AssertionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected AssertionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
