using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;
using Briririx.DataTypes;
using Briririx.Services;
using Briririx.Services.CommonLibrary;
using Briririx.Services.History;
using Briririx.Services.History.Converter;
using Briririx.Services.History.Converter.BoardConditionedDataElements;
using Briririx.Services.History.Reader;
using Briririx.Services.History.Writer;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.DataTypes;
using ConstraintAttribute=PrireLin.Frameworks.DataObjects.RulesAndDependencies.ConstraintAttribute;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    /// <summary>
    /// This container encapsulates 'Tree:History+' with all its
    /// objects and structure.
    /// </summary>
    public partial class HistoryExportContainer : DataObjectContainerBase
    {
        #region constants

        /// <summary>
        /// Number of device nodes, that will be read per action.
        /// </summary>
        private const int NODES_PER_READ = 8;

        /// <summary>
        /// Number of device nodes, that all reside in this container
        /// </summary>
        private const int NUM_NODE_CONTAINERS = 4;

        #endregion

        #region Member Variables

        /// <summary>
        /// Reference to the IModuleTimerServer singleton.
        /// </summary>
        private IModuleTimerServer _moduleTimerServer;

        /// <summary>
        /// Callback to switch between UIMode's.
        /// </summary>
        private IUIModeOnlineSessionContainer _uiMode;

        #region Explicit services

        /// <summary>
        /// Server for scheduling of explicit communication objects
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitCommServer;

        /// <summary>
        /// Server for scheduling of explicit communication objects
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;

        #endregion

        /// <summary>
        /// The name of the AWSSequenceDomain in which this container works
        /// </summary>
        private String _sequenceDomain;

        #endregion

        #region Scratch variables

        /// <summary>
        /// True, when the ExportSequence is running, elsewise false.
        /// </summary>
        private bool _exportSequenceIsRunning;
        /// <summary>
        /// The new device history export date, that is temporarly saved for updating the _dataObjectLastHistoryExportDate when export sequence has been started successfully.
        /// </summary>
        private DateTime _newExportDate;
        /// <summary>
        /// True, when the ExportSequence ist canceld by the user.
        /// </summary>
        private bool _cancelPending;

        #endregion

        #region Parameters from HistoryProviderContainer:Information

        /// <summary>
        /// The resource folder that holds the Excel template TemplateHistory.xlt.
        /// </summary>
        private StringDataObject _dataObjectResourcePath;

        #endregion

        #region Parameters from HistoryProviderContainer+:DeviceHistoryRead

        /// <summary>
        /// One based segment Id.
        /// </summary>
        private byte _segmentId;

        /// <summary>
        /// The Device Tag.
        /// </summary>
        private string _deviceTag;

        /// <summary>
        /// The Segment Tag.
        /// </summary>
        private string _segmentTag;

        /// <summary>
        /// The 'Parameter:DEVICE_INFORMATION->D_PRODUCT_CODE' dataobject.
        /// </summary>
        private StringDataObject _dataObjectProductCode;

        /// <summary>
        /// The '/Parameter:DEVICE_INFORMATION/:D_SERIALNUMBER' object.
        /// </summary>
        private StringDataObject _dataObjectSerialNumber;

        /// <summary>
        /// The '/Parameter:DEVICE_INFORMATION/:D_SW_REVISION' object.
        /// </summary>
        private StringDataObject _dataObjectSwRevision;

        /// <summary>
        /// The ProtocolRevisionRecordDataObject, that stores both: PROTOCOLREVISION_MAJOR and PROTOCOLREVISION_MINOR.
        /// </summary>
        private ProtocolRevisionRecordDataObject _dataObjectProtocolRevision;

        /// <summary>
        /// The 'Parameter:DEVICE_INFORMATION->DH_HISTORY_CONFIG->C_HISTORY_PERIOD' DataObject.
        /// </summary>
        private EnumerationDataObject _dataObjectHistoryPeriod;

        /// <summary>
        /// The '/Parameter:DEVICE_INFORMATION/DH_HISTORY_CONFIG/:D_FIELDBUS_TYPE' DataObject.
        /// </summary>
        private GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> _dataObjectFieldbusType;

        /// <summary>
        /// Information about the actual fault history 
        /// Parameter: FaultHistory->'D_LAST_HISTORY_INDEX'
        /// </summary>
        private U16DataObject _dataObjectLastHistoryIndex;

        /// <summary>
        /// Used to proof devcie actual time
        /// Parameter: DeviceTime->C_ACTUAL_TIME.
        /// </summary>
        private U32DataObject _dataObjectActualTime;

        /// <summary>
        /// Contains the last pable history export date from device (May be DateTime.MinValue when value was never read)
        /// </summary>
        private DateTimeDataObject _dataObjectLastHistoryExportDate;

        /// <summary>
        /// The '/Parameter:HISTORY_PROVIDER,D_DTMINFORMATION_VERSION' dataobject.
        /// </summary>
        private StringDataObject _dataObjectDtmInformationVersion;

        protected CommonFunctions.EAdmTime _mode;

        #endregion

        #region Properties

        /// <summary>
        /// Export configuration definition 
        ///  Value = eHistoryExportType_DIRECTLY_TO_EXCEL: Export history file directly to excel
        ///  Value = eHistoryExportType_CSV: Exports history file as csv file for later excel import
        /// </summary>
        [ConstantEnumerationDefault((uint)HistoryExportTypeEnum.DIRECTLY_TO_EXCEL)]
        [DynamicEnumerationEnum(typeof(HistoryExportTypeEnum))]
        [DAWritable]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_ExportType.Label", "df0759ed-692b-4b1e-bd55-8b30bc73d751", "Export Type", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_ExportType.Help", "ad44ca10-4039-464c-a96a-870ee2b62f22", "Select 'Excel' to export directly to Microsoft Excel, 'CSV' to export as TextFile (*.txt-file) or 'HIS' to export as Binary history file (*.his-file)", "Device Model Parameter")]
        public GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum> ExportType;

        /// <summary>
        /// Full filename for export file
        /// </summary>
        [Dependency(typeof(FileSelectableRule), new[] { "ExportType" })]
        [DAWritable]
        [Constraint(typeof(FileValidConstraint), new[] { "ExportType" })]
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_Filename.Label", "0e06bdbb-803f-4bdc-b968-30bfd992aa2e", "Filename", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_Filename.Help", "b826017f-b631-4918-89d5-7ca25b6f8654", "Full path to export file", "Device Model Parameter")]
        [ConstantErrorHelp("Briririx.Adm.DeviceModel", "HistoryExport_Filename.ErrorHelp", "62200aa1-4472-4d99-84c6-0769a8634415", "No or invalid export path selected", "Device Model Parameter")]
        [Dependency(typeof(AdjustFileExtensionRule), new[] { "ExportType" })]
        public StringDataObject Filename;

        /// <summary>
        /// Path and file filter selection dialog
        /// </summary>
        [Dependency(typeof(FileSelectableRule), new[] { "ExportType" })]
        [DAWritable]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_Browse.Label", "21bb53b1-944d-4b90-94cf-003cd4506f23", @"...", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_Browse.Help", "9f7b0795-389d-43e3-880e-5d598cff2f22", "Set export file", "Device Model Parameter")]
        public CommandDataObject Browse;

        /// <summary>
        /// The number of entries to read. If enough entries in device are present, no additional entry reading is needed.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_NumberOfEntries.Label", "646868b5-6df8-444d-8e4b-abf8ba6a9311", "Number of entries to read", "Device Model Parameter")]
        [ConstantU32Max(100)]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_NumberOfEntries.Help", "80c74765-82c5-4a4b-8fbb-3685282aab65", "Number of entries to read", "Device Model Parameter")]
        [Constraint(typeof(MinMaxConstraint))]
        [ConstantU32Default(100)]
        [DAWritable]
        public U32DataObject NumberOfEntries;

        /// <summary>
        /// If export until last reboot flag should be ignored and instead the last n entries should be exported.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_ExportUntilReboot.Label", "775d6788-c6a9-4ca6-81c8-670ce020ef58", "Export until last reboot", "Device Model Parameter")]
        [DAWritable]
        [NoConstraints]
        [ConstantBooleanDefault(true)]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_ExportUntilReboot.Help", "7742258b-2a2a-4b41-8847-28f4774034d5", "Export until last reboot", "Device Model Parameter")]
        public BooleanDataObject ExportUntilReboot;

        /// <summary>
        /// Command and progress indicator
        /// /:HISTORY_EXPORT_DATA/H_PROGRESS_INDICATOR
        /// </summary>
        public ProgessStatusCommandContainer CommandContainer;

        /// <summary>
        /// Start - Start history export task
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_Start.Help", "5c090f0e-f67e-412b-93b1-c31cc6623e9e", "Start", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_Start.Label", "43040646-3621-49ea-811c-79c6571e5a20", "Start", "Device Model Parameter")]
        [Dependency(typeof(SettingsConsistentRule), new[] { "Filename", "ExportType" })]
        [NoConstraints]
        [DAWritable]
        public CommandDataObject Start;

        /// <summary>
        /// Cancel - Cancel started history export
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_Cancel.Help", "d949363e-4fe4-450d-8bff-12eac4c97522", "Cancel", "Device Model Parameter")]
        [DAWritable(Initial = false)]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_Cancel.Label", "ee7aa201-bf46-4407-9f22-2d71bf84268a", "Cancel", "Device Model Parameter")]
        public CommandDataObject Cancel;

        /// <summary>
        /// Set, when export process is finished.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_FinishedStatus.Label", "83ec108f-6549-4e1e-87e3-373faca1df39", "Result", "Device Model Parameter")]
        [NoConstraints]
        [IsNotApplicable]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_FinishedStatus.Help", "22280da3-bbf4-4fff-87b9-214d9f6211e6", "History Export Result", "Device Model Parameter")]
        public LocalizedStringDataObject FinishedStatus;

        /// <summary>
        /// Set, when export process is finished.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_FinishedSubStatus.Label", "9831aec0-2a08-42be-8dc9-1ab6290d3ce3", "Result Details", "Device Model Parameter")]
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "HistoryExport_FinishedSubStatus.Help", "5400007a-de6f-47c6-bfd6-bc46ef9dedfd", "History Export Result Details", "Device Model Parameter")]
        [IsNotApplicable]
        public LocalizedStringDataObject FinishedSubStatus;

        /// <summary>
        /// Set, when export process is finished.
        /// </summary>
        [IsNotApplicable]
        [NoConstraints]
        [ConstantLocalizedImageDefault("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow", "98142f80-c7fd-4a98-bee0-03002b240628")]
        public LocalizedImageDataObject FinishedPicture;

        /// <summary>
        /// The 'HISTORYDATA' enum object inside of DH_DA_DIRECTORY_OBJECT | DMA_SEGMENT_DIRECTORY_OBJECT,
        /// more specifing the parameter 'Block:HISTORY_PROVIDER,SB.01->Parameter:DMA_SEGMENT_DIRECTORY_OBJECT->HISTORYDATA'.
        /// In SV version 1 and 1.4, packing was used for the history data.
        /// In SV version 1.5, compression was used instead of packing, but the old packing is sill supportet here.
        /// </summary>
        [NoConstraints]
        [DeviceParameter("HISTORYDATA")]
        public ByteArrayDataObject HISTORYDATA_System;

        /// <summary>
        /// The 'HISTORYDATA' enum object inside of DH_DA_DIRECTORY_OBJECT | DMA_SEGMENT_DIRECTORY_OBJECT,
        /// more specifing the parameter 'Block:HISTORY_PROVIDER,SB.01->Parameter:DMA_SEGMENT_DIRECTORY_OBJECT->HISTORYDATA'.
        /// The old packaging format is prevented for legacy support purpose only. 
        /// </summary>
        [NoConstraints]
        [DeviceParameter("HISTORYDATA_V1")]
        public ByteArrayDataObject HISTORYDATA_System_V1;


        /// <summary>
        /// The 'HISTORYDATA' enum object inside of DH_DA_DIRECTORY_OBJECT | DMA_SEGMENT_DIRECTORY_OBJECT,
        /// more specifing the parameter 'Block:HISTORY_PROVIDER,SB.01->Parameter:DMA_SEGMENT_DIRECTORY_OBJECT->HISTORYDATA'.
        /// In SV version 1 and 1.4, packing was used for the history data.
        /// In SV version 1.5, compression was used instead of packing, but the old packing is sill supportet here.
        /// </summary>
        [NoConstraints]
        [DeviceParameter("HISTORYDATA")]
        public ByteArrayDataObject HISTORYDATA_Segment;

        /// <summary>
        /// The 'HISTORYDATA_V1' enum object inside of DH_DA_DIRECTORY_OBJECT | DMA_SEGMENT_DIRECTORY_OBJECT,
        /// more specifing the parameter 'Block:HISTORY_PROVIDER,SB.01->Parameter:DMA_SEGMENT_DIRECTORY_OBJECT->HISTORYDATA'.
        /// The old packaging format is prevented for legacy support purpose only. 
        /// </summary>
        [DeviceParameter("HISTORYDATA_V1")]
        [NoConstraints]
        public ByteArrayDataObject HISTORYDATA_Segment_V1;

        /// <summary>
        /// One node container per device node group. The count must equal NUM_NODE_CONTAINERS.
        /// </summary>
        [DataObjectContainerArray(NUM_NODE_CONTAINERS)]
        public HistoryExportNodeContainer[] HISTORYDATA_Nodes;

        #endregion

        public override void Initialize(IDictionary initData)
        {
            // The init data must provide "SequenceDomain", "ModuleTimerServer" and an entry keyed
            // by the full type name of EAdmTime. Otherwise the DbC checks fail before base
            // initialization.
            _sequenceDomain = initData["SequenceDomain"] as String;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;

            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);

            DbC.Require(this, initData.Contains(typeof(CommonFunctions.EAdmTime).FullName), "ADM time mode not found in init data");
            // The time mode is kept for all date conversions in the CSV output.
            _mode = (CommonFunctions.EAdmTime)initData[typeof (CommonFunctions.EAdmTime).FullName];
            
            base.Initialize(initData);
        }

        #region Explicit services

        /// <summary>
        /// Registers the communication servers to the test device to fetch explicit commands to the device.
        /// </summary>
        /// <param name="explicitMainPortCommServer">Communication server for main port communication.</param>
        /// <param name="explicitCommServer">Communication server for special port communication.</param>
        public void SetExplicitCommunicationServers(IExplicitDataObjectCommunicationServer explicitMainPortCommServer, IExplicitDataObjectCommunicationServer explicitCommServer)
        {
            // Both servers are required. Passing null for either fails the contract.
            DbC.RequireMemberNotNull(this, explicitMainPortCommServer, explicitCommServer);

            _explicitMainPortCommServer = explicitMainPortCommServer;
            _explicitCommServer = explicitCommServer;
        }

        #endregion

        /// <summary>
        /// Init method 2/3.
        /// 
        /// This method gets called on 'UIMODE_ONLINE' and is used to set the all
        /// objects to their default handling values used in ONLINE mode.
        /// </summary>
        public void Activate(IUIModeOnlineSessionContainer uiModeOnline)
        {
            DbC.RequireParameterNotNull(this, uiModeOnline);

            _uiMode = uiModeOnline;
        }

        #region Export sequence

        /// <summary>
        /// Data Object initialization, called by HistoryProvider container.
        /// </summary>
        /// <param name="segmentId">The Id of the segment, whos DtmInformationDataObjects should be read.</param>
        /// <param name="DeviceTag">ASCII identifier for the device Container.</param>
        /// <param name="SegmentTag">ASCII identifier for the segment Container.</param>
        /// <param name="dtmInformationVersion">The Version String of the BL, TF or RB.</param>
        public void InitializeHistoryExport(byte segmentId, string DeviceTag, string SegmentTag,
            StringDataObject PRODUCT_CODE, StringDataObject SERIAL_NUMBER, StringDataObject SW_REVISION, ProtocolRevisionRecordDataObject PROTOCOL_REVISION, EnumerationDataObject C_HISTORY_PERIOD, GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> D_FIELDBUS_TYPE, U16DataObject D_LAST_HISTORY_INDEX, U32DataObject D_ACTUAL_TIME, DateTimeDataObject LastHistoryExportDate, StringDataObject dtmInformationVersion, StringDataObject resourcePath)
        {
            // The data objects are stored by reference. Their current values are read when an
            // export starts, not when this method is called.
            _segmentId = segmentId;
            _deviceTag = DeviceTag;
            _segmentTag = SegmentTag;
            _dataObjectProductCode = PRODUCT_CODE;
            _dataObjectSerialNumber = SERIAL_NUMBER;
            _dataObjectSwRevision = SW_REVISION;
            _dataObjectProtocolRevision = PROTOCOL_REVISION;
            _dataObjectHistoryPeriod = C_HISTORY_PERIOD;
            _dataObjectFieldbusType = D_FIELDBUS_TYPE;
            _dataObjectLastHistoryIndex = D_LAST_HISTORY_INDEX;
            _dataObjectActualTime = D_ACTUAL_TIME;
            _dataObjectLastHistoryExportDate = LastHistoryExportDate;
            _dataObjectDtmInformationVersion = dtmInformationVersion;
            _dataObjectResourcePath = resourcePath;

            // Export settings are reset each time the history export is initialized for a segment.
            InitializeExportSettingsInternal();
        }

        /// <summary>
        /// To be called, when EDDL tree should be closed.
        /// </summary>
        public void CloseHistoryExport()
        {
            // Start not ready together with Cancel ready means an export is in progress. Only then
            // is a cancel issued when the tree closes.
            if (!Start.IsReady && Cancel.IsReady)
                Cancel.StartCommand();
        }

        /// <summary>
        /// Decorates the device container with specific functionality
        /// </summary>
        /// <param name="name">
        /// Name of the instance of this container.
        /// </param>
        /// <param name="forceInternal">
        /// Forces usage of internal implementation of decorator
        /// </param>
        /// <param name="initializationFinished">
        /// will be called when decoration is finished
        /// </param>
        /// <param name="isSession">
        /// specifies if this decoration was from within a session
        /// </param>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // When Excel is not available, entry 0 of the export type list is rebuilt with a
            // suffix, its help text and a final false argument. This relies on the Excel entry
            // being at index 0, as InitializeExportSettingsInternal does.
            if (!CommonFunctions.CheckForExcel())
            {
                EnumerationListEntry[] entries = new EnumerationListEntry[ExportType.EnumEntries.Value.Length];
                ExportType.EnumEntries.Value.CopyTo(entries, 0);

                entries[0] = new EnumerationListEntry(
                    new LocalizedStringValue(
                        new UnlocalizedString("{0} {1}",
                            entries[0].Label.Value,
                            new LocalizedString("DataTypes.Strings", "HistoryExportTypeEnumList.Excel.Label.NotInstalledAddition", "c01811af-9cac-4a3b-acbe-43bf6fd9dff8", "(Excel not installed)", "Additional text that is shown on Excel enum entry when excel is not installed and the entry is disabled")
                        )
                    ),
                    entries[0].Image,
                    new LocalizedStringValue("DataTypes.Strings", "HistoryExportTypeEnumList.Excel.Help.NotInstalled", "a7de37c5-00ec-42de-8dfd-23c40be6d699", "Excel is not installed properly or not installed at all. Please select another export option.", "Help text that is shown for enum entry when excel is not installed."),
                    entries[0].Value.Value,
                    entries[0].Visible,
                    false);

                // Replacing the list would mark the object as modified. The flag is reset so that
                // this adjustment is not treated as a user change.
                ExportType.EnumEntries = new EnumerationListValue(entries);
                ExportType.IsSessionModified = false;
            }

            // Progress is hidden until an export actually starts downloading.
            CommandContainer.Progress.IsNotApplicable = true;

            // Handlers are attached here, so commands have no effect before Decorate has run.
            Cancel.ExecuteCommandEvent += CancelHistoryExport_ExecuteCommandEvent;
            Start.ExecuteCommandEvent += StartHistoryExport_ExecuteCommandEvent;
            Browse.ExecuteCommandEvent += Browse_ExecuteCommandEvent;
        }

        #endregion

        #region Command implementation

        private void StartHistoryExport_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_StartHistoryExport(context, e.Command);
        }

        private void Browse_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            //ExportType is checked in DD, so we can be sure about what type of file should be selected
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Helper method used from InitializeHistoryExport method to initialize export settings.
        /// </summary>
        private void InitializeExportSettingsInternal()
        {
            // If Excel was made non-selectable in Decorate, a stored Excel selection falls back to
            // CSV. Index 0 is assumed to be the Excel entry.
            if (ExportType.Value == HistoryExportTypeEnum.DIRECTLY_TO_EXCEL && !ExportType.EnumEntries.Value[0].Selectable)
                ExportType.Value = HistoryExportTypeEnum.CSV;

            if (!String.IsNullOrEmpty(Filename.Value))
            {
                try
                {
                    // If the stored name points to an existing file, it is cut back to its
                    // directory. A new export then needs a fresh file name instead of reusing the
                    // last one. Errors in the path check are only logged.
                    if (File.Exists(Filename.Value))
                        Filename.Value = Path.GetDirectoryName(Filename.Value);
                }
                catch (Exception exc)
                {
                    Log.Warn(this, "Unable to get filename", exc);
                }
            }
            
            // The settings reset must not leave the tree looking edited by the user.
            if(ExportType.IsSessionModified)
                ExportType.IsSessionModified = false;
            
            // Results from a previous export are cleared and hidden each time the export tree is
            // initialized.
            FinishedStatus.Value = FinishedStatus.Default;
            FinishedStatus.IsSessionModified = false;
            FinishedStatus.IsNotApplicable = true;

            FinishedSubStatus.Value = FinishedSubStatus.Default;
            FinishedSubStatus.IsSessionModified = false;
            FinishedSubStatus.IsNotApplicable = true;

            FinishedPicture.Value = FinishedPicture.Default;
            FinishedPicture.IsSessionModified = false;
            FinishedPicture.IsNotApplicable = true;

            //Set parameters in command container to default and "Not Modified"
            CommandContainer.Treenode.VisitHierarchy(new SetDefaultVisitorNotSessionModified());
        }

        /// <summary>
        /// Executes the CancelHistoryExport logic.
        /// </summary>
        /// <param name="sender">Caller context.</param>
        /// <param name="e">Event arguments</param>
        private void CancelHistoryExport_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // While the sequence runs, cancelling is deferred: the flag is picked up at the next
            // opportunity and Cancel is disabled to avoid repeats. Otherwise the cancelled result
            // is shown at once.
            if (_exportSequenceIsRunning)
            {
                //When export sequence is still running, the export sequence will cancel itself on next opportunity
                _cancelPending = true;
                Cancel.IsDAWritable = false;
            }
            else
            {
                //...else: When export sequence is canceled, set status to canceled!
                FinishedStatus.Value = _errMsgFailed;
                FinishedSubStatus.Value = _errMsgFailed_Canceled;
                FinishedPicture.Value = FinishedPicture.Default;
                FinishedStatus.IsNotApplicable = false;
                FinishedSubStatus.IsNotApplicable = false;
                FinishedPicture.IsNotApplicable = false;
            }
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Helper method used from the export sequence to save HistoryParser data to CSV file.
        /// </summary>
        /// <param name="_xmlData">Xml Data that will be formated as CSV file.</param>
        /// <param name="historyRevision">the firmware revision number for correct history field parsing</param>
        /// <param name="_filename">Filename of the CSV file to save.</param>
        protected virtual void SaveXmlToCsv(string _xmlData, uint historyRevision, string _filename)
        {
            // The time zone offset from the history info is applied to all date columns, together
            // with the ADM time mode from Initialize.
            HistoryConverter converter = new HistoryConverter(_xmlData);
            int timeZone = Convert.ToInt32(converter.Info.TimeZoneOffset);
            HCDate.DateConverterDelegate converterDelegate = HistoryConverter.ConvertADMTime2DateTime;
            HCDate.DateConverterDelegate syncTimeConvertDelegate = HistoryConverter.ConvertSyncTime2DateTime;
            HCComplexDataElement[] commonHeader = {
                                                      new HCComplexDataElement("H_REBOOT_FLAG", HCComplexDataElement.Mask.Skip),
                                                      new HCDate("C_ACTUAL_TIME", HCComplexDataElement.Mask.Skip, converterDelegate, timeZone
                                                                 ,_mode
                                                                 ),
                                                      new HCDate("D_LAST_TIME_SYNC", HCComplexDataElement.Mask.Skip, converterDelegate, timeZone
                                                                 , _mode
                                                                 ),
                                                      new HCDate("E_SYNC_TIME", HCComplexDataElement.Mask.Skip, syncTimeConvertDelegate, timeZone
                                                                 , _mode
                                                                 
                                                                 ),
                                                      new HCComplexDataElement("D_U_PWR_PRI", "Primary Power[V]", HCComplexDataElement.Mask.Value),
                                                      new HCSecPowerSupplyU("Secondary Power[V]", HCComplexDataElement.Mask.Value)
                                                  };
            HCComplexDataElement[] segmentHeader = {
                                                       new HCSegmentVoltage("Voltage [V]", HCComplexDataElement.Mask.Value),
                                                       new HCSegmentCurrent("Current [mA]", HCComplexDataElement.Mask.Value),
                                                       new HCUnbalance("Unbalance [%]", HCComplexDataElement.Mask.Value),
                                                       new HCComplexDataElement("D_H1_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.Value),
                                                       new HCComplexDataElement("D_H1_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.Value)
                                                   };
            HCComplexDataElement[] nodeHeader = {
                                                    new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", "Signal Level [mV]", HCComplexDataElement.Mask.Value),
                                                    new HCComplexDataElement("D_NODE_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.Value),
                                                    new HCComplexDataElement("D_NODE_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.Value)
                                                };

            // ';' is used as the column separator. File.CreateText below replaces an existing file
            // of the same name.
            string csvData = converter.ConvertToCSV(historyRevision, 0, commonHeader, segmentHeader, nodeHeader, ";", _mode);

            StreamWriter outputFile = File.CreateText(_filename);
            outputFile.Write(csvData);
            outputFile.Close();
        }

        #endregion

        #region Sequences

        /// <summary>
        /// Stops in the debugger when an automatic breakpoint is set for the given sequence context.
        /// </summary>
        /// <param name="context">The running sequence context.</param>
        private static void BreakIfRequested(SequenceContext context)
        {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
        }

        #region Sequence: StartHistoryExport

        [SequenceImplementationFound]
        private void Sequence_StartHistoryExport_Proxy_74A5F8CA(SequenceContext context)
        {
            object[] seqParams = context.SequenceParameters; ;
            Sequence_StartHistoryExport_Impl_74A5F8CA(context, (CommandDataObject)seqParams[0]);
        }

        /// <summary>
        /// Creates a StartHistoryExportSequenceSequence with context.<para/>
        /// This sequence is executed as coroutine. 
        /// This means it will be executed in background. To check when sequence has finished or other sequence methods, refer to <see cref="CoDIA.Infrastructure.AsynchronousExecution.CoRoutine"/> for detailed help.
        /// This sequence will lock and return its outputs in <see cref="SequenceContext.ExecutionResult"/>.<para/>
        /// In addition perform: .
        /// </summary>
        /// <param name="context">
        /// The <see cref="SequenceContext"/> to be used for this sequence call.<para/>
        /// Set it to <c>null</c> to create new default context, alternatively first create context via new SequenceContext(…), set ContextInformation which all interested parties will get and afterwards use it to start sequence again.
        /// </param>
        /// <param name="sender">
        /// no documentation available
        /// </param>
        private void Sequence_StartHistoryExport(SequenceContext context, CommandDataObject sender)
        {
            SequenceFunction sequenceFunction = Sequence_StartHistoryExport_Proxy_74A5F8CA;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            object[] seqParams = new object[] { sender };
            CoRoutine.ExecuteSequence(context, seqParams);
        }

        /// <summary>
        /// Saves the sequence state, so that the StartHistoryExport sequence can be resumed later.
        /// </summary>
        private static void SuspendStartHistoryExport(SequenceContext context, CommandDataObject sender, uint downloadGetHistoryDataTimeout, HistoryWriter historyWriter, object[] downloadGetHistoryDataResult)
        {
            // Push order must mirror the pops at the start of Sequence_StartHistoryExport_Impl
            // (last pushed, first popped). The sender is put back into the parameters so the proxy
            // can pass it again on resume.
            context.PushObject(downloadGetHistoryDataTimeout);
            context.PushObject(historyWriter);
            context.PushObject(downloadGetHistoryDataResult);
            context.SequenceParameters[0] = sender;
        }

        /// <summary>
        /// Body of the resumable StartHistoryExport coroutine. Each pass re-enters at
        /// context.ExecutionPosition: 0 reserves direct communication, 1 downloads, 2 evaluates the
        /// download and synchronizes, 3 exports, 4 shows the result, and up to 5 releases direct
        /// communication. Every WaitForResponse(n) names the position the next pass resumes at.
        /// </summary>
        private void Sequence_StartHistoryExport_Impl_74A5F8CA(SequenceContext context, CommandDataObject sender)
        {
            #region Variables

            uint DownloadGetHistoryDataTimeout = 0;
            HistoryWriter historyWriter = null;
            object[] DownloadGetHistoryDataResult = null;

            #endregion

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                // Pop in exactly the reverse order of the pushes in SuspendStartHistoryExport
                // (timeout, writer, result). Any change to one must be mirrored in the other, or
                // the casts fail on resume.
                DownloadGetHistoryDataResult = (object[])context.PopObject();
                historyWriter = (HistoryWriter)context.PopObject();
                DownloadGetHistoryDataTimeout = (uint)context.PopObject();
            }

            int position = context.ExecutionPosition;
            // Position 5 is the last resume point, after the release of direct communication, so
            // anything beyond it means the sequence already ended.
            if (position > 5)
                throw new ExecutionFinishedException();

            // These flags are recomputed on every pass and are not saved in the context. They are
            // only reliable within the pass that sets them.
            bool uiModeFailed = false;
            bool downloadFailed = false;

            // Request direct communication to the segment
            if (position == 0)
            {
                BreakIfRequested(context);

                // All inputs handed over by InitializeHistoryExport must be present before the
                // device is touched. The export is not started without that call.
                DbC.RequireMemberNotNull(this, _dataObjectProductCode, _dataObjectSerialNumber, _dataObjectSwRevision, _dataObjectProtocolRevision, _dataObjectHistoryPeriod, _dataObjectFieldbusType, _dataObjectLastHistoryIndex, _dataObjectActualTime, _dataObjectLastHistoryExportDate, _dataObjectDtmInformationVersion, _dataObjectResourcePath);

                FinishedStatus.IsNotApplicable = true;
                FinishedSubStatus.IsNotApplicable = true;
                FinishedPicture.IsNotApplicable = true;

                // Without an online UI mode the reservation is skipped, and the download runs on
                // whatever communication is current.
                if (_uiMode != null)
                {
                    _uiMode.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnumHelper.ConvertFromSegmentId(_segmentId), false, true, 5000);

                    context.Yield();

                    if (context.WaitForResponse(1))
                    {
                        SuspendStartHistoryExport(context, sender, DownloadGetHistoryDataTimeout, historyWriter, DownloadGetHistoryDataResult);
                        return;
                    }
                    context.BreakAfterYield = true;

                    BreakIfRequested(context);
                }
            }
            else if (position == 1)
            {
                BreakIfRequested(context);
            }

            // Download the history data
            if (position <= 1)
            {
                // The reservation result is read from the child's ExecutionResult. It is only
                // checked when a UI mode exists, because otherwise no child ran.
                if (_uiMode != null && !context.ExecutionResult.IsSuccessful())
                {
                    uiModeFailed = true;
                }
                else
                {
                    // This marks the export as running, so a Cancel pressed from now on only sets
                    // _cancelPending instead of reporting a cancelled result directly.
                    _exportSequenceIsRunning = true;
                    // This is reset to MinValue so that a stale date is never written back. It is
                    // copied into the last-export date only on success at the result step.
                    _newExportDate = DateTime.MinValue;
                    Cancel.IsDAWritable = true;
                    CommandContainer.Progress.IsNotApplicable = false;
                    // The progress bar spans the requested entry count, which is 0 to 100 by the
                    // NumberOfEntries constraints.
                    CommandContainer.Progress.Max = NumberOfEntries.Value;
                    // The download runs as a child sequence, and the parent resumes at position 2
                    // when it answers.
                    Sequence_HistoryDownload(context.NewChild());

                    context.Yield();

                    if (context.WaitForResponse(2))
                    {
                        SuspendStartHistoryExport(context, sender, DownloadGetHistoryDataTimeout, historyWriter, DownloadGetHistoryDataResult);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }

            // Evaluate the download and synchronize
            if (!uiModeFailed && position <= 2)
            {
                BreakIfRequested(context);

                // The cancel state is cleared before the result is checked, so a Cancel pressed
                // after the download has no effect on the export step.
                Cancel.IsDAWritable = false;
                _cancelPending = false;
                _exportSequenceIsRunning = false;
                if (context.ExecutionResult.IsSuccessful())
                {
                    // The download child returns two response parameters: [0] is a uint that is
                    // passed on as historyRevision to the export, and [1] is the HistoryWriter
                    // holding the data.
                    DownloadGetHistoryDataTimeout = (uint)((object[])context.ExecutionResult.Result.ResponseParameters)[0];
                    historyWriter = ((object[])context.ExecutionResult.Result.ResponseParameters)[1] as HistoryWriter;

                    // This waits for a module timer synchronization before exporting. The sequence
                    // resumes at position 3 once the request identified by this context is
                    // answered.
                    _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

                    context.Yield();

                    if (context.WaitForResponse(3))
                    {
                        SuspendStartHistoryExport(context, sender, DownloadGetHistoryDataTimeout, historyWriter, DownloadGetHistoryDataResult);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                else
                {
                    downloadFailed = true;
                }
            }

            // Export the downloaded history
            if (!uiModeFailed && !downloadFailed && position <= 3)
            {
                BreakIfRequested(context);

                // The export runs as a child sequence. Its failures come back through
                // ExecutionResult rather than exceptions.
                Sequence_HistoryExport(context.NewChild(), DownloadGetHistoryDataTimeout, historyWriter);

                context.Yield();

                if (context.WaitForResponse(4))
                {
                    SuspendStartHistoryExport(context, sender, DownloadGetHistoryDataTimeout, historyWriter, DownloadGetHistoryDataResult);
                    return;
                }
                context.BreakAfterYield = true;
            }

            // Show the result
            if (uiModeFailed)
            {
                FinishedStatus.Value = _errMsgFailed;
                FinishedSubStatus.Value = _errMsgFailed_UIModeNotSet;
                FinishedPicture.Value = FinishedPicture.Default;
                FinishedStatus.IsNotApplicable = false;
                FinishedSubStatus.IsNotApplicable = false;
                FinishedPicture.IsNotApplicable = false;
            }
            else if (position <= 4)
            {
                // After a failed download the breakpoint for this step is not offered. The failure
                // is still shown below.
                if (!downloadFailed)
                    BreakIfRequested(context);

                if (context.ExecutionResult.IsSuccessful())
                {
                    FinishedStatus.Value = _msgSuccessful;
                    FinishedSubStatus.Value = LocalizedStringValue.Empty;
                    FinishedPicture.Value = _imageSuccessful;
                    FinishedStatus.IsNotApplicable = false;
                    FinishedSubStatus.IsNotApplicable = true;
                    FinishedPicture.IsNotApplicable = false;

                    // Only a successful export updates the device's last export date, using the
                    // value stored in _newExportDate after the download.
                    _dataObjectLastHistoryExportDate.Value = _newExportDate;
                }
                else
                {
                    // On failure the response parameters are expected to be [0] main status and
                    // [1] detail status as LocalizedStringValue. The export sequence and the
                    // download both report in this shape.
                    CommandContainer.Progress.Value = CommandContainer.Progress.Min;
                    FinishedStatus.Value = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as LocalizedStringValue;
                    FinishedSubStatus.Value = ((object[])context.ExecutionResult.Result.ResponseParameters)[1] as LocalizedStringValue;
                    FinishedPicture.Value = FinishedPicture.Default;

                    FinishedStatus.IsNotApplicable = false;
                    FinishedSubStatus.IsNotApplicable = false;
                    FinishedPicture.IsNotApplicable = false;
                }
            }

            // Release direct communication
            if (position <= 4)
            {
                if (_uiMode != null)
                {
                    // The release runs as a child sequence. The parent resumes at position 5
                    // before finishing the command.
                    _uiMode.Sequence_ReleaseDirectCommunication(context.NewChild());

                    context.Yield();

                    if (context.WaitForResponse(5))
                    {
                        SuspendStartHistoryExport(context, sender, DownloadGetHistoryDataTimeout, historyWriter, DownloadGetHistoryDataResult);
                        return;
                    }
                    context.BreakAfterYield = true;

                    BreakIfRequested(context);
                }
            }
            else
            {
                BreakIfRequested(context);
            }

            // The command always finishes with success. The actual outcome is conveyed only by
            // FinishedStatus, FinishedSubStatus and FinishedPicture.
            CommandContainer.Progress.IsNotApplicable = true;
            sender.ExecutionFinishedWithSuccess();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        #endregion Sequence: StartHistoryExport
        
        #region Sequence: Download

        [SequenceImplementationFound]
        private void Sequence_HistoryDownload_Proxy_08310144(SequenceContext context)
        {
            object[] seqParams = context.SequenceParameters; ;
            Sequence_HistoryDownload_Impl_08310144(context);
        }

        /// <summary>
        /// 
        /// Sequence that downloads the complete history data from a device.
        /// First get the system history data, after this finished for all nodes.
        /// Creates a HispositorySequenceSequence with context.<para/>
        /// This sequence is executed as coroutine. 
        /// This means it will be executed in background. To check when sequence has finished or other sequence methods, refer to <see cref="CoDIA.Infrastructure.AsynchronousExecution.CoRoutine"/> for detailed help.
        /// This sequence will lock and return its outputs in <see cref="SequenceContext.ExecutionResult"/>.<para/>
        /// In addition perform: .
        /// </summary>
        /// <param name="context">
        /// The <see cref="SequenceContext"/> to be used for this sequence call.<para/>
        /// Set it to <c>null</c> to create new default context, alternatively first create context via new SequenceContext(…), set ContextInformation which all interested parties will get and afterwards use it to start sequence again.
        /// </param>
        public void Sequence_HistoryDownload(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_HistoryDownload_Proxy_08310144;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            object[] seqParams = new object[] { };
            CoRoutine.ExecuteSequence(context, seqParams);
        }

        #endregion Sequence: Download

        #region Sequence: Export
        
        [SequenceImplementationFound]
        private void Sequence_HistoryExport_Proxy_5232C2EC(SequenceContext context)
        {
            object[] seqParams = context.SequenceParameters; ;
            Sequence_HistoryExport_Impl_5232C2EC(context, (uint)seqParams[0], (HistoryWriter)seqParams[1]);
        }

        /// <summary>
        /// Creates a HistoryExportSequence with context.<para/>
        /// This sequence is executed as coroutine. 
        /// This means it will be executed in background. To check when sequence has finished or other sequence methods, refer to <see cref="CoDIA.Infrastructure.AsynchronousExecution.CoRoutine"/> for detailed help.
        /// This sequence will lock and return its outputs in <see cref="SequenceContext.ExecutionResult"/>.<para/>
        /// In addition perform: .
        /// </summary>
        /// <param name="context">
        /// The <see cref="SequenceContext"/> to be used for this sequence call.<para/>
        /// Set it to <c>null</c> to create new default context, alternatively first create context via new SequenceContext(…), set ContextInformation which all interested parties will get and afterwards use it to start sequence again.
        /// </param>
        /// <param name="historyRevision">
        /// no documentation available
        /// </param>
        /// <param name="historyWriter">
        /// no documentation available
        /// </param>
        public void Sequence_HistoryExport(SequenceContext context, uint historyRevision, HistoryWriter historyWriter)
        {
            SequenceFunction sequenceFunction = Sequence_HistoryExport_Proxy_5232C2EC;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            object[] seqParams = new object[] { historyRevision, historyWriter };
            CoRoutine.ExecuteSequence(context, seqParams);
        }

        /// <summary>
        /// This sequence has a single step, so it finishes in one pass. It always returns through
        /// SetSequenceResult with a two-element status array on failure, and that shape is what the
        /// caller reads at the result step.
        /// </summary>
        private void Sequence_HistoryExport_Impl_5232C2EC(SequenceContext context, uint historyRevision, HistoryWriter historyWriter)
        {
            #region Variables

            Exception hisException, csvException;
            String tempHistExpFileName;
            Exception tempFileException;
            String excelTemplatePath;
            Exception excelException;
            object[] ex5, ex6, ex7, ex8, ex9;

            #endregion

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            
            if (context.ExecutionPosition != 0)
            {
                // The pops run in reverse of the declaration order. This only matters if a resume
                // point is ever added.
                ex9 = (object[])context.PopObject();
                ex8 = (object[])context.PopObject();
                ex7 = (object[])context.PopObject();
                ex6 = (object[])context.PopObject();
                ex5 = (object[])context.PopObject();
                excelException = (Exception)context.PopObject();
                excelTemplatePath = (String)context.PopObject();
                tempFileException = (Exception)context.PopObject();
                tempHistExpFileName = (String)context.PopObject();
                csvException = (Exception)context.PopObject();
                hisException = (Exception)context.PopObject();
            }

            // Only position 0 is valid, because this sequence never yields.
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            BreakIfRequested(context);

            // Exactly one output format is written per run. Any type other than HIS and CSV falls
            // through to the Excel path.
            if (ExportType.Value == HistoryExportTypeEnum.HIS)
            {
                try
                {
                    //get whole binary data;
                    CommonFunctions.WriteStringCompressedToFile(historyWriter.getXml(), Filename.Value);
                }
                catch (Exception e)
                {
                    hisException = e;
                    //Write Trace Entry
                    BrinoLin.Infrastructure.Logging.Log.Warn(this, "Error exporting HIS file", hisException);
                    context.SetSequenceResult(new CoDIAException("error", hisException), new object[] { _errMsgFailed, _errMsgFailed_HISFailed});
                }
            }
            else if (ExportType.Value == HistoryExportTypeEnum.CSV)
            {
                try
                {
                    //get whole xml
                    SaveXmlToCsv(historyWriter.getXml(), historyRevision, Filename.Value);
                }
                catch (Exception e)
                {
                    csvException = e;
                    //Write Trace Entry
                    BrinoLin.Infrastructure.Logging.Log.Warn(this, "Error exporting CSV file", csvException);
                    context.SetSequenceResult(new CoDIAException("error", csvException), new object[] { _errMsgFailed, _errMsgFailed_CSVFailed });
                }
            }
            else
            {
                // The Excel path always uses one fixed file in the temp folder. An existing copy
                // is deleted first, so each export replaces the previous one.
                tempHistExpFileName = Path.Combine(Path.GetTempPath(), "~HistoryExport.csv");
                            
                if (File.Exists(tempHistExpFileName))
                    File.Delete(tempHistExpFileName);

                // Excel is only started if the temporary CSV was written. Otherwise the temp-file
                // failure stays the reported result.
                bool tempFileWritten = true;

                try
                {
                    SaveXmlToCsv(historyWriter.getXml(), historyRevision, tempHistExpFileName);
                }
                catch (Exception e)
                {
                    tempFileException = e;
                    //Write Trace Entry
                    BrinoLin.Infrastructure.Logging.Log.Warn(this, "Error exporting XLS file", tempFileException);
                    context.SetSequenceResult(new CoDIAException("error", tempFileException), new object[] { _errMsgFailed, _errMsgFailed_TmpFailed });
                    tempFileWritten = false;
                }

                if (tempFileWritten)
                {
                    try
                    {
                        // The template is looked up in the resource path given by
                        // InitializeHistoryExport. OpenExcel returning false is reported as Excel
                        // not installed, while an exception is reported as an Excel start failure.
                        excelTemplatePath = Path.Combine(_dataObjectResourcePath.Value, "TemplateHistory.xlt");
                        if (!CommonFunctions.OpenExcel(tempHistExpFileName, excelTemplatePath))
                            context.SetSequenceResult(new CoDIAException("error"), new object[] { _errMsgFailed, _errMsgFailed_ExcelNotInstalled });
                    }
                    catch (Exception e)
                    {
                        excelException = e;
                        //Write Trace Entry
                        BrinoLin.Infrastructure.Logging.Log.Warn(this, "Error starting Excel", excelException);
                        context.SetSequenceResult(new CoDIAException("error", excelException), new object[] { _errMsgFailed, _errMsgFailed_ExcelFailed });
                    }
                }
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        #endregion Sequence: Export

        #region Utility: HandleNodesData

        /// <summary>
        /// Private helper method to parse interpret node data.
        /// </summary>
        private void HandleNodesData(HWNodeHandler hNode,
                                     byte[] nodesData,
                                     HWSegmentContext segmentCtx,
                                     byte nodeStartIndex,
                                     byte numNodes,
                                     int nodeDataSize,
                                     HWHandler.StopHandlerDelegate stopHandler)
        {
            // nodesData must hold at least numNodes * nodeDataSize bytes, for example 8 nodes of
            // 10 bytes need 80 bytes. Node i is added under index nodeStartIndex + i, so a start
            // of 8 gives nodes 8 to 15.
            for (int i = 0; i < numNodes; i++)
            {
                byte[] nodeData = new byte[nodeDataSize];

                System.Array.Copy(nodesData, i * nodeDataSize, nodeData, 0, nodeDataSize);
                hNode.Add(Convert.ToUInt16(nodeStartIndex + i), nodeData, segmentCtx, stopHandler);
            }
        }

        #endregion

        #region Implementations for HistoryWriter/HistoryHandler

        /// <summary>
        /// The implementation of stop handler delegate for reboot condition.
        /// </summary>
        /// <param name="ctx">Contains the actual history parse context.</param>
        /// <param name="row">Contains the actual history dataset row.</param>
        /// <returns>Returns true when stop parsing loop condition detected.</returns>
        private bool RebootStopHandler(HWContext ctx, DataRow row)
        {
            // This handler is only valid for system rows. Returning true on a reboot row stops
            // parsing there, which limits the history to data since the last reboot.
            DbC.RequireParameterNotNull(this, row);
            DbC.Require(this, row is HistoryDataSet.SystemDataRow, "Wrong data row.");

            HRSystem sys = new HRSystem((row as HistoryDataSet.SystemDataRow));

            return sys.Rebooted;
        }

        #endregion Implementations for HistoryWriter/HistoryHandler

        #endregion

        #region Helper error messages and pictures
        
        #region ErrorMessages

        /// <summary>
        /// History export was sucessful
        /// </summary>
        readonly LocalizedStringValue _msgSuccessful =            
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportSuccessful", "93be72c8-3a8a-401f-bbde-df6e22983394", "History Data Export completed succesfully.", "The history export proccess finished without errors.");

        /// <summary>
        /// Export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed", "7970a693-ccdd-4c57-b6b1-ee79e4bcc052", "History Data Export failed!", "Basic error message.");

        /// <summary>
        /// Error indicating UIMode could not be set
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_UIModeNotSet =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_UIModeCouldNotSet", "81d13eb3-e2bb-48ac-9e76-af7c54dc2e08", "Unable to set the segment focus to desired segment.", "UIMode could not be set");   
         
        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_Canceled =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFaild_Canceled", "00000000-0003-0000-0003-000000000005", "History Data Export canceled by user!", "The user canceled the history export.");

        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_ErrorOccured =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_ErrorOccured", "00000000-0003-0000-0003-000000000006", "An error occured during the history download process!", "An unexpected error occured during the history download process.");
        
        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_CSVFailed =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_CSVFailed", "00000000-0003-0000-0003-000000000008", "Error while creating CSV-file!", "An error occurred during the CSV-File export process.");

        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_HISFailed =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_HISFailed", "00000000-0003-0000-0003-000000000009", "Error while creating HIS-file!", "An error occurred during the HIS-File export process.");

        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_ExcelFailed =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_ExcelFailed", "00000000-0003-0000-0003-00000000000A", "Error while opening History Data in Excel!", "An error occurred during the Excel start.");

        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_ExcelNotInstalled =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_ExcelNotInstalled", "00000000-0003-0000-0003-000000000016", "Unable to open History Data in Excel! Excel is not installed properly or not installed at all.", "Error message that appears on export end when excel application was not found.");

        /// <summary>
        /// Detiaiiled history export failed error message.
        /// </summary>
        readonly LocalizedStringValue _errMsgFailed_TmpFailed =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "HistoryExport_ExportFailed_TmpFailed", "00000000-0003-0000-0003-00000000000B", "Error creating temporary file for Excel export!", "An error occurred during the temporary files will be created within the temp-folder.");
        
        #endregion

        #region Image Parameters

        /// <summary>
        /// The image that will be displayed in Success case.
        /// </summary>
        readonly LocalizedImageValue _imageSuccessful =
            new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow", "06c65cbd-e621-4884-b1b7-476bff88ea11");

        #endregion Image Parameters

        #endregion
    }
}
