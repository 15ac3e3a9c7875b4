using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Makes its data object writable by data access only while every (boolean) argument is true and
	/// itself writable by data access, e.g. a warning limit while its enable flag is set and may be changed.
	/// </summary>
	public class DAWritableIfTrueAndDAWritableRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "DAWritableIfTrueAndDAWritableRule needs at least one argument");
			foreach (IDataObjectBase argument in Arguments)
			{
				DbC.Require(this, argument is BooleanDataObject, "DAWritableIfTrueAndDAWritableRule needs boolean arguments");
			}
		}

		public override void Calculate(object sender)
		{
			bool writable = true;
			foreach (IDataObjectBase argument in Arguments)
			{
				writable &= ((BooleanDataObject)argument).Value && argument.IsDAWritable;
			}
			DataObject.IsDAWritable = writable;
		}
	}
}
