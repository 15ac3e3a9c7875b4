/*
 * Copies the constraint state of a single topology argument onto the owning object. The owning
 * object is writable exactly while that topology satisfies its constraints.
 */
using System.ComponentModel;

using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Shared.DataObjects;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
	public class SetTopologyDAWritableRule : ArgumentListeningDependencyBase
	{

		#region overrides
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "This constraint needs two arguments");
			DbC.Require(this, Arguments[0] is AlvatecTopologyObject, "Argument[0] should be from type AlvatecTopologyObject");
		}

		/// <summary>
		/// Returns a constant true instead of the base class's answer.
		/// </summary>
		public override bool Calculatable()
		{
			return true;
		}

		public override void Calculate(object sender)
		{
			// Recomputed on each call, so writability drops again as soon as the topology's
			// constraints stop being satisfied.
			DataObject.IsDAWritable = Arguments[0].AreConstraintsSatisfied;
		}
		#endregion

	}
}
