using System;
using System.Runtime.Serialization;


namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
  /// <summary>
  ///   Exception thrown if an unknown data stream format is found.
  /// </summary>
  [Serializable]
  public class UnknownDataStreamFormatException :
    DataPersistencyException
  {
    /// <summary>
    /// Message used by the constructors that take no message of their own.
    /// </summary>
    private const string ExceptionMessage = "Unknown data stream format found.";


    /// <summary>
    ///     Initializes a new instance of the UnknownDataStreamFormatException class with the default error message.
    /// </summary>
    public UnknownDataStreamFormatException() : base(ExceptionMessage)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataStreamFormatException class with the default error message And an inner exception
    /// </summary>
    /// <param name="innerException">Inner exception.</param>
    public UnknownDataStreamFormatException(Exception innerException)
      : base(ExceptionMessage, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the UnknownDataStreamFormatException class with a specified error message.
    /// </summary>
    /// <param name="message">Exception message.</param>
    public UnknownDataStreamFormatException(string message)
      : base(message)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataStreamFormatException class with a specified error message And an inner exception
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    public UnknownDataStreamFormatException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataStreamFormatException class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    protected UnknownDataStreamFormatException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
