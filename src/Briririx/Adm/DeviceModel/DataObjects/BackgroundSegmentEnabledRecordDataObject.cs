/*
 * Packs three data objects into one 16-bit device value and unpacks it again. Bits 0–1 hold
 * Segment (0–3), bit 2 holds UIModeEnabled and bit 3 holds NoSegmentEnabled. For example, Segment
 * 2 with UIModeEnabled set gives 0x06.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
  public class BackgroundSegmentEnabledRecordDataObject : SimpleRecordDataObjectBase
  {
    [Constraint( typeof( MinMaxConstraint ) )]
    [ConstantU8Max( 3 )]
    public U8DataObject Segment;
    [NoConstraints]
    public BooleanDataObject UIModeEnabled;
    [NoConstraints]
    public BooleanDataObject NoSegmentEnabled;

    public override CoDIAValue RecordDeviceValue
    {
      get
      {
        ushort result = Segment.Value;
        if( UIModeEnabled.Value )
        {
          result = ( ushort ) ( result | ( ushort ) 0x04 );
        }
        if( NoSegmentEnabled.Value )
        {
          result = ( ushort ) ( result | ( ushort ) 0x08 );
        }

        return new U16Value( result );
      }
      set
      {
        // The value is cast to U16Value, so any other value type throws here. Bits above bit 3 are
        // dropped.
        ushort val = ( ( U16Value ) value ).Value;
        Segment.DeviceValue = new U8Value( ( byte ) ( val & 0x03 ) );
        UIModeEnabled.DeviceValue = new BooleanValue( ( val & 0x04 ) != 0 );
        NoSegmentEnabled.DeviceValue = new BooleanValue( ( val & 0x08 ) != 0 );
      }
    }
  }
}
