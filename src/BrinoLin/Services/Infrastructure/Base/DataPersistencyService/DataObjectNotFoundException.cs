using System;
using System.Runtime.Serialization;


namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
  /// <summary>
  ///   Exception thrown if a dataset data object is not found in the given persistent data stream.
  /// </summary>
  [Serializable]
  public class DataObjectNotFoundException :
    DataPersistencyException
  {
    /// <summary>
    /// Message used by the constructors that take no message of their own; it means the dataset
    /// holds an object the stream lacks.
    /// </summary>
    private const string ExceptionMessage = "The dataset data object is not found in persistent data stream.";


    /// <summary>
    ///     Initializes a new instance of the DataObjectNotFoundException class with the default error message.
    /// </summary>
    public DataObjectNotFoundException() : base(ExceptionMessage)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the DataObjectNotFoundException class with the default error message And an inner exception
    /// </summary>
    /// <param name="innerException">Inner exception.</param>
    public DataObjectNotFoundException(Exception innerException)
      : base(ExceptionMessage, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the DataObjectNotFoundException class with a specified error message.
    /// </summary>
    /// <param name="message">Exception message.</param>
    public DataObjectNotFoundException(string message)
      : base(message)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the DataObjectNotFoundException class with a specified error message And an inner exception
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    public DataObjectNotFoundException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the DataObjectNotFoundException class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    protected DataObjectNotFoundException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
