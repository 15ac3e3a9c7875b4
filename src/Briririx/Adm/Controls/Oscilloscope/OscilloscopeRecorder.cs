/*
 * Runs an oscilloscope recording through the data manager and reports its progress to the UI as
 * events. StartRecording reads the record settings and then starts the command. After that,
 * changes in the recording state lead to reads of the recording data. Those reads build, complete
 * and finally hand over an OscilloscopeData object, either once or once per continued recording.
 * Two observers share this work: one watches the recording state and one watches the recorded
 * data. Both are created disabled, are subscribed when the full data path becomes valid, and are
 * enabled and disabled as the recording moves through its states. The start and cancel command
 * adapters have their visibility, enabled state and localized text mirrored onto optional WinForms
 * controls. Both Initialize overloads must run before recording, because reads, writes and text
 * lookups use the managers they store.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using Briririx.DataTypes;

namespace Briririx.Adm.Controls.Oscilloscope
{
    public partial class OscilloscopeRecorder : System.ComponentModel.Component, IManagedDataComponent, IDataPathProvider, IManagedControlContainer, IManageableControl
    {
        /// <summary>
        /// Client references passed with subscriptions and reads, cast to int, so each callback can
        /// tell which value a response belongs to.
        /// </summary>
        private enum SubscriptionId
        {
            RecordingState,
            RecordedData,
            RecordingData,
            RecordCount,
            OpenRecordingInNewTab,
            ExternalTrigger
        }

        /// <summary>
        /// Raised when recording starts and again for each continued recording; both numbers are 0
        /// when the external trigger setting was on.
        /// </summary>
        public class RecordingStartedEventArgs : EventArgs
        {
            public int CurrentRecording { get; private set; }
            public int TotalRecordings { get; private set; }

            public RecordingStartedEventArgs(int currentRecording, int totalRecordings)
            {
                CurrentRecording = currentRecording;
                TotalRecordings = totalRecordings;
            }
        }
        public class RecordingStateChangedEventArgs : EventArgs
        {
            public OsciRecordingState RecordingState { get; private set; }

            public RecordingStateChangedEventArgs(OsciRecordingState recordingState)
            {
                RecordingState = recordingState;
            }
        }
        /// <summary>
        /// Carries the newly built oscilloscope data together with the ShowNewRecordings setting
        /// read at start.
        /// </summary>
        public class RecordDataInitializedEventArgs : EventArgs
        {
            public OscilloscopeData Data { get; private set; }
            public bool ShowRecording { get; private set; }

            public RecordDataInitializedEventArgs(OscilloscopeData data, bool showRecording)
            {
                Data = data;
                ShowRecording = showRecording;
            }
        }
        public class RecordDataUpdatedEventArgs : EventArgs
        {
            public int ReceivedBytes { get; private set; }
            public int TotalBytes { get; private set; }

            public RecordDataUpdatedEventArgs(int receivedBytes, int totalBytes)
            {
                ReceivedBytes = receivedBytes;
                TotalBytes = totalBytes;
            }
        }
        /// <summary>
        /// Raised once per finished recording; the constructor throws if both flags are set, so a
        /// listener sees at most one: canceled after RecorderCancelled, toBeContinued after
        /// RecorderFinishing.
        /// </summary>
        public class RecordingDoneEventArgs : RecordDataInitializedEventArgs
        {
            public bool Canceled { get; private set; }
            public bool ToBeContinued { get; private set; }

            public RecordingDoneEventArgs(OscilloscopeData data, bool showRecording, bool canceled, bool toBeContinued)
                : base(data, showRecording)
            {
                if (canceled && toBeContinued)
                    throw new ArgumentException("'canceled' and 'toBeContinued' cannot be true at the same time!");
                Canceled = canceled;
                ToBeContinued = toBeContinued;
            }
        }

        public event EventHandler<RecordingStartedEventArgs> RecordingStarted;
        public event EventHandler<RecordingStateChangedEventArgs> RecordingStateChanged;
        public event EventHandler<RecordDataInitializedEventArgs> RecordDataInitialized;
        public event EventHandler<RecordDataUpdatedEventArgs> RecordDataUpdated;
        public event EventHandler<RecordingDoneEventArgs> RecordingDone;

        private DataPathProvider dataPathProviderImpl;
        private IDataManager dataManager;
        private IControlManager controlManager;
        private IResourceManager resourceManager;

        private Observer recordingStateObserver;
        private Observer recordedDataObserver;
        private CommandAdapter cancelCommand;
        private CommandAdapter startCommand;

        /// <summary>
        /// Stored by SetStartCommandArgs and passed to the start command only inside
        /// StartOsciRecording, so they can be set any time before that settings read completes.
        /// </summary>
        private string[] startCommandArgs;
        private Control startControl;
        private Control cancelControl;

        /// <summary>
        /// Set in StartOsciRecording: the configured number of recordings and the 1-based index of
        /// the current one, both 0 with external trigger; UpdateOsciRecordingData increments
        /// currentRecording on each continuation.
        /// </summary>
        private int recordCount;
        private bool showRecording;
        /// <summary>
        /// Reset to 0 in InitializeOsciRecording; FinishOsciRecording trims the data to this count
        /// only when it is above zero and differs from the data size.
        /// </summary>
        private int bytesTransfered;

        private int currentRecording;
        /// <summary>
        /// Last state received from the state observer; CheckCompleted and UpdateOsciRecordingData
        /// branch on it after the state read has finished.
        /// </summary>
        private OsciRecordingState currentRecordingState;
        /// <summary>
        /// Null between recordings: built in InitializeOsciRecording, amended in
        /// UpdateOsciRecordingData, then handed to RecordingDone and cleared in
        /// FinishOsciRecording.
        /// </summary>
        private OscilloscopeData currentRecordingData;


        public OscilloscopeRecorder()
        {
            CommonInitialize();
        }

        /// <summary>
        /// Adding itself to the designer container ties this component's disposal to that
        /// container.
        /// </summary>
        public OscilloscopeRecorder(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            CommonInitialize();
        }

        /// <summary>
        /// Both observers start disabled, so no updates are handled before a recording is under
        /// way; their subscriptions are only added once the full data path becomes valid. The
        /// command adapters use paths relative to this component, and their changes are routed to
        /// the attached controls.
        /// </summary>
        private void CommonInitialize()
        {
            dataPathProviderImpl = new DataPathProvider(this, this_FullDataPathChanged);

            recordingStateObserver = new Observer(this);
            recordingStateObserver.Enabled = false;
            recordingStateObserver.Update += RecordingStateObserver_Update;

            recordedDataObserver = new Observer(this);
            recordedDataObserver.Enabled = false;
            recordedDataObserver.Update += RecordedDataObserver_Update;

            startCommand = new CommandAdapter(new DataPath("Recording.StartRecording"), this);
            startCommand.CommandStateChanged += command_CommandStateChanged;
            startCommand.CommandPropertyChanged += command_CommandPropertyChanged;
            cancelCommand = new CommandAdapter(new DataPath("Recording.CancelRecording"), this);
            cancelCommand.CommandStateChanged += command_CommandStateChanged;
            cancelCommand.CommandPropertyChanged += command_CommandPropertyChanged;
        }


        /// <summary>
        /// Assigning a control copies the start command's current visibility and enabled state onto
        /// it at once; later changes arrive through command_CommandStateChanged. Replacing or
        /// clearing the control leaves the previous one as it was.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public System.Windows.Forms.Control StartControl
        {
            get
            {
                return startControl;
            }
            set
            {
                if (value != startControl)
                {
                    startControl = value;
                    if (startControl != null)
                    {
                        startControl.Visible = startCommand.IsVisible;
                        startControl.Enabled = startCommand.IsEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Works like StartControl, but uses the cancel command's state.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public System.Windows.Forms.Control CancelControl
        {
            get
            {
                return cancelControl;
            }
            set
            {
                if (value != cancelControl)
                {
                    cancelControl = value;
                    if (cancelControl != null)
                    {
                        cancelControl.Visible = cancelCommand.IsVisible;
                        cancelControl.Enabled = cancelCommand.IsEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// When the path becomes valid, each observer's subscription is replaced by one under the
        /// new full path, for example FullDataPath plus "Recording.RecordingState". The Enabled
        /// flags are left alone, so a running recording keeps being observed. When the path is
        /// invalid, both observers are disabled but keep their old subscriptions.
        /// </summary>
        private void this_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            if (e.DataPathValid)
            {
                recordedDataObserver.Clear();
                recordedDataObserver.AddSubscription((int)SubscriptionId.RecordedData,
                    e.DataPath.Append(new DataPath("Recording.RecordedData")));
                recordingStateObserver.Clear();
                recordingStateObserver.AddSubscription((int)SubscriptionId.RecordingState,
                    e.DataPath.Append(new DataPath("Recording.RecordingState")));
            }
            else
            {
                recordedDataObserver.Enabled = false;
                recordingStateObserver.Enabled = false;
            }
        }

        /// <summary>
        /// Only text updates are applied: the localized key in the value is resolved through
        /// resourceManager, which must already be set by Initialize. Updates for a command whose
        /// control is not attached are dropped.
        /// </summary>
        private void command_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
        {
            if (sender == startCommand)
            {
                if (startControl != null)
                {
                    if (e.Id == (int)CommandAdapter.AdapterSubscriptionId.Text)
                    {
                        startControl.Text = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
                    }
                }
            }
            else if (sender == cancelCommand)
            {
                if (cancelControl != null)
                {
                    if (e.Id == (int)CommandAdapter.AdapterSubscriptionId.Text)
                    {
                        cancelControl.Text = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
                    }
                }
            }
        }


        /// <summary>
        /// Mirrors each command's Visible and Enabled flags onto its attached control; nothing
        /// happens when no control is attached.
        /// </summary>
        private void command_CommandStateChanged(object sender, CommandStateChangedEventArgs e)
        {
            if (sender == startCommand)
            {
                if (startControl != null)
                {
                    startControl.Visible = e.Visible;
                    startControl.Enabled = e.Enabled;
                }
            }
            else if (sender == cancelCommand)
            {
                if (cancelControl != null)
                {
                    cancelControl.Visible = e.Visible;
                    cancelControl.Enabled = e.Enabled;
                }
            }
        }

        /// <summary>
        /// With params, a call without arguments stores an empty array rather than null.
        /// </summary>
        public void SetStartCommandArgs(params string[] args)
        {
            startCommandArgs = args;
        }

        public void StartRecording(object sender, System.EventArgs e)
        {
            StartRecording();
        }

        /// <summary>
        /// Returns false and reads nothing when the start command is hidden or disabled. Otherwise
        /// it starts an asynchronous read of three settings under the full path and presets the
        /// command to disabled, so it cannot fire twice while the read is pending. A true result
        /// only means the read was issued; the command itself runs in StartOsciRecording.
        /// </summary>
        public bool StartRecording()
        {
            if (startCommand.IsVisible && startCommand.IsEnabled)
            {
                dataManager.Read(new DataReference[]
                {
                    new DataReference(FullDataPath.Append(new DataPath("RecordSettings.RecordCount")).GetDataObjectReferenceValue(), (int)SubscriptionId.RecordCount),
                    new DataReference(FullDataPath.Append(new DataPath("RecordSettings.ShowNewRecordings")).GetDataObjectReferenceValue(), (int)SubscriptionId.OpenRecordingInNewTab),
                    new DataReference(FullDataPath.Append(new DataPath("RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording")).GetDataObjectReferenceValue(), (int)SubscriptionId.ExternalTrigger)
                }, StartOsciRecording);
                startCommand.EnabledPreset = BooleanSetting.False;
                return true;
            }
            return false;
        }

        public void CancelRecording(object sender, System.EventArgs e)
        {
            CancelRecording();
        }

        /// <summary>
        /// The result comes straight from the cancel command; the RecorderCancelled state that may
        /// follow is handled in RecordingStateObserver_Update.
        /// </summary>
        public bool CancelRecording()
        {
            return cancelCommand.ExecuteCommand();
        }

        /// <summary>
        /// Drives the recording from the state subscription. Only changed values act, and each
        /// change raises RecordingStateChanged before its state-specific step. Recording reads the
        /// recording description to set up the data, Finishing and Done go through CheckCompleted,
        /// and Cancelled disables both observers and finishes with canceled set.
        /// </summary>
        private void RecordingStateObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData updatedSubscription in e.Updates)
            {
                // Every update must come from the RecordingState subscription and carry an
                // I32Value, which is cast straight to OsciRecordingState.
                DbC.Require(this, updatedSubscription.ClientReference == (int)SubscriptionId.RecordingState, "Unexpected/unknown client reference for this observer update method.");
                DbC.Require(this, updatedSubscription.Value is I32Value, "Unexpected value type! Expected I32Value.");
                if (updatedSubscription.ValueChanged)
                {
                    currentRecordingState = (OsciRecordingState)(updatedSubscription.Value as I32Value).Value;

                    if (RecordingStateChanged != null)
                    {
                        RecordingStateChanged(this, new RecordingStateChangedEventArgs(currentRecordingState));
                    }

                    switch (currentRecordingState)
                    {
                        case OsciRecordingState.RecorderRecording:
                            dataManager.Read(new DataReference(FullDataPath.Append(new DataPath("Recording.RecordingData")).GetDataObjectReferenceValue(), (int)SubscriptionId.RecordingData), InitializeOsciRecording);
                            break;
                        case OsciRecordingState.RecorderFinishing:
                            CheckCompleted();
                            break;
                        case OsciRecordingState.RecorderDone:
                            CheckCompleted();
                            break;
                        case OsciRecordingState.RecorderCancelled:
                            recordedDataObserver.Enabled = false;
                            recordingStateObserver.Enabled = false;
                            FinishOsciRecording(true, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Proceeds only while the recorded-data observer is disabled and the state is Done or
        /// Finishing. Done also disables the state observer, which ends the session, while
        /// Finishing leaves it on for the next recording. In both cases the final recording data is
        /// read and handled in UpdateOsciRecordingData.
        /// </summary>
        private void CheckCompleted()
        {
            if (!recordedDataObserver.Enabled)
            {
                if (currentRecordingState == OsciRecordingState.RecorderDone || currentRecordingState == OsciRecordingState.RecorderFinishing)
                {
                    if (currentRecordingState == OsciRecordingState.RecorderDone)
                    {
                        recordingStateObserver.Enabled = false;
                    }
                    dataManager.Read(new DataReference[]
                    {
                        new DataReference(FullDataPath.Append(new DataPath("Recording.RecordingData")).GetDataObjectReferenceValue(), (int)SubscriptionId.RecordingData)
                    }, UpdateOsciRecordingData);
                }
            }
        }

        /// <summary>
        /// Callback of the settings read from StartRecording. Responses are matched by client
        /// reference, not by position. The external trigger counts only when its flags mark it
        /// applicable, so a missing or non-applicable value means off. Example: RecordCount 3,
        /// ShowNewRecordings true and trigger off give currentRecording 1, recordCount 3 and
        /// showRecording true. With the trigger on, the result is 0, 0 and false whatever the other
        /// settings say.
        /// </summary>
        private void StartOsciRecording(CoDIAException result, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Require(this, result.IsSuccess(), "Failed to read basic record parameters!");
            DbC.Require(this, dataObjects.Length == 3, "Unexpected number of dataobjects received! Expected 2.");
            U32Value recordCountVal = null;
            BooleanValue showRecordingVal = null;
            BooleanValue externalTriggerVal = null;
            for (int i = 0; i < dataObjects.Length; i++)
            {
                if (dataObjects[i].ClientReference == (int)SubscriptionId.RecordCount)
                {
                    recordCountVal = dataObjects[i].Value as U32Value;
                }
                else if (dataObjects[i].ClientReference == (int)SubscriptionId.OpenRecordingInNewTab)
                {
                    showRecordingVal = dataObjects[i].Value as BooleanValue;
                }
                else if (dataObjects[i].ClientReference == (int)SubscriptionId.ExternalTrigger && dataObjects[i].Flags.IsApplicable)
                {
                    externalTriggerVal = dataObjects[i].Value as BooleanValue;
                }
            }
            DbC.Require(this, recordCountVal != null && showRecordingVal != null, "Dataobjects received are not from expected type.");

            if (externalTriggerVal != null && externalTriggerVal.Value)
            {
                currentRecording = 0;
                recordCount = 0;
                showRecording = false;
            }
            else
            {
                currentRecording = 1;
                recordCount = Convert.ToInt32(recordCountVal.Value);
                showRecording = showRecordingVal.Value;
            }

            // The command runs only after the settings are stored. The preset then goes back to
            // Invalid, which lifts the False set in StartRecording. The state observer is enabled
            // last, so the first state change sees these values.
            startCommand.ExecuteCommand(startCommandArgs);
            startCommand.EnabledPreset = BooleanSetting.Invalid;
            recordingStateObserver.Enabled = true;
            if (RecordingStarted != null)
            {
                RecordingStarted(this, new RecordingStartedEventArgs(currentRecording, recordCount));
            }
        }

        /// <summary>
        /// Runs on RecorderRecording. Builds a new OscilloscopeData from the recording description,
        /// resets the byte count and enables the recorded-data observer so that incoming data can
        /// fill it. Listeners get the data through RecordDataInitialized.
        /// </summary>
        private void InitializeOsciRecording(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Require(this, dataObjects.Length == 1 && dataObjects[0].ClientReference == (int)SubscriptionId.RecordingData, "Unexpected number of dataobjects received! Expected 1.");
            GenericValue<OsciRecordingData> recordingDataObj = dataObjects[0].Value as GenericValue<OsciRecordingData>;
            DbC.Require(this, recordingDataObj != null, "Dataobjects received are not from expected type.");
            OsciRecordingData recordingData = recordingDataObj.Value;
            DbC.RequireParameterNotNull(this, recordingData);
            currentRecordingData = recordingData.CreateOscilloscopeData(resourceManager);
            bytesTransfered = 0;
            recordedDataObserver.Enabled = true;

            if (RecordDataInitialized != null)
            {
                RecordDataInitialized(this, new RecordDataInitializedEventArgs(currentRecordingData, showRecording));
            }
        }

        /// <summary>
        /// Callback of the read in CheckCompleted. The newly built OscilloscopeData is used only to
        /// copy its record date and misc data onto currentRecordingData, so the samples already
        /// collected are kept. Done finishes normally. Finishing continues: for example, recording
        /// 1 of 3 raises RecordingDone with toBeContinued set, then RecordingStarted with 2 of 3.
        /// </summary>
        private void UpdateOsciRecordingData(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Require(this, dataObjects.Length == 1, "Unexpected number of dataobjects received! Expected 1.");
            DbC.Require(this, dataObjects[0].ClientReference == (int)SubscriptionId.RecordingData, "Unexpected client reference");
            GenericValue<OsciRecordingData> recordingDataObj = dataObjects[0].Value as GenericValue<OsciRecordingData>;
            DbC.RequireParameterNotNull(this, recordingDataObj);
            OsciRecordingData recordingData = recordingDataObj.Value;
            DbC.RequireParameterNotNull(this, recordingData);
            OscilloscopeData osciData = recordingData.CreateOscilloscopeData(resourceManager);
            currentRecordingData.RecordDate = osciData.RecordDate;
            currentRecordingData.MiscData = osciData.MiscData;

            if (currentRecordingState == OsciRecordingState.RecorderDone)
            {
                FinishOsciRecording(false, false);
            }
            else if (currentRecordingState == OsciRecordingState.RecorderFinishing)
            {
                // The continue request is written before FinishOsciRecording clears
                // currentRecordingData and before the recording counter is advanced.
                dataManager.Write(815, FullDataPath.Append(new DataPath("Recording.ContinueRecording")),
                    new PrireLin.DataTypes.CommandValue(PrireLin.DataTypes.ECommandState.ExecutionRequest),
                    null);
                
                FinishOsciRecording(false, true);
                currentRecording++;

                if (RecordingStarted != null)
                {
                    RecordingStarted(this, new RecordingStartedEventArgs(currentRecording, recordCount));
                }
            }
        }

        /// <summary>
        /// Cuts partially transferred data down to the bytes received. For example, size 1000 with
        /// 600 received calls CutData(0, 599, true); zero bytes or exactly the full size leaves the
        /// data untouched. After RecordingDone is raised, the component drops its reference, so
        /// each data object is reported once.
        /// </summary>
        private void FinishOsciRecording(bool canceled, bool toBeContinued)
        {
            if (currentRecordingData != null && bytesTransfered != currentRecordingData.Size && bytesTransfered > 0)
            {
                currentRecordingData.CutData(0, bytesTransfered - 1, true);
            }
            if (RecordingDone != null)
            {
                RecordingDone(this, new RecordingDoneEventArgs(currentRecordingData, showRecording, canceled, toBeContinued));
            }
            currentRecordingData = null;
        }

        #region IManagedDataComponent interface
        /// <summary>
        /// Control-side initialization registers both command adapters with the control manager,
        /// which then drives their state and text events.
        /// </summary>
        public void Initialize(IControlManager controlManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
            this.controlManager = controlManager;

            this.controlManager.RegisterManageableControl(startCommand);
            this.controlManager.RegisterManageableControl(cancelCommand);
        }

        /// <summary>
        /// Data-side initialization registers both observers with the data manager and stores it
        /// for the reads and writes used during recording.
        /// </summary>
        public void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
            this.dataManager = dataManager;

            this.dataManager.AddObserver(recordingStateObserver);
            this.dataManager.AddObserver(recordedDataObserver);
        }

        /// <summary>
        /// Releases both observers and drops the data manager; resourceManager is cleared by either
        /// release path.
        /// </summary>
        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            recordingStateObserver.Release();
            recordedDataObserver.Release();
            this.dataManager = null;
            this.resourceManager = null;
        }
        /// <summary>
        /// The command adapters are unregistered only on Destruction; any other reason just drops
        /// the control manager reference.
        /// </summary>
        void IManagedControlContainer.Release(ReleaseReason reason)
        {
            if (reason == ReleaseReason.Destruction)
            {
                controlManager.UnregisterManageableControl(startCommand);
                controlManager.UnregisterManageableControl(cancelCommand);
            }
            this.controlManager = null;
            this.resourceManager = null;
        }
        #endregion

        #region IDataPathProvider interface
        /// <summary>
        /// The relative path is handled by the shared DataPathProvider; FullDataPath, which all
        /// reads and writes here use, also comes from that provider.
        /// </summary>
        [System.ComponentModel.Category("Codia Data")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public DataPath DataPath
        {
            get
            {
                return dataPathProviderImpl.DataPath;
            }
            set
            {
                dataPathProviderImpl.DataPath = value;
            }
        }

        /// <summary>
        /// Designer reset and serialization hooks: the path is written out only when it is
        /// non-empty, and a reset sets it back to Empty.
        /// </summary>
        private void ResetDataPath()
        {
            this.DataPath = DataPath.Empty;
        }

        private bool ShouldSerializeDataPath()
        {
            return this.dataPathProviderImpl.DataPath.Length > 0;
        }


        [System.ComponentModel.Category("Codia Data")]
        [System.ComponentModel.DefaultValue(false)]
        public bool DataPathValid
        {
            get
            {
                return dataPathProviderImpl.DataPathValid;
            }
            set
            {
                dataPathProviderImpl.DataPathValid = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool FullDataPathValid
        {
            get
            {
                return dataPathProviderImpl.FullDataPathValid;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataPath FullDataPath
        {
            get
            {
                return dataPathProviderImpl.FullDataPath;
            }
        }

        [System.ComponentModel.DefaultValue((string)null)]
        [System.ComponentModel.Category("Codia Data")]
        public IDataPathProvider RootPathProvider
        {
            get
            {
                return dataPathProviderImpl.RootPathProvider;
            }
            set
            {
                dataPathProviderImpl.RootPathProvider = value;
            }
        }

        /// <summary>
        /// Handlers are forwarded to the provider, so outside subscribers get the same
        /// notifications as this_FullDataPathChanged.
        /// </summary>
        [System.ComponentModel.Category("Codia Events")]
        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add
            {
                dataPathProviderImpl.FullDataPathChanged += value;
            }
            remove
            {
                dataPathProviderImpl.FullDataPathChanged -= value;
            }
        }
        #endregion
    }

}
