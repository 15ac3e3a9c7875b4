using System;
using System.Runtime.Serialization;


namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
  /// <summary>
  ///   Exception thrown if data objects cannot be serialized or deserialized.
  /// </summary>
  [Serializable]
  public class SerializationFailedException :
    DataPersistencyException
  {
    /// <summary>
    /// Message used by the constructors that take no message of their own.
    /// </summary>
    private const string ExceptionMessage = "Some data objects cannot be serialized or deserialized.";


    /// <summary>
    ///     Initializes a new instance of the SerializationFailedException class with the default error message.
    /// </summary>
    public SerializationFailedException() : base(ExceptionMessage)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the SerializationFailedException class with the default error message And an inner exception
    /// </summary>
    /// <param name="innerException">Inner exception.</param>
    public SerializationFailedException(Exception innerException)
      : base(ExceptionMessage, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the SerializationFailedException class with a specified error message.
    /// </summary>
    /// <param name="message">Exception message.</param>
    public SerializationFailedException(string message)
      : base(message)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the SerializationFailedException class with a specified error message And an inner exception
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    public SerializationFailedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the SerializationFailedException class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    protected SerializationFailedException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
