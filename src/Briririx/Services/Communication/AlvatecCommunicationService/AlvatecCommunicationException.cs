using System;
using System.Runtime.Serialization;

using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
  /// <summary>
  /// Serves as a base class for all ALVATEC communication exceptions.
  /// </summary>
  [Serializable]
  public abstract class AlvatecCommunicationException : CommunicationManagementException
  {
    /// <summary>
    /// 0xFFFF and 0xFFFFFFFF mean "not applicable"; constructors that take no codes keep these
    /// values.
    /// </summary>
    private ushort _errorCode = 0xFFFF;
    private uint _exceptionCode = 0xFFFFFFFF;
    private byte _meiType;

    /// <summary>
    /// Gets the <see cref="ErrorCode"/> that caused this exception.
    /// </summary>
    /// <value>The Modbus error code (ffff if not applicable).</value>
    public ushort ErrorCode
    {
      get { return _errorCode; }
    }

    /// <summary>
    /// Gets the <see cref="ExceptionCode"/>  that caused this exception.
    /// </summary>
    /// <value>The Modbus exception code (ffffffff if not applicable).</value>
    public uint ExceptionCode
    {
      get { return _exceptionCode; }
    }

    /// <summary>
    /// Gets the MEI type.
    /// </summary>
    /// <value>The MEI type (0 if n/a).</value>
    public byte MeiType
    {
      get { return _meiType; }
    }

    /// <summary>
    /// Gets the related <see cref="AlleLix.MBError"/> (if available).
    /// </summary>
    /// <value>The related error.</value>
    public AlleLix.MBError RelatedError { get; private set; }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    protected AlvatecCommunicationException(string msg)
      : base(msg)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="errorCode">The error code (result) read by the underlying Modbus class.</param>
    /// <param name="exceptionCode">The exception code (only available for Modbus/TCP communication).</param>
    protected AlvatecCommunicationException(string msg, ushort errorCode, uint exceptionCode)
      : this(msg, errorCode, exceptionCode, null)
    {
      // These repeat what the chained constructor already assigned, so the result is the same
      // either way.
      _errorCode = errorCode;
      _exceptionCode = exceptionCode;
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="errorCode">The error code which has lead to this exception.</param>
    /// <param name="exceptionCode">The exception code which has lead to this exception.</param>
    /// <param name="relatedError">The related error (if available).</param>
    protected AlvatecCommunicationException(string msg, ushort errorCode, uint exceptionCode, AlleLix.MBError relatedError)
      : base(CreateErrorCodeMsg(errorCode, exceptionCode, 0, msg))
    {
      // Only this constructor stores a related error; the MEI constructor leaves RelatedError null
      // and the other constructors fill it only from an inner exception.
      _errorCode = errorCode;
      _exceptionCode = exceptionCode;
      RelatedError = relatedError;
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="errorCode">The error code which has lead to this exception.</param>
    /// <param name="exceptionCode">The exception code which has lead to this exception.</param>
    /// <param name="meiType">Type of the MEI.</param>
    protected AlvatecCommunicationException(string msg, ushort errorCode, uint exceptionCode,
      byte meiType)
      : base(CreateErrorCodeMsg(errorCode, exceptionCode, meiType, msg))
    {
      _errorCode = errorCode;
      _exceptionCode = exceptionCode;
      _meiType = meiType;
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters.
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="inner">The inner exception.</param>
    protected AlvatecCommunicationException(string msg, Exception inner)
      : base(msg, inner)
    {
      // Runs after base(msg, inner), so InnerException is already set when the chain is walked.
      ParseInnerException();
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with the specified parameters
    /// </summary>
    /// <param name="msg">A message for the exception.</param>
    /// <param name="inner">The inner exception.</param>
    /// <param name="errorCode">The error code (result) read by the underlying Modbus class.</param>
    /// <param name="exceptionCode">The exception code (only available for Modbus/TCP communication).</param>
    protected AlvatecCommunicationException(string msg, Exception inner, ushort errorCode, uint exceptionCode)
      : base(CreateErrorCodeMsg(errorCode, exceptionCode, 0, msg), inner)
    {
      _errorCode = errorCode;
      _exceptionCode = exceptionCode;
      // The codes are assigned before the walk, so an explicit exception code other than 0 or
      // 0xFFFFFFFF is never overwritten by one found in the chain.
      ParseInnerException();
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance
    /// with no specified parameters.
    /// </summary>
    protected AlvatecCommunicationException()
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecCommunicationException"/> instance.
    /// </summary>
    /// <param name="si">The serialization info.</param>
    /// <param name="sc">The streaming context.</param>
    protected AlvatecCommunicationException(SerializationInfo si, StreamingContext sc)
      : base(si, sc)
    {
      // The names here must match the keys written in GetObjectData. RelatedError is not
      // serialized, so it is null after deserialization.
      _errorCode = si.GetUInt16("_errorCode");
      _exceptionCode = si.GetUInt32("_exceptionCode");
      _meiType = si.GetByte("_meiType");
    }

    /// <summary>
    /// Method to pick up Serialization info instance.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The streaming context.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("_errorCode", _errorCode);
      info.AddValue("_exceptionCode", _exceptionCode);
      info.AddValue("_meiType", _meiType);
    }

    /// <summary>
    /// Creates the message containing the error code and exception code.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <param name="exceptionCode">The exception code.</param>
    /// <param name="meiType">Type of the MEI.</param>
    /// <param name="msg">The base message.</param>
    /// <returns></returns>
    protected static string CreateErrorCodeMsg(ushort errorCode, uint exceptionCode, byte meiType, string msg)
    {
      // Builds "msg (error / exception)" and adds " / mei" only when meiType is not 0.
      string modbusErrorCodeMsg = AlleLix.ErrorCodeHelper.FormatErrorString(errorCode);
      string modbusExceptionCodeMsg = AlleLix.ErrorCodeHelper.FormatExceptionString(errorCode, exceptionCode);

      //Manage MEI type
      string mei = AlleLix.ErrorCodeHelper.ConvertToHexString(meiType);

      msg += " (" + modbusErrorCodeMsg + " / " + modbusExceptionCodeMsg;

      if (meiType != 0)
        msg += " / " + mei;

      msg += ")";
      return msg;
    }

    /// <summary>
    /// Walks the whole inner-exception chain. It takes the first RelatedError it finds and, while
    /// the exception code is still 0 or the default, fills it from a web or SOAP exception.
    /// </summary>
    private void ParseInnerException()
    {
      for (var ex = InnerException; ex != null; ex = ex.InnerException)
      {
        // Once RelatedError is set, deeper exceptions cannot replace it, so the outermost related
        // error wins.
        if (RelatedError == null && ex is AlvatecCommunicationException)
        {
          var e = ex as AlvatecCommunicationException;
          if (e.RelatedError != null)
            RelatedError = e.RelatedError;
        }

        // An exception code of 0 counts as unset, just like the 0xFFFFFFFF default.
        if (_exceptionCode == 0 || _exceptionCode == UInt32.MaxValue)
        {
          if (ex is System.Net.WebException)
          {
            _exceptionCode = ModbusHelper.GetExceptionCode(ex as System.Net.WebException);
            // A WebException ends the walk at once. A SoapException does not: it sets the code,
            // and because the code is then usually no longer 0 or default, later exceptions leave
            // it alone.
            return;
          }

          if (ex is System.Web.Services.Protocols.SoapException)
          {
            _exceptionCode = ModbusHelper.GetSoapFaultNumber(ex as System.Web.Services.Protocols.SoapException);
          }
        }
      }
    }
  }
}
