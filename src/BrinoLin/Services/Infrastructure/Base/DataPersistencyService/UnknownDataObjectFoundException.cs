using System;
using System.Runtime.Serialization;


namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
  /// <summary>
  ///   Exception thrown if a data object from a provided persistent data stream is not found in the dataset.
  /// </summary>
  [Serializable]
  public class UnknownDataObjectFoundException :
    DataPersistencyException
  {
    /// <summary>
    /// Message used by the constructors that take no message of their own; it means the stream
    /// holds an object the dataset lacks.
    /// </summary>
    private const string ExceptionMessage = "The data object from persistent data stream is not found in dataset.";


    /// <summary>
    ///     Initializes a new instance of the UnknownDataObjectFoundException class with the default error message.
    /// </summary>
    public UnknownDataObjectFoundException() : base(ExceptionMessage)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataObjectFoundException class with the default error message And an inner exception
    /// </summary>
    /// <param name="innerException">Inner exception.</param>
    public UnknownDataObjectFoundException(Exception innerException)
      : base(ExceptionMessage, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the UnknownDataObjectFoundException class with a specified error message.
    /// </summary>
    /// <param name="message">Exception message.</param>
    public UnknownDataObjectFoundException(string message)
      : base(message)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataObjectFoundException class with a specified error message And an inner exception
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    public UnknownDataObjectFoundException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the UnknownDataObjectFoundException class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    protected UnknownDataObjectFoundException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
