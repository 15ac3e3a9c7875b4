using System;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// Abstract base class for all function parameters
	/// </summary>
	[Serializable]
	public abstract class FunctionParameters : CustomHashDataServiceParameterBase
	{
		/// <summary>
		/// Constructor for serialization
		/// </summary>
		protected FunctionParameters()
		{
		}
	}
	//-----------------------------------------------------------------------------
}
