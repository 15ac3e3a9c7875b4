/*
 * Function parameters that carry the DataReference array for a device read; each reference is
 * contributed to the hash data as a separate field.
 */
namespace PrireLin.Services.Application.UserInteraction.FunctionExecutionService
{
	using System;
	using System.Collections;

	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
	using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Services.Application.DataAccess;

	[Serializable]
	public class ReadDeviceDataFunctionParameters : FunctionParameters
	{
		#region Data Members
		public readonly DataReference[] Parameters;
		#endregion

		#region Methods

		public ReadDeviceDataFunctionParameters (DataReference[] parameters)
		{
			// The caller's array is stored by reference, not copied, so later changes to its
			// elements show through Parameters.
			Parameters = parameters;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// References are added one by one, in array order.
			customHashFields.AddRange(Parameters);
		}
		#endregion
	}
}
