using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Infrastructure.DesignByContract
{
    /// <summary>
    /// Base of the exceptions DbC throws when a contract check fails.
    /// </summary>
    [Serializable]
    public class DesignByContractException : CoDIAException
    {
        public DesignByContractException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DesignByContractException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
