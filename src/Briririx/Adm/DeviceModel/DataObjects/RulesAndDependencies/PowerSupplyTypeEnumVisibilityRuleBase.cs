using System.Collections;
using Briririx.DataTypes;
using static Briririx.DataTypes.BoardTypeEnumList;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  /// <summary>
  /// Limits the power supply choices to those valid for the mobile flag, bus type and board type.
  /// </summary>
  public abstract class PowerSupplyTypeEnumVisibilityRuleBase : ExtendedListeningDependencyBase
  {
    #region RulesAndDependencies Member

    /// <summary>
    /// Waits until every given argument is synchronized with its source, so the list is not built
    /// from partial data. Null arguments are skipped.
    /// </summary>
    public override bool Calculatable()
    {
      foreach( IAttribute attribute in Arguments )
        if( attribute != null && !( ( IDataObjectStateWritable ) attribute ).IsSourceSynchronized )
          return false;

      return true;
    }

    #endregion

    #region Protected Members

    protected void SetEnumEntries( EnumerationDataObject powerSupplyTypeDataObject, bool isMobile,
                                   FieldbusTypeEnum fieldbusType, BoardTypeEnum boardType )
    {
      int[] enumvalues = VisibleItems( isMobile, fieldbusType, boardType );

      powerSupplyTypeDataObject.SetVisibleItems( enumvalues, typeof (PowerSupplyTypeEnumList.PowerSupplyTypeEnum) );

      // Changing the visible list is not a user edit. Clearing the flag keeps auto save from
      // treating it as one.
      powerSupplyTypeDataObject.IsSessionModified = false; //auto save handling
    }

    #endregion

    #region Private Members

    /// <summary>
    /// 0xFF is always offered, so the list is never empty. Unknown boards, and buses without a
    /// case, add nothing more.
    /// </summary>
    private int[] VisibleItems( bool isMobile, FieldbusTypeEnum fieldbusType, BoardTypeEnum boardType )
    {
      var enums = new ArrayList();
      enums.Add( 0xFF ); //unknown
      if( !isMobile )
      {
        switch( boardType )
        {
          case BoardTypeEnum.BIS:
            enums.Add( 0x02 ); // 24V, max 400mA & 130mA, REV
            enums.Add( 0x04 ); // 115V AC, max. 370mA & 130mA, REV
            enums.Add( 0x05 ); // 230V AC, max. 190mA & 100mA, REV
            enums.Add( 0x06 ); // no interface power
            enums.Add( 0x03 ); //Extended 115/230 V AC max 370/220 mA, REV
            enums.Add( 0x01 ); // 115V AC, max. 370mA & 130mA, LCD
            enums.Add( 0x00 ); // 230V AC, max. 190mA & 100mA, LCD
            break;
          case BoardTypeEnum.Uis:
            enums.Add( 0x06 ); //no interface power
            break;
          case BoardTypeEnum.Rev30Bis:
            // The bus-specific entries come after 0x06. The order here is the order in which the
            // items are listed.
            enums.Add( 0x06 ); // no interface power /without interface power capability-not supported
            switch( fieldbusType )
            {
              case FieldbusTypeEnum.FF:
                enums.Add( 0x0C ); // 24 V DC, 400/130 mA
                enums.Add( 0x15 ); // 24 V DC, 400/190 
                enums.Add( 0x0B ); // 24 V DC, 400/230 
                break;
              case FieldbusTypeEnum.PA:
                enums.Add( 0x08 ); // 24 V DC, 400/300,  Profibus PA
                enums.Add( 0x09 ); // 24 V DC, 150/100,  Profibus PA, redundant realized by double current
                enums.Add( 0x0A ); // 24 V DC, 300/300,  Profibus PA, with concurrent voltage
                enums.Add( 0x13 ); // 24 V DC, 400/200,  Profibus PA
                enums.Add( 0x14 ); // 24 V DC, 400/200,  Profibus PA
                break;
            }
            break;
          case BoardTypeEnum.Ps4bis:
            enums.Add( 0x07 ); //24 VDC power supply 12.5 W, 4 x Ex(i) channels, 1 x non-Ex(i) channel
            break;
          // Offers the BIS set plus 0x07, then the same bus-specific entries as Rev30Bis.
          case BoardTypeEnum.ProfiBisCard:
            enums.Add( 0x02 );
            enums.Add( 0x04 );
            enums.Add( 0x05 );
            enums.Add( 0x06 );
            enums.Add( 0x03 );
            enums.Add( 0x07 );
            enums.Add( 0x01 );
            enums.Add( 0x00 );
            switch( fieldbusType )
            {
              case FieldbusTypeEnum.FF:
                enums.Add( 0x0C );
                enums.Add( 0x15 );
                enums.Add( 0x0B );
                break;
              case FieldbusTypeEnum.PA:
                enums.Add( 0x08 );
                enums.Add( 0x09 );
                enums.Add( 0x0A );
                enums.Add( 0x13 );
                enums.Add( 0x14 );
                break;
            }
            break;
          case BoardTypeEnum.Unknown:
            break;
        }
      }
      else
      { //mobile
        // Mobile devices ignore the board type. They get the BIS entries plus the bus-specific
        // ones.
        enums.Add( 0x02 ); // 24V, max 400mA & 130mA, REV
        enums.Add( 0x04 ); // 115V AC, max. 370mA & 130mA, REV
        enums.Add( 0x05 ); // 230V AC, max. 190mA & 100mA, REV
        enums.Add( 0x06 ); // no interface power /without interface power capability-not supported
        enums.Add( 0x03 ); //Extended 115/230 V AC max 370/220 mA, REV
        enums.Add( 0x01 ); // 115V AC, max. 370mA & 130mA, LCD
        enums.Add( 0x00 ); // 230V AC, max. 190mA & 100mA, LCD
        switch( fieldbusType )
        {
          case FieldbusTypeEnum.FF:
            enums.Add( 0x0C ); // 24 V DC, 400/130 mA
            enums.Add( 0x15 ); // 24 V DC, 400/190
            enums.Add( 0x0B ); // 24 V DC, 400/230
            break;
          case FieldbusTypeEnum.PA:
            enums.Add( 0x08 ); // 24 V DC, 400/300,  Profibus PA
            enums.Add( 0x09 ); // 24 V DC, 150/100,  Profibus PA, redundant realized by double current
            enums.Add( 0x0A ); // 24 V DC, 300/300,  Profibus PA, with concurrent voltage
            enums.Add( 0x13 ); // 24 V DC, 400/200,  Profibus PA
            enums.Add( 0x14 ); // 24 V DC, 400/200,  Profibus PA
            break;
        }
      }
      return enums.ToArray( typeof (int) ) as int[];
    }

    #endregion
  }
}
