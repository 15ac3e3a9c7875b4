/*
 * Holds the Fdh1 system's online session state: the device tag and premium flag, plus child
 * containers for snapshots, segments, communication, general, management, information,
 * oscilloscope and UI mode. Initialize reads two explicit communication servers from the init data
 * and requires both, and Activate later hands them to oscilloscope recording, so Initialize must
 * run before Activate. Activate wires recording to UIMode and the main port's online oscilloscope
 * model, then activates segment snapshot creation and segment general. While the license lock is
 * enabled, changes to IsPremium switch recording on or off and relabel the start button.
 */
using System.Collections;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.DataTypes;
using Briririx.Fdh1.DeviceModel.Oscilloscope;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.Fdh1.DeviceModel.Structure;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Fdh1.DeviceModel.Online
{
    [SessionOnlyContainer]
    public class Fdh1SystemOnlineSession : OnlineSessionBase, ISyncSubscriber
    {
        #region Process Data Attributes


        /// <summary>
        /// Writable device tag. The regex allows letters, digits, parentheses, underscore, hyphen
        /// and dollar. Device filters 0 and 1 turn the raw bytes into an ASCII string and pad or
        /// trim it on the right with 0x20, a space.
        /// </summary>
        [ConstantStringValidationRegex("[A-Za-z0-9()_\\-$]*", 0, 32)]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "DeviceTag", "07f09e8c-f9f2-41b2-b882-f4dc124b5c70", "Device Tag",
            "Management Gui: Label for the Device tag")]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "DeviceTag.Help", "e2e357bc-38db-462c-8acc-d08a0d3b9433",
            "Device Tag", "Management Gui: Help for the Device tag")]
        [DAWritable]
        [NoConstraints]
        [DeviceParameterWritable]
        [ConstantDeviceFilter(0, typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        [ConstantDeviceFilter(1, typeof(PrireLin.Frameworks.DataObjects.Filters.StringPadAndTrimRight), 0x20)]
        public StringDataObject DEVICE_TAG;

        /// <summary>
        /// Read by ChangedIndication, but only when OsciLicenseLockEnabled has subscribed this
        /// session to it.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsPremium;

        #endregion

        #region Child Containers

        public Fdh1SnapshotSessionContainer Snapshot;

        //Segments
        public new Fdh1SegmentOnlineSessionContainer Segment; //overrides Segment-Container of parent class

        //System
        public Fdh1CommunicationInformationContainer CommInformation;
        public DeviceIdentificationContainer DeviceIdentification;

        public Fdh1SystemGeneralContainer General;
        public ManagementSessionContainer Management;

        //Information
        public Fdh1InformationContainerSession Information;

        //Oscilloscope
        public Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope.OscilloscopeSessionContainer Oscilloscope;
        //new UI Mode
        public Briririx.Fdh1.DeviceModel.Oscilloscope.UIModeOnlineSessionContainer UIMode;

        #endregion

        #region Member

        /// <summary>
        /// Both servers are looked up under fixed keys in Initialize and kept until Activate passes
        /// them to Oscilloscope.Recording.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        /// <summary>
        /// The unchanged start label, saved in Activate. Both labels are rebuilt from it, so
        /// repeated premium changes never stack the hint text.
        /// </summary>
        private LocalizedString _defaultStartOsciLabel;

        #endregion

        public override void Initialize(IDictionary initData)
        {
            _explicitMainPortCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            // The 'as' casts give null when a key is missing or holds another type, so this check
            // catches both cases.
            DbC.RequireMemberNotNull(this, _explicitMainPortCommServer, _explicitCommServer);

            base.Initialize(initData);
        }

        public virtual void Activate(StaticMainPort mainPort)
        {
            // The label is saved before subscribing, so it is already set if the subscription
            // calls ChangedIndication straight away.
            if (OsciLicenseLockEnabled)
            {
                // - read default start osci label (GUI-OPS)
                _defaultStartOsciLabel = Oscilloscope.Recording.StartRecording.Label.Value;

                // - register as listener for premium status 
                IsPremium.AddListeningSubscriberFireUpdate(this);
            }

            var osciDescriptionProvider = new Fdh1OscilloscopeDescriptionProvider(mainPort);

            // The servers must be set before Recording.Activate below, which may need them.
            Oscilloscope.Recording.SetExplicitCommunicationServers(
                _explicitMainPortCommServer, _explicitCommServer);
            Oscilloscope.Recording.Activate(UIMode, mainPort.OnlineDeviceModel.Oscilloscope, Oscilloscope,
                Management.C_FIELDBUS_TYPE, osciDescriptionProvider);

            // Snapshot creation gets this whole session, not only the segment.
            Segment.SnapshotCreation.Activate(mainPort, this);
            Segment.General.Activate();
        }

        /// <summary>
        /// Stops recording, UIMode and segment general. The IsPremium subscription and snapshot
        /// creation are left as they are.
        /// </summary>
        public virtual void Deactivate()
        {
            Oscilloscope.Recording.Deactivate();
            UIMode.Deactivate();

            Segment.General.Deactivate();
        }

        /// <summary>
        /// A subclass returning false skips reading the label and subscribing, so
        /// RecordingProhibited and the label stay as Recording sets them.
        /// </summary>
        protected virtual bool OsciLicenseLockEnabled => true;

        #region ISyncSubscriber Members

        /// <summary>
        /// Example: if IsPremium is false, RecordingProhibited becomes true and the label becomes
        /// the default label and "(Premium only)" joined by a space through "{0} {1}". If it is
        /// true, recording is allowed again and the plain default label is restored.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // IsPremium is the only publisher this session subscribes to.
            DbC.Assert(this, sender == IsPremium, "Wrong sender");

            // argument is NULL since we use AddListeningSubscriberFireUpdate(...)
            if (IsPremium.Value)
            {
                Oscilloscope.Recording.RecordingProhibited.Value = false;
                Oscilloscope.Recording.StartRecording.Label = new LocalizedStringValue(_defaultStartOsciLabel);
            }
            else
            {
                Oscilloscope.Recording.RecordingProhibited.Value = true;
                Oscilloscope.Recording.StartRecording.Label =
                    new LocalizedStringValue(
                        new UnlocalizedString(
                            "{0} {1}",
                            _defaultStartOsciLabel,
                            new LocalizedString("Briririx.Fdh1.DeviceModel.Strings", "Oscilloscope.StartRecording.PremiumNagHint",
                                "e9b28eff-fbef-4f14-abd7-2c5dc00f66b9", "(Premium only)")));
            }
        }

        #endregion
    }

    /// <summary>
    /// Replaces the base Segment container with general, reset, fieldbus communication and snapshot
    /// creation children for the session.
    /// </summary>
    [SessionOnlyContainer]
    public class Fdh1SegmentOnlineSessionContainer : DataObjectContainerBase
    {
        public Fdh1SegmentGeneralOnlineSessionContainer General;

        public Fdh1ResetOnlineSessionContainer Reset;
        public FieldbusCommunicationSessionContainer FieldbusCommunication;
        public SegmentSnapshotCreationSessionContainer SnapshotCreation;
    }
}
