/*
 * Sets the destination's DA-writable flag only when at least one argument is applicable and holds
 * true. Calculatable holds the rule back while any applicable argument is insecure, and
 * PerformDbCChecks demands at least one BooleanDataObject argument.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class DAWritableIfOneParameterApplicableAndTrueRule : ArgumentListeningDependencyBase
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
			// The loop ends at the first hit. For example, (inapplicable, true), (applicable,
			// false), (applicable, true) gives true, and all-inapplicable arguments give false.
			for (int i = 0; i < Arguments.Length && !anyApplicableTrue; i++)
			{
				anyApplicableTrue |= (Arguments[i].IsApplicable && (Arguments[i] as BooleanDataObject).Value);
			}
			DataObject.IsDAWritable = anyApplicableTrue;
		}
	}
}
