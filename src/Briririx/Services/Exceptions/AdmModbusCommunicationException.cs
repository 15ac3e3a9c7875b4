using System;
using System.Runtime.Serialization;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Exceptions
{
    /// <summary>
    /// This exception indicates that an error occured in the MODBUS implementation of ADM
    /// The object contains the modbus error code and an adm specific exception code.
    /// </summary>
    [Serializable]
    public class AdmModbusCommunicationException : AlvatecModbusCommunicationException
    {
        /// <summary>
        /// Used only by the parameterless constructor, which therefore gets this text instead of
        /// the base default message.
        /// </summary>
        private const string _defaultErrorMsg = "MODBUS exception received";

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class with the specified MODBUS error code, adm
        /// exception code and meiType in case of response from a read encapsulated interface transport request.
        /// </summary>

        public AdmModbusCommunicationException(ushort errorCode, uint exceptionCode, byte meiType)
            : base(errorCode, exceptionCode, meiType)
        {
        }

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class with the specified adm
        /// exception code and meiType in case of response from a read encapsulated interface transport request message. 
        /// </summary>
        public AdmModbusCommunicationException(ushort errorCode, uint exceptionCode, byte meiType, string msg)
            : base(msg, errorCode, exceptionCode, meiType)
        {
        }

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class from a specified serialized data. 
        /// </summary>
        protected AdmModbusCommunicationException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class that uses the default error message.
        /// </summary>
        public AdmModbusCommunicationException() : base(_defaultErrorMsg)
        {
        }

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class with a specified error message.
        /// </summary>
        public AdmModbusCommunicationException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Initializes an instance of the AdmModbusCommunicationException class with the specified error
        /// message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public AdmModbusCommunicationException(string msg, Exception inner) : base(msg, inner)
        {
        }

    }
}
