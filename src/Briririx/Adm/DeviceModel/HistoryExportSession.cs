/*
 * Runs an online session that prepares and drives history exports for one segment of a connected
 * device. Initialize takes two explicit communication servers from the init table, and Decorate
 * hooks the InitializeExportSettings command. Activate hands the stored servers and the UI mode
 * container to the history export container. The command handler gathers device identification,
 * management values and the chosen segment's tag and last export date into a single
 * InitializeHistoryExport call. Initialize must run before Activate, and Deactivate closes the
 * export before switching the UI mode off.
 */
namespace Briririx.Adm.DeviceModel
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using System.Collections.Generic;
    using Briririx.Adm.DeviceModel.Container.HistoryExport;
    using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using System.Collections;
    using System;
    using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.Frameworks.DataObjects.Communication;
    using PrireLin.Frameworks.DataObjects.Framework;
    using Briririx.Adm.DeviceModel.Container.DmaSystem;

    /// <summary>
    /// Session for history exports
    /// </summary>
    public class HistoryExportSession : OnlineSessionBase
    {
        /// <summary>
        /// Initialized with communication infromation.
        /// </summary>
        /// <param name="initData">
        /// Table containing the explicit communication servers
        /// </param>
        public override void Initialize(IDictionary initData)
        {
            // The as casts yield null when a key is absent or holds another type, so a bad table
            // is caught by the check below rather than here.
            _explicitMainPortCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;

            // Both servers are required to be non-null before base initialization runs.
            DbC.RequireMemberNotNull(this, _explicitMainPortCommServer, _explicitCommServer);
            base.Initialize(initData);
        }

        #region decoration
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            
            // Routes execution of the InitializeExportSettings command to the handler below; it is
            // attached only after base decoration has run.
            this.InitializeExportSettings.ExecuteCommandEvent += new System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(InitializeExportSettings_ExecuteCommandEvent);
        }

        #endregion

        #region InitializeExportSettings command
        void InitializeExportSettings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The command argument is the segment index. Convert.ToByte throws for values outside
            // 0 to 255, and an index past the end of Segment throws IndexOutOfRangeException.
            byte segIndex = System.Convert.ToByte(e.Argument);
            HistoryExportSegmentContainer segmentContainer = this.Segment[segIndex];
            // Device-wide values come from the session's containers, while the tag and last export
            // date come from the selected segment, so an argument of 2 exports with Segment[2]'s
            // tag and date.
            this.HistoryExport.InitializeHistoryExport(segIndex,
                this.General.Tag.Value,
                segmentContainer.General.Tag.Value,
                this.DeviceIdentification.PRODUCT_CODE, 
                this.DeviceIdentification.SERIAL_NUMBER,
                this.DeviceIdentification.SW_REVISION,
                this.DeviceIdentification.PROTOCOL_REVISION,
                this.Management.C_HISTORY_PERIOD, 
                this.Management.D_FIELDBUS_TYPE,
                this.Management.D_LAST_HISTORY_INDEX, 
                this.Management.D_ACTUAL_TIME,
                segmentContainer.General.LastHistoryExportDate,
                base.DtmInformation.Version, 
                base.EnvironmentInformation.ResourcesPath);
            
            // Success is reported only after InitializeHistoryExport returns; an exception above
            // leaves the command without this report.
            e.Command.ExecutionFinishedWithSuccess();
        }

        #endregion

        #region public or internal
        public void Activate()
        {
            this.UIMode.Activate();
            // The servers stored by Initialize are passed in before HistoryExport.Activate, so
            // Initialize must already have run.
            this.HistoryExport.SetExplicitCommunicationServers(_explicitMainPortCommServer,_explicitCommServer);
            this.HistoryExport.Activate(this.UIMode);
        }

        public void Deactivate()
        {
            // Tear-down runs in reverse of Activate: the export is closed before the UI mode is
            // deactivated.
            this.HistoryExport.CloseHistoryExport();
            this.UIMode.Deactivate();
        }
        #endregion

        #region containers

        /// <summary>
        /// Communication information container
        /// </summary>
        public DmaCommunicationInformationContainer CommInformation;

        /// <summary>
        /// System alarm container
        /// </summary>
        public AlarmOnlineContainer Alarm;

        /// <summary>
        /// Container for hardware connected system parameters
        /// </summary>
        public BoardOnlineContainer Board;

        /// <summary>
        /// Container for identification of the connected device
        /// </summary>
        public DeviceIdentificationContainer DeviceIdentification;

        /// <summary>
        /// Container for management parameters of the connected device
        /// </summary>
        public ManagementOnlineContainer Management;

        /// <summary>
        /// Container for general paremeters of a connected device
        /// </summary>
        public SystemGeneralOnlineSessionContainer General;

        /// <summary>
        /// Container for general paremeters for history export
        /// </summary>
        public HistoryExportContainer HistoryExport;

        /// <summary>
        /// Container for ui mode switch
        /// </summary>
        public UIModeOnlineSessionContainer UIMode;

        /// <summary>
        /// The segment containers of a connected device. 
        /// </summary>
        [DataObjectContainerArray(4)]
        public HistoryExportSegmentContainer[] Segment;
        #endregion

        #region session freezing command
        /// <summary>
        /// Command subscribed to in Decorate; its execution argument selects which segment to
        /// export.
        /// </summary>
        [DAWritable, NoConstraints]
        public SessionFreezingCommandDataObject InitializeExportSettings;

        /// <summary>
        /// Set in Initialize and forwarded to HistoryExport on each Activate call.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        #endregion Session freeze command
    }
}
