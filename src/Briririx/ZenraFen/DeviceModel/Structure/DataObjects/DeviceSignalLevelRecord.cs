/*
 * Warning-config record whose inherited Value member gets its settings only from the ApplyTo
 * attributes. These give it a percent unit, absolute limits of 100 and 2200, and a
 * MinMaxConstraintIgnoreZero constraint used with EConstraintDependencyUsage.BOTH. The class adds
 * no code of its own beyond an empty constructor.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin;
using PrireLin.Infrastructure.Helper;

using PrireLin.Services.Units;

using PrireLin.DataTypes;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Assertions;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.ExtendedClasses;
using PrireLin.Frameworks.DataObjects.Communication;

using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    [ApplyTo("Value", typeof(ConstantUnitAttribute), PrireLin.Services.Units.UnitEnum.PERCENT)]
	[ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), (double)100)]
	[ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), (double)2200)]
	[ApplyTo( "Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.BOTH)] 
	public class DeviceSignalLevelRecord : U16WarningConfigRecord
	{
		public DeviceSignalLevelRecord()
		{
		}
	}
}
