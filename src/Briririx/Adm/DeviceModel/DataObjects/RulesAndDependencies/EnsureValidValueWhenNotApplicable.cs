using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Keeps a value valid while it is not applicable: when its data object becomes not
	/// applicable with a value outside its limits (e.g. a field barrier count above the maximum
	/// another rule lowered), the value goes back to its default.
	/// </summary>
	public class EnsureValidValueWhenNotApplicable : ArgumentListeningDependencyBase
	{
		protected override bool CalculateWhenDataObjectFires
		{
			get { return true; }
		}

		public override void Calculate(object sender)
		{
			DataObjectBase target = (DataObjectBase)DataObject;
			if (target.IsNotApplicable && MinMaxConstraint.IsInRange(target) == false)
				target.ResetToDefault();
		}
	}
}
