using System;
using System.Net;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// This exception is thrown when DisconnectDma() failes.
    /// </summary>
    [Serializable]
    public class AlvatecDisconnectDmaFailedException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Default constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecDisconnectDmaFailedException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying errorCode, exceptionCode and innerException.
        /// </summary>
        /// <param name="errorCode">The errorCode</param>
        /// <param name="exceptionCode">The exceptionCode</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecDisconnectDmaFailedException(ushort errorCode, uint exceptionCode, Exception inner)
            : base("DisconnectDmaFailed", inner, errorCode, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message and some inner exception.
        /// </summary>
        /// <param name="msg">The message text</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecDisconnectDmaFailedException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecDisconnectDmaFailedException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecDisconnectDmaFailedException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }


    [Serializable]
    public class AlvatecGetRevisionException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying exceptionCode and a error message
        /// </summary>
        /// <param name="exceptionCode">The ModBus exception code</param>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecGetRevisionException(uint exceptionCode, string msg)
            : base(msg, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying exceptionCode and a error message
        /// </summary>
        /// <param name="exceptionCode">The ModBus exception code</param>
        /// <param name="msg">The message text</param>
        /// <param name="inner">>Inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecGetRevisionException(uint exceptionCode, string msg, Exception inner)
            : base(msg, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, exceptionCode)
        { }

        public AlvatecGetRevisionException(WebException webException)
            : base("WebException caught", webException, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, ModbusHelper.GetExceptionCode(webException))
        { }

        public AlvatecGetRevisionException(string message, Exception inner)
            : base(message, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.Unknown)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecGetRevisionException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecGetRevisionException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecGetRevisionException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }

    [Serializable]
    public class AlvatecGetConfigurationException : AlvatecCommunicationException
    {
        #region Constructors
        public AlvatecGetConfigurationException(string message, Exception inner)
            : base(message, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorGetConfigFailed)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecGetConfigurationException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecGetConfigurationException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecGetConfigurationException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }


    [Serializable]
    public class AlvatecSetConfigurationException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message and details.
        /// </summary>
        /// <param name="message">Contains detailed descriptions.</param>
        /// <param name="inner">Inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(string message, Exception inner)
            : base(message, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorSetConfigFailed)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message and details.
        /// </summary>
        /// <param name="exceptionCode">The exentionCode from pfc_communication</param>
        /// <param name="message">Contains detailed descriptions.</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(uint exceptionCode, string message)
            : base(message, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message and details.
        /// </summary>
        /// <param name="errorCode">The errorCode</param>
        /// <param name="exceptionCode">The exentionCode from pfc_communication</param>
        /// <param name="message">Contains detailed descriptions.</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(ushort errorCode, uint exceptionCode, string message)
            : base(message, errorCode, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message and details.
        /// </summary>
        /// <param name="exceptionCode">ModBus exception code</param>
        /// <param name="message">Contains detailed descriptions.</param>
        /// <param name="inner">Inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(uint exceptionCode, string message, Exception inner)
            : base(message, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message and details.
        /// </summary>
        /// <param name="errorCode">The errorCode</param>
        /// <param name="exceptionCode">ModBus exception code</param>
        /// <param name="message">Contains detailed descriptions.</param>
        /// <param name="inner">Inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(ushort errorCode, uint exceptionCode, string message, Exception inner)
            : base(message, inner, errorCode, exceptionCode)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecSetConfigurationException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecSetConfigurationException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }


    [Serializable]
    public class AlvatecScanPortException : AlvatecCommunicationException
    {
        // Serialisation keys
        private const string AlvatecScanPortNameSerializationKey = "AlvatecScanPortName";

        /// <summary>
        /// The COM-Port where the error accused
        /// </summary>
        public readonly string PortName;

        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="message">The message text</param>
        /// <param name="inner"></param>
        //-----------------------------------------------------------------------------
        public AlvatecScanPortException(string message, Exception inner)
            : base(message, inner)
        { }
        public AlvatecScanPortException(string msg)
            : base(msg)
        { }

        public AlvatecScanPortException(string msg, uint exceptionCode, string portName)
            : base(msg, (ushort)AlleLix.AlvatecError.GetErrorCodeForExceptionCode(exceptionCode), exceptionCode)
        {
            PortName = portName;
        }


        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecScanPortException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecScanPortException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reset the property value using the GetString method.
            PortName = info.GetString(AlvatecScanPortNameSerializationKey);
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the exception.
        /// </summary>
        /// <param name="info">OProvides serialization info.</param>
        /// <param name="context">Provides the source for deserialization and defines the streaming context.</param>
        //-----------------------------------------------------------------------------
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            //Store new 
            info.AddValue(AlvatecScanPortNameSerializationKey, PortName);
        }
        #endregion
    }


    [Serializable]
    public class AlvatecInvalidRevisionException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecInvalidRevisionException()
            : base(AlleLix.AlvatecExceptionCode.PF_ErrorInvalidProtocolRevision.ToString(), (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorInvalidProtocolRevision)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying an inner exception
        /// </summary>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecInvalidRevisionException(Exception inner)
            : base(AlleLix.AlvatecExceptionCode.PF_ErrorInvalidProtocolRevision.ToString(), inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorInvalidProtocolRevision)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecInvalidRevisionException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecInvalidRevisionException(string msg)
            : base(msg)
        { }

        public AlvatecInvalidRevisionException(ushort errorCode, uint exceptionCode, string msg): base(msg,errorCode,exceptionCode)
        {}

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecInvalidRevisionException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }

    [Serializable]
    public class AlvatecLockException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecLockException()
            : base(AlleLix.AlvatecExceptionCode.PF_ErrorLockingAlvatec.ToString(), (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorLockingAlvatec)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying an inner exception
        /// </summary>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecLockException(Exception inner)
            : base(AlleLix.AlvatecExceptionCode.PF_ErrorLockingAlvatec.ToString(), inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorLockingAlvatec)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecLockException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecLockException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecLockException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }


    [Serializable]
    public class AlvatecRefreshLockException : AlvatecCommunicationException
    {
        private const string _defaultErrorMsg = "RefreshLock error";
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecRefreshLockException()
            : base(_defaultErrorMsg, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, 0)
        { }

        public AlvatecRefreshLockException(ushort errorCode, uint exceptionCode, Exception inner)
            : base(_defaultErrorMsg, inner, errorCode, exceptionCode)
        { }

        public AlvatecRefreshLockException(ushort errorCode, uint exceptionCode)
            : this(errorCode, exceptionCode, null)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message 
        /// </summary>
        /// <param name="errorMessage">errorMessage with specific error information</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecRefreshLockException(string errorMessage, Exception inner)
            : base(errorMessage, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, 0)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecRefreshLockException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecRefreshLockException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }


    /// <summary>
    /// This exception is thrown on lost communication
    /// </summary>
    [Serializable]
    public class AlvatecCommunicationLostException : AlvatecCommunicationException
    {
        private const string _defaultErrorMsg = "Communication lost";
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecCommunicationLostException()
            : base(_defaultErrorMsg, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorCommunicationLost)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying an inner exception
        /// </summary>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecCommunicationLostException(Exception inner)
            : base(_defaultErrorMsg, inner, (ushort)AlleLix.AlvatecErrorCode.AlvatecServerProxy, (uint)AlleLix.AlvatecExceptionCode.PF_ErrorCommunicationLost)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecCommunicationLostException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecCommunicationLostException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecCommunicationLostException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }

    [Serializable]
    public class AlvatecFindNeighboursFailedException : AlvatecCommunicationException
    {
        #region Constructors
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message and some inner exception.
        /// </summary>
        /// <param name="message">The message text</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecFindNeighboursFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor for message
        /// </summary>
        /// <param name="msg">The message text</param>
        //-----------------------------------------------------------------------------
        public AlvatecFindNeighboursFailedException(string msg)
            : base(msg)
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Default constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecFindNeighboursFailedException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying errorCode, exceptionCode and innerException.
        /// </summary>
        /// <param name="errorCode">The errorCode</param>
        /// <param name="exceptionCode">The exceptionCode</param>
        /// <param name="inner">The inner exception</param>
        //-----------------------------------------------------------------------------
        public AlvatecFindNeighboursFailedException(ushort errorCode, uint exceptionCode, Exception inner)
            : base("DisconnectDmaFailed", inner, errorCode, exceptionCode)
        { }
        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecFindNeighboursFailedException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }

        #endregion
    }


    /// <summary>
    /// This exception is thrown on some port communication error
    /// </summary>
    [Serializable]
    public class AlvatecPortCommunicationException : AlvatecCommunicationException
    {
        #region Constructors

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Constructor specifying a message 
        /// </summary>
        /// <param name="message">errorMessage with specific error information</param>
        /// <param name="exceptionCode"></param>
        //-----------------------------------------------------------------------------
        public AlvatecPortCommunicationException(string message, uint exceptionCode)
            : base(message, (ushort)AlleLix.AlvatecErrorCode.Port, exceptionCode)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Normal constructor
        /// </summary>
        //-----------------------------------------------------------------------------
        public AlvatecPortCommunicationException()
            : base()
        { }

        //-----------------------------------------------------------------------------
        /// Constructor needed for serialization 
        /// when exception propagates from a remoting server to the client.  
        //-----------------------------------------------------------------------------
        protected AlvatecPortCommunicationException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        { }
        #endregion
    }

}
