/*
 * Keeps AdmInformation in step with the PRM ID and the XML topology. When either reports a value
 * or flag change, it recomputes the ADM GUID and searches the topology for the ADM matching the
 * ID. For a valid ID from 1000 to 4999 whose ADM is found, it fills in the ADM address, tag,
 * segment tags and the parent port's address. Every other path overwrites these with placeholder
 * values and an empty port address, including an indication with no value or flag change.
 */
using System;

using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.AlvatecForPrm.DeviceModel.SyncSubscriber
{
  public class PrmIdChangedSubscriber : ISyncSubscriber
  {
    /// <summary>
    /// Both subscriber instances hold the same model; its PrmId and topology are read here and its
    /// AdmInformation is written.
    /// </summary>
    private readonly AlvatecForPrmOfflineDeviceModel alvatec;

    public PrmIdChangedSubscriber(AlvatecForPrmOfflineDeviceModel alvatec)
    {
      this.alvatec = alvatec;
    }

    #region ISyncSubscriber Member

    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
    {
      DbC.Require(this, sender == alvatec.PrmId || sender == alvatec.Topology.XmlTopologyDocument, "PrmIdChangedSubscriber shall only be used with PrmId and XmlTopologyDocument!");

      LogTrace.Method.Enter(this, "ChangedIndication");

      if (reason.ValueChanged || reason.FlagsChanged)
      {
        // The GUID is recomputed before any validity check, so it follows even an ID that fails
        // the checks below.
        alvatec.AdmInformation.PrmDmaGuid.Value = DataObjects.RulesAndDependencies.XmlTopologyDocumentMirroringRule.PrmId2Guid(alvatec.PrmId.Value);

        if (alvatec.PrmId.AreConstraintsSatisfied && alvatec.Topology.XmlTopologyDocument.AreConstraintsSatisfied)
        {
          Log.Info(this, String.Format("PrmId Value: {0}, Valid: {1}", alvatec.PrmId.Value, alvatec.PrmId.AreConstraintsSatisfied));

          // IDs outside 1000 to 4999 skip the lookup and fall through to the placeholder values.
          if (alvatec.PrmId.Value >= 1000 && alvatec.PrmId.Value <= 4999)
          {
            // The selector always lands in 1000 to 1999. For example, PrmId 3042 gives 42 + 1000 =
            // 1042 and looks for an ADM with PrmId '1042', the same element PrmId 1042 would find.
            uint admSelector = (alvatec.PrmId.Value % 1000) + 1000;
            System.Xml.XmlNode admNode = alvatec.Topology.XmlTopologyDocument.Value.SelectSingleNode("//ADM[@PrmId='" + admSelector + "']");
            if (admNode == null)
              admNode = alvatec.Topology.XmlTopologyDocument.Value.SelectSingleNode("//DMA[@PrmId='" + admSelector + "']");

            if (admNode != null)
            {
              alvatec.AdmInformation.PrmDmaAddress.Value = byte.Parse(admNode.Attributes["Address"].Value);
              alvatec.AdmInformation.PrmDmaTag.Value = admNode.Attributes["Tag"].Value;
              foreach (System.Xml.XmlNode segNode in admNode.SelectNodes("Segment"))
              {
                // Segment addresses are 1-based and the array is 0-based; for example, Address 2
                // writes the tag at index 1.
                uint segAddr = uint.Parse(segNode.Attributes["Address"].Value) - 1;
                alvatec.AdmInformation.PrmDmaSegment[segAddr].Tag.Value = segNode.Attributes["Tag"].Value;
              }
              // The ADM's parent element is its Port, whose Address becomes the communication port
              // name.
              alvatec.AdmInformation.PrmPortAddress.Value = admNode.ParentNode.Attributes["Address"].Value;
              Log.Info(this, String.Format("Communication Settings for PrmId {0}: {1}, {2}", alvatec.PrmId.Value, alvatec.AdmInformation.PrmPortAddress.Value, alvatec.AdmInformation.PrmDmaAddress.Value));

              LogTrace.Method.TerminateNormally(this, "ChangedIndication");
              // Returning here keeps the resolved values from being overwritten by the
              // placeholders below.
              return;
            }
            else
              Log.Error(this, "Couldn't find communication data for given PrmId " + alvatec.PrmId.Value);

          }
        }
      }


      // if the PrmId is not valid, or the matching info cannot be found => report an error
      alvatec.AdmInformation.PrmDmaAddress.Value = 1;
      alvatec.AdmInformation.PrmDmaTag.Value = "InvalidPrmId";
      for (int i = 0; i < 4; i++)
        alvatec.AdmInformation.PrmDmaSegment[i].Tag.Value = "InvalidSegment" + (i + 1);

      // StaticMainPort returns this empty name for COM port open and close requests until a valid
      // PRM ID is resolved.
      alvatec.AdmInformation.PrmPortAddress.Value = String.Empty;

      LogTrace.Method.TerminateNormally(this, "ChangedIndication");
    }

    #endregion
  }
}
