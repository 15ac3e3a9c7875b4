using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using System.Text.RegularExpressions;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	
	/// <summary>
	/// Sets the destination flag to true only when the version bundled with the tool is strictly
	/// newer than the version reported by the device; every other case, including unparsable input,
	/// yields false.
	/// </summary>
	public class FirmwareUptodateRule : ArgumentListeningDependencyBase
	{		
		/// <summary>
		/// Argument 0 gates the comparison; argument 1 holds the device firmware text, which may
		/// carry extra characters around the dotted version.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 2,"Exactly two arguments expected!");
			DbC.Require(this, this.Arguments[0] is BooleanDataObject,"First argument has to be a BooleanDataObject");
			DbC.Require(this, this.Arguments[1] is StringDataObject,"Second argument has to be a StringDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
		}

		public override void Calculate(object sender)
		{
			var ads = this.Arguments[0] as BooleanDataObject;
			var act = this.Arguments[1] as StringDataObject;
			bool val = false;
			
			// When the gate flag is false no comparison is made and the result stays false.
			if(ads.Value)
			{
				string activeVersionText = act.Value;
				string adsVersionText = "1.4.3.856";
				
				// Use a regular expression to extract the version number
				Regex re = new Regex(@"\d+\.\d+\.\d+\.\d+");
				
				Match activeMatch = re.Match(activeVersionText);
				Match adsMatch = re.Match(adsVersionText);
				
				// If the device text holds no four-part number the result stays false.
				if (activeMatch.Success && adsMatch.Success)
				{
					activeVersionText = activeMatch.Value;
					adsVersionText = adsMatch.Value;
					
					// Now create version instances and check if ads version is higher than the active one
					try
					{
						// A component too large for Int32 makes Version throw; the empty catch
						// then leaves the result false.
						Version activeVersion = new Version(activeVersionText);
						Version adsVersion = new Version(adsVersionText);
						
						if(adsVersion > activeVersion)
							val = true;
					}
					catch{}
				}
			}
			
			(DataObject as BooleanDataObject).Value = val;
		}
	}
	
	/// <summary>
	/// Picks the diagnostic text that goes with the update flag, which is normally the output of
	/// FirmwareUptodateRule.
	/// </summary>
	public class FirmwareUptodateMessageRule : ArgumentListeningDependencyBase {
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 2,"Exactly two arguments expected!");
			DbC.Require(this, this.Arguments[0] is BooleanDataObject,"First argument has to be a BooleanDataObject");
			DbC.Require(this, this.Arguments[1] is StringDataObject,"Second argument has to be a StringDataObject");
			DbC.Require(this, this.DataObject is LocalizedStringDataObject, "Destination data object must be a LocalizedStringDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
		}
		public override void Calculate(object sender)
		{
			var ads = this.Arguments[0] as BooleanDataObject;
			var act = this.Arguments[1] as StringDataObject;
			
			// A false flag shows the up-to-date text without looking at the version string.
			if(!ads.Value)
			{
				(DataObject as LocalizedStringDataObject).Value = new BrinoLin.BasicDataTypes.LocalizedStringValue("DataTypes.Strings", "DiagnosticMessages.System.FirmwareUpToDate", "e50cd891-d9f4-4848-97a6-053485856440", "The ADM firmware is up-to-date. There is now update available.", "Message that is shown in diagnostic overview of Online Parameterization when the DTM integrated Firmware is not newer than the one on the device.");
			}
			else
			{
				string activeVersionText = act.Value;
				string adsVersionText = "1.4.3.856";
				
				// Use a regular expression to extract the version number
				Regex re = new Regex(@"\d+\.\d+\.\d+\.\d+");
				
				Match activeMatch = re.Match(activeVersionText);
				Match adsMatch = re.Match(adsVersionText);
				// With no match, Value is an empty string, so the message shows an empty current
				// version instead of failing.
				activeVersionText = activeMatch.Value;
				adsVersionText = adsMatch.Value;
				
				(DataObject as LocalizedStringDataObject).Value = new BrinoLin.BasicDataTypes.LocalizedStringValue("DataTypes.Strings", "DiagnosticMessages.System.FirmwareUpdateAvailable", "a83fae17-57a4-4f9d-98ca-9717a5d390ea", "A Firmware Update for the ADM is available. Current ADM Firmware Version is {0}, DTM integrated Firmware Version is {1}.\r\nTo install the new Firmware, close all online functions and start Firmware Update function.", "Message that is shown in diagnostic overview of Online Parameterization when the DTM integrated Firmware is newer than the one on the device.", activeVersionText, adsVersionText);
			}
		}
	}

   // This rule set a Combined Board Type virtual parameter based on the Board Type and Board Red parameters
    //That happens only when the new values are received from offline/Device:   IsSourceSynchronized ==true
    //When Set Board Type and Board Red are executed, a new Board Combined Type is calculated based on the Board Parameters selection
	public class ExtBoardTypeRule : ExtendedListeningDependencyBase
	{
		/// <summary>
		/// Set while Calculate runs, so that writes to the target or to the arguments, which call
		/// this rule again, are ignored.
		/// </summary>
		private bool _preventRecursion;
		
		
		public override void PerformDbCChecks()
		{
			//used when generating "combined view"
			
			DbC.Require(this, this.Arguments.Length == 2, "ExtBoardTypeRule requires exactly two argument - C/D_BOARD_TYPE and C/D_BOARD_RED");
			DbC.Require(this, this.Arguments[0] is BoardTypeDataObject, "argument shall be from type BoardTypeDataObject");
			DbC.Require(this, this.Arguments[1] is BoardRedDataObject, "argument shall be from type BoardRedDataObject");
			DbC.Require(this, this.DataObject is BoardCombinedTypeDataObject, "target shall be from type BoardCombinedTypeDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
			DbC.Require(this, (this.DataObject as IDataObjectFlagsWritable).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
		}

		/// <summary>
		/// A change in either argument rebuilds the combined value. A user edit of the combined
		/// value is split back into the two arguments.
		/// </summary>
		public override void Calculate(object sender)
		{
			BoardTypeDataObject bType = this.Arguments[0] as BoardTypeDataObject;
			BoardRedDataObject bRed = this.Arguments[1] as BoardRedDataObject;
			BoardCombinedTypeDataObject combinedType = this.DataObject as BoardCombinedTypeDataObject;
			
			//ensure that value is only calculated when really required
			if (_preventRecursion == false)
			{
				// Must be reset at the end. An exception in between would leave the flag set and
				// stop all later calculations.
				_preventRecursion = true;
				
				//first account for monitoring
				if(sender != this.DataObject)
				{
					this.SetTarget(combinedType, bType, bRed);
				}
				else
				{
					//when the Combined Type is written right after the Board Type and Board Red:  split value
					if((this.DataObject as DataObjectBase).IsSessionModified)
					{
						I32Value combinedValue = this.DataObject.VariantValue as I32Value;
						// The combined layout is board type in bits 8 to 15 and board red in bits
						// 0 to 7, so 0x0302 splits into type 3 and red 2.
						BoardTypeEnumList.BoardTypeEnum newBoardType = (BoardTypeEnumList.BoardTypeEnum)((combinedValue.Value >> 8) & 0xFF);
						BoardRedEnumList.BoardRedEnum newBoardRed = (BoardRedEnumList.BoardRedEnum)(combinedValue.Value & 0xFF);
						
						bType.Value = newBoardType;
						bRed.Value = newBoardRed;
					}
					else
					{
						// A change to the target that is not a user edit, such as a load, rebuilds
						// it from the arguments.
						SetTarget(combinedType, bType, bRed);
					}
				}
				
				_preventRecursion = false;
			}
		}		
		
		//generate combined value and set target
		private void SetTarget(BoardCombinedTypeDataObject target, BoardTypeDataObject bt, BoardRedDataObject br)
		{
			// The combined value is built only when both inputs come from the device or offline
			// data. Otherwise the target is only marked as not synchronized and its value is kept.
			if (br.IsSourceSynchronized && bt.IsSourceSynchronized)
			{
				// For example, type 3 and red 2 give (3 << 8) | 2 = 770 (0x0302). Both enum values
				// must fit in 8 bits for the split to work.
				int boardCombined = ((int)(bt.Value)) << 8 | ((int)(br.Value));
				
				target.VariantValue = new I32Value(boardCombined);
				// Clears the modified flag so the derived value is not read as a user edit, which
				// would split it again.
				target.IsSessionModified = false;
				target.IsSourceSynchronized = true;
			}
			else
			{
				target.IsSourceSynchronized = false;
			}
		}
	}

	//This rule sets a combined three-state alarm configuration virtual parameter based on the Board Type and Board Red mismatch alarm configurations
	//That happens only when the new values are received from offline/Device:	IsSourceSynchronized ==true
	//When the combined value is modified by the user, both mismatch alarm configurations are set accordingly
	public class ExtBoardMismatchAlarmConfigRule : ExtendedListeningDependencyBase
	{
		/// <summary>
		/// Works the same as in ExtBoardTypeRule. It blocks re-entry while the rule writes to the
		/// target or to the arguments.
		/// </summary>
		private bool _preventRecursion;
		
		public override void PerformDbCChecks()
		{
			//used when generation "combined view"
			
			DbC.Require(this, this.Arguments.Length == 2, "ExtBoardMismatchAlarmConfigOfflineRule requires exactly two argument - DmaSystem_BOARD_CFG_MISMATCH.AlarmConfig and DmaSystem_BOARD_RED_MISMATCH.AlarmConfig");
			DbC.Require(this, this.Arguments[0] is AlarmHoldingNoWarningOfflineRecordDataObject, "argument shall be from type DmaSystemOffline_BOARD_CFG_MISMATCH");
			DbC.Require(this, this.Arguments[1] is AlarmHoldingNoWarningOfflineRecordDataObject, "argument shall be from type DmaSystemOffline_BOARD_RED_MISMATCH");
			DbC.Require(this, this.DataObject is GenericEnumDataObject<EBooleanThreeState>, "destination object shall be from type BooleanThreeStateDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
			DbC.Require(this, (this.DataObject as IDataObjectFlagsWritable).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
		}

		public override void Calculate(object sender)
		{
			AlarmHoldingNoWarningOfflineRecordDataObject bTypeCfg = this.Arguments[0] as AlarmHoldingNoWarningOfflineRecordDataObject;
			AlarmHoldingNoWarningOfflineRecordDataObject bRedCfg = this.Arguments[1] as AlarmHoldingNoWarningOfflineRecordDataObject;
			var target = this.DataObject as GenericEnumDataObject<EBooleanThreeState>;

			
			//ensure that value is only calculated when really required
			if (_preventRecursion == false)
			{
				_preventRecursion = true;
				
				//first account for monitoring
				if(sender != this.DataObject)
				{
					this.SetTarget(target, bTypeCfg, bRedCfg);
				}
				else
				{
					//when the combined value is modified by user set both alarm configurations
					if((this.DataObject as DataObjectBase).IsSessionModified)
					{
						// Undefined sets nothing, so the two alarm settings keep their separate
						// values.
						if(target.Value == EBooleanThreeState.False)
						{
							bTypeCfg.ALARM_ON_OFF.Value = false;
							bRedCfg.ALARM_ON_OFF.Value = false;
						}
						else if(target.Value == EBooleanThreeState.True)
						{
							bTypeCfg.ALARM_ON_OFF.Value = true;
							bRedCfg.ALARM_ON_OFF.Value = true;
						}
					}
					else
					{
						SetTarget(target, bTypeCfg, bRedCfg);
					}
				}
				
				_preventRecursion = false;
			}

		}		
		
		//generate combined value and set target
		private void SetTarget(GenericEnumDataObject<EBooleanThreeState> target, AlarmHoldingNoWarningOfflineRecordDataObject cfg, AlarmHoldingNoWarningOfflineRecordDataObject red)
		{
			if (red.IsSourceSynchronized && cfg.IsSourceSynchronized)
			{
				// Equal switches map to False or True. Different switches map to Intermediate.
				if(cfg.ALARM_ON_OFF.Value == false && red.ALARM_ON_OFF.Value == false)
					target.Value = EBooleanThreeState.False;
				else if(cfg.ALARM_ON_OFF.Value == true && red.ALARM_ON_OFF.Value == true)
					target.Value = EBooleanThreeState.True;
				else 
					target.Value = EBooleanThreeState.Intermediate;
				
				target.IsSessionModified = false;
				target.IsSourceSynchronized = true;
			}
			else
			{
				target.IsSourceSynchronized = false;
			}
		}
	}
	
	//This rule sets a combined mismatch alarm virtual parameter based on the Board Type and Board Red mismatch alarm states
	//That happens only when the new values are received from the Device:	IsSourceSynchronized ==true
	public class ExtBoardMismatchAlarmRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			//used when generation "combined view" 
			
			DbC.Require(this, this.Arguments.Length == 2, "ExtBoardTypeRule requires exactly two argument - DmaSystemOnline_BOARD_CFG_MISMATCH.Alarm and DmaSystemOnline_BOARD_RED_MISMATCH.Alarm");
			DbC.Require(this, this.Arguments[0] is AlarmNoWarningOnlineRecordDataObject, "argument shall be from type AlarmNoWarningOnlineRecordDataObject");
			DbC.Require(this, this.Arguments[1] is AlarmNoWarningOnlineRecordDataObject, "argument shall be from type AlarmNoWarningOnlineRecordDataObject");
			DbC.Require(this, this.DataObject is BooleanDataObject, "destination object shall be from type BooleanDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
			DbC.Require(this, (this.DataObject as IDataObjectFlagsWritable).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
		}

		public override void Calculate(object sender)
		{
			AlarmNoWarningOnlineRecordDataObject btype = this.Arguments[0] as AlarmNoWarningOnlineRecordDataObject;
			AlarmNoWarningOnlineRecordDataObject bred = this.Arguments[1] as AlarmNoWarningOnlineRecordDataObject;
			var target = this.DataObject as BooleanDataObject;

			if (bred.IsSourceSynchronized && btype.IsSourceSynchronized)
			{
				// The combined alarm is active if either mismatch alarm is active.
				target.Value = btype.ALARM_STATE.Value || bred.ALARM_STATE.Value;
				target.IsSessionModified = false;
				target.IsSourceSynchronized = true;
			}
			else
			{
				target.IsSourceSynchronized = false;
			}

		}		
	}
	
	//use by C/D_U_PWR_PRI_MAX, C/D_U_PWR_SEC_MAX, C/D_I_PWR_PRI_MAX, C/D_I_PWR_SEC_MAX, C/D_P_SYS_MAX, C/D_BRIDGE_I_MAX
	public class DoubleOnlineMaxCalcRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Keeps the highest value seen. The destination is read as the previous maximum, so it
		/// only grows until it is reset elsewhere.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1, "DoubleOnlineMaxCalcRule requires one argument");
			DbC.Require(this, this.DataObject is DoubleDataObject, "Destination data objects shall be from type DoubleDataObject");
			DbC.Require(this, this.Arguments[0] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
		}

		public override void Calculate(object sender)
		{
			double maxVal;
			
			DoubleDataObject source = this.Arguments[0] as DoubleDataObject;
			DoubleDataObject storedMax = this.DataObject as DoubleDataObject;
			
			// Math.Max returns NaN if either value is NaN, and after that the stored maximum stays
			// NaN.
			maxVal = Math.Max(source.Value, storedMax.Value);
			this.DataObject.VariantValue = new DoubleValue(maxVal);
		}		
	}	
}
