/*
 * Decides the destination's DA-writability: it becomes writable when any applicable argument has
 * the value true. PerformDbCChecks insists on one or more arguments, each a BooleanDataObject as
 * Calculate's cast expects. Calculatable defers while an applicable argument is insecure.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class OsciParameterWritableRule : ArgumentListeningDependencyBase
	{
		public override bool Calculatable()
		{
			foreach (IAttribute argument in Arguments)
			{
				if (argument.IsApplicable && argument.IsInsecure)
				{
					return false;
				}
			}
			return true;
		}

		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "At least one argument is required!");
			for (int i = 0; i < Arguments.Length; i++)
			{
				DbC.Require(this, Arguments[i] is BooleanDataObject, "All arguments have to be BooleanDataObjects!");
			}
		}

		public override void Calculate(object sender)
		{
			bool anyApplicableTrue = false;
			// The loop condition exits once a match is found. With no applicable true argument the
			// flag ends false.
			for (int i = 0; i < Arguments.Length && !anyApplicableTrue; i++)
			{
				anyApplicableTrue |= (Arguments[i].IsApplicable && (Arguments[i] as BooleanDataObject).Value);
			}
			DataObject.IsDAWritable = anyApplicableTrue;
		}
	}
}
