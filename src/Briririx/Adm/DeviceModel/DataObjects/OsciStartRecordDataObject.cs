using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects
{
  /// <summary>
  /// Packs Segment and Run into one 16-bit device word: bits 0-1 hold the segment and bit 2 holds
  /// Run.
  /// </summary>
  public class OsciStartRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
  {
    protected const ushort SEGMENT_MASK = (ushort)0x0003;
    protected const ushort RUN_VALUE = (ushort)0x0004;

    /// <summary>
    /// The fieldbus segment on which the trigger event should happen.
    /// Range: 0-3. 
    /// 0: Overall
    /// 1: Segment 1
    /// 2: Segment 2
    /// 3: Explicit
    /// </summary>
    [NoConstraints]
    public U8DataObject Segment;

    /// <summary>
    /// If true, a recording is immediately restarted after triggering. No new data will be stored then.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject Run;

    /// <summary>
    /// Prepares the fields of the record for the communication
    /// </summary>
    public override CoDIAValue RecordDeviceValue
    {
      get
      {
        // Segment values above 3 are masked, so only the low two bits are sent. For example,
        // Segment 5 with Run true is sent as 0x0005.
        ushort value = (ushort) (Segment.Value & SEGMENT_MASK);
        if (Run.Value)
        {
          value |= RUN_VALUE;
        }
        return new U16Value(value);
      }
      set
      {
        // The incoming value must be a U16Value, or this cast throws. Bits above bit 2 are
        // ignored.
        ushort rawValue = ((U16Value)value).Value;
        Segment.DeviceValue = new U8Value((byte)(rawValue & SEGMENT_MASK));
        Run.DeviceValue = new BooleanValue((rawValue & RUN_VALUE) != 0);        
      }
    }

  }
}
