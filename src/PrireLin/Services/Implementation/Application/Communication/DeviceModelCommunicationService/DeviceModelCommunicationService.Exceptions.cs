/*
 * Defines five serializable device-model communication errors: a parameter that cannot be written,
 * a parameter that cannot be read, a parameter that is not found, a connection that is not open,
 * and a request with no parameters. Each type has a parameterless constructor with a fixed default
 * message, plus message and message-with-inner-exception constructors that pass the caller's text
 * straight to DeviceModelCommunicationException. A protected serialization constructor lets each
 * type be restored.
 */
namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
	using System;
	using System.Runtime.Serialization;

	using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

	[Serializable]
	public class ParameterNotWritableException : DeviceModelCommunicationException
	{
		/// <summary>
		/// The default text is used only by the parameterless constructor; there is no overload
		/// that takes only an inner exception.
		/// </summary>
		public ParameterNotWritableException(): base("DeviceParameter not writeable"){}
		public ParameterNotWritableException(string msg): base(msg){}
		public ParameterNotWritableException(string msg, Exception inner): base(msg, inner){}
		protected ParameterNotWritableException(SerializationInfo si, StreamingContext sc): base(si, sc){}
	}

	[Serializable]
	public class ParameterNotReadableException : DeviceModelCommunicationException
	{
		/// <summary>
		/// Same constructor set as above, with its own default text.
		/// </summary>
		public ParameterNotReadableException(): base("DeviceParameter not readable"){}
		public ParameterNotReadableException(string msg): base(msg){}
		public ParameterNotReadableException(string msg, Exception inner): base(msg, inner){}
		protected ParameterNotReadableException(SerializationInfo si, StreamingContext sc): base(si, sc){}
	}

	[Serializable]
	public class ParameterNotFoundException : DeviceModelCommunicationException
	{
		/// <summary>
		/// Same constructor set as above, with its own default text.
		/// </summary>
		public ParameterNotFoundException(): base("DeviceParameter not found"){}
		public ParameterNotFoundException(string msg): base(msg){}
		public ParameterNotFoundException(string msg, Exception inner): base(msg, inner){}
		protected ParameterNotFoundException(SerializationInfo si, StreamingContext sc): base(si, sc){}
	}

	[Serializable]
	public class ConnectionNotOpenException : DeviceModelCommunicationException
	{
		/// <summary>
		/// Same constructor set as above, with its own default text.
		/// </summary>
		public ConnectionNotOpenException(): base("Connection is not open"){}
		public ConnectionNotOpenException(string msg): base(msg){}
		public ConnectionNotOpenException(string msg, Exception inner): base(msg, inner){}
		protected ConnectionNotOpenException(SerializationInfo si, StreamingContext sc): base(si, sc){}
	}

	[Serializable]
	public class NoParametersGivenException : DeviceModelCommunicationException
	{
		/// <summary>
		/// Same constructor set as above; this type refers to a request as a whole rather than a
		/// single parameter.
		/// </summary>
		public NoParametersGivenException(): base("No parameters given"){}
		public NoParametersGivenException(string msg): base(msg){}
		public NoParametersGivenException(string msg, Exception inner): base(msg, inner){}
		protected NoParametersGivenException(SerializationInfo si, StreamingContext sc): base(si, sc){}
	}
}
