using System;
using System.Runtime.Serialization;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// This exception indicates that an error occured during ALVATEC MODBUS
    /// communication with a device.
    /// </summary>
    [Serializable]
    public class AlvatecModbusCommunicationException : AlvatecCommunicationException
    {
        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class with the specified modbus error code, 
        /// vendor error code and meiType in case of response from a read encapsulated interface transport request.
        /// </summary>
        /// <returns></returns>
        public AlvatecModbusCommunicationException(ushort errorCode, uint exceptionCode, byte meiType)
            : base("MODBUS exception response received", errorCode, exceptionCode, meiType)
        {
        } 

        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class with the specified error
        /// message, modbus error code, vendor error code and meiType in case of response from a read encapsulated interface transport request.
        /// </summary>
        public AlvatecModbusCommunicationException(string msg, ushort errorCode, uint exceptionCode, byte meiType)
            : base(msg, errorCode, exceptionCode, meiType)
        {
        }

        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class with the specified error
        /// message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public AlvatecModbusCommunicationException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class with a specified error message.
        /// </summary>
        public AlvatecModbusCommunicationException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class that uses the default error message. 
        /// </summary>
        public AlvatecModbusCommunicationException() : base()
        {
        }

        /// <summary>
        /// Initializes an instance of the AlvatecModbusCommunicationException class with serialized data. 
        /// </summary>
        protected AlvatecModbusCommunicationException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }
}
