/*
 * Four serializable exception types derived from AlvatecCommunicationException, whose constructors
 * all forward to that base class. Three of them have a parameterless constructor that supplies a
 * fixed message, error code and exception code. AlvatecConnectDmaFailedException's parameterless
 * constructor leaves these to the base defaults. The other overloads let callers give their own
 * codes, a message, or an inner exception as the cause, and a protected constructor rebuilds the
 * exception from serialized data.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Exception is thrown if the communication engine is shutting down.
	/// </summary>
	[Serializable()]
	public class AlvatecShuttingDownException : AlvatecCommunicationException
	{
		/// <summary>
		/// Callers need no arguments; the fixed message and codes stay the same for every such
		/// throw.
		/// </summary>
		public AlvatecShuttingDownException()
			: base("ALVATEC is shutting down", 0x102, 0x20000007)
		{}
				
		/// <summary>
		/// The codes come first here, but this constructor passes them to the base after the
		/// message, in the base's order.
		/// </summary>
		public AlvatecShuttingDownException(ushort errorCode, uint exceptionCode, string msg)
			: base(msg, errorCode, exceptionCode)
		{}

		public AlvatecShuttingDownException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		public AlvatecShuttingDownException(string msg)
			: base(msg)
		{}

		/// <summary>
		/// Lets the [Serializable] type be rebuilt when deserialized; the serialized state goes
		/// unchanged to the base.
		/// </summary>
		protected AlvatecShuttingDownException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}

	/// <summary>
	/// This exception occurs if the given slaves are not locked by the correct master.
	/// </summary>
	[Serializable()]
	public class AlvatecDeviceNotLockedException : AlvatecCommunicationException
	{
		public AlvatecDeviceNotLockedException()
			: base("Device not locked", 0x100, 0x20000202)
		{}
				
		public AlvatecDeviceNotLockedException(ushort errorCode, uint exceptionCode, string msg)
			: base(msg, errorCode, exceptionCode)
		{}

		public AlvatecDeviceNotLockedException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		public AlvatecDeviceNotLockedException(string msg)
			: base(msg)
		{}

		protected AlvatecDeviceNotLockedException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}

	[Serializable()]
	public class AlvatecCommNotAllowedException : AlvatecCommunicationException
	{
		/// <summary>
		/// Keeps the same fixed codes as the parameterless constructor and records the
		/// CoDIAException as the cause.
		/// </summary>
		public AlvatecCommNotAllowedException(string msg, CoDIAException inner)
			: base(msg, inner, 0x104, 0x20000305) {}

		public AlvatecCommNotAllowedException()
			: base("Communication not allowed", 0x104, 0x20000305)
		{}

		/// <summary>
		/// Keeps the fixed error code of the parameterless constructor but lets the caller choose
		/// the exception code.
		/// </summary>
		public AlvatecCommNotAllowedException(uint exceptionCode, string msg)
			: base(msg, 0x104, exceptionCode)
		{}

		public AlvatecCommNotAllowedException(ushort errorCode, uint exceptionCode, string msg)
			: base(msg, errorCode, exceptionCode)
		{}

		public AlvatecCommNotAllowedException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		public AlvatecCommNotAllowedException(string msg)
			: base(msg)
		{}

		protected AlvatecCommNotAllowedException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}

	/// <summary>
	/// Exception is thrown if the connection to the diagnostic module is lost or could not be established.
	/// </summary>
	[Serializable()]
	public class AlvatecConnectDmaFailedException : AlvatecCommunicationException
	{
		/// <summary>
		/// Unlike its sibling types, this passes no message or codes, so the base class defaults
		/// apply.
		/// </summary>
		public AlvatecConnectDmaFailedException()
		{		
		}

		/// <summary>
		/// The message is always "ConnectDmaFailed"; only the codes and the cause come from the
		/// caller.
		/// </summary>
		public AlvatecConnectDmaFailedException(ushort errorCode, uint exceptionCode, Exception inner)
			: base("ConnectDmaFailed", inner, errorCode, exceptionCode)
		{		
		}
		
		public AlvatecConnectDmaFailedException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		public AlvatecConnectDmaFailedException(string msg)
			: base(msg)
		{
		}

		protected AlvatecConnectDmaFailedException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}
}
