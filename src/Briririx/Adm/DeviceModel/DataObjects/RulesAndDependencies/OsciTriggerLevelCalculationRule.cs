using System;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  /// <summary>
  /// Calculates the trigger level in V from the device trigger level and the record amplitude.
  /// This data objects belongs to the oszilloscope.
  /// </summary>
  public class OsciTriggerLevelCalculationRule : ArgumentListeningDependencyBase
  {
    #region IArgumentDependency implementation

    /// @copydoc PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase.PerformDbCChecks()
    public override void PerformDbCChecks()
    {
      // Argument 0 is the device trigger level step, and argument 1 is the record amplitude.
      // Calculate relies on this order and on these types.
      DbC.Require(this, this.Arguments.Length == 2, "Exactly two arguments expected!");
      DbC.Require(this, this.Arguments[0] is U8DataObject, "First argument has to be a U8DataObject");
      DbC.Require(this, this.Arguments[1] is OsciRecordAmplitudeDataObject, "Second argument has to be a OsciRecordAmplitudeDataObject");
      DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
    }

    /// @copydoc PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase.Calculate(object)
    public override void Calculate(object sender)
    {
      bool amplitude_session_modified = ((IDataObjectStateWritable)this.Arguments[1]).IsSessionModified;
      bool triggerlevel_session_modified = ((IDataObjectStateWritable)this.DataObject).IsSessionModified;

      // The value is only recalculated while neither the amplitude nor the trigger level has
      // unsaved user edits, so a pending edit is not overwritten.
      if (!amplitude_session_modified && !triggerlevel_session_modified)
      {
        int amplitudeEnumValue = ((I32DataObject)(this.Arguments[1] as OsciRecordAmplitudeDataObject)).Value;
        // This is the size of one device step in volts, derived from the full amplitude. It is
        // used as the tolerance for rewriting the level.
        double amplitudeValue = OsciRecordAmplitudeEnum.GetAmplitudeValue(amplitudeEnumValue) / 255.0;
        
        double currentSlaveTriggerLevel = (this.DataObject as DoubleDataObject).Value;
        double newCalculatedSlaveTriggerLevel = CalculateTriggerLevel((this.Arguments[0] as U8DataObject).Value, amplitudeEnumValue);

        //Only change the trigger level if the new level is more than 1 device step away from the current trigger level
        //This is because rounding issues can cause downloading the trigger level to change the trigger level
        if (newCalculatedSlaveTriggerLevel < currentSlaveTriggerLevel - amplitudeValue || newCalculatedSlaveTriggerLevel > currentSlaveTriggerLevel + amplitudeValue)
          (this.DataObject as DoubleDataObject).Value = newCalculatedSlaveTriggerLevel;

        //Propagate the sync status of the devicevalue of the trigger level calculation to the generated property
        // sync is done if the source objects are in sync with the device
        ((IDataObjectStateWritable)(this.DataObject as IDataObjectBase)).IsSourceSynchronized = ((IDataObjectStateWritable)this.Arguments[0]).IsSourceSynchronized && ((IDataObjectStateWritable)this.Arguments[1]).IsSourceSynchronized;
        ((IDataObjectStateWritable)(this.DataObject as IDataObjectBase)).IsSessionModified = false;
      }
    }

    #endregion
    /// <summary>
    /// Calculates the trigger level that needs to be send to the device.
    /// </summary>
    /// <param name="triggerLevel">The trigger level in V.</param>
    /// <param name="amplitudeEnumValue">The amplitude.</param>
    /// <returns>The device trigger level (0-255).</returns>
    static public byte CalculateDeviceTriggerLevel(double triggerLevel, int amplitudeEnumValue)
    {
      double amplitude = OsciRecordAmplitudeEnum.GetAmplitudeValue(amplitudeEnumValue);
      // Maps the range from -amplitude to +amplitude onto 0-255. For example, with an amplitude of
      // 2, a level of 0 gives round(127.5), which is 128 under banker's rounding. Levels outside
      // the range overflow the byte and Convert.ToByte throws.
      return Convert.ToByte(Math.Round((triggerLevel + amplitude) * ((double)byte.MaxValue) / (amplitude * 2)));
    }
    /// <summary>
    /// Calculates the trigger level of CoD based on the given parameters.
    /// </summary>
    /// <param name="deviceTriggerLevel">The device trigger level.</param>
    /// <param name="amplitudeEnumValue">The amplitude.</param>
    /// <returns>The trigger level in V.</returns>
    static public double CalculateTriggerLevel(byte deviceTriggerLevel, int amplitudeEnumValue)
    {
      double amplitude = OsciRecordAmplitudeEnum.GetAmplitudeValue(amplitudeEnumValue);
      // This is the inverse mapping: step 0 gives -amplitude and step 255 gives +amplitude. With
      // an amplitude of 2, step 128 gives about 0.008 V.
      return 0 - amplitude + (amplitude * 2) / ((double)byte.MaxValue) * deviceTriggerLevel;
    }
  }
}
