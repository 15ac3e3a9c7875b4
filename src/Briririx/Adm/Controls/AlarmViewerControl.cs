/*
 * Shows an icon for the state of one alarm by combining two subscribed values: whether the alarm
 * is active and whether it is enabled. The active flag arrives under AlarmStateSubscriptionID from
 * the control's data path, which OnDataPathChanged extends with DataPathAlarmState. The enabled
 * flag arrives from an extra subscription that AddObserver registers on FullDataPath extended with
 * DataPathAlarmConfig. Each update stores its flag and calls UpdateAlarmStatus, which derives
 * currentValue, sets the image and raises a value-changed notification only when currentValue
 * differs. The same state is exposed as an integer, as a string and through accessibility
 * identifiers.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using PrireLin.DataTypes;

#pragma warning disable 1591 // Disable XML documentation warnings

namespace Briririx.Adm.Controls
{
   /// <summary>
   /// Displays the state of a defined alarm
   /// </summary>
   public class AlarmViewerControl : PictureBoxBase
   {
      #region Attributes

      public enum AlarmType { Alarm, AlarmLow, AlarmHigh, Warning, WarningLow, WarningHigh }
      public enum AlarmValue { Disabled, Inactive, Active }
      /// <summary>
      /// Values of this enum are used as subscription client references. AlarmConfig is 0, which
      /// keeps it apart from AlarmStateSubscriptionID (int.MinValue + 1) in the switch of
      /// ObserverValueChanged.
      /// </summary>
      private enum SubscriptionID
      {
         AlarmConfig
      }
      
      /// <summary>
      /// The same constant is both listed as an accessible object and matched on lookup, so the two
      /// sides always agree.
      /// </summary>
      const string MsaaAlarmTypeIdentifier = "AlarmType";

      // subscription of the alarm state value
      private const int AlarmStateSubscriptionID = int.MinValue + 1;

      private System.ComponentModel.IContainer components = null;

      private AlarmType alarmType = AlarmType.Alarm;
      /// <summary>
      /// When true, the Disabled and Inactive states clear the image instead of showing an icon.
      /// Active always shows one.
      /// </summary>
      private bool showActiveStateOnly;

      /// <summary>
      /// Both flags start false, so until a config update enables the alarm the state stays
      /// Disabled whatever the active flag says.
      /// </summary>
      private bool alarmActive;
      private bool alarmEnabled;
      /// <summary>
      /// Defaults to Disabled, the first enum member, so a first update that also yields Disabled
      /// raises no change notification.
      /// </summary>
      private AlarmValue currentValue;

      private DataPath dataPathAlarmConfig;
      private DataPath dataPathAlarmState;

      #endregion
      
      #region Initialization
      
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }

      #endregion

      #region Constructors
      public AlarmViewerControl()
			{
			   InitializeComponent();
      }
      #endregion

      #region Parameter

      [Category("Codia Settings")]
      public AlarmType AlarmWarningType
      {
         get { return this.alarmType; }
         set { this.alarmType = value; }
      }

      [Category("Codia Settings")]
      [DefaultValue(false)]
      public bool ShowActiveStateOnly
      {
         get { return this.showActiveStateOnly; }
         set { this.showActiveStateOnly = value; }
      }

      [Category("Codia Settings")]
      public DataPath DataPathAlarmConfig 
      {
       	get { return this.dataPathAlarmConfig; } 
	      set { this.dataPathAlarmConfig = value; }
      }

      [Category("Codia Settings")]
      public DataPath DataPathAlarmState 
      {
       	get { return this.dataPathAlarmState; } 
	      set { this.dataPathAlarmState = value; }
      }

      #endregion

      #region Events
      /// <summary>
      /// Requires DataPathAlarmState to be set before the data path changes. The base class
      /// receives the new path with the state path appended.
      /// </summary>
      protected override void OnDataPathChanged(DataPath newPath, bool newPathValid)
      {
         DbC.RequireMemberNotNull(this, this.dataPathAlarmState);
         newPath = newPath.Append(this.dataPathAlarmState);
         base.OnDataPathChanged(newPath, newPathValid);
      }

      /// <summary>
      /// Requires DataPathAlarmConfig to be set. The config subscription is resolved relative to
      /// FullDataPath and is added after the base class has registered its own subscriptions.
      /// </summary>
      protected override void AddObserver(Observer parameterObserver)
      {
         base.AddObserver(parameterObserver);

         DbC.RequireMemberNotNull(this, this.dataPathAlarmConfig);
         DataPath dataPath = FullDataPath.Append(this.dataPathAlarmConfig);

         parameterObserver.AddSubscription((int)SubscriptionID.AlarmConfig, dataPath);
      }
      #endregion

      protected override CoDIAValue GetCurrentValue()
      {
         // The enum is reported by its position: Disabled 0, Inactive 1, Active 2.
         return new I32Value((int)this.currentValue);
      }

      public virtual string StringValue
      {
         get { return this.currentValue.ToString(); }
      }

      protected override void ObserverValueChanged(BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
      {
         validationParamaterChanged = false;
         // Updates whose client reference matches neither case are ignored.
         switch (updateEvent.ClientReference)
         {
            case AlarmViewerControl.AlarmStateSubscriptionID:
            {
               DbC.Assert(this, updateEvent.Value is BooleanValue, "Invalid datatype! Expected 'BooleanValue'.");
               this.alarmActive = (updateEvent.Value as BooleanValue).Value;
               // update alarm image due to alarm active/inactive
               UpdateAlarmStatus();
               break;
            }
            case (int)SubscriptionID.AlarmConfig:
            {
               DbC.Assert(this, updateEvent.Value is BooleanValue || updateEvent.Value is GenericEnumValue<EBooleanThreeState>, "Invalid datatype! Expected 'BooleanValue' or 'BooleanThreeStateValue'.");
               if (updateEvent.Value is BooleanValue)
               {
                  this.alarmEnabled = (updateEvent.Value as BooleanValue).Value;
               }
               else
               {
                  // With a three-state value, anything other than False counts as enabled, so an
                  // indeterminate state keeps the alarm enabled.
                  this.alarmEnabled = (updateEvent.Value as GenericEnumValue<EBooleanThreeState>).Value != EBooleanThreeState.False;
               }
               // update alarm image due to alarm enabled/disabled
               UpdateAlarmStatus();
               break;
            }
         }
      }

      /// <summary>
      /// udpates the alarm image due to actual value 
      /// out of spec for alarm and warning.
      /// </summary>
      private void UpdateAlarmStatus()
      {
         // The earlier value is kept so that a change notification is raised only on a real
         // transition.
         AlarmValue oldValue = currentValue;

         // The disabled check comes first, so an alarm that is active but disabled still shows
         // Disabled.
         if (!alarmEnabled)
         {
            this.currentValue = AlarmValue.Disabled;
            if (!this.showActiveStateOnly)
            {
               this.SetImage(
                     resourceManager.GetImage("Namur.Icons", "DeviceStatus.Disabled", "cd676eed-bb9c-4730-add5-115acfda64af"));
            }
            else
            {
               this.SetImage(null);
            }
         }
         else if (alarmActive)
         {
            this.currentValue = AlarmValue.Active;
            // The three alarm types show the out-of-specification icon. The three warning types
            // fall through to the maintenance-required icon.
            if (alarmType == AlarmType.Alarm || alarmType == AlarmType.AlarmLow || alarmType == AlarmType.AlarmHigh)
            {
               this.SetImage(
                     resourceManager.GetImage("Namur.Icons", "DeviceStatus.OutOfSpecification", "f36812d5-27e1-478c-8575-981f562d0705"));
            }
            else
            {
               this.SetImage(
                     resourceManager.GetImage("Namur.Icons", "DeviceStatus.MaintenanceRequired", "e0c2f80d-c870-4411-9cc4-85854dbbbcf7"));
            }
         }
         else
         {
            this.currentValue = AlarmValue.Inactive;
            if (!this.showActiveStateOnly)
            {
               this.SetImage(
                  resourceManager.GetImage("Namur.Icons", "DeviceStatus.Ok", "8f255f79-6f5c-4398-b9e9-02ddf4dcdb3e"));
            }
            else
            {
               this.SetImage(null);
            }
         }

         // For example, an active-flag update from false to false while enabled recomputes
         // Inactive again and raises nothing. Enabling an active alarm moves the state from
         // Disabled to Active and raises the notification once.
         if (this.currentValue != oldValue)
         {
            this.OnControlValueChanged(this, EventArgs.Empty);
         }
      }

      #region IAccessible helper methods

      /// <summary>
      /// Adds the alarm type identifier after whatever identifiers the base class lists.
      /// </summary>
      protected override void GetPictureValueAccessibleObjects(StringCollection objectIdentifiers)
      {
         base.GetPictureValueAccessibleObjects(objectIdentifiers);

         objectIdentifiers.Add(AlarmViewerControl.MsaaAlarmTypeIdentifier);
      }

      protected override object GetPictureValueAccessibleObject(string objectIdentifier)
      {
         // The alarm type is returned by its enum name, for example "WarningHigh". DataValue
         // returns the same text as StringValue. Any other identifier is passed on to the base
         // class.
         if (objectIdentifier == AlarmViewerControl.MsaaAlarmTypeIdentifier)
         {
            return this.alarmType.ToString();
         }
         else if (objectIdentifier == "DataType")
         {
            return "BRIRIRIX.AlarmEnum";
         }
         else if (objectIdentifier == "DataValue")
         {
            return this.currentValue.ToString();
         }
         else
         {
            return base.GetPictureValueAccessibleObject(objectIdentifier);
         }
      }

      #endregion
   }
}
