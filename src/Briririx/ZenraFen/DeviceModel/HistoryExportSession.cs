#region Using-Directives

using System;
using System.Collections;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess.DataAccessService;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.Container.HistoryExport;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner;
using Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode;

#endregion

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// A HistoryExportSession is a parameter storage that contains the parameters of the ADM, the DGW and the UI
    /// which are needed to perform a history export.
    /// 
    /// This class does also contain some functions to control the history export from outside.
    /// </summary>
    [TreenodeCommContextAttribute("Area", "System")]
    [SessionOnlyContainerAttribute]
    public class HistoryExportSession : DgwOnlineSessionBase
    {
        #region DataObjectContainers

        /// <summary>
        /// Resource block container of the session, decorated together with the other containers by
        /// the base class.
        /// </summary>
        public ResourceBlockOnlineSessionContainer ResourceBlock;

        /// <summary>
        /// All Transducer Blocks of the device.
        /// </summary>
        [DataObjectContainerArray(16)]
        public TBAdmOnlineSessionContainer[] TransducerBlockAdm;

        /// <summary>
        /// Contains the data structure to compile a set of exported parameters.
        /// </summary>
        public DgwHistoryExportContainer HistoryExport;

        /// <summary>
        /// ADM compatible container with management information.
        /// </summary>
        public ManagementContainer Management;

        /// <summary>
        /// ADM compatible container with DeviceIdentification information.
        /// </summary>
        public DeviceIdentificationContainer DeviceIdentification;

        /// <summary>
        /// ADM compatible container with general information.
        /// </summary>
        public GeneralContainer General;

        /// <summary>
        /// UiMode container of the device.
        /// </summary>
        public UIModeOnlineSessionContainer UiMode;

        /// <summary>
        /// A command to initialize the export settings for the given segment.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public SessionFreezingCommandDataObject InitializeExportSettings;

        #endregion

        #region local variables

        /// <summary>
        /// Both ids stay -1 until a segment is chosen and an ADM address is confirmed;
        /// DoInitializeExportSettings does nothing while either is -1.
        /// </summary>
        private int _currentSegmentId = -1;
        private int _currentAdmId = -1;

        #endregion

        #region Constructor


        /// <summary>
        /// Creates a new instance of <see cref="HistoryExportSession">HistoryExportSession</see>.
        /// </summary>
        public HistoryExportSession()
        {}

        #endregion

        #region <DataObjectContainerBase Members>

        /// <summary>
        /// Overridden decorating method of the main DataObjectContainerBase.
        /// Registers the command event handling of the session.
        /// </summary>
        /// <param name="name">Name of the container.</param>
        /// <param name="forceInternal">A flag to indicate whether the new instances should be created in every case.</param>
        /// <param name="initializationFinished">delegate that is called when Initialization is completed</param>
        /// <param name="isSession">true if Container is a session, every other case must be false</param>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base call must run first, because it creates the data objects,
            // InitializeExportSettings among them, that the handler is then attached to.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            //---- Setting of some Commands Event- and Handler------
            InitializeExportSettings.ExecuteCommandEvent += InitializeExportSettings_ExecuteCommandEvent;
        }

        /// <summary>
        /// Activating the HistoryExportSession.
        /// 
        /// Explicit communication interfaces are given to the UI mode and the history export container.
        /// </summary>
        /// <param name="admEthernetMainPortCommunicationServer">Explicit communication object for main port communication.</param>
        /// <param name="admEthernetSessionCommunicationServer">Explicit communication object for session communication.</param>
        public void Activate(IExplicitDataObjectCommunicationServer admEthernetMainPortCommunicationServer, IExplicitDataObjectCommunicationServer admEthernetSessionCommunicationServer)
        {
            // The cast yields null when the main port server is not an
            // AdmEthernetDirectCommunicationServer, so UI mode then gets no direct server.
            UiMode.SetAdmEthernetDirectCommunicationServer(admEthernetMainPortCommunicationServer as AdmEthernetDirectCommunicationServer);
            UiMode.Activate();

            // History export is activated after UI mode and receives it, so UI mode must already
            // be active at this point.
            HistoryExport.SetExplicitCommunicationServers(admEthernetMainPortCommunicationServer, admEthernetSessionCommunicationServer);
            HistoryExport.Activate(UiMode);

            // Subscribing last means an address change cannot start the sequence before UI mode
            // and history export are active.
            SubscribeAdmAddressChanges();
        }

        /// <summary>
        /// Deactivates the session.
        /// </summary>
        public void Deactivate()
        {
            // Teardown runs in reverse order of Activate: the export is closed and address changes
            // are dropped before UI mode is deactivated.
            HistoryExport.CloseHistoryExport();
            UnsubscribeAdmAddressChanges();

            UiMode.Deactivate();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Virtual Method of DataObjectContainerBase.
        /// Overrides base method and initializes this container with the data given in [initData].
        /// </summary>
        /// <param name="initData">A <see cref="IDictionary"/> containing the initialization data.</param>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // The init data must hold a "SequenceDomain" string; a value of another type makes the
            // cast throw, and a missing or null one fails the check below.
            _sequenceDomain = (string)initData["SequenceDomain"];

            DbC.RequireMemberNotNull(this, _sequenceDomain);
        }

        private string _sequenceDomain;

        #endregion

        #region private Sequences

        /// <summary>
        /// Continue as the restart behavior lets later address changes run the sequence again after
        /// an aborted run.
        /// </summary>
        [Sequence(RestartBehavior=OnSequenceAborted.Continue)]
        protected override void Sequence_AdmAddressChanged(SequenceContext context, byte admAddress)
        {
            // Export settings count as unsynchronized until a direct connection to the new address
            // has worked.
            SetSourceSynchronized(false);

            // Address 0 means no ADM, so the export settings stay unsynchronized and no connection
            // is tried.
            if (admAddress < 1)
            {
                _currentAdmId = -1;
                return;
            }

            // The short direct connection, with a 5000 timeout, only checks that the ADM can be
            // reached; it is released right after in both branches.
            UiMode.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnum.None, false, false, 5000);
            context.Yield();

            if (context.ExecutionResult.IsSuccessful())
            {
                UiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
                context.Yield();

                // The address counts from 1 while the index counts from 0, so address 3 selects
                // TransducerBlockAdm[2]; the array holds 16 entries.
                _currentAdmId = (byte)(admAddress - 1);
                SetSourceSynchronized(true);

                DoInitializeExportSettings();
            }
            else
            {
                // The failure result is kept before the release step, because that step replaces
                // context.ExecutionResult.
                AsyncResult finalResult = context.ExecutionResult.Result;

                UiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
                context.Yield();

                _currentAdmId = -1;
                context.SetSequenceResult(finalResult);
            }
        }

        #endregion

        #region Command Event handling

        /// <summary>
        /// Sets data that is necessary to create export settings on demand.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">The command arguments containing the segment number.</param>
        private void InitializeExportSettings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The argument is the segment number; Convert.ToByte throws for values outside 0 to
            // 255.
            byte number = Convert.ToByte(e.Argument);
            // Export settings are rebuilt only when the segment actually changes, but the command
            // always finishes successfully.
            if (number != _currentSegmentId)
            {
                _currentSegmentId = number;
                DoInitializeExportSettings();
            }
            e.Command.ExecutionFinishedWithSuccess();
        }

        private void DoInitializeExportSettings()
        {
            // Both the segment and the ADM must be known; the segment id is used as an index into
            // Segment without a range check.
            if ((_currentSegmentId != -1) && (_currentAdmId != -1))
            {
                HistoryExport.InitializeHistoryExport((byte)_currentSegmentId,
                    TransducerBlockAdm[_currentAdmId].TAG_DESC.Value,
                    TransducerBlockAdm[_currentAdmId].Segment[_currentSegmentId].H1_TAG.Value,
                    DeviceIdentification.PRODUCT_CODE,
                    DeviceIdentification.SERIAL_NUMBER,
                    DeviceIdentification.SW_REVISION,
                    DeviceIdentification.PROTOCOL_REVISION,
                    Management.C_HISTORY_PERIOD,
                    Management.D_FIELDBUS_TYPE,
                    Management.D_LAST_HISTORY_INDEX,
                    Management.D_ACTUAL_TIME,
                    TransducerBlockAdm[_currentAdmId].Segment[_currentSegmentId].LastHistoryExportDate,
                    DtmInformation.Version,
                    EnvironmentInformation.ResourcesPath);
            }
        }

        #endregion

        #region object structure

        /// <summary>
        /// The export container does not take part in implicit communication; it uses the explicit
        /// servers that Activate passes in.
        /// </summary>
        [TreenodeContextEntry("IgnoreImplicitCommunication", true)]
        public class DgwHistoryExportContainer : HistoryExportContainer
        {
        }

        #region Setting of data objects class members
        /// <summary>
        /// Sets the source synchronized state of the history export settings.
        /// </summary>
        /// <param name="status">the status of the source synchronized</param>
        private void SetSourceSynchronized(bool status)
        {
            HistoryExport.Filename.IsSourceSynchronized = status;
            HistoryExport.ExportType.IsSourceSynchronized = status;
            HistoryExport.NumberOfEntries.IsSourceSynchronized = status;
            HistoryExport.ExportUntilReboot.IsSourceSynchronized = status;
            HistoryExport.Filename.IsSourceSynchronized = status;
        }
        #endregion

        #endregion

    }
}
