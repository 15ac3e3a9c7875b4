/*
 * Packs a device's system record into one fixed byte layout and unpacks it again. The getter
 * always builds a revision 1 record of 38 bytes: a revision byte, a 32-byte ASCII tag, a four-byte
 * device timestamp for the commissioning date, and a one-byte flag. The setter reads the revision
 * that the device reports and fills only the fields that the array's length covers. Fields it
 * cannot read get their defaults and are marked as synchronized. An empty array resets the whole
 * tree through SetDefault.
 */
using System;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using Briririx.Services.CommonLibrary;

namespace Briririx.Adm.DeviceModel.DataObjects
{
  public class SystemRawRecordDataObject :  SimpleRecordDataObjectBase
  {
    public const byte REVISION_0_ID = 0;
    public const byte REVISION_1_ID = 1;
    private const int REVISION_OFFSET = 0;      // Byte 0: Protocol Revision

    private const int TAG_OFFSET = 1;           // Byte 1-32: TAG
    private const int TAG_LENGTH = 32;
    private const int REVISION_0_LENGTH = TAG_OFFSET + TAG_LENGTH;

    private const int COMMISSIONING_DATE_OFFSET = REVISION_0_LENGTH;  // Byte 33-36: Last Commissioning Date
    private const int FIELDBUS_TYPE_ADJUSTED_OFFSET = COMMISSIONING_DATE_OFFSET + sizeof(UInt32);  // Byte 37: Fieldbus Type Adjusted
    /// <summary>
    /// 1 revision byte + 32 tag bytes + 4 date bytes + 1 flag byte = 38, since sizeof(Boolean) is
    /// 1.
    /// </summary>
    private const int REVISION_1_LENGTH = FIELDBUS_TYPE_ADJUSTED_OFFSET + sizeof(Boolean);   // Revision 1 Length = 38

    [ConstantU8Default(REVISION_1_ID),
      ConstantLabel("Briririx.Adm.DeviceModel", "SystemRawDataRevision.Label", "488b610b-e68b-46d3-b90d-09778bc9088e", "System Raw Data Protocol Revision", "Device Model Parameter"),
      ConstantHelp("Briririx.Adm.DeviceModel", "SystemRawDataRevision.Help", "488b610b-e68b-46d3-b90d-09778bc9ab8e", "System Raw Data Protocol Revision", "Device Model Parameter"),
      Persistent,
      NoConstraints]
    public U8DataObject REVISION;            //Byte 0: Revision (refers only to raw data protocol, not Tag etc.)
    #pragma warning disable 0169
    [ConstantLabel("Briririx.Adm.DeviceModel", "SystemTag.Label", "75108d91-1ba4-4fe4-9b8b-f7306deb1e94", "Device Tag", "Device Model Parameter"),
     ConstantHelp("Briririx.Adm.DeviceModel", "SystemTag.Help", "75108d91-1ba4-4fe4-9b8b-f730123b1e94", "Device Tag", "Device Model Parameter"),
     ConstantDeviceFilter(typeof(StringPadAndTrimRight), TAG_LENGTH),
     NoConstraints]
    public StringDataObject TAG_DoNotUse;    //Byte 1-32: TAG
    #pragma warning restore 0169
    [ConstantLabel("Briririx.Adm.DeviceModel", "SystemCommissioningDate.Label", "bdcff70b-79cc-44ef-99a6-69454d716810", "Last System Commissioning Date", "Device Model Parameter"), 
     ConstantHelp("Briririx.Adm.DeviceModel", "SystemCommissioningDate.Help", "dfd4468b-1b12-48e2-8027-b03b07f28624", "Last System Commissioning Date", "Device Model Parameter"),
    Persistent,
    NoConstraints]
    public DateTimeDataObject COMMISSIONING_DATE;
    [DAWritable,
    Persistent,
    NoConstraints,
    ConstantBooleanDefault(false)]
    public BooleanDataObject FIELDBUS_TYPE_ADJUSTED;

    public override CoDIAValue RecordDeviceValue
    {
      get
      {
        // Bytes that are never written stay zero, so an unset date goes out as four zero bytes,
        // which the setter reads back as "no date".
        byte[] admRawData = new byte[REVISION_1_LENGTH];                                      // Create new data transfer array to bring over to device

        // Always writes revision 1, whatever the REVISION field currently holds.
        admRawData[REVISION_OFFSET] = REVISION_1_ID;

        // The tag must encode to at most 32 ASCII bytes, or CopyTo throws ArgumentException. A
        // shorter tag leaves the rest of the span zero, and characters outside ASCII become '?'.
        System.Text.Encoding.ASCII.GetBytes((TAG_DoNotUse.DeviceValue as StringValue).Value).CopyTo(admRawData, TAG_OFFSET);

        if (COMMISSIONING_DATE.Value != default(DateTime))
        {
          // in ADM COMMISSIONING_DATE is handled as UTC time
          var commissioningDateTimeUTC = COMMISSIONING_DATE.Value.ToUniversalTime();

          // Commissioning Date needs to save a UTC time.
          UInt32 admCommissioningDate = CommonFunctions.ConvertUTCTimeToAdmTime(commissioningDateTimeUTC);

          // BitConverter writes in machine byte order, and the setter reads it back with the same
          // order.
          BitConverter.GetBytes(admCommissioningDate).CopyTo(admRawData, COMMISSIONING_DATE_OFFSET);
        }

        // GetBytes(bool) yields one byte, 1 or 0, which fills offset 37 exactly.
        BitConverter.GetBytes(FIELDBUS_TYPE_ADJUSTED.Value).CopyTo(admRawData, FIELDBUS_TYPE_ADJUSTED_OFFSET);

        return new ByteArrayValue(admRawData, false);                                           // Send out the official byte array to the device
      }
      set // Variant values have been loaded from device. Synchronized with Source and it is not necessary to notify changed values. (Writable = true)
      {
        // Throws InvalidCastException if the incoming value is not a ByteArrayValue.
        byte[] admRawData = ((ByteArrayValue)value).Value;
        if (admRawData.Length > 0)
        {
          byte headerID = admRawData[REVISION_OFFSET];
          REVISION.DeviceValue = new U8Value(headerID);

          // A byte is never below zero, so this branch depends only on length. For example, a
          // 33-byte record fills the tag, while a 20-byte one logs a warning and falls back to the
          // default tag.
          if (headerID >= REVISION_0_ID && admRawData.Length >= REVISION_0_LENGTH)
          {
            // Reads all 32 bytes, so padding such as trailing spaces or zero bytes is kept as
            // received.
            TAG_DoNotUse.DeviceValue = new StringValue(System.Text.Encoding.ASCII.GetString(admRawData, TAG_OFFSET, TAG_LENGTH));
          }
          else
          {
            if (headerID >= REVISION_0_ID && admRawData.Length < REVISION_0_LENGTH)
            {
              Log.Warn(this, string.Format("Wrong size of System Raw Data (Rev.0)! Is={0} Expected={1}", admRawData.Length, REVISION_0_LENGTH));
            }
            // The default is set as the variant value rather than as a device value, and the
            // following line flags it as already matching the device.
            TAG_DoNotUse.VariantValue = TAG_DoNotUse.DefaultValue;
            TAG_DoNotUse.IsSourceSynchronized = true; // TAG already synchronized through callback
          }

          // For example, a revision 0 record of 33 bytes skips this block, while a revision 1
          // record of 38 bytes reads both the date and the flag.
          if (headerID >= REVISION_1_ID && admRawData.Length >= REVISION_1_LENGTH)
          {
            UInt32 commissioningDateTimestamp = BitConverter.ToUInt32(admRawData, COMMISSIONING_DATE_OFFSET);

            // Zero is how the getter encodes an unset date.
            if (commissioningDateTimestamp != 0)
            {
            // Converts back to local time, which mirrors the ToUniversalTime call in the getter.
            COMMISSIONING_DATE.DeviceValue = new DateTimeValue(CommonFunctions.ConvertAdmTimeToUTCTime(commissioningDateTimestamp, CommonFunctions.EAdmTime.UTC).ToLocalTime());
          }
          else
          {
            COMMISSIONING_DATE.VariantValue = COMMISSIONING_DATE.DefaultValue;
            COMMISSIONING_DATE.IsSourceSynchronized = true; // COMMISSIONING_DATE already synchronized through callback
            }
            // ToBoolean returns true for any nonzero byte, not only for 1.
            FIELDBUS_TYPE_ADJUSTED.DeviceValue = new BooleanValue(BitConverter.ToBoolean(admRawData, FIELDBUS_TYPE_ADJUSTED_OFFSET));
          }
          else
          {
            // Revision 0 records land here without a warning, because they are not expected to
            // carry these fields.
            if (headerID >= REVISION_1_ID && admRawData.Length < REVISION_1_LENGTH)
            {
              Log.Warn(this, string.Format("Wrong size of System Raw Data (Rev.1)! Is={0} Expected={1}", admRawData.Length, REVISION_1_LENGTH));
            }
            COMMISSIONING_DATE.VariantValue = COMMISSIONING_DATE.DefaultValue;
            COMMISSIONING_DATE.IsSourceSynchronized = true; // COMMISSIONING_DATE already synchronized through callback
          FIELDBUS_TYPE_ADJUSTED.VariantValue = FIELDBUS_TYPE_ADJUSTED.DefaultValue;
          FIELDBUS_TYPE_ADJUSTED.IsSourceSynchronized = true;
        }
        }
        else
        {
          // An empty array carries no revision byte, so every field falls back to its default.
          SetDefault();
      }
    }
    }

    /// <summary>
    /// Applies defaults to every node in the hierarchy first and then marks them all as
    /// device-synchronized, so the defaults are recorded as matching the device.
    /// </summary>
    private void SetDefault()
    {
      SetDefaultVisitor setDefaultVisitor = new SetDefaultVisitor();
      base.Treenode.VisitHierarchy(setDefaultVisitor);
      SetDeviceSynchronizedVisitor setSynchronizedVisitor = new SetDeviceSynchronizedVisitor(true);
      base.Treenode.VisitHierarchy(setSynchronizedVisitor);
	}
    }
}
