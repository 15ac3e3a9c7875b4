/*
 * Exception for a failed postcondition check, with no state of its own. Its constructors hand a
 * message, a cause or serialized data to DesignByContractException.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.DesignByContract
{
    /// <summary>
    /// A postcondition (DbC.Ensure) failed.
    /// </summary>
    [Serializable]
    public class PostconditionException : DesignByContractException
    {
        /// <summary>
        /// Message-only form; it passes null as the inner exception.
        /// </summary>
        public PostconditionException(string message)
            : base(message, null)
        {
        }

        public PostconditionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PostconditionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
