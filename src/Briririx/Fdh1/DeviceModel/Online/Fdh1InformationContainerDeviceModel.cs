/*
 * Copies selected values from a basic snapshot into this container's data objects, deriving a few
 * of them on the way. SetInformation reads the system and segment fields directly and converts the
 * total quality through EnumerationConverter. It then scans the expert messages to count the
 * active ones and to flag a fieldbus type mismatch.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.DataTypes.Snapshot;
using Briririx.Fdh1.DeviceModel.Structure;
using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.DeviceModel.Online
{
  [DeviceModelOnlyContainer]
  public class Fdh1InformationContainerDeviceModel : Fdh1InformationContainerSession
  {
    public void SetInformation(Fdh1SnapshotBasic snapshot)
    {
      C_FIELDBUS_TYPE.Value = snapshot.System.C_FIELDBUS_TYPE;
      OverallQuality.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.Actual.Q_H1_TOTAL_QUALITY);

      byte activeExpertSysMessages = 0;
      bool wrongFieldbusType = false;
      // Outdated messages are skipped. IDs 238 and 240 are left out of the count, and 105 or 150
      // set the mismatch flag. For example, current messages 238, 105 and 12 give a count of 2 and
      // set WrongFieldbusType to true.
      foreach (var msg in snapshot.ExpertMessages)
      {
        if (msg.Outdated == false)
        {
          if ((msg.PhenomenonId != 238) && (msg.PhenomenonId != 240)) activeExpertSysMessages++;
          if ((msg.PhenomenonId == 105) || (msg.PhenomenonId == 150)) wrongFieldbusType = true;
        }
      }
      ActiveExpertSystemMessages.Value = activeExpertSysMessages;
      D_H1_COMMUNICATION_ACTIVE.Value = snapshot.Segment.Actual.D_H1_COMMUNICATION_ACTIVE;
      C_H1_COMMISSIONED.Value = snapshot.Segment.Actual.C_H1_COMMISSIONED;
      InternalMasterEnabled.Value = snapshot.Segment.Actual.InternalMasterEnabled;
      InternalMasterPrimaryMode.Value = snapshot.Segment.Actual.InternalMasterPrimaryMode;
      ChangeDefaultAddresses.Value = snapshot.Segment.Actual.ChangeDefaultAddresses;
      PowerMode.Value = (Fdh1PowerModeEnum)snapshot.System.PowerMode;
      WrongFieldbusType.Value = wrongFieldbusType;
      // The comparison is strict, so a D_H1_U of exactly 8.9 leaves the flag false.
      EnableCommunicationNotPossible.Value = (snapshot.Segment.Actual.D_H1_U < 8.9);
    }
  }
}
