/*
 * Three serializable exceptions for the progress service, each deriving from an exception in the
 * ProgressInformationService namespace, so handlers for those base types also catch these. Each
 * class defines the usual four constructors: none, a message, a message with an inner exception,
 * and the protected serialization constructor. All four forward unchanged to the base.
 */
using System;


using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
	#region Exceptions

/// <summary>
/// Named for a progress that is already open; it is a CannotCreateProgressInformationException, so
/// handlers for that type catch it.
/// </summary>
[Serializable]
public class ProgressAlreadyOpenException :  BrinoLin.Services.Application.UserInteraction.ProgressInformationService.CannotCreateProgressInformationException
{
	public ProgressAlreadyOpenException()
		: base()
	{
	}
	public ProgressAlreadyOpenException( string msg )
		: base( msg )
	{
	}
	public ProgressAlreadyOpenException( string msg, Exception inner )
		: base( msg, inner )
	{
	}
	/// <summary>
	/// The serialization constructor lets a [Serializable] exception be rebuilt from
	/// SerializationInfo when it is deserialized.
	/// </summary>
	protected ProgressAlreadyOpenException( System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc )
		: base( si, sc )
	{
	}
}

/// <summary>
/// Shares its simple name with its base class; inside this namespace the bare name means this
/// subclass, so the base has to be written fully qualified.
/// </summary>
[Serializable]
public class InvalidProgressHandleException : BrinoLin.Services.Application.UserInteraction.ProgressInformationService.InvalidProgressHandleException
{
	public InvalidProgressHandleException()
		: base()
	{
	}
	public InvalidProgressHandleException( string msg )
		: base( msg )
	{
	}
	public InvalidProgressHandleException( string msg, Exception inner )
		: base( msg, inner )
	{
	}
	protected InvalidProgressHandleException( System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc )
		: base( si, sc )
	{
	}
}

/// <summary>
/// Same naming pattern as the handle exception above, so its base is also fully qualified.
/// </summary>
[Serializable]
public class InvalidProgressValueException : BrinoLin.Services.Application.UserInteraction.ProgressInformationService.InvalidProgressValueException
{
	public InvalidProgressValueException()
		: base()
	{
	}
	public InvalidProgressValueException( string msg )
		: base( msg )
	{
	}
	public InvalidProgressValueException( string msg, Exception inner )
		: base( msg, inner )
	{
	}
	protected InvalidProgressValueException( System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc )
		: base( si, sc )
	{
	}
}
#endregion
}
