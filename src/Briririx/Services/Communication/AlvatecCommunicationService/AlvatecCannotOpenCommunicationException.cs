using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
  /// <summary>
  /// Represents a problem while trying to open a communication with a slave with the underlying Modbus class.
  /// </summary>
  [Serializable]
  public class AlvatecCannotOpenCommunicationException : AlvatecCommunicationException
  {
    /// <summary>
    /// Used as the message text for every code-based constructor here.
    /// </summary>
    private const string _defaultErrorMsg = "Cannot open communication";

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with no specified parameters
    /// </summary>
    /// <remarks>
    /// The error code (RentaLix.MBError) will be set to 0x100.
    /// The exception code will be set to 20000203.
    /// The message will be set to "Cannot open communication".
    /// </remarks>
    public AlvatecCannotOpenCommunicationException()
      : base(_defaultErrorMsg, 0x100, 0x20000203)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="errorCode">The error code (result) read by the underlying Modbus class.</param>
    /// <param name="exceptionCode">The exception code (only available for Modbus/TCP communication).</param>
    public AlvatecCannotOpenCommunicationException(ushort errorCode, uint exceptionCode)
      : base(_defaultErrorMsg, errorCode, exceptionCode)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with the specified parameters
    /// </summary>
    /// <param name="errorCode">The error code (result) read by the underlying Modbus class.</param>
    /// <param name="exceptionCode">The exception code (only available for Modbus/TCP communication).</param>
    /// <param name="relatedError">The related error (if available).</param>
    public AlvatecCannotOpenCommunicationException(ushort errorCode, uint exceptionCode, MBError relatedError)
      : base(_defaultErrorMsg, errorCode, exceptionCode, relatedError)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="errorCode">The error code which has lead to this exception.</param>
    /// <param name="exceptionCode">The exception code which has lead to this exception.</param>
    /// <param name="inner">The inner exception (if available).</param>
    public AlvatecCannotOpenCommunicationException(ushort errorCode, uint exceptionCode, Exception inner)
      : base(_defaultErrorMsg, inner, errorCode, exceptionCode)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with the specified parameters (normally this constructor will not be called
    /// by the Modbus classes, because when exceptions are to be returned, the passive
    /// operation will throw the exception.)
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="inner">The inner exception.</param>
    public AlvatecCannotOpenCommunicationException(string msg, Exception inner)
      : base(msg, inner)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCannotOpenCommunicationException"/> instance
    /// with the specified parameters
    /// </summary>
    public AlvatecCannotOpenCommunicationException(string msg)
      : base(msg)
    {
    }

    /// <summary>
    /// De-serializes a new <see cref="AlvatecCannotOpenCommunicationException"/> object.
    /// </summary>
    /// <param name="si">The serialization info.</param>
    /// <param name="sc">The streaming context.</param>
    protected AlvatecCannotOpenCommunicationException(
      SerializationInfo si,
      StreamingContext sc)
      : base(si, sc)
    {
    }
  }
}
