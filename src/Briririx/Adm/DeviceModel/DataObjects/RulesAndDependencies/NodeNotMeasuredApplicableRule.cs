/*
 * Derives the destination's applicability from the applicability of its two arguments. The
 * destination is applicable only when argument 0 is applicable and argument 1, a U16 data object,
 * is not. For example, both arguments applicable gives not applicable, and argument 0 not
 * applicable gives not applicable whatever argument 1 is. No calculation runs while argument 0 is
 * insecure.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class NodeNotMeasuredApplicableRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Performs the design by contract checks.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Assert(this, this.Arguments.Length == 2, "One arguments needed: IsListEntryValid and U16DataObject");
			DbC.Assert(this, this.Arguments[1] is U16DataObject, "Argument[1] must be a U16DataObject");
		}

		public override bool Calculatable()
		{
            return !this.Arguments[0].IsInsecure;
		}

		public override void Calculate(object sender)
		{
			if (((IDataObjectStateWritable)this.Arguments[0]).IsNotApplicable)
			{
				((IDataObjectStateWritable)this.DataObject).IsNotApplicable = true;
				return;
			}
				
			if (!((IDataObjectStateWritable)this.Arguments[1]).IsNotApplicable)
			{
				((IDataObjectStateWritable)this.DataObject).IsNotApplicable = true;
				return;
			}

			((IDataObjectStateWritable)this.DataObject).IsNotApplicable = false;

		}
	}
}
