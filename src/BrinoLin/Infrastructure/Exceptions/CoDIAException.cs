namespace BrinoLin.Infrastructure.Exceptions
{
	#region using Statements

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Base exception for all CoDIA exceptions.
	/// </summary>
	/// <implementation><para><b>INTERNAL</b></para>
	/// The Message String of the exception CoDIAException.Success
	/// is used to identify a success result. While this could be a problem when
	/// business logic uses exeption messages which are identical to most probably
	/// unlikely texts like "PrireLin-Success-e93602df-bb5b-49bd-8958-5ba228ae5e3b",
	/// we couldn't come up with a cleaner and more robust implementation variant.<br/>
	/// 
	/// Reasons for using messags instead of exception types:<br/>
	/// * Using Success.GetType() as a marker for success is not possible,
	///   because, we can not forbid to use this class as a base class for
	///   other exceptions.
	/// * It is not possible to prevent the user from creating a new, different instance
	///   of CoDIAException.Success. But by comparing it to Success this cannot be detected.
	///   (see example below)
	///
	/// In our opinion every other solution including this one would make it harder for
	/// the unexperienced user to handle exceptions correctly.<br/>
	///
	/// <code>
	/// CoDIAException ex = new CoDIAException(CoDIAException.Success.Message);
	/// if( ex == CoDIAException.Success )
	///   Console.WriteLine("This is success!");
	/// else
	///   Console.WriteLine("This will be fired, bacause references are only compared. There are not
	///     two exceptions containing the saved message.");
	/// </code>
	/// </implementation>
	[Serializable]
	public class CoDIAException : ApplicationException, ICloneable
	{
		#region Constructors and Destructor

		/// <summary>
		/// default constructor
		/// </summary>
		public CoDIAException()
		{
		}

		/// <summary>
		/// constructor with string variable
		/// </summary>
		/// <param name="message">message</param>
		public CoDIAException(string message) : base(message)
		{
		}

		/// <summary>
		/// constructor with message and inner exception
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">inner exception</param>
		public CoDIAException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// We need this constructor to implement exception serialization
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected CoDIAException(SerializationInfo info ,StreamingContext context) : base(info, context)
		{
		}

		#endregion

		#region Public Success marker

		/// <summary>
		/// Success is recognized by this text alone. A peer still using different text would have
		/// its success codes treated as errors.
		/// </summary>
		private const string SuccessText = "PrireLin-Success-e93602df-bb5b-49bd-8958-5ba228ae5e3b";

		/// <summary>
		/// This shared instance is what AsyncResult substitutes for a null result code.
		/// </summary>
		public static readonly CoDIAException Success = new CoDIAException(SuccessText);

		/// <summary>
		/// Shows if this exception means a success result.
		/// </summary>
		public bool IsSuccess()
		{
			// Use message comparison in order to be able to detect success after
			// sending this exception via services.
			return Message == SuccessText;
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Derived types need a public (string, Exception) constructor, or Activator throws
		/// MissingMethodException. Only the message and inner exception are carried over.
		/// </summary>
		public object Clone()
		{
			Type type = GetType();
			return Activator.CreateInstance(type, new object[] { Message, InnerException });
		}

		#endregion

		#region Overrides to System.Object

		/// <summary>
		/// The hash is built from the message, so distinct instances with the same message and
		/// inner exception hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hashcode = Message.GetHashCode();
			if (InnerException != null)
			{
				hashcode = hashcode ^ InnerException.GetHashCode();
			}
			return hashcode;
		}

		/// <summary>
		/// Types are not compared, so a CoDIAException and a derived exception with the same
		/// message are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool result = false;
			if (ReferenceEquals(this, obj))
			{
				result = true;
			}
			else
			{
				CoDIAException otherException = obj as CoDIAException;
				if (null != otherException)
				{
					if (Message == otherException.Message)
					{
						// Only a CoDIAException inner exception is compared recursively. With any
						// other inner exception, or none, the message alone decides.
						if ((InnerException != null) &&
						    (InnerException is CoDIAException))
						{
							result =
							    ((CoDIAException)InnerException)
							        .Equals(
							        otherException.
							            InnerException);
						}
						else
						{
							result = true;
						}
					}
				}
			}
			return result;
		}

		#endregion
	}
}
