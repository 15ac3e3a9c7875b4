/*
 * Container control that stacks a measure-position combobox, a message area and an ExpertTopology
 * control, and shows information messages driven by two boolean values under its data path.
 * OnInitialize builds the two message templates and subscribes one Observer to the
 * SegmentCheckerFileLoaded and ForInformationOnly values. IManagedDataComponent.Initialize hands
 * that observer to the data manager, and Release releases it. ObserverTopologyOnUpdate adds or
 * removes each message from the received value and the matching enable property, then shows the
 * message area only while it holds messages. The observer is enabled only while the data path is
 * valid, both at initialization and on every FullDataPathChanged.
 */
using System;
using System.ComponentModel;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.Adm.Controls.Monitoring;

namespace Briririx.Fdh1.Shared.Controls
{
    [ToolboxItem(true)]
    public class Fdh1ExpertTopology : ManagedControlContainerBase, IManagedDataComponent
    {
        /// <summary>
        /// Client references for the two subscriptions: cast to int when subscribing, then compared
        /// against ClientReference to tell updates apart.
        /// </summary>
        private enum SubscriptionId
        {
            SegmentCheckerFileLoaded,
            TopologyForInformationOnly,
        };

        public Fdh1ExpertTopology()
        {
            InitializeComponent();
        }

        [DefaultValue(false)]
        public bool SegmentCheckerFileLoadedMessageEnabled
        {
            get { return _scFileLoadedMessageEnabled; }
            set
            {
                _scFileLoadedMessageEnabled = value;
                // The flag is only read inside ObserverTopologyOnUpdate, so the observer is
                // refreshed after the flag is stored, letting the displayed message follow the new
                // setting.
                _observerTopology.Refresh();
            }
        }
        private bool _scFileLoadedMessageEnabled;

        /// <summary>
        /// Same pattern as SegmentCheckerFileLoadedMessageEnabled, but for the ForInformationOnly
        /// value and the informal-topology message.
        /// </summary>
        [DefaultValue(false)]
        public bool TopologyForInformationOnlyMessageEnabled
        {
            get { return _topologyForInformationOnlyMessageEnabled; }
            set
            {
                _topologyForInformationOnlyMessageEnabled = value;
                _observerTopology.Refresh();
            }
        }
        private bool _topologyForInformationOnlyMessageEnabled;

        /// <summary>
        /// Has no field of its own; reads and writes the setting directly on the embedded
        /// ExpertTopology control.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowExpectedFieldDeviceCount
        {
            get { return expertTopology.ShowExpectedFieldDeviceCount; }
            set { expertTopology.ShowExpectedFieldDeviceCount = value; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var resources = ResourceManager; 

            // Templates are created once and kept in fields because the update handler adds, finds
            // and removes them by the same instance.
            _topologyLoadedFromSCFileMessage = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(
                resources.GetString("Briririx.Fdh1.Shared.Strings", "TopologyInformation.TopologyLoadedFromSC.Caption", "0adaa6bf-7b72-42f4-8c12-984d4441a8e3", "Segment Checker file found:", "Caption for information message when topology is loaded from SC file", new object[0]),
                resources.GetString("Briririx.Fdh1.Shared.Strings", "TopologyInformation.TopologyLoadedFromSC.Text", "fbcc8bf9-ca66-49a4-aa25-22451c5fdf5a", "Topology information is loaded from Segment Checker file.", "Text for information message when topology is loaded from SC file", new object[0]),
                PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.HeaderAndText,
                resources.GetImage("PrireLin.CommonImages", "IconStyle.Information"));
            _topologyIsInformalMessage = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(
                resources.GetString("Briririx.Fdh1.Shared.Strings", "TopologyInformation.TopologyIsInformalMessage.Caption", "86aca8bf-de77-4cb5-aaa1-68dca7fa2425", "Topology data is only for information:", "Caption for information message when topology is informal", new object[0]),
                resources.GetString("Briririx.Fdh1.Shared.Strings", "TopologyInformation.TopologyIsInformalMessage.Text", "e6c53b05-28a6-42f2-896c-1227f5d8f712", "The segment record is in commissioned status and the segment limits are used.", "Text for information message when topology is informal", new object[0]),
                PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.HeaderAndText,
                resources.GetImage("PrireLin.CommonImages", "IconStyle.Information"));

            // Both paths are FullDataPath with the value name appended; the int client reference
            // identifies which subscription an update belongs to.
            _observerTopology.AddSubscription((int)SubscriptionId.SegmentCheckerFileLoaded, FullDataPath.Append(new DataPath("SegmentCheckerFileLoaded")));
            _observerTopology.AddSubscription((int)SubscriptionId.TopologyForInformationOnly, FullDataPath.Append(new DataPath("ForInformationOnly")));
            _observerTopology.Update += ObserverTopologyOnUpdate;
            // Starts disabled when the data path is invalid; Fdh1ExpertTopologyFullDataPathChanged
            // keeps this in step afterwards.
            _observerTopology.Enabled = DataPathValid;
        }

        /// <summary>
        /// Null until OnInitialize runs.
        /// </summary>
        PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate _topologyLoadedFromSCFileMessage = null;
        PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate _topologyIsInformalMessage = null;

        /// <summary>
        /// Handles each batch of observer updates and ignores updates whose value did not change. A
        /// changed value must be a BooleanValue, or DbC.Require fails. A true value with the
        /// matching enable property set adds the message; a false value, or the property being off,
        /// removes the message if present. Example: SegmentCheckerFileLoaded becomes true while
        /// SegmentCheckerFileLoadedMessageEnabled is true, so the message is added and the area is
        /// shown. When the value later turns false, the message is removed, and with no informal
        /// message present the area hides.
        /// </summary>
        private void ObserverTopologyOnUpdate(object sender, ObserverUpdateEventArgs observerUpdateEventArgs)
        {
            foreach (BaseSubscriptionService.SubscriptionData data in observerUpdateEventArgs.Updates)
            {
                if (data.ClientReference == (int) SubscriptionId.SegmentCheckerFileLoaded && data.ValueChanged)
                {
                    DbC.Require(this, data.Value is BooleanValue, "Unexpected value type! Expected BooleanValue.");
                    bool scFileLoaded = (data.Value as BooleanValue).Value;
                    if (scFileLoaded && _scFileLoadedMessageEnabled)
                    {
                        messageArea.Messages.Add(_topologyLoadedFromSCFileMessage);
                    }
                    else
                    {
                        if (messageArea.Messages.Contains(_topologyLoadedFromSCFileMessage))
                            messageArea.Messages.Remove(_topologyLoadedFromSCFileMessage);
                    }
                }
                else if (data.ClientReference == (int)SubscriptionId.TopologyForInformationOnly && data.ValueChanged)
                {
                    DbC.Require(this, data.Value is BooleanValue, "Unexpected value type! Expected BooleanValue.");
                    bool informational = (data.Value as BooleanValue).Value;
                    if (informational && _topologyForInformationOnlyMessageEnabled)
                    {
                        messageArea.Messages.Add(_topologyIsInformalMessage);
                    }
                    else
                    {
                        if (messageArea.Messages.Contains(_topologyIsInformalMessage))
                            messageArea.Messages.Remove(_topologyIsInformalMessage);
                    }
                }
            }
            // Visibility is recomputed after the whole batch, so the area is hidden whenever no
            // messages remain.
            messageArea.Visible = (messageArea.Messages.Count > 0);
        }

        private void Fdh1ExpertTopologyFullDataPathChanged(Object sender, DataPathChangedEventArgs e)
        {
            // Keeps the observer's Enabled state tied to whether the new data path is valid.
            _observerTopology.Enabled = e.DataPathValid;
        }


        /// <summary>
        /// Single observer shared by the subscriptions in OnInitialize, the data manager
        /// registration and Release.
        /// </summary>
        readonly Observer _observerTopology = new Observer();

        #region IManagedDataComponent-Members

        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
        {
            // Only registers the observer; the other managers passed in are not used here.
            dataManager.AddObserver(_observerTopology);
        }

        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            // Releases the observer whatever the release reason.
            _observerTopology.Release();
        }

        #endregion IManagedDataComponent-Members

        #region Component Designer generated code

        private IContainer components = null;
        private ExpertTopology expertTopology;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageArea;
        /// <summary>
        /// Bound to the MeasurePosition value relative to this control, while the embedded topology
        /// control has ShowMeasurePosition set to false.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumComboboxMeasurePositionFdh1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three children, all docked to the top. Their designer locations put the
        /// combobox first, the message area below it and the topology control last. The message
        /// area starts hidden with zero height and grows vertically, so it takes space only once a
        /// message is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.enumComboboxMeasurePositionFdh1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.expertTopology = new ExpertTopology();
            ((ISupportInitialize)(this.enumComboboxMeasurePositionFdh1)).BeginInit();
            ((ISupportInitialize)(this.expertTopology)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // messageArea
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageArea, true);
            this.messageArea.AutoSize = true;
            this.messageArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageArea.Location = new System.Drawing.Point(24, 45);
            this.messageArea.Margin = new System.Windows.Forms.Padding(24, 0, 0, 16);
            this.messageArea.MessageSpacing = 8;
            this.messageArea.Name = "messageArea";
            this.messageArea.Size = new System.Drawing.Size(605, 0);
            this.messageArea.TabIndex = 3;
            this.messageArea.Visible = false;
            // 
            // enumComboboxMeasurePositionFdh1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxMeasurePositionFdh1, true);
            this.enumComboboxMeasurePositionFdh1.AutoSize = true;
            this.enumComboboxMeasurePositionFdh1.ComboboxOptions.Size = new System.Drawing.Size(274, 21);
            this.enumComboboxMeasurePositionFdh1.DataPath = new DataPath("MeasurePosition");
            this.enumComboboxMeasurePositionFdh1.DataPathValid = true;
            this.enumComboboxMeasurePositionFdh1.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxMeasurePositionFdh1.LabelSettings.Width = 299;
            this.enumComboboxMeasurePositionFdh1.Location = new System.Drawing.Point(24, 0);
            this.enumComboboxMeasurePositionFdh1.Margin = new System.Windows.Forms.Padding(24, 0, 0, 24);
            this.enumComboboxMeasurePositionFdh1.Name = "enumComboboxMeasurePositionFdh1";
            this.enumComboboxMeasurePositionFdh1.RootPathProvider = this;
            this.enumComboboxMeasurePositionFdh1.Size = new System.Drawing.Size(605, 21);
            this.enumComboboxMeasurePositionFdh1.TabIndex = 4;
            this.enumComboboxMeasurePositionFdh1.TreatReadonlyAsDisabled = true;
            // 
            // expertTopology
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new System.Drawing.Point(0, 61);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.RootPathProvider = this;
            this.expertTopology.SegmentCheckerLoadFileButtonEnabled = false;
            this.expertTopology.ShowMeasurePosition = false;
            this.expertTopology.Size = new System.Drawing.Size(629, 239);
            this.expertTopology.TabIndex = 2;
            // 
            // Fdh1ExpertTopology
            // 
            this.Controls.Add(this.expertTopology);
            this.Controls.Add(this.messageArea);
            this.Controls.Add(this.enumComboboxMeasurePositionFdh1);
            this.Name = "Fdh1ExpertTopology";
            this.Size = new System.Drawing.Size(629, 320);
            this.FullDataPathChanged += new DataPathChangedEventHandler(this.Fdh1ExpertTopologyFullDataPathChanged);
            ((ISupportInitialize)(this.enumComboboxMeasurePositionFdh1)).EndInit();
            ((ISupportInitialize)(this.expertTopology)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

    }
}
