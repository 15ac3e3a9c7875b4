/*
 * Treats the first argument as a blocker and the rest as enablers of the destination's DA-writable
 * flag. Every argument must be a BooleanDataObject. Calculatable refuses if the first argument is
 * insecure, or if any applicable later one is.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class OsciRecordParameterWritableRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "At least one argument is required!");
			for (int i = 0; i < Arguments.Length; i++)
			{
				DbC.Require(this, Arguments[i] is BooleanDataObject, "All arguments have to be BooleanDataObjects!");
			}
		}

		public override bool Calculatable()
		{
			// The first argument is checked even when not applicable, unlike the others.
			if (Arguments[0].IsInsecure)
			{
				return false;
			}
			for (int i = 1; i < Arguments.Length; i++)
			{
				if (Arguments[i].IsApplicable && Arguments[i].IsInsecure)
				{
					return false;
				}
			}
			return true;
		}

		public override void Calculate(object sender)
		{
			bool writable = true;
			if (Arguments.Length > 1)
			{
				writable = false;
				for (int i = 1; i < Arguments.Length && !writable; i++)
				{
					writable |= (Arguments[i].IsApplicable && (Arguments[i] as BooleanDataObject).Value);
				}
			}
			// A true first argument always yields false. Otherwise one applicable true enabler
			// suffices. With a single argument the result is its inverse: [false] gives true, and
			// [false, applicable false] gives false.
			DataObject.IsDAWritable = ((Arguments[0] as BooleanDataObject).Value ? false : writable);
		}
	}
}
