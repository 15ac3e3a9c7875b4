/*
 * Keeps session-only segment data objects in step with the online device model's base snapshot.
 * Initialize takes the main port from the init data. Activate subscribes this container to the
 * snapshot and the latest commissioning label, then refreshes once. Deactivate removes both
 * subscriptions. Each value-change notification reruns UpdateContainer, which deserializes the
 * snapshot and rewrites the topology flag, the commissioned flag and the diagnostic text, clearing
 * each one's session-modified mark.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using Briririx.Services;
using Briririx.Services.Snapshot;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes.Snapshot.DataStore;
using System.Collections;

namespace Briririx.Fdh1.DeviceModel.Online
{
    // Models the data store for the Segment (OnLine)
    // Commissioning is considered OnLine since it is controlled by the OnLine port
    [SessionOnlyContainer]
    public class Fdh1SegmentGeneralOnlineSessionContainer : Fdh1SegmentGeneralOnlineContainerBase, ISyncSubscriber
    {
        #region Dynamic Data Objects

        public RawData RAW_DATA;

        [DAWritable, NoConstraints]
        public DeviceModelCommandDataObject DisableCommissionedCheck;

        #endregion

        #region Private Fields

        /// <summary>
        /// Set only in Initialize. Activate, Deactivate and UpdateContainer dereference it, so
        /// Initialize must run first.
        /// </summary>
        private StaticMainPort _mainPort;

        #endregion

        #region Container Methods

        public override void Initialize(IDictionary initData)
        {
            // An entry of another type becomes null through "as", and the next check rejects it
            // before the base container is initialized.
            _mainPort = initData["MainPort"] as StaticMainPort;
            DbC.RequireMemberNotNull(this, _mainPort);

            base.Initialize(initData);
        }

        #endregion

        #region Public Methods

        public void Activate()
        {
            // The label is watched because the commissioning-run text embeds it. The immediate
            // refresh fills the objects without waiting for a first change.
            _mainPort.OnlineDeviceModel.BaseSnapshot.AddListeningSubscriber(this);
            _mainPort.OnlineDeviceModel.LatestCommissioningLabel.AddListeningSubscriber(this);
            UpdateContainer();
        }

        public void Deactivate()
        {
            // Removes the subscriptions in the reverse order of Activate.
            _mainPort.OnlineDeviceModel.LatestCommissioningLabel.RemoveListeningSubscriber(this);
            _mainPort.OnlineDeviceModel.BaseSnapshot.RemoveListeningSubscriber(this);
        }

        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // The sender is not checked, so a change from either source rebuilds everything. Other
            // publishing reasons are ignored.
            if (reason.ValueChanged)
                UpdateContainer();
        }

        #endregion

        #region Overriden Methods

        // Recaclulates all data objects inside this container - i.e. after a commissioning round these data objects are refreshed
        private void UpdateContainer()
        {
            // The whole snapshot is deserialized on every refresh. The three dependent data
            // objects are all derived from this one store.
            SnapshotDataStore dataStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(_mainPort.OnlineDeviceModel.BaseSnapshot.Value.Data);


            RAW_DATA.IgnoreTopologySettings.Value = dataStore.TopologyInfo.IgnoreTopology;
            RAW_DATA.IgnoreTopologySettings.IsSessionModified = false;

            //Set a status indicator for commissioned / customized  
            IsCommissioned.Value = dataStore.IsCommissioningRun || dataStore.IsBaselineReport;
            // Cleared after writing so the refreshed value is not marked as modified in the
            // session, like the other objects here.
            IsCommissioned.IsSessionModified = false;

            if (IsCommissioned.Value)
            {
                // A user segment gets a commissioning-specific text. For example, with
                // IsCommissioningRun false and IsBaselineReport true, IsCommissioned is true and
                // the manually-commissioned message is chosen.
                if (Fdh1Const.IsUserSegment(dataStore.Segment.Id))
                {
                    // Only a commissioning run shows the latest label. It is read here directly,
                    // so it reflects the label subscription's current value.
                    if (dataStore.IsCommissioningRun)
                        CommissioningInfo.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                                           "DiagnosticMessages.UserSegmentCommissioningTestRecordActive.Text",
                                                                           "2cf329c9-6052-4a7c-97ee-95fcc631378b",
                                                                           "Diagnosis based on {0}",
                                                                           "Text shown as message inside diagnostic message areas when the latest commissioning test record of the user segment is active. The placeholder is filled with commissioning test record label",
                                                                           _mainPort.OnlineDeviceModel.LatestCommissioningLabel.Value);
                    else
                        CommissioningInfo.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                                           "DiagnosticMessages.UserSegmentManuallyCommissionedActive.Text",
                                                                           "61791e5c-321b-4de6-97be-42564c605b28",
                                                                           "Diagnosis based on manually commissioned segment",
                                                                           "Text shown as message inside diagnostic message areas when manually commissioned user segment is active.");
                }
                else //Segment is some sort of customized segment
                {
                    // A segment that is not a user segment gets the customized-limits text,
                    // whichever of the two flags made it commissioned.
                    CommissioningInfo.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                                       "DiagnosticMessages.CustomizedSegmentActive.Text",
                                                                       "89a2160e-e2fa-40fa-be7a-949a46bd3136",
                                                                       "Diagnosis based on customized segment limits",
                                                                       "Text shown as message inside diagnostic message areas when customized segment is active.");
                    }
                }
            else
            {
                // A segment that is not commissioned shows no diagnostic text.
                CommissioningInfo.Value = LocalizedStringValue.Empty;
            }

            // Reached on every branch, so the session-modified mark is reset however the text was
            // set.
            CommissioningInfo.IsSessionModified = false;
        }

        #endregion
    }
}
