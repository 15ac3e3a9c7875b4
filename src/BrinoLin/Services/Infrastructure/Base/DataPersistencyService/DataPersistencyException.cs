using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;


namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
  /// <summary>
  ///   Base class for data persistency exceptions
  /// </summary>
  [Serializable]
  public abstract class DataPersistencyException :
    BaseServicesException
  {
    /// <summary>
    ///     Initializes a new instance of the DataPersistencyException class with a specified error message.
    /// </summary>
    /// <param name="message">Exception message.</param>
    protected DataPersistencyException(string message)
      : base(message)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the DataPersistencyException class with a specified error message And an inner exception
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    protected DataPersistencyException(string message, Exception innerException)
      : base(message, innerException)
    {
    }


    /// <summary>
    ///     Initializes a new instance of the DataPersistencyException class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    protected DataPersistencyException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
