using System;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using BrinoLin.BasicDataTypes;
using System.Collections;

namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
	/// <summary>
	/// Summary description for ProgressInformationHandle.
	/// </summary>
	[Serializable]
	public class ProgressInformationHandle : CustomHashDataServiceParameterBase
	{
		/// <summary>
		/// The name of the corresponding function.
		/// </summary>
		public readonly LocalizedStringValue Name;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">The name of the progress information corresponding to the progress handle.</param>
		public ProgressInformationHandle(LocalizedStringValue name)
		{
			// Name is the only reference field, so it alone decides equality and hashing besides
			// any value-type fields.
			this.Name = name;
		}

		/// <summary>
		/// The default text of the progress information name.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
		    // Throws NullReferenceException when the handle was built with a null name.
		    return Name.DefaultText;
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
			// Name must be listed here because it is a reference type and would otherwise be left
			// out of comparison.
			customHashFields.Add( Name );
		}

		#endregion Methods for handling newly created CoDIAVariable instances
	}
}
