using System;
using PrireLin.Services.Application.DataAccess.PrintService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using System.Collections;

namespace PrireLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// This is the function result for the Print function.
	/// </summary>
    [Serializable]
    public class PrintFunctionResult : BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionResult
    {
        /// <summary>
		/// The result of the function execution.
		/// </summary>
        public readonly PrintTreenode Result;

        /// <summary>
        /// A null tree is accepted and stored as the result.
        /// </summary>
        public PrintFunctionResult(PrintTreenode data)
        {
            this.Result = data;
        }

		#region		Methods for handling newly created CoDIAVariable instances

		/// <summary>
		/// Method to add object data to the array-list whose fields 
		/// will be used in the comparison process.
		/// 
		/// NOTE: this method must be overridden by inheriting classes
		/// to include anything relevant. 
		/// 
		/// NOTE: all value types (integer, floating pt etc.) are automatically 
		/// compared as are those objects containing only such. However, all
		/// other object-types must be added using this method.
		/// </summary>
		/// <param name="customHashFields"></param>
		protected override void OnGetHashData(ArrayList customHashFields) 
		{
			// The print tree is a reference type, so it has to be listed here to be part of
			// comparison.
			customHashFields.Add( Result );
		}

		#endregion Methods for handling newly created CoDIAVariable instances
    }
}
