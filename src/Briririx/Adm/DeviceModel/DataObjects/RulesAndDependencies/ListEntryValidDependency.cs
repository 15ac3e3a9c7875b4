/*
 * Forwards a Boolean source value to a Boolean target like the base forwarder. It also
 * recalculates on flag changes as well as value changes, and writes false whenever the base
 * forwarder cannot calculate.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	using System;
	using CoDIA;
	using BrinoLin.BasicDataTypes;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

	/// <summary>
	/// Leitet den Boolean-Wert weiter, auch bei geaenderten Flags.
	/// </summary>
	public class ListEntryValidDependency : VariantValueForwarder
	{
		public override void PerformDbCChecks()
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject is BooleanDataObject, "need a BooleanDataObject as target");
		}
		public override bool Calculatable()
		{
			// Always returning true lets Calculate run even when the base cannot forward, so the
			// fallback false can still be written.
			return true;
		}

		public override void Calculate(object sender)
		{
			if (!base.Calculatable())
			{
				this.DataObject.VariantValue = new BooleanValue(false);
			}
			else
			{
				base.Calculate(sender);
			}
		}

		protected override bool NeedsCalculate(object sender, IPublishingReasons reason, object argument)
		{
			if (reason.ValueChanged || reason.FlagsChanged)
			{
				return true;
			}		
			return false;
		}
	}
}
