/*
 * Declares no members of its own: the class attributes name the Value member by string and attach
 * its block-mode write rule, its persistence and its DS66_DiscreteStateEnum value list, so a
 * renamed Value member would leave them pointing at nothing.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin.Services;
using PrireLin.Services.ProtocolSpecific.FF;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Communication;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	/// <summary>
	/// Discrete output value, writable in target, manual and automatic block modes and persisted.
	/// </summary>
	[ApplyTo("Value", typeof(DAWritableInBlockModeAttribute), EBlockMode.TARGET | EBlockMode.Man | EBlockMode.Auto)]
    [ApplyTo("Value", typeof(DynamicEnumerationEnumAttribute), typeof(DS66_DiscreteStateEnum))]
	[ApplyTo("Value", typeof(PersistentAttribute))]
	public class FBDMI_OutParameter : DS_66_Enum_DataObjectRecord
	{
		/// <summary>
		/// Does no setup, so any state comes from the DS_66_Enum_DataObjectRecord base constructor
		/// and the class attributes.
		/// </summary>
		public FBDMI_OutParameter()
		{
		}
	}
}
