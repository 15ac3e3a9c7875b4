using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.DesignByContract
{
    /// <summary>
    /// A precondition (a parameter or member is null, the object is disposed) failed.
    /// </summary>
    [Serializable]
    public class PreconditionException : DesignByContractException
    {
        public PreconditionException(string message)
            : base(message, null)
        {
        }

        public PreconditionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PreconditionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
