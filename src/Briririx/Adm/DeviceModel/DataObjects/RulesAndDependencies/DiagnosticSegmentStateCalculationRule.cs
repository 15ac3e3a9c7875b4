using System;
using BrinoLin.Infrastructure;
using PrireLin.Frameworks;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Calculates the diagnostic information of a networkmodel item (XYZ) accessible to a segment. Information
	/// about whether a segment is "active" (i.e. represented by UIMode.Segment) is taken into account.
	/// 
	/// Parameters:
	/// first parameter - U8 variable of the current UIMode.Segment
	/// second parameter - Enabled variable of the current UIMode
	/// third parameter - Enabled variable of item currently being updated
	/// fourth parameter - AlarmActive variable of item currently being updated
	/// fifth parameter - WarningActive variable of item currently being updated
	/// sixth parameter - FailureActive variable of item currently being updated
	/// </summary>
	public class DiagnosticSegmentStateCalculationRule : ArgumentListeningDependencyBase
	{
		private uint currentSegment;

		public override void AddArguments()
		{
			base.AddArguments();
            currentSegment = ((GenericNumericTypeBase<UInt32>) ((U32Value) DataObject.Context["Segment"])).Value;
		}
		public override void PerformDbCChecks()
		{
			// destination data object must be a writable enumeration
			DbC.Require(this, DataObject is NonExtendableEnumerationDataObject, "Destination data objects shall be from type NonExtendableEnumerationDataObject");
			DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");

			DbC.Require(this, (Arguments.Length >= 5) && (Arguments.Length <= 6), "SegmentDiagnosticStateRule requires five or six parameters");

			//first parameter is a uintdataobject              
			DbC.Require(this, Arguments[0] is U8DataObject,	"First argument has to be U8Value");

			// others booleans
			for (int i = 1; i < Arguments.Length; i++)
			{  
				DbC.Require(this, Arguments[i] is BooleanDataObject, "All arguments except the first have to be BooleanDataObjects");  
			}  

		}

		/// <summary>
		/// Needs to be overriden in order to calculate things in a dependency.
		/// </summary>
		/// <param name="sender">the data container of the event, which triggered the calculation</param>
		public override void Calculate(object sender)
		{  
			// Arguments 3 and 4 are read as alarm and warning here, the reverse of the order in
			// the summary above.
			byte uiModeSegment = ((U8Value) Arguments[0].VariantValue).Value;
			bool uiModeEnabled = ((BooleanValue) Arguments[1].VariantValue).Value;
			bool itemEnabled = ((BooleanValue)Arguments[2].VariantValue).Value;
			bool itemWarningActive = ((BooleanValue)Arguments[4].VariantValue).Value;
			bool itemAlarmActive = ((BooleanValue)Arguments[3].VariantValue).Value;
			// The sixth argument is inverted, so false there means a failure; with five arguments
			// there is never a failure.
			bool itemFailureActive =
				(Arguments.Length > 5 ? !((BooleanValue)Arguments[5].VariantValue).Value : false);

			((IDataObjectBase)DataObject).DeviceValue = new I32Value((int)Calculate(
				currentSegment,
				uiModeSegment,
				uiModeEnabled,
				itemEnabled,
				itemAlarmActive,
				itemWarningActive,
				itemFailureActive));
		}

		public static ExtendedNamurStatus CalculateConfiguredNodeStatus(
			uint currentSegment,
			byte uiModeSegment,
			bool uiModeEnabled,
			NodeStatus nodeStatus)
		{
			// Failure is taken as the node not being active.
			return Calculate(
				currentSegment,
				uiModeSegment,
				uiModeEnabled,
				nodeStatus.ConfiguredNodeAddressSet,
				nodeStatus.AlarmActive,
				nodeStatus.WarningActive,
				!nodeStatus.NodeActive);
		}

		public static ExtendedNamurStatus Calculate(
			uint currentSegment,
			byte uiModeSegment,
			bool uiModeEnabled,
			bool itemEnabled,
			bool itemAlarmActive,
			bool itemWarningActive,
			bool itemFailureActive)
		{
			// Determine, whether the data object belongs to the segment currently represented by the UIMode.
			// The diagnostic state of items of non-represented segments shall not be visible even if they are
			// diagnostically disturbed
			bool isInSegment = (uiModeEnabled ? (currentSegment == uiModeSegment) : true);

			// Priority: disabled beats failure, then alarm, then warning; a disabled item gives no
			// segment-specific state.
			if ((!itemEnabled) && (itemFailureActive == true))
			{
				return ExtendedNamurStatus.DisabledFailure;
			}
			else if (!itemEnabled)
			{
				return ExtendedNamurStatus.Disabled;
			}
			else if (itemFailureActive)
			{
				return (isInSegment ? ExtendedNamurStatus.IsInMyErrorSegment : ExtendedNamurStatus.IsInOtherErrorSegment);
			}
			else if (itemAlarmActive)
			{
				return (isInSegment ? ExtendedNamurStatus.IsInMyAlarmSegment : ExtendedNamurStatus.IsInOtherAlarmSegment);
			}
			else if (itemWarningActive)
			{
				return (isInSegment ? ExtendedNamurStatus.IsInMyWarningSegment : ExtendedNamurStatus.IsInOtherWarningSegment);
			}

			return (isInSegment ? ExtendedNamurStatus.IsInMyOkSegment : ExtendedNamurStatus.IsInOtherOkSegment);
		}

	}
}
