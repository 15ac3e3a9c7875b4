namespace BrinoLin.Infrastructure.Exceptions
{
	#region using Statements

	using System;
	using System.Runtime.Serialization;

	#endregion

	///<summary>
	/// Base exception for <code>CoDIA.DllWrapper.ApplicationModule</code> exceptions.
	///</summary>
	[Serializable]
	public class ApplicationModuleException : CoDIAException
	{
		#region Constructors and Destructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public ApplicationModuleException()
		{
		}

		/// <summary>
		/// constructor with string variable
		/// </summary>
		/// <param name="message">message</param>
		public ApplicationModuleException(string message) : base(message)
		{
		}

		/// <summary>
		/// constructor with message and inner exception
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">inner exception</param>
		public ApplicationModuleException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// We need this constructor to implement exception serialization
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected ApplicationModuleException(SerializationInfo info ,StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
