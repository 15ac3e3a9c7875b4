using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInitializationService
{
	/// <summary>
	/// Serves as a base class for all exceptions thrown by ServiceManagement parts.
	/// </summary>
	[Serializable()]
	public abstract class ModuleInitializationException : BaseServicesException
	{
		#region Constructors

		/// <summary>
		/// Exceptions raised while a module is initialized, activated, deactivated or stopped
		/// derive from this.
		/// </summary>
		protected ModuleInitializationException(string message) : base (message)
		{
		}

		protected ModuleInitializationException(string message, Exception innerException) : base (message, innerException)
		{
		}

		#region Constructor for Serializer

		/// <summary>
		/// Every derived type needs its own protected serialization constructor that forwards here,
		/// or deserializing it fails.
		/// </summary>
		protected ModuleInitializationException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		#endregion Constructor for Serializer

		#endregion Constructors
	}

	#region CannotInitializeModuleException Definition

	/// <summary>
	/// is thrown if the specified module cannot be initialised.
	/// </summary>
	[Serializable]
	public class CannotInitializeModuleException : ModuleInitializationException
	{
		private const string ExceptionMessage = "The specified module cannot be initialized.";

		#region Constructors

		/// <summary>
		/// The parameterless constructor supplies a fixed English message.
		/// </summary>
		public CannotInitializeModuleException() : base (ExceptionMessage)
		{
			// Nothing to do.
		}

		/// <summary>
		/// Keeps the fixed message and attaches the cause as the inner exception.
		/// </summary>
		public CannotInitializeModuleException(Exception innerException) :
			base (ExceptionMessage, innerException)
		{
			// Nothing to do.
		}

		public CannotInitializeModuleException(string message) : base (message)
		{
			// Nothing to do here.
		}

		public CannotInitializeModuleException(string message,
											   Exception innerException) :
			base (message, innerException)
		{
			// Nothing to do.
		}

		#region Constructor for Serializer

		protected CannotInitializeModuleException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		#endregion Constructor for Serializer

		#endregion Constructors
	}

	#endregion CannotInitializeModuleException Definition

	#region CannotActivateModuleException Definition

	/// <summary>
	/// is thrown if the specified module cannot be activated.
	/// </summary>
	[Serializable]
	public class CannotActivateModuleException : ModuleInitializationException
	{
		private const string ExceptionMessage = "The specified module cannot be activated.";

		#region Constructors

		/// <summary>
		/// The fixed message applies when no text is given; the string overloads replace it
		/// entirely.
		/// </summary>
		public CannotActivateModuleException() : base (ExceptionMessage)
		{
			// Nothing to do.
		}

		public CannotActivateModuleException(Exception innerException) :
			base (ExceptionMessage, innerException)
		{
			// Nothing to do.
		}

		public CannotActivateModuleException(string message) : base (message)
		{
			// Nothing to do here.
		}

		public CannotActivateModuleException(string message,
											 Exception innerException) :
			base (message, innerException)
		{
			// Nothing to do.
		}

		#region Constructor for Serializer

		protected CannotActivateModuleException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		#endregion Constructor for Serializer

		#endregion Constructors
	}

	#endregion CannotActivateModuleException Definition

	#region CannotDeactivateModuleException Definition

	/// <summary>
	/// is thrown if the module instance cannot be deactivated.
	/// </summary>
	[Serializable]
	public class CannotDeactivateModuleException : ModuleInitializationException
	{
		private const string ExceptionMessage = "The specified module cannot be deactivated.";

		#region Constructors

		/// <summary>
		/// The default message is used unless a caller supplies its own text.
		/// </summary>
		public CannotDeactivateModuleException() : base (ExceptionMessage)
		{
			// Nothing to do.
		}

		public CannotDeactivateModuleException(Exception innerException) :
			base (ExceptionMessage, innerException)
		{
			// Nothing to do.
		}

		public CannotDeactivateModuleException(string message) : base (message)
		{
			// Nothing to do here.
		}

		public CannotDeactivateModuleException(string message,
											   Exception innerException) :
			base (message, innerException)
		{
			// Nothing to do.
		}

		#region Constructor for Serializer

		protected CannotDeactivateModuleException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		#endregion Constructor for Serializer

		#endregion Constructors
	}

	#endregion CannotDeactivateModuleException Definition

	#region CannotStopModuleException Definition

	/// <summary>
	/// is thrown if the specified module cannot be stopped.
	/// </summary>
	[Serializable]
	public class CannotStopModuleException : ModuleInitializationException
	{
		private const string ExceptionMessage = "The specified module cannot be stopped.";

		#region Constructors

		/// <summary>
		/// A fixed message is used without a cause; the overloads taking an exception add one.
		/// </summary>
		public CannotStopModuleException() : base (ExceptionMessage)
		{
			// Nothing to do.
		}

		public CannotStopModuleException(Exception innerException) :
			base (ExceptionMessage, innerException)
		{
			// Nothing to do.
		}

		public CannotStopModuleException(string message) : base (message)
		{
			// Nothing to do here.
		}

		public CannotStopModuleException(string message,
										 Exception innerException) :
			base (message, innerException)
		{
			// Nothing to do.
		}

		#region Constructor for Serializer

		protected CannotStopModuleException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		#endregion Constructor for Serializer

		#endregion Constructors
	}

	#endregion CannotStopModuleException Definition
}
