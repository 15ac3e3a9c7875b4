/*
 * Transaction management exception for Profinet errors that keeps a numeric error code through
 * serialization and shows it in ToString.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
  [Serializable]
  public class ProfinetCommunicationException : TransactionManagementException
  {
    private const string _serializeErrorCodeName = "ProfinetCommunicationException_errorCode";

    public readonly uint ErrorCode;

    public ProfinetCommunicationException(ProfinetErrorResponse errorResponse) : base(errorResponse.Description)
    {
      // Only this constructor sets ErrorCode, taking ErrorCode1 while the description becomes the
      // message; the other public constructors leave it at 0.
      ErrorCode = errorResponse.ErrorCode1;
    }

    public ProfinetCommunicationException()
    {
    }

    public ProfinetCommunicationException(string msg) : base(msg)
    {
    }

    public ProfinetCommunicationException(string msg, Exception inner) : base(msg, inner)
    {
    }

    protected ProfinetCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Reads the same key GetObjectData writes, so renaming _serializeErrorCodeName breaks
      // reading data written under the old name.
      ErrorCode = info.GetUInt32(_serializeErrorCodeName);
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue(_serializeErrorCodeName, ErrorCode);
      base.GetObjectData(info, context);
    }

    public override string ToString()
    {
      return base.ToString() + ": Error Code: " + ErrorCode;
    }

  }
}
