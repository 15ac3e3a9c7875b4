using System;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
	// *******************************************
	// *** Start of CoRoutine framework section ***
	// *******************************************

	/// <summary>
	/// Unambiguously identifies specific function instance by its module and function name
	/// </summary>
	[Serializable]
	public class CoDIAFunctionInstanceHandle : FunctionInstanceHandle
	{

		public readonly string ModuleName;

		public  CoDIAFunctionInstanceHandle (string moduleName)
		{
			ModuleName = moduleName;		
		}


        #region Hashing support
		/// <summary>
		/// ModuleName is the only field added to the hash data, so two handles with the same module
		/// name hash alike.
		/// </summary>
		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			customHashFields.Add(ModuleName);
		}
        #endregion Hashing support

		public override string ToString()
		{
			return "CoDIAFunctionInstanceHandle(" + "ModuleName: " + ModuleName + (")");
		}
		
	}	// class
}	// namespace
