/*
 * Names a function by a function name and, optionally, a module name. The name comes either from a
 * string or from a FunctionDescriptor's InternalName. The string constructors check their
 * arguments with DbC, and the two-argument form chains to the one-argument form first.
 * OnGetHashData adds both names, and ModuleName stays null unless the two-argument constructor was
 * used.
 */
using System;
using System.Collections;
using PrireLin.DataTypes;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// A reference to a function.
	/// </summary>
	/// <remarks>
	/// Used to reference a function in the csvDataStorage.
	/// </remarks>
	[Serializable]
	public class FunctionIdentifier : CustomHashDataServiceParameterBase
	{
		public readonly string  FunctionName;
		public readonly string	ModuleName;

		/// <summary>
		/// Leaves both names null and is hidden from editor completion.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public FunctionIdentifier() 
		{
		}
		public FunctionIdentifier(string functionName)
		{
			DbC.RequireParameterNotNull(this, functionName);
			DbC.Require(this, functionName != String.Empty, "Value cannot be empty.");

			FunctionName = functionName;
		}

        /// <summary>
        /// The name is taken from InternalName without the empty-string check that the string
        /// constructor makes.
        /// </summary>
        public FunctionIdentifier(FunctionDescriptor descriptor)
        {
            DbC.RequireParameterNotNull(this, descriptor);

            FunctionName = descriptor.InternalName;
        }

		public FunctionIdentifier(string functionName,string moduleName) : this(functionName)
		{
			DbC.RequireParameterNotNull(this, moduleName);
			DbC.Require(this, moduleName != String.Empty, "Value cannot be empty.");

			ModuleName = moduleName;
		}
        
        public static FunctionIdentifier CreatePrintFunctionIdentifier(FunctionDescriptor descriptor)
        {
            // The suffix is appended before the string constructor runs, so a descriptor named
            // "Setup" yields the function name "Setup-print" and no module name.
            return new FunctionIdentifier(descriptor.InternalName + FunctionDescriptor.PrintFunctionSuffix);
        }

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(FunctionName);
			// ModuleName is added even when it is null, so the entry count is always two.
			customHashFields.Add(ModuleName);
		}
	}
}
