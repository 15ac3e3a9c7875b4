/*
 * Function parameters holding a list of strings, each contributed to the hash data as a separate
 * field.
 */
namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	using System;
	using System.Collections;

	[Serializable]
	public class FunctionOpenParameters : FunctionParameters
	{
		#region Data Members
		public readonly string[] FunctionParams;
		#endregion

		#region Methods

		public FunctionOpenParameters (params string[] functionParams)
		{
			FunctionParams = functionParams;
			// An explicit null array becomes an empty array, so OnGetHashData never passes null to
			// AddRange; calling with no arguments already yields an empty array.
			if (FunctionParams == null)
			{
				FunctionParams = new string[0];
			}
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Each string becomes its own hash field, in the order given.
			customHashFields.AddRange(FunctionParams);
		}
		#endregion
	}
}
