using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Makes its data object writable by data access while the resource block's selected features
	/// (FEATURES_SEL, the argument) hold the soft write lock: only then does the device take
	/// WRITE_LOCK from the host (with the hard write lock it follows the device's switch).
	/// </summary>
	public class DAWritableIfFeatureWriteLockEnabled : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "DAWritableIfFeatureWriteLockEnabled needs FEATURES_SEL as its argument");
			DbC.Require(this, Arguments[0] is U32DataObject, "FEATURES_SEL must be a bit enumeration");
			DbC.Require(this, DataObject is DataObjectBase, "DAWritableIfFeatureWriteLockEnabled can only be applied to DataObjectBase");
		}

		public override void Calculate(object sender)
		{
			uint features = ((U32DataObject)Arguments[0]).Value;
			((DataObjectBase)DataObject).IsDAWritable = (features & (uint)EResourceFeatures.SoftWriteLock) != 0;
		}
	}
}
