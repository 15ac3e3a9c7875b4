using System;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// A function instance handle.
	/// </summary>
	/// <remarks>
	/// The function instance handle has no specific meaning on the middleware level.
	/// The enclosed instance is application specific.<br>
	/// It is preferable, if the underlying function instance handle implements the <see cref="T:Hibernate.IUserType"/>
	/// for being stored in an Hibernate mapping.</br>
	/// </remarks>
	[Serializable]
	public abstract class FunctionInstanceHandle : CustomHashDataServiceParameterBase
	{
		/// <summary>
		/// Protected so that only subclasses with their own application data can be created.
		/// </summary>
		protected FunctionInstanceHandle()
		{
		}
	}
}
