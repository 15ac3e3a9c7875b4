using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.Exceptions.ApplicationModule
{
	#region Base Exception for DataObject errors

	/// <summary>
	/// Base DataObjectException
	/// </summary>
	[Serializable]
	public abstract class DataObjectException : ApplicationModuleException
	{
		#region Constructors

		/// <summary>
		/// Abstract base for data object errors; the serialization constructor lets derived types
		/// cross remoting and AppDomain boundaries.
		/// </summary>
		protected DataObjectException()
		{
			// Nothing to do.
		}

		protected DataObjectException(string message)
			: base(message)
		{
			// Nothing to do.
		}

		protected DataObjectException(string message, Exception innerException)
			: base(message, innerException)
		{
			// Nothing to do.
		}

		protected DataObjectException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Nothing to do.
		}

		#endregion Constructors
	}

	#endregion Base Exception for DataObject errors

	#region TypeException

	/// <summary>
	/// Class that corresponds to CoDIA.DataObject.TypeException
	/// </summary>
	[Serializable]
	public class TypeException : DataObjectException
	{
		#region Constructors

		public TypeException()
		{
			// Nothing to do.
		}

		public TypeException(string message)
			: base(message)
		{
			// Nothing to do.
		}

		public TypeException(string message, Exception innerException)
			: base(message, innerException)
		{
			// Nothing to do.
		}

		/// <summary>
		/// Required so the exception can be deserialized after being passed across a remoting or
		/// AppDomain boundary.
		/// </summary>
		protected TypeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Nothing to do.
		}

		#endregion Constructors
	}

	#endregion TypeException
}
