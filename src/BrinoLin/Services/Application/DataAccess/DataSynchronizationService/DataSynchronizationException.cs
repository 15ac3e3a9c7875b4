using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions.ApplicationModule;


namespace BrinoLin.Services.Application.DataAccess.DataSynchronizationService
{
	/// <summary>
	/// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// 
	/// @designAspects {group} DataSynchronizationService Fehler
	/// </summary>
	[Serializable]
	public abstract class DataSynchronizationException
		: BaseServicesException
	{
		/// <summary>
		/// Abstract base for all dataset synchronization failures; the callers catch the concrete
		/// subtypes.
		/// </summary>
		protected DataSynchronizationException(string message)
            : base(message)
        {
        }

        protected DataSynchronizationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor lets these exceptions cross process boundaries, which
        /// [Serializable] requires.
        /// </summary>
        protected DataSynchronizationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
	}

    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// 
    /// @designAspects {group} DataSynchronizationService Fehler
    /// </summary>
    [Serializable]
    public class CannotLockDatasetException
        : DataSynchronizationException
    {
        #region Constants

        /// <summary>
        /// Default text; it is used only by the constructors that take no message.
        /// </summary>
        private const string ExceptionMessage = "Cannot to lock the dataset.";

        #endregion

        #region Constructors

        public CannotLockDatasetException()
            : base(ExceptionMessage)
        {
        }

        /// <summary>
        /// Keeps the default text but attaches the cause.
        /// </summary>
        public CannotLockDatasetException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public CannotLockDatasetException(string message)
            : base(message)
        {
        }

        public CannotLockDatasetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


        /// <summary>
        /// Needed for deserialization; it has no fields of its own to restore.
        /// </summary>
        protected CannotLockDatasetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors
    }

    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// 
    /// @designAspects {group} DataSynchronizationService Fehler
    /// </summary>
    [Serializable]
    public class CannotUnlockDatasetException
        : DataSynchronizationException
    {
        #region Constants

        /// <summary>
        /// Default text for the unlock failure; it is used only by the message-less constructors.
        /// </summary>
        private const string ExceptionMessage = "Cannot to unlock the dataset.";

        #endregion

        #region Constructors

        public CannotUnlockDatasetException()
            : base(ExceptionMessage)
        {
        }

        public CannotUnlockDatasetException(Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }

        public CannotUnlockDatasetException(string message)
            : base(message)
        {
        }

        public CannotUnlockDatasetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that matches the one of the lock exception.
        /// </summary>
        protected CannotUnlockDatasetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors
    }
}
