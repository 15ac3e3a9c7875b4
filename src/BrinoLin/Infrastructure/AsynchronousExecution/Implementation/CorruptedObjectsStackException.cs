/*
 * Declares a sealed, serializable exception for a corrupted objects stack. The constructors
 * without a message argument use the fixed text in ExceptionMessage, and the others pass the
 * caller's message through.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    [SerializableAttribute]
    public sealed class CorruptedObjectsStackException : CoDIAException
    {        
        private const string ExceptionMessage = "The objects stack is corrupted.";
        
        public CorruptedObjectsStackException() : base( ExceptionMessage ) {}
        public CorruptedObjectsStackException(Exception innerException) : base( ExceptionMessage, innerException ) {}

        public CorruptedObjectsStackException(string message) : base(message) {}
        public CorruptedObjectsStackException(string message, Exception innerException) : base(message, innerException) {}

        /// <summary>
        /// Deserialization constructor, private because the class is sealed; it lets the runtime
        /// rebuild the exception through the base class.
        /// </summary>
        private CorruptedObjectsStackException( SerializationInfo info, StreamingContext context ) : base(info, context) {}
    }
}
