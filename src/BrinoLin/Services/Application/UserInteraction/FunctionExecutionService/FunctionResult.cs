using System;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// The result of a function execution.
	/// </summary>
	/// <remarks>
	/// The function result has no specific meaning on the middleware level.
	/// The result is information stored in this object is application specific.<br>
	/// It is preferable, if the underlying function result implements the <see cref="T:Hibernate.IUserType"/>
	/// for being stored in a Hibernate mapping.</br>
	/// </remarks>
	[Serializable]
	public abstract class FunctionResult : CustomHashDataServiceParameterBase
	{
		/// <summary>
		/// Protected so that only subclasses with their own application data can be created.
		/// </summary>
		protected FunctionResult()
		{
		}
	}
}
