using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A dependency connecting a U16 CoDIA data object 
	/// with the minimum value allowed in some algorithm.
	/// </summary>
	internal class AdmMinCalcDependency : MinCalcDependency
	{
		/// <summary>
		/// Calculates only when every argument is source synchronized, so the minimum is never
		/// derived from values that are not yet synchronized.
		/// </summary>
		public override bool Calculatable()
		{
			foreach (IAttribute arg in Arguments)
			{
				if (arg.IsSourceSynchronized == false)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Recalculates on a change of value or of flags, so that synchronization flag changes also
		/// trigger it.
		/// </summary>
		protected override bool NeedsCalculate(object sender, IPublishingReasons reason, object argument)
		{
			return (reason.ValueChanged == true) || (reason.FlagsChanged == true);
		}
	}
}
