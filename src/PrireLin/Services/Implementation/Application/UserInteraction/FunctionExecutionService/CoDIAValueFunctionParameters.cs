using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// Method function calls with CoDIA value parameters
	/// </summary>
	[Serializable]
	public class CoDIAValueFunctionParameters : FunctionParameters
	{
		/// <summary>
		/// Initializes the function parameters
		/// </summary>
		public CoDIAValueFunctionParameters(FunctionParameters parameters, CoDIAValue[] parameter)
		{
			// Only Parameter is part of the hash data; two instances that differ only in
			// Parameters hash alike.
			Parameter = parameter;
			Parameters = parameters;
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Summarizes all elements of hash significant data that will be included into
		/// hash code by using equal-to algorithm
		/// </summary>
		/// <param name="customHashFields">List </param>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// The array is added as one hash field.
			customHashFields.Add(Parameter);
		}

		/// <summary>
		/// Function parameters
		/// </summary>
		public readonly CoDIAValue[] Parameter;

		/// <summary>
		/// Context parameters
		/// </summary>
		public readonly FunctionParameters Parameters;
	}
	//-----------------------------------------------------------------------------
}
