/*
 * Ties a data object's writability by data access to boolean arguments: PerformDbCChecks checks at
 * connection that there is at least one argument, a DataObjectBase target and boolean arguments,
 * and Calculate then sets IsDAWritable.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Makes its data object writable by data access while all its boolean arguments are true.
	/// </summary>
	public class DAWritableIfTrueRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "DAWritableIfTrueRule needs at least one argument");
			DbC.Require(this, DataObject is DataObjectBase, "DAWritableIfTrueRule can only be applied to DataObjectBase");
			foreach (IDataObjectBase argument in Arguments)
			{
				DbC.Require(this, argument is BooleanDataObject, "DAWritableIfTrueRule needs boolean arguments");
			}
		}

		public override void Calculate(object sender)
		{
			// Starts true and ANDs in each argument, so one false argument makes the object
			// read-only; e.g. true, false gives false.
			bool writable = true;
			foreach (IDataObjectBase argument in Arguments)
			{
				writable &= ((BooleanDataObject)argument).Value == true;
			}
			((DataObjectBase)DataObject).IsDAWritable = writable;
		}
	}
}
