using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	/// <summary>
	/// Sets a CommandDataObject's IsDAWriteable attribute true if a diagnosis analysis array contains a diagnosis analysis result being older than a given timespan
	/// </summary>
	public class DAWritableIfOutdatedMessagesAvailableRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Checks argument's and destinations data object type
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "DAWritableIfOutdatedMessagesAvailableRule requires one argument");
			DbC.Require(this, Arguments[0] is DiagnosisAnalysisResultArrayDataObject, "Source data objects shall be of type DiagnosisAnalysisResultArrayDataObject");
			DbC.Require(this, DataObject is CommandDataObject, "Destination data object shall be of type CommandDataObject");
			DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
		}

		/// <summary>
		/// Always calculatable, so the rule also runs while the source is not synchronized and
		/// passes that state on.
		/// </summary>
		public override bool Calculatable()
		{
			return true;
		}

		/// <summary>
		/// Convenience method. In our case this is a unary expression.
		/// This method is called, when the argumnet value has changed.
		/// </summary>
		/// <param name="sender"></param>
		public override void Calculate(object sender)
		{
			DiagnosisAnalysisResultArrayDataObject diagnosisAnalysisResults = Arguments[0] as DiagnosisAnalysisResultArrayDataObject;
			
			// The synchronization state is copied before writability is decided, so consumers can
			// tell that the flag may be stale.
			DataObject.IsSourceSynchronized = diagnosisAnalysisResults.IsSourceSynchronized;
			
			// The loop stops at the first outdated result. An empty array leaves the command
			// read-only.
			foreach (DiagnosisAnalysisResult d in diagnosisAnalysisResults.Value)
			{
				if (d.IsOutdated)
				{
					DataObject.IsDAWritable = true;
					return;
				}
			}
			
			DataObject.IsDAWritable = false;
		}
	}
}
