/*
 * Defines the exception family raised by the service provider: unknown service, service that
 * cannot be allocated, service not connected, port that cannot be opened, and unknown port. Each
 * concrete type derives from one shared abstract base and offers the same five constructors: fixed
 * default message, default message with inner exception, caller's message, caller's message with
 * inner exception, and the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

namespace BrinoLin.Services.Infrastructure.Base.ServiceProvider
{
    /// <summary>
    /// The constructors are protected, so only the concrete exceptions below can be created, and
    /// code can catch them all through this one type.
    /// </summary>
    [Serializable]
    public abstract class ServiceProviderException : BaseServicesException
    {
        protected ServiceProviderException(String message)
            : base(message)
        {
        }

        protected ServiceProviderException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so that the serializable subclasses can be rebuilt from serialized data, as the
        /// standard ISerializable pattern requires.
        /// </summary>
        protected ServiceProviderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class UnknownServiceException : ServiceProviderException
    {
        /// <summary>
        /// Used by the parameterless constructor and the inner-exception-only constructor, so both
        /// always carry this text.
        /// </summary>
        private const String ExceptionMessage = "The requested service is unknown.";

        public UnknownServiceException()
            : base(ExceptionMessage)
        {
        }

        /// <summary>
        /// Keeps the fixed message and only attaches the underlying cause.
        /// </summary>
        public UnknownServiceException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public UnknownServiceException(String message)
            : base(message)
        {
        }

        public UnknownServiceException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected serialization constructor that chains to the base. Every concrete type in this
        /// group repeats it so that deserialization works for each type.
        /// </summary>
        protected UnknownServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class CannotAllocateServiceException : ServiceProviderException
    {
        /// <summary>
        /// One type covers two failures: the service itself cannot be allocated, or its provider
        /// cannot be loaded.
        /// </summary>
        private const String ExceptionMessage = "The requested service cannot be allocated or service provider cannot be loaded.";

        public CannotAllocateServiceException()
            : base(ExceptionMessage)
        {
        }

        public CannotAllocateServiceException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public CannotAllocateServiceException(String message)
            : base(message)
        {
        }

        public CannotAllocateServiceException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        protected CannotAllocateServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }


    [Serializable]
    public class NotConnectedException : ServiceProviderException
    {
        /// <summary>
        /// Signals a service flagged as not connected, as distinct from one that is unknown.
        /// </summary>
        private const String ExceptionMessage = "The requested service is marked as not connected.";

        public NotConnectedException()
            : base(ExceptionMessage)
        {
        }

        public NotConnectedException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public NotConnectedException(String message)
            : base(message)
        {
        }

        public NotConnectedException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        protected NotConnectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class CannotOpenPortException : ServiceProviderException
    {
        /// <summary>
        /// The port-level counterpart of the service exceptions above.
        /// </summary>
        private const String ExceptionMessage = "The port cannot be opened.";

        public CannotOpenPortException()
            : base(ExceptionMessage)
        {
        }

        public CannotOpenPortException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public CannotOpenPortException(String message)
            : base(message)
        {
        }

        public CannotOpenPortException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        protected CannotOpenPortException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class UnknownPortException : ServiceProviderException
    {
        /// <summary>
        /// Raised for a port the provider does not know, as distinct from one that exists but
        /// cannot be opened.
        /// </summary>
        private const String ExceptionMessage = "The requested port is unknown.";

        public UnknownPortException()
            : base(ExceptionMessage)
        {
        }

        public UnknownPortException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public UnknownPortException(String message)
            : base(message)
        {
        }

        public UnknownPortException(String message,
                   Exception innerException)
            : base(message, innerException)
        {
        }

        protected UnknownPortException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
