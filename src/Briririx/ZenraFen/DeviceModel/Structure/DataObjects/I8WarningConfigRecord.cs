/*
 * Pairs a warning threshold with its enable flag and maps the two onto one signed byte on the
 * device, where zero means the warning is off. The RecordDeviceValue getter packs both into one
 * I8Value. The setter unpacks a device value into the two members and marks both as synchronized
 * with the source.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
  using System;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using CoDIA;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Infrastructure.Logging;
  using PrireLin;
  using PrireLin.Frameworks.BaseModules;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Filters;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using PrireLin.Services;
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Services.Units;
  
  
  public class I8WarningConfigRecord : SimpleRecordDataObjectBase
  {
    /// <summary>
    /// Value is writable only when the rule tied to WarningEnabled allows it. I8ToDouble converts
    /// between the device byte and the displayed double.
    /// </summary>
    [NoConstraints]
    [Persistent()]
    [DAWritable(Initial = false)]
    [ConstantDeviceFilter(typeof(I8ToDouble))]
    [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "WarningEnabled")]
    public DoubleDataObject Value;
    
    [NoConstraints]
    [Persistent()]
    [DAWritableInBlockMode(EBlockMode.eBlockMode_MR)]
    public BooleanDataObject WarningEnabled;
    
    public override CoDIAValue RecordDeviceValue
    {
      get
      {
        // Unsynchronized data yields 0, which means disabled. Reading a synchronized threshold of
        // 0 also clears WarningEnabled as a side effect. A nonzero threshold is sent only when
        // enabled: Value 5 with WarningEnabled false still sends 0.
        if (this.Value.IsSourceSynchronized)
        {
          if (this.Value.Value == 0)
            this.WarningEnabled.Value = false;
          else if (this.WarningEnabled.Value)
            return new I8Value((sbyte)this.Value.DeviceValue.BoxedValue);
        }
        
        return new I8Value(0);
      }
      set
      {
        bool isZero = ((I8Value)value).Value == 0;
        
        // A device value of 0 carries no threshold, so Value falls back to its default converted
        // to device form and the warning is disabled. Any other byte becomes the threshold and
        // enables the warning.
        if (isZero)
        {
          this.Value.DeviceValue = this.Value.DeviceFilter.Reverse(this.Value.DefaultValue);
          this.WarningEnabled.Value = false;
        }
        else
        {
          this.Value.DeviceValue = value;
          this.WarningEnabled.Value = true;
        }

        this.Value.IsSourceSynchronized = true;
        this.WarningEnabled.IsSourceSynchronized = true;
      }
    }
  }
}
