using System;
using System.Windows.Forms;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using System.Collections;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	/// <summary>
	/// Summary description for GUIFunctionInitializationData.
	/// </summary>
	[Serializable]
	public class GUIFunctionInitializationData : ControlPortInitializationData
	{
        /// <summary></summary>
        public readonly FunctionInstanceHandle FunctionInstanceHandle;
		/// <summary></summary>
		public readonly FunctionIdentifier FunctionIdentifier;
        /// <summary></summary>
        public readonly FunctionParameters FunctionParameters;

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="functionHandle"></param>
		/// <param name="functionIdentifier"></param>
		/// <param name="parameters"></param>
		/// <param name="control"></param>
		/// <param name="providerModuleName"></param>
		/// <param name="remotingChanelUri"></param>
		public GUIFunctionInitializationData(
            FunctionInstanceHandle functionHandle,
			FunctionIdentifier functionIdentifier,
            FunctionParameters parameters,
			Control control,
			string providerModuleName,
			string remotingChanelUri
			) : base( control, providerModuleName, remotingChanelUri )
		{
			// The handle and identifier are required, while the parameters may be null.
			DbC.RequireParameterNotNull(this, functionHandle);
			DbC.RequireParameterNotNull(this, functionIdentifier);
			DbC.Require(this, functionIdentifier.FunctionName != null, "The GUI function name is not set correctly.");

            this.FunctionInstanceHandle = functionHandle;
			this.FunctionIdentifier = functionIdentifier;
			this.FunctionParameters = parameters;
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
			customHashFields.Add(this.FunctionInstanceHandle);
			customHashFields.Add( this.FunctionIdentifier );
			customHashFields.Add( this.FunctionParameters );
			// The base class fields are added after this class's own fields, so the order of hash
			// fields is the same for every instance.
			base.OnGetHashData (customHashFields);
		}

		#endregion Methods for handling newly created CoDIAVariable instances
	}
}
