namespace BrinoLin.Services.Infrastructure.Base.ModuleInformationService
{
	using BrinoLin.Infrastructure.Exceptions.ApplicationModule;
	using System;
	using System.Runtime.Serialization;

	///<summary>
	/// Base exception for module information service exceptions.
	///</summary>
	[Serializable]
	public abstract class ModuleInformationException : BaseServicesException
	{
		#region Constructors and Destructor

		/// <summary>
		/// Protected constructor.
		/// </summary>
		/// <param name="message">the message</param>
		protected ModuleInformationException(string message) : base(message)
		{
		}

		/// <summary>
		/// Protected construcotr with message and inner exception.
		/// </summary>
		/// <param name="message">the message</param>
		/// <param name="innerException">the inner exception</param>
		protected ModuleInformationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Protected construcotr for serialization.
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected ModuleInformationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
