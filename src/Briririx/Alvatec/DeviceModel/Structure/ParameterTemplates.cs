using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Alvatec.DeviceModel.Structure
{
	/// <summary>
	/// Parameter template that carries the device tag. It defaults to "ALVATEC" and can be written by
	/// the user.
	/// </summary>
	public sealed class ParameterTemplates : DataObjectContainerBase
	{
		//------------------------------------------------------------------------
		[NoConstraints]
		[ConstantStringDefaultAttribute ("ALVATEC")]
		[DAWritableAttribute]
		[ConstantLabel ("Alvatec.Strings", "DeviceTag.Label", "61e8ac64-96fb-4eb4-9e5f-1f441375f801", "Device Tag", "Device Tag (Device Model Parameter)")]
		[ConstantHelp ("Alvatec.Strings", "DeviceTag.Help", "ee91bdcb-8df5-4715-8721-8aa60b416223", "Device Tag", "Device Tag (Device Model Parameter)")]
		public StringDataObject AlvatecTag;


		//------------------------------------------------------------------------
		private ParameterTemplates()
		{
		}

	}
}
