/*
 * Registers subscriptions below the owner's full data path for the actual value, its label, help,
 * unit and format string, its minimum and maximum with their format strings, and the low and high
 * limits of four quality ranges, and exposes fields for the same quantities as read-only
 * properties for a value ranges bar. AddObserver clears the observer and then pairs each path with
 * an int client reference: enum ids 0 to 12 for the configuration values, and constants counting
 * up from int.MinValue + 1 for the actual value, label, unit and help. Change events are kept in
 * the inherited Events list under static keys and raised through RaiseEvent. OnInitialize loads
 * four localized tooltip templates before it raises their events. GetCurrentValue and the Value
 * property both read the same stored double.
 */
using System;
using System.Data;

using CoDIA;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;

#pragma warning disable 1591 // Disable XML documentation warnings

namespace Briririx.Adm.Controls
{
   /// <summary>
   /// Provides the actual value, its minimum and maximum and the limits and
   /// tooltips of the quality ranges for a value ranges bar.
   /// </summary>
   internal class ValueRangesBarDataTypeAdapter : DataTypeAdapterBase
   {
      #region SubscriptionID private Enum
      /// <summary>
      /// Configuration ids are 0 to 12 and must stay non-negative so they never collide with the
      /// fixed ids based on int.MinValue below.
      /// </summary>
      private enum SubscriptionID
      {
         /// <summary>
         /// Used as the client reference for Actual.FormatString, so a configuration id, not one of
         /// the fixed Actual ids, carries the format string of the actual value.
         /// </summary>
         CurrentValueFormatString = 0,
         /// <summary>
         /// Pairs with the "ActualMinimum" node, and MaximumValue with "ActualMaximum". The
         /// format-string ids 3 and 4 point to children of those two nodes.
         /// </summary>
         MinimumValue = 1,
         MaximumValue = 2,
         MinimumValueFormatString = 3,
         MaximumValueFormatString = 4,
         /// <summary>
         /// Each quality range takes two consecutive ids, low then high: 5 and 6 excellent, 7 and 8
         /// good, 9 and 10 no error, 11 and 12 maintenance required.
         /// </summary>
         ExcellentRangeLowLimit = 5,
         ExcellentRangeHighLimit = 6,
         GoodRangeLowLimit = 7,
         GoodRangeHighLimit = 8,
         NoErrorRangeLowLimit = 9,
         NoErrorRangeHighLimit = 10,
         MaintenanceRequiredRangeLowLimit = 11,
         MaintenanceRequiredRangeHighLimit = 12,
      }

      /// <summary>
      /// The fixed ids count up from int.MinValue + 1, well away from the enum range. A new fixed
      /// id should continue the sequence.
      /// </summary>
      private const int ActualValueSubscriptionID = int.MinValue + 1;
      /// <summary>
      /// In AddObserver, Label pairs with Actual.Label, Unit with Actual.Unit and Help with
      /// Actual.Help. Help is registered before Unit there, so registration order does not follow
      /// id order.
      /// </summary>
      private const int ActualLabelSubscriptionID = int.MinValue + 2;
      private const int ActualUnitSubscriptionID = int.MinValue + 3;
      private const int ActualHelpSubscriptionID = int.MinValue + 4;
      #endregion

      #region Memberfields
      /// <summary>
      /// Set to NaN by the two-argument constructor, which both constructors reach. GetCurrentValue
      /// returns it without the state check that the Value property applies.
      /// </summary>
      private double value;

      /// <summary>
      /// Strings default to null, so every format-string and tooltip property can return null until
      /// text is assigned, and consumers must allow for that.
      /// </summary>
      private string valueFormatString;

      /// <summary>
      /// All limits stay 0 until a value is delivered. Consumers cannot tell an unset limit from a
      /// real zero.
      /// </summary>
      private double minimumValue;
      private string minimumValueFormatString;

      /// <summary>
      /// With minimumValue also 0, the bar spans 0 to 0 before any limit is known, an empty range
      /// that drawing code has to tolerate.
      /// </summary>
      private double maximumValue;
      private string maximumValueFormatString;

      private double excellentRangeLowLimit;
      private double excellentRangeHighLimit;
      /// <summary>
      /// Holds a format template with {0}, {1} and {2} placeholders, not finished text. The
      /// consumer fills in the limits and unit. The same holds for the other three tooltip fields.
      /// </summary>
      private string excellentRangeTooltip;

      private double goodRangeLowLimit;
      private double goodRangeHighLimit;
      private string goodRangeTooltip;

      private double noErrorRangeLowLimit;
      private double noErrorRangeHighLimit;
      private string noErrorRangeTooltip;

      private double maintenanceRequiredRangeLowLimit;
      private double maintenanceRequiredRangeHighLimit;
      private string maintenanceRequiredRangeTooltip;
      #endregion

      #region Constructors
      /// <summary>
      /// Chains to the two-argument constructor with null for both providers, so the NaN
      /// initialization of value runs whichever constructor is used.
      /// </summary>
      public ValueRangesBarDataTypeAdapter()
         : this(null, null)
      {
      }

      /// <summary>
      /// Both providers are handed to the base constructor unchanged. This class keeps no reference
      /// to them itself.
      /// </summary>
      public ValueRangesBarDataTypeAdapter(IDataPathProvider ownerDataPathProvider, PrireLin.Frameworks.GUIBase.IDataStateProvider ownerDataStateProvider)
         : base(ownerDataPathProvider, ownerDataStateProvider)
      {
         // NaN marks "no value yet", so GetCurrentValue reports NaN rather than a misleading 0
         // before the first update.
         this.value = Double.NaN;
      }
      #endregion

      #region Events
      #region Event identifier

      /// <summary>
      /// The keys are compared by identity only. They are static and shared by all instances, while
      /// each instance keeps its handlers in its own Events list.
      /// </summary>
      private static readonly object Event_ValueFormatStringChanged = new object();
      private static readonly object Event_MinimumValueChanged = new object();
      private static readonly object Event_MinimumValueFormatStringChanged = new object();
      private static readonly object Event_MaximumValueChanged = new object();
      private static readonly object Event_MaximumValueFormatStringChanged = new object();
      private static readonly object Event_ExcellentRangeLowLimitChanged = new object();
      private static readonly object Event_ExcellentRangeHighLimitChanged = new object();
      private static readonly object Event_ExcellentRangeTooltipChanged = new object();
      private static readonly object Event_GoodRangeLowLimitChanged = new object();
      private static readonly object Event_GoodRangeHighLimitChanged = new object();
      private static readonly object Event_GoodRangeTooltipChanged = new object();
      private static readonly object Event_NoErrorRangeLowLimitChanged = new object();
      private static readonly object Event_NoErrorRangeHighLimitChanged = new object();
      private static readonly object Event_NoErrorRangeTooltipChanged = new object();
      private static readonly object Event_MaintenanceRequiredRangeLowLimitChanged = new object();
      private static readonly object Event_MaintenanceRequiredRangeHighLimitChanged = new object();
      private static readonly object Event_MaintenanceRequiredRangeTooltipChanged = new object();

      #endregion
      /// <summary>
      /// Every public event below follows this pattern: add and remove store the handler under its
      /// static key, and RaiseEvent later reads the same key to invoke it. In this class only the
      /// four tooltip events are raised, from OnInitialize.
      /// </summary>
      public event EventHandler ValueFormatStringChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_ValueFormatStringChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_ValueFormatStringChanged, value); }
      }

      public event EventHandler MinimumValueChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MinimumValueChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MinimumValueChanged, value); }
      }

      public event EventHandler MinimumValueFormatStringChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MinimumValueFormatStringChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MinimumValueFormatStringChanged, value); }
      }

      public event EventHandler MaximumValueChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MaximumValueChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MaximumValueChanged, value); }
      }

      public event EventHandler MaximumValueFormatStringChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MaximumValueFormatStringChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MaximumValueFormatStringChanged, value); }
      }

      public event EventHandler ExcellentRangeLowLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeLowLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeLowLimitChanged, value); }
      }

      public event EventHandler ExcellentRangeHighLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeHighLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeHighLimitChanged, value); }
      }

      public event EventHandler ExcellentRangeTooltipChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeTooltipChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeTooltipChanged, value); }
      }

      public event EventHandler GoodRangeLowLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeLowLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeLowLimitChanged, value); }
      }

      public event EventHandler GoodRangeHighLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeHighLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeHighLimitChanged, value); }
      }

      public event EventHandler GoodRangeTooltipChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeTooltipChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_GoodRangeTooltipChanged, value); }
      }

      public event EventHandler NoErrorRangeLowLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeLowLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeLowLimitChanged, value); }
      }

      public event EventHandler NoErrorRangeHighLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeHighLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeHighLimitChanged, value); }
      }

      public event EventHandler NoErrorRangeTooltipChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeTooltipChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeTooltipChanged, value); }
      }

      public event EventHandler MaintenanceRequiredRangeLowLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeLowLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeLowLimitChanged, value); }
      }

      public event EventHandler MaintenanceRequiredRangeHighLimitChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeHighLimitChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeHighLimitChanged, value); }
      }

      public event EventHandler MaintenanceRequiredRangeTooltipChanged
      {
         add { this.Events.AddHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeTooltipChanged, value); }
         remove { this.Events.RemoveHandler(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeTooltipChanged, value); }
      }
      #endregion

      #region Properties
      /// <summary>
      /// Null whenever the parameter state is uninitialized or not data-type compliant, even though
      /// the stored value may hold an older number.
      /// </summary>
      public Nullable<Double> Value
      {
         get
         {
            // Example: initialized and compliant with value 3.5 gives 3.5. Uninitialized gives
            // null whatever is stored. Initialized while value is still NaN gives a non-null NaN,
            // so callers should test for NaN as well as null.
            return
               (this.parameterState.IsInitialized && this.parameterState.IsDataTypeCompliant) ?
                  new Double?(this.value) : null;
         }
      }

      public String ValueFormatString
      {
         get { return this.valueFormatString; }
      }

      /// <summary>
      /// Unlike Value, this and the other limit getters return the stored double with no
      /// parameter-state check, so they give 0 rather than null when nothing is known.
      /// </summary>
      public Double MinimumValue
      {
         get { return this.minimumValue; }
      }

      public String MinimumValueFormatString
      {
         get { return this.minimumValueFormatString; }
      }

      public Double MaximumValue
      {
         get { return this.maximumValue; }
      }

      public String MaximumValueFormatString
      {
         get { return this.maximumValueFormatString; }
      }

      public Double ExcellentRangeLowLimit
      {
         get { return this.excellentRangeLowLimit; }
      }

      public Double ExcellentRangeHighLimit
      {
         get { return this.excellentRangeHighLimit; }
      }

      public String ExcellentRangeTooltip
      {
         get { return this.excellentRangeTooltip; }
      }

      public Double GoodRangeLowLimit
      {
         get { return this.goodRangeLowLimit; }
      }

      public Double GoodRangeHighLimit
      {
         get { return this.goodRangeHighLimit; }
      }

      public String GoodRangeTooltip
      {
         get { return this.goodRangeTooltip; }
      }

      public Double NoErrorRangeLowLimit
      {
         get { return this.noErrorRangeLowLimit; }
      }

      public Double NoErrorRangeHighLimit
      {
         get { return this.noErrorRangeHighLimit; }
      }

      public String NoErrorRangeTooltip
      {
         get { return this.noErrorRangeTooltip; }
      }

      public Double MaintenanceRequiredRangeLowLimit
      {
         get { return this.maintenanceRequiredRangeLowLimit; }
      }

      public Double MaintenanceRequiredRangeHighLimit
      {
         get { return this.maintenanceRequiredRangeHighLimit; }
      }

      public String MaintenanceRequiredRangeTooltip
      {
         get { return this.maintenanceRequiredRangeTooltip; }
      }
      #endregion

      /// <summary>
      /// The tooltip texts are loaded once, during initialization, and their change events are
      /// raised at once. Handlers attached before this point receive them, while handlers attached
      /// later must read the properties themselves.
      /// </summary>
      protected override void OnInitialize()
      {
         // The base runs first, and resourceManager is used immediately afterwards, so it must be
         // usable by the time this override continues.
         base.OnInitialize();

         // Placeholders: {0} is the low limit, {1} the high limit and {2} is appended after each.
         // With 10, 20 and "bar" the default reads "Excellent Range: 10bar to 20bar". Translations
         // must keep all three indices.
         this.excellentRangeTooltip = this.resourceManager.GetString(
            "Adm2Controls.Strings",
            "Monitoring.BarControl.ExcellentRange.TooltipIdentifier",
            "ce11b740-d976-4c4a-b8d3-9637daffa56c",
            "Excellent Range: {0}{2} to {1}{2}",
            "Is used in tooltip of barcontrol to show the limit values of the excellent range. Behind the text, the limit values follow.");

         // Uses the same placeholder scheme as the excellent range. With 0, 100 and "%" the
         // default reads "Good Range: 0% to 100%".
         this.goodRangeTooltip = this.resourceManager.GetString(
            "Adm2Controls.Strings",
            "Monitoring.BarControl.GoodRange.TooltipIdentifier",
            "5945af12-dc27-457a-8b89-2a37b49bee9d",
            "Good Range: {0}{2} to {1}{2}",
            "Is used in tooltip of barcontrol to show the limit values of the good range. Behind the text, the limit values follow.");

         // The default text follows the same three-placeholder layout, so a consumer can format
         // all four tooltips with one call shape.
         this.noErrorRangeTooltip = this.resourceManager.GetString(
            "Adm2Controls.Strings",
            "Monitoring.BarControl.NoErrorRange.TooltipIdentifier",
            "20c9a4ee-fa9c-436e-90a5-f98e0e89b126",
            "No Error Range: {0}{2} to {1}{2}",
            "Is used in tooltip of barcontrol to show the limit values of the no error range. Behind the text, the limit values follow.");
 
         // The resource key uses "MaintenanceRange" while the field and event use
         // "MaintenanceRequiredRange". Searching resources by property name will not find it.
         this.maintenanceRequiredRangeTooltip = this.resourceManager.GetString(
            "Adm2Controls.Strings",
            "Monitoring.BarControl.MaintenanceRange.TooltipIdentifier",
            "ba9506de-18b4-414c-be5b-608d02f79dcf",
            "Maintenance Required Range: {0}{2} to {1}{2}",
            "Is used in tooltip of barcontrol to show the limit values of the excellent range. Behind the text, the limit values follow.");
         
         // init event methods:
         this.RaiseEvent(ValueRangesBarDataTypeAdapter.Event_ExcellentRangeTooltipChanged);
         // All four templates are assigned before the first event is raised, so a handler on any
         // of these events that reads all four tooltip properties already sees loaded text.
         this.RaiseEvent(ValueRangesBarDataTypeAdapter.Event_GoodRangeTooltipChanged);
         this.RaiseEvent(ValueRangesBarDataTypeAdapter.Event_NoErrorRangeTooltipChanged);
         this.RaiseEvent(ValueRangesBarDataTypeAdapter.Event_MaintenanceRequiredRangeTooltipChanged);
      }

      /// <summary>
      /// Returns the raw stored value, NaN before the first update. It is not gated by parameter
      /// state, unlike the Value property.
      /// </summary>
      protected override CoDIAValue GetCurrentValue()
      {
         return new DoubleValue(this.value);
      }

      /// <summary>
      /// The base implementation is not called, so this adapter alone decides which values are
      /// observed.
      /// </summary>
      protected override void AddObserver(Observer parameterObserver)
      {
         // Cleared first so that a repeated call, for example after a data path change, does not
         // add every subscription twice.
         parameterObserver.Clear();
         // Every path is relative to FullDataPath. "Actual" is the value itself, and its label,
         // help, unit and format string are siblings beneath it.
         parameterObserver.AddSubscription(
            ValueRangesBarDataTypeAdapter.ActualValueSubscriptionID,
            this.FullDataPath.Append(new DataPath("Actual")));

         // The label, help and unit use the fixed ids. The actual value's format string,
         // registered next, uses a configuration enum id instead.
         parameterObserver.AddSubscription(
            ValueRangesBarDataTypeAdapter.ActualLabelSubscriptionID,
            this.FullDataPath.Append(new DataPath("Actual.Label")));

         // Paths are built by appending a relative DataPath to FullDataPath. With a full path of
         // Device.Pressure this would resolve to Device.Pressure.Actual.Help.
         parameterObserver.AddSubscription(
            ValueRangesBarDataTypeAdapter.ActualHelpSubscriptionID,
            this.FullDataPath.Append(new DataPath("Actual.Help")));

         parameterObserver.AddSubscription(
            ValueRangesBarDataTypeAdapter.ActualUnitSubscriptionID,
            this.FullDataPath.Append(new DataPath("Actual.Unit")));

         // The format string is a child of the "Actual" node, like the label, help and unit, so a
         // change to the Actual path moves all five together.
         parameterObserver.AddSubscription(
            (int)SubscriptionID.CurrentValueFormatString,
            this.FullDataPath.Append(new DataPath("Actual.FormatString")));

         // ActualMinimum and ActualMaximum are siblings of Actual under FullDataPath, not children
         // of it. Each has its own FormatString child, registered below.
         parameterObserver.AddSubscription(
            (int)SubscriptionID.MinimumValue,
            this.FullDataPath.Append(new DataPath("ActualMinimum")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.MaximumValue,
            this.FullDataPath.Append(new DataPath("ActualMaximum")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.MinimumValueFormatString,
            this.FullDataPath.Append(new DataPath("ActualMinimum.FormatString")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.MaximumValueFormatString,
            this.FullDataPath.Append(new DataPath("ActualMaximum.FormatString")));

         // The eight limit subscriptions all sit beneath one "Quality" node, one low and one high
         // for each range.
         parameterObserver.AddSubscription(
            (int)SubscriptionID.ExcellentRangeLowLimit,
            this.FullDataPath.Append(new DataPath("Quality.ExcellentRangeLowLimit")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.ExcellentRangeHighLimit,
            this.FullDataPath.Append(new DataPath("Quality.ExcellentRangeHighLimit")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.GoodRangeLowLimit,
            this.FullDataPath.Append(new DataPath("Quality.GoodRangeLowLimit")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.GoodRangeHighLimit,
            this.FullDataPath.Append(new DataPath("Quality.GoodRangeHighLimit")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.NoErrorRangeLowLimit,
            this.FullDataPath.Append(new DataPath("Quality.NoErrorRangeLowLimit")));

         parameterObserver.AddSubscription(
            (int)SubscriptionID.NoErrorRangeHighLimit,
            this.FullDataPath.Append(new DataPath("Quality.NoErrorRangeHighLimit")));

         // The maintenance limits use shorter node names than the other quality limits, so the
         // node paths do not follow the property names.
         parameterObserver.AddSubscription(
            (int)SubscriptionID.MaintenanceRequiredRangeLowLimit,
            this.FullDataPath.Append(new DataPath("Quality.MaintenanceLowLimit")));

         // This is the last subscription. Tooltips are not subscribed at all: their text comes
         // from the resource manager in OnInitialize, not from data paths.
         parameterObserver.AddSubscription(
            (int)SubscriptionID.MaintenanceRequiredRangeHighLimit,
            this.FullDataPath.Append(new DataPath("Quality.MaintenanceHighLimit")));

      }

      /// <summary>
      /// Content is always reported as valid and compliant, so Value is null only while the
      /// parameter state is uninitialized.
      /// </summary>
      protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
      {
         // Because compliance is always reported true, the Value property's compliance test never
         // produces null on its own; only the initialization test can.
         isDataTypeCompliant = true;
         isValid = true;
      }

      /// <summary>
      /// Every event raised here gets this adapter as sender and EventArgs.Empty, so handlers must
      /// read the matching property to learn the new content.
      /// </summary>
      private void RaiseEvent(object eventIdentifier)
      {
         // Events holds the combined delegate for the key, or null when no handler is attached.
         // The null check avoids invoking an empty list.
         System.EventHandler del = (System.EventHandler)this.Events[eventIdentifier];
         if (del != null)
         {
            // Handlers run synchronously on the calling thread, during OnInitialize for the
            // tooltip events, before OnInitialize returns.
            del.Invoke(this, EventArgs.Empty);
         }
      }
   }
}
