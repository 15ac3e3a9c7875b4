/*
 * Tracks which part of a connected device the user interface is focused on: the system (-1) or one
 * of four segments (0..3). It also derives a display state and a tag text for each part and raises
 * events when either changes. The framework first calls IManagedDataComponent.Initialize;
 * InitializeControl then pushes the configuration to the device, hooks connection and session
 * events and registers an observer on the UI-mode, tag and segment-status paths. SetUIMode runs an
 * asynchronous chain: it clears the own session, asks the device about other modified sessions,
 * may ask the user, and then writes SelectSegment. UpdateSegment then moves the shared DataPath to
 * "Segment[n]" or "System" and keeps the path validity and observer-registration suspension in
 * step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Text;
using BrinoLin.Services.Application.DataAccess;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;


namespace Briririx.Adm.Controls.UIModeController
{
    [ToolboxItem(true)]
    public partial class UIModeController : Component, IManagedDataComponent, IDataPathProvider, IManagedSessionController, IManageableControl, ISupportInitialize
    {
        #region Initialization

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// These managers stay null until IManagedDataComponent.Initialize stores them; a non-null
        /// dataManager is what every configuration setter checks to refuse changes after the
        /// framework has taken over.
        /// </summary>
        IDataManager dataManager;
        IInteractionManager interactionManager;
        IInformationManager informationManager;
        IResourceManager resourceManager;
        /// <summary>
        /// Set separately by IManagedSessionController.Initialize and set back to null by Release.
        /// UpdateDataPathValidity tolerates null here, but UpdateSegment and Release call it
        /// without a check.
        /// </summary>
        ISessionManager sessionManager;

        /// <summary>
        /// Used by the formatted system tag, either alone or in parentheses after the system tag.
        /// </summary>
        private string deviceName = "";
        /// <summary>
        /// Five slots: slot 0 belongs to the system (tag index -1) and slots 1..4 to segments 0..3,
        /// because the tag indexer adds one to its index. A null slot reads as an empty tag.
        /// </summary>
        private string[] rawTags = new string[5];

        /// <summary>
        /// -2 means no segment has been applied yet; UpdateSegment sets -1 for the system or 0..3
        /// for a segment.
        /// </summary>
        private int currentSegment = -2;
        private DataPath uiModeDataPath;

        /// <summary>
        /// -2 means no switch has been requested. SetUIMode compares new requests against this so
        /// that a request differing from a pending one is still carried out.
        /// </summary>
        private int requestedSegment = -2;
        /// <summary>
        /// int.MinValue marks "no backup". On cancel the previous request is restored from here; on
        /// success it is cleared.
        /// </summary>
        private int requestedSegmentBackup = int.MinValue;

        /// <summary>
        /// Derived display state per segment, written only by UpdateSegmentState when it changes.
        /// The SegmentStates indexer and the validity checks read it.
        /// </summary>
        private SegmentState[] currentSegmentState = new SegmentState[4];
        /// <summary>
        /// Per-segment status as reported by the device model. Every entry starts at None, and
        /// UpdateSegmentState shows None as Disabled.
        /// </summary>
        private SessionSegmentState[] sessionSegmentState = new SessionSegmentState[4]{SessionSegmentState.None, 
																					   SessionSegmentState.None, 
																					   SessionSegmentState.None, 
																					   SessionSegmentState.None
																				   	 };


		/// <summary>
		/// Shared path provider whose DataPath is switched between "Segment[n]" and "System". Its
		/// DataPathValid flag tells dependent controls whether that path may be used.
		/// </summary>
		DataPathProvider dataPathProviderImpl;
        /// <summary>
        /// Whether the current segment has been confirmed. While false, UpdateSegment keeps
        /// observer registration suspended; Release resumes it to balance that suspension.
        /// </summary>
        bool currentSegmentValid;

        Observer dataObserver;
        /// <summary>
        /// Callback of the switch in progress. It is kept across the asynchronous steps and is
        /// replaced by each new SetUIMode call that actually starts a switch.
        /// </summary>
        SequenceResultDelegate setUiModeResultDelegate;


        /// <summary>
        /// Derived state of the system part, recomputed by UpdateSystemState on session or
        /// connection changes.
        /// </summary>
        SegmentState currentSystemState;            

        /// <summary>
        /// Per-segment ids combine a high bit with the segment index. For example, the tag of
        /// segment 2 is 32|2 = 34 and the status of segment 3 is 16|3 = 19. The bits 16 and 32 keep
        /// these ids apart from each other and from the plain ids 1, 3 and 4.
        /// </summary>
        enum SubscriptionId : int
        {
            SelectedSegment = 1,
            SystemTag = 3,
            DeviceName = 4,
            GuiSegmentStatus = (1 << 4),
            SegmentTag = (1 << 5)
        }

        /// <summary>
        /// Status values as seen from the session. UpdateSegmentState maps them to SegmentState,
        /// and treats Locked and LockOwner as blocking all other segments.
        /// </summary>
        private enum SessionSegmentState : int
        {
            None = -1,
            Disabled = 0,
            Enabled = 1,
            Locked = 2,
            LockOwner = 3
        }
        
		#region public member variables

		/// <summary>
		/// Configuration fields: the setters below change them only before the framework
		/// initializes the component. InitializeControl then sends the flags and the initial part
		/// to the device.
		/// </summary>
		bool uiModeRequired = true;
		bool ensureUnmodifiedSessionOnSwitch = true;
		bool maySwitchToDisabledSegments = false;
		DesiredSegment initialDevicePart = DesiredSegment.SegmentAuto;

		/// <summary>
		/// The setters keep this consistent with initialDevicePart: System is not allowed as the
		/// initial part while only segments are supported.
		/// </summary>
		SupportedDeviceParts supportedDeviceParts;


        /// <summary>
        /// Created once in InitializeUIModeController; the raw and formatted tag properties read
        /// the same rawTags array.
        /// </summary>
        SegmentStateProperty segmentStateProperty;
        SegmentTagProperty segmentRawTagsProperty;
        SegmentTagProperty segmentFullTagsProperty;

		#endregion

        #endregion


        #region Constructor/Destructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="container">Container that this control will be directly added to.</param>
        public UIModeController(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // InitializeComponent must run first so the designer container exists;
            // InitializeUIModeController then builds the observer and default path.
            InitializeComponent();
            InitializeUIModeController();
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UIModeController()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
            InitializeUIModeController();
        }        

        void InitializeUIModeController()
        {
            //display properties
            segmentStateProperty = new SegmentStateProperty(this);
            // true returns the unformatted tags, false the formatted ones. Both wrappers read the
            // same rawTags and deviceName of this instance.
            segmentRawTagsProperty = new SegmentTagProperty(this, true);
            segmentFullTagsProperty = new SegmentTagProperty(this, false);

            // The observer must exist before UIModeDataPath is assigned below, because that setter
            // calls InitializeObserver, which uses dataObserver. The setter does not throw here
            // because dataManager is still null during construction.
            dataObserver = new Observer(this);
            dataObserver.Update += new ObserverUpdateEventHandler(this.DataObserver_Update);

            // create internal aggregated objects
            dataPathProviderImpl = new DataPathProvider(this);

            // set default values
            UIModeDataPath = new DataPath("UIMode");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; observer and event hookups are undone
            // in ReleaseControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion


        #region Events

        /// <summary>
        /// Key objects for the Component.Events list, so that handlers are stored only when
        /// subscribed rather than in one delegate field per event.
        /// </summary>
        private static readonly object EventSegmentChanged = new object();
        private static readonly object EventSegmentStateChanged = new object();
        private static readonly object EventSegmentTagChanged = new object();

        /// <summary>
        /// Occurs when the currently selected segment changed.
        /// </summary>
        /// <remarks>If the control has no DataPath assigned to it, the
        /// event will not be fired!</remarks>
        public event SegmentChangedEventHandler SegmentChanged
        {
            // Handlers are combined in the EventHandlerList under the key; removing a handler that
            // was never added has no effect.
            add { Events.AddHandler(EventSegmentChanged, value); }
            remove { Events.RemoveHandler(EventSegmentChanged, value); }
        }

		
        /// <summary>
        /// Occurs when the <code>Segment</code> state of a segment changed.
        /// </summary>
        public event SegmentStateChangedEventHandler SegmentStateChanged
        {
            add { Events.AddHandler(EventSegmentStateChanged, value); }
            remove { Events.RemoveHandler(EventSegmentStateChanged, value); }
        }

        /// <summary>
        /// Occurs when the tag of a segment changed.
        /// </summary>
        public event SegmentTagChangedEventHandler SegmentTagChanged
        {
            add { Events.AddHandler(EventSegmentTagChanged, value); }
            remove { Events.RemoveHandler(EventSegmentTagChanged, value); }
        }


        /// <summary>
        /// Raises the <see cref="SegmentChanged"/> event.
        /// </summary>
        /// <param name="e">Event object.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        virtual protected void OnSegmentChanged(SegmentChangedEventArgs e)
        {
            // The lookup returns the combined delegate for the key, or null when nobody
            // subscribed, which the next line checks.
            SegmentChangedEventHandler handler = (SegmentChangedEventHandler)Events[EventSegmentChanged];

            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="SegmentStateChanged"/> event.
        /// </summary>
        /// <param name="e">Event object.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        virtual protected void OnSegmentStateChanged(SegmentStateChangedEventArgs e)
        {
            SegmentStateChangedEventHandler handler = (SegmentStateChangedEventHandler)Events[EventSegmentStateChanged];

            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="SegmentTagChanged"/> event.
        /// </summary>
        /// <param name="e">Event object.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        virtual protected void OnSegmentTagChanged(SegmentTagChangedEventArgs e)
        {
            SegmentTagChangedEventHandler handler = (SegmentTagChangedEventHandler)Events[EventSegmentTagChanged];

            if (handler != null) handler(this, e);
        }
        #endregion

        #region public member vars
        /// <summary>
        /// Currently selected segment.
        /// </summary>
        /// <value><list type="table"><listheader><term>Value</term><description>Meaning</description></listheader>
        /// <item><term>-1</term><description>System is selected</description></item>
        /// <item><term>0 .. 3</term><description>Corresponding segment is selected</description></item></list></value>
        /// <remarks>If the control has no DataPath assigned to it, <code>Segment</code>
        /// will always return -2.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Segment
        {
            // Returns -2 until UpdateSegment has run for the first time.
            get { return currentSegment; }
        }

        /// <summary>
        /// Indexer for access to the segment states.
        /// The returned state could also be above the editors
        /// availability, which means that this member can return 
        /// <code>SegmentState.Disabled</code>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SegmentStateProperty SegmentStates
        {
            // Index range is 0..3; the system state is not held in this array, so -1 throws
            // IndexOutOfRangeException.
            get { return segmentStateProperty; }
        }

        /// <summary>
        /// Indexer for raw segment tags.
        /// </summary>
        /// <remarks>Raw tags are the original values read from the device.
        /// An empty string named "" will be returned if the requested segment
        /// tag cannot be read from the device or is empty.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SegmentTagProperty SegmentRawTags
        {
            get { return segmentRawTagsProperty; }
        }

        /// <summary>
        /// Indexer for formatted segment tags.
        /// </summary>
        /// <remarks><para><code>SegmentTags[-1]</code> returns the system tag followed by the
        /// device name in parenthesis, or only the device name if the system tag is empty.</para>
        /// <para><code>SegmentTags[0]</code> returns the segment tag followed by "Segment 1" in
        /// parenthesis in case the segment tag could be read. Otherwise "Segment 1" will be
        /// returned.</para></remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SegmentTagProperty SegmentTags
        {
            // With the localized segment word "Segment", SegmentTags[1] returns "Pump (Segment 2)"
            // when the raw tag is "Pump", and "Segment 2" when the tag is empty.
            get { return segmentFullTagsProperty; }
        }

        /// <summary>
        /// Property to prevent UI-Mode query.
        /// </summary>
        /// <remarks>Use this property to prevent the client from quering and switching UI-Mode. If
        /// the segment switcher needs to be customized, <code>UiModeRequired</code> should be set to
        /// <code>false</code> and the client has to manually query the UI-Mode and react accordingly.</remarks>
        [Category("Codia Settings")]
        [DefaultValue(true)]
        public bool UiModeRequired
        {
            get { return uiModeRequired; }
            set
            {
                // Configuration is frozen once the framework has supplied a data manager, because
                // InitializeControl has already written the values to the device.
                if (dataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

                uiModeRequired = value;
            }
        }

        /// <summary>
        /// Defines whether unmodified session are to create before switching segment
        /// </summary>
        [Category("Codia Settings")]
		[DefaultValue(true)]
        public bool EnsureUnmodifiedSessionOnSwitch
        {
            get { return ensureUnmodifiedSessionOnSwitch; }
            set 
            {		
                if (dataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

                ensureUnmodifiedSessionOnSwitch = value; 
            }
        }

        /// <summary>
        /// Defines whether switching to DeviceParts that are disabled should be allowed
        /// </summary>
        [DefaultValue(false)]
        [Category("Codia Settings")]
        public bool MaySwitchToDisabledSegments
        {
            get { return maySwitchToDisabledSegments; }
            set
            {
                if (dataManager != null)
                    throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

                maySwitchToDisabledSegments = value;
            }
        }

		/// <summary>
		/// Defines the initial device part if UIMode can not be retrieved from device
		/// </summary>
        [Category("Codia Settings")]
        [DefaultValue(DesiredSegment.SegmentAuto)]
		public DesiredSegment InitialDevicePart
		{
			get { return initialDevicePart; }
			set
			{
				if (dataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

				// An unchanged value skips the consistency check, so reassigning the current value
				// never throws.
				if (value != initialDevicePart)
				{
					// The SupportedDeviceParts setter keeps this rule in the other direction.
					if ((supportedDeviceParts == SupportedDeviceParts.SegmentsOnly) && (value == DesiredSegment.System))
						throw new ArgumentException("'InitialDevicePart' can only be set to 'System' if 'SupportedDeviceParts' property is set to 'SystemAndSegments'!", "InitialDevicePart");

					initialDevicePart = value;
				}
			}
		}


		/// <summary>
		/// Defines which device parts are supported by a device
		/// </summary>
        [Category("Codia Settings")]
        [RefreshProperties(RefreshProperties.All)]        
        [DefaultValue(SupportedDeviceParts.SystemAndSegments)]
		public SupportedDeviceParts SupportedDeviceParts
		{
			get { return supportedDeviceParts; }
			set
			{
				if (dataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

				if (value != supportedDeviceParts)
				{
					supportedDeviceParts = value;

					// Switching to SegmentsOnly silently replaces an initial System part by
					// SegmentAuto instead of throwing, so designer serialization order of the two
					// properties does not matter.
					if ((supportedDeviceParts == SupportedDeviceParts.SegmentsOnly) && (initialDevicePart == DesiredSegment.System))
						initialDevicePart = DesiredSegment.SegmentAuto;
				}
			}
		}


        /// <summary>
        /// DataPath to UI-Mode parameters.
        /// </summary>
        [Category("Codia Data")]
        [DefaultValue((string)null )]
        public DataPath UIModeDataPath
        {
            get { return uiModeDataPath; }
            set
            {
                if (dataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

                uiModeDataPath = value;

                // All subscriptions are rebuilt because the selected-segment and segment-status
                // paths are appended to the new UI-mode path.
                InitializeObserver();
            }
        }
        #endregion

        #region public member methods

        #endregion

        #region protected member vairables and properties

        /// <summary>
        /// Provides read/write access to the data values.
        /// </summary>
        protected IDataManager DataManager
        {
            // Null before IManagedDataComponent.Initialize; the same holds for the other manager
            // properties below.
            get { return dataManager; }
        }
		
        /// <summary>
        /// Provides read access to information about the data values.
        /// </summary>
        protected IInteractionManager InteractionManager
        {
            get { return interactionManager; }
        }
		
        /// <summary>
        /// Provides read access to information about the host.
        /// </summary>
        protected IInformationManager InformationManager
        {
            get { return informationManager; }
        }
		
        /// <summary>
        /// Provides access to the resource management system.
        /// </summary>
        protected IResourceManager ResourceManager
        {
            get { return resourceManager; }
        }

        /// <summary>
        /// Provides read access to the session management functions.
        /// </summary>
        protected ISessionManager SessionManager
        {
            get { return sessionManager; }
        }
        #endregion

        #region private member methods
        void InitializeObserver()
        {
            // The observer is disabled during the rebuild and enabled again at the end, so it does
            // not run against a half-filled subscription list.
            dataObserver.Enabled = false;
            dataObserver.Clear();

            dataObserver.AddSubscription(
                (int)SubscriptionId.SystemTag,
                new DataPath("General.Tag"));

            // The selected segment and the per-segment status are read below the configurable
            // UI-mode path; the tags and the device name use fixed paths.
            dataObserver.AddSubscription(
                (int)SubscriptionId.SelectedSegment,
                uiModeDataPath.Append(new DataPath("SelectedSegment")));

            dataObserver.AddSubscription(
                (int)SubscriptionId.DeviceName,
                new DataPath("DeviceTypeInformation.DeviceName"));

            // Four segments, matching the sizes of currentSegmentState and sessionSegmentState;
            // for i = 1 this subscribes "Segment[1].General.Tag" with id 33 and the status with id
            // 17.
            for (int i = 0; i < 4; i++)
            {
                dataObserver.AddSubscription(
                    (int)SubscriptionId.SegmentTag | i,
                    new DataPath(String.Format("Segment[{0}].General.Tag", i)));

                dataObserver.AddSubscription(
                    (int)SubscriptionId.GuiSegmentStatus | i,
                    uiModeDataPath.Append(new DataPath(String.Format("GuiSegmentStatus[{0}].Status", i))));
            }
            dataObserver.Enabled = true;
        }

        void InitializeControl()
        {
            // The localized word replaces the default "Segment" used by formatted tags.
            segmentFullTagsProperty.SegmentString = resourceManager.GetString("Adm2Controls.Strings"
				, "DeviceNavigation.SegmentIdentifier", "75b97d21-3ab0-4723-968f-f32f00dcfc82", "Segment"
				, "Text used in segment enumerations like in DeviceNavigation expando (e.g. Segment 1, Segment 2, ...)"
				);
           
            // The two flags are written before the initial segment command so the device already
            // knows them when the selection is processed.
            dataManager.Write(0, uiModeDataPath.Append(new DataPath("UIModeRequired")), new BooleanValue(uiModeRequired), null);
            dataManager.Write(0, uiModeDataPath.Append(new DataPath("EnsureUnmodifiedSessionOnSwitch")), new BooleanValue(ensureUnmodifiedSessionOnSwitch), null);

            // For System and Undefined nothing is written. Any other value, including SegmentAuto, is
            // sent as its integer value in the SelectSegment command.
            if (initialDevicePart != DesiredSegment.System && initialDevicePart != DesiredSegment.Undefined)
            {
				dataManager.Write(0, uiModeDataPath.Append(new DataPath("SelectSegment")), new CommandValue(ECommandState.Execute
					, new string[]{((int)initialDevicePart).ToString()}), null);				
            }

            // Hooks are added before the synthetic call below; the same handlers are removed in
            // ReleaseControl.
            informationManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(InformationManager_ConnectionStateChanged);
            informationManager.SessionStateChanged += new SessionStateChangedEventHandler(InformationManager_SessionStateChanged);
            // Calls the handler directly with the current session state so system and segment
            // states are computed at once instead of waiting for the first change event.
            InformationManager_SessionStateChanged(this, new SessionStateChangedEventArgs(informationManager.SessionState));
	
            // The observer is registered only after the states exist, so updates it delivers meet
            // initialized state arrays.
            dataManager.AddObserver(dataObserver);

            UpdateSystemState();
        }

        void ReleaseControl()
        {
            // A new delegate instance removes the earlier one because delegates compare equal by
            // target and method.
            informationManager.ConnectionStateChanged -= new ConnectionStateChangedEventHandler(InformationManager_ConnectionStateChanged);
            informationManager.SessionStateChanged -= new SessionStateChangedEventHandler(InformationManager_SessionStateChanged);

            // Counterpart of AddObserver in InitializeControl.
            dataObserver.Release();
        }

        /// <summary>
        /// Session and connection changes can affect every part, so the system state is recomputed
        /// and UpdateSegmentState(-1) recomputes all four segments.
        /// </summary>
        void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
        {
            UpdateSystemState();
            UpdateSegmentState(-1);
        }

        void InformationManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {	
            UpdateSystemState();
            UpdateSegmentState(-1);
        }

        /// <summary>
        /// Set UI mode to desired segment.
        /// </summary>
        public void SetUIMode(DesiredSegment desiredSegment)
        {
            // DesiredSegment is passed on as its integer value and checked by the range rules of
            // the int overload.
            SetUIMode((int)desiredSegment);
        }

        /// <summary>
        /// Set UI mode to desired segment.
        /// </summary>
        /// <param name="desiredSegment">The UI Mode to switch to.</param>
        public void SetUIMode(int desiredSegment)
        {
            // Uses the configured EnsureUnmodifiedSessionOnSwitch and no result callback.
            SetUIMode(desiredSegment, null, ensureUnmodifiedSessionOnSwitch);
        }
      
        /// <summary>
        /// Set UI mode to desired segment.
        /// </summary>
        /// <param name="desiredSegment">The UI Mode to switch to.</param>
        /// <param name="setUiModeResultDelegate">UI mode result delegate</param>
        public void SetUIMode(int desiredSegment, SequenceResultDelegate setUiModeResultDelegate)
        {
            SetUIMode(desiredSegment, setUiModeResultDelegate, ensureUnmodifiedSessionOnSwitch);
        }

        /// <summary>
        /// Set UI mode to desired segment.
        /// </summary>
        /// <param name="desiredSegment">The UI Mode to switch to.</param>
        /// <param name="setUiModeResultDelegate">UI mode result delegate</param>
        /// <param name="ensureUnmodifiedSession">whether to unmodify all sessions before switching UI mode</param>
        public void SetUIMode(int desiredSegment, SequenceResultDelegate setUiModeResultDelegate, bool ensureUnmodifiedSession)
        {
            // Accepted values are -1 (system) through 3; anything else fails the contract before
            // any state changes.
            DbC.Require(this, (desiredSegment >= -1) && (desiredSegment <= 3), "'desiredSegment' parameter out of range! Valid range: -2..3");
			// System (-1) is rejected when only segments are supported.
			DbC.Require(this, (supportedDeviceParts == SupportedDeviceParts.SystemAndSegments) || (desiredSegment != -1), "Setting UI-Mode to System is not allowed with current 'SupportedDeviceParts' setting!");

            // A switch starts when the target differs from the current segment, or when a
            // different request is pending (requestedSegment above -2). Example: current 1,
            // pending 2, desired 1 proceeds. Current 1, nothing pending, desired 1 only reports
            // false to the callback.
            if ((desiredSegment != currentSegment) ||
                ((desiredSegment != requestedSegment) && (requestedSegment > -2)))
            {
                // The target must have an initialized state and must not carry the Disabled flag,
                // unless maySwitchToDisabledSegments allows it. For the system the check uses
                // currentSystemState; for a segment it uses its entry in currentSegmentState.
                DbC.Assert(this,
                    ((desiredSegment < 0) &&
					((int)currentSystemState != (int)SegmentState.None) &&
					(maySwitchToDisabledSegments || (int)(currentSystemState & SegmentState.Disabled) == (int)SegmentState.None)) ||
					(desiredSegment >= 0) &&
					((int)currentSegmentState[desiredSegment] != (int)SegmentState.None) &&
					(maySwitchToDisabledSegments || ((currentSegmentState[desiredSegment] & SegmentState.Disabled) == SegmentState.None)),
                    "Can not switch to another segment because its either not initialized or any kind of disabled(blocked, off, ...)!");

                // The previous request is kept so a cancel in any later step can restore it.
                requestedSegmentBackup = requestedSegment;
                requestedSegment = desiredSegment;
                this.setUiModeResultDelegate = setUiModeResultDelegate;
                
                // If any own-session flag is set, the own session may hold changes. Without one,
                // the chain continues directly as if unmodifying had succeeded.
                if ((int)(informationManager.SessionState & (SessionState.OwnSessionExists | SessionState.OwnSessionCommitted | SessionState.OwnSessionModified | SessionState.OwnSessionModifiedUncommitted)) != (int)SessionState.None)
                {
                    // The interaction manager decides, possibly by asking the user, and reports
                    // through UnmodifyOwnSessionComplete with true to continue or false to cancel.
                    if (ensureUnmodifiedSession)
                        interactionManager.EnsureUnmodifiedSessionOnViewSwitch(new SequenceResultDelegate(UnmodifyOwnSessionComplete));
                    else
                        UnmodifyOwnSessionComplete(true);
                }
                else
                {
                    UnmodifyOwnSessionComplete(true);
                }
            }
            else if (setUiModeResultDelegate != null)
            {
                // Nothing to switch: the caller is told the switch did not happen.
                setUiModeResultDelegate(false);
            }
        }

        /// <summary>
        /// Second step of the switch. A cancel rolls back the request; otherwise the device is
        /// asked whether other sessions hold changes for the current segment.
        /// </summary>
        void UnmodifyOwnSessionComplete(bool canContinue)
        {
            if (!canContinue)
            {
                // Restores the request that was pending before this SetUIMode call and marks the
                // backup slot empty again.
                requestedSegment = requestedSegmentBackup;
                requestedSegmentBackup = int.MinValue;

                if (setUiModeResultDelegate != null) setUiModeResultDelegate(false);
            }
            else
            {
                // The command is written with the requested segment, then the same path is read.
                // The read result, handled in UnmodifyOtherSessions, carries the command state
                // that decides the next step.
                dataManager.Write(0, uiModeDataPath.Append(new DataPath("GuiCheckOtherModifiedSessions")), new CommandValue(ECommandState.Execute, new string[]{requestedSegment.ToString()}), null);
                dataManager.Read(0, uiModeDataPath.Append(new DataPath("GuiCheckOtherModifiedSessions")), new ReadCompleteNotificationDelegate(this.UnmodifyOtherSessions));
            }
        }

        /// <summary>
        /// Third step: interprets the command state read back from GuiCheckOtherModifiedSessions.
        /// </summary>
        void UnmodifyOtherSessions(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            // Any failure, a response count other than one, or a value that is not a CommandValue
            // breaks the contract here instead of continuing the switch.
            DbC.Require(this, exception.IsSuccess(), new LazyString("Got an exception from Device Model while performing check for other unmodified sessions. ", exception));
            DbC.Require(this, (dataObjects.Length == 1), "Expected one response data object, but get "+dataObjects.Length+"!");
            DbC.Require(this, (dataObjects[0].Value is CommandValue), new LazyString("Expected response data object to be of type 'CommandValue', but is ", dataObjects[0]));
            CommandValue commandValue = dataObjects[0].Value as CommandValue;

            switch (commandValue.State)
            {
                // Success means no other modified sessions, so the final step runs as if the user
                // had answered Yes.
                case ECommandState.Success:
                    {
                        UnmodifyOtherSessionsComplete(
                            this,
                            new DialogClosedEventArgs(DialogResult.Yes));

                        break;
                    }

                default:
                    {
                        // Only Error is accepted as the other outcome; it means other windows hold
                        // changed data for the current segment.
                        DbC.Require(this, (commandValue.State == ECommandState.Error), "Received invalid state for 'GuiCheckOtherModifiedSessions' command! Expected: Success or Error; Received: " + commandValue.State);

                        // The question defaults to No (Button2 of YesNo), so an accidental confirm
                        // keeps the other windows' data. The answer arrives in
                        // UnmodifyOtherSessionsComplete.
                        interactionManager.ShowFdtMessageBoxSure(
                            new LocalizedString("Adm2Controls.Strings", "UiModeController.MessageboxSwitchingSegment.Caption", "ef225e8d-4d4a-45ee-8e35-34680deeba5c", "Switching segment focus...", "Title of the messagebox that is shown when the segment is switched but another dialog still has changed data for the current segment."),
                            new LocalizedString("Adm2Controls.Strings", "UiModeController.MessageboxSwitchingSegment.Text", "aaef07b6-559a-41ad-bc50-6ab555e51148", "At least one other DTM window contains changed data for the current segment. If you continue, the changed data will be discarded. Do you want to continue?", "Text of the messagebox that is shown when the segment is switched but another dialog still has changed data for the current segment."),
                            MessageBoxIcon.Question,
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button2,
                            new DialogClosedEventHandler(UnmodifyOtherSessionsComplete));
                        break;
                    }
            }
        }

        /// <summary>
        /// Final step. Any answer except Yes rolls back like a cancel; Yes commits the switch.
        /// </summary>
        void UnmodifyOtherSessionsComplete(object sender, DialogClosedEventArgs e)
        {			
            if (e.DialogResult != DialogResult.Yes)
            {
                requestedSegment = requestedSegmentBackup;
                requestedSegmentBackup = int.MinValue;

                if (setUiModeResultDelegate != null) setUiModeResultDelegate(false);
            }
            else
            {
                // The switch is committed, so there is no longer a request to fall back to.
                requestedSegmentBackup = int.MinValue;

                // SelectSegment makes the device change its UI mode. The callback reports true
                // right after the write is issued, without waiting for a response.
                dataManager.Write(0, uiModeDataPath.Append(new DataPath("SelectSegment")), new CommandValue(ECommandState.Execute, new string[]{requestedSegment.ToString()}), null);
                if (setUiModeResultDelegate != null) setUiModeResultDelegate(true);

                // The new segment is applied locally but marked not yet valid, which suspends
                // observer registration until a later UpdateSegment call passes true.
                UpdateSegment(requestedSegment, false);
            }
        }

        /// <summary>
        /// Applies a segment and its validity. It moves the shared DataPath, recomputes path
        /// validity, raises SegmentChanged if either value changed, and balances the
        /// observer-registration suspension.
        /// </summary>
        void UpdateSegment(int segment, bool segmentValid)
        {
			// A system segment (-1) is only acceptable when the system is a supported part.
			DbC.Require(this, (supportedDeviceParts == SupportedDeviceParts.SystemAndSegments) || (segment >= 0), "Invalid UI-Mode setting retrieved!");
			
            bool changedSegment = false;

            // BeginInit and EndInit bracket the path and validity changes so the provider can
            // treat them as one update.
            dataPathProviderImpl.BeginInit();
            /// segment - keep before validity, as validity update might use segment
            if (segment != currentSegment)
            {
                //unmodify session, if exists and ensureUnmodifiedSession true
                if ((ensureUnmodifiedSessionOnSwitch) && ((int)informationManager.SessionState & 1) != 0) 
                {
                    // When leaving a segment with the unmodify option set and the lowest
                    // session-state bit set, the own session is unmodified before the path moves.
                    sessionManager.PerformSessionAction(SessionAction.Unmodify);
                }
                
                currentSegment = segment;
                if (currentSegment >= 0)
                {
                    // Segment 2, for example, gives the path "Segment[2]"; any negative segment
                    // gives "System".
                    dataPathProviderImpl.DataPath = new DataPath( String.Format("Segment[{0}]", segment) );
                }
                else
                {
                    dataPathProviderImpl.DataPath = new DataPath( String.Format("System") );
                }
                changedSegment = true;
            }
            /// validity
            if (segmentValid != currentSegmentValid)
            {
                currentSegmentValid = segmentValid;
                changedSegment = true;
            }

            // Validity depends on both the segment and its state, so it is recomputed after either
            // has changed.
            UpdateDataPathValidity();

            /// suspend observer registration till new segment is valid
            if (!currentSegmentValid && (sessionManager.GetObserverRegistrationSuspendedCount(this) == 0))
            {
                // Suspends only while no suspension is held, so repeated invalid updates do not
                // stack suspensions that one Resume could not undo.
                sessionManager.SuspendObserverRegistration(this);
            }

            // The provider is released before the event is raised, so handlers see the final path
            // and validity.
            dataPathProviderImpl.EndInit();

            if (changedSegment)
            {
                OnSegmentChanged(new SegmentChangedEventArgs(segment, segmentValid));                
            }

            if (currentSegmentValid)
            {
                // Resumed on every valid update; this ends the suspension taken while the segment
                // was invalid.
                sessionManager.ResumeObserverRegistration(this);
            }
        }

        /// <summary>
        /// The system is Disabled when the 0x1000 session-state bit is set or the device is not
        /// connected; otherwise it is Active while selected (-1) and Enabled otherwise.
        /// SegmentStateChanged with index -1 is raised only on an actual change.
        /// </summary>
        void UpdateSystemState()
        {
            SegmentState segState = SegmentState.None;

            if ((((int)informationManager.SessionState & 0x1000) != 0) ||
                (informationManager.ConnectionState != ConnectionState.Connected))
            {
                segState = SegmentState.Disabled;
            }
            else if (currentSegment == -1)
            {
                segState = SegmentState.Active;
            }
            else
            {
                segState = SegmentState.Enabled;
            }
            
            if (segState != currentSystemState)
            {
                currentSystemState = segState;
        
                OnSegmentStateChanged(
                    new SegmentStateChangedEventArgs(-1, currentSystemState));
            }
        }

        /// <summary>
        /// Recomputes the display state of one segment, or of all four when segment is negative,
        /// from the session status, session flags and connection state, then refreshes path
        /// validity.
        /// </summary>
        void UpdateSegmentState(int segment)
        {
            if (segment >= 0)
            {
                // A lock on this segment can change how all other segments appear, so the update
                // is widened to all four.
                if ((sessionSegmentState[segment] == SessionSegmentState.Locked) ||
                    (sessionSegmentState[segment] == SessionSegmentState.LockOwner) ||
                    (currentSegmentState[segment] == SegmentState.Locked) ||
                    (currentSegmentState[segment] == SegmentState.LockedOwner))
                {
                    segment = -1;
                }
            }

            // Any segment locked in the session marks every unlocked one as blocked below.
            bool blocked = false;
            for (int i = 0; i < 4; i++)
            {
                if ((sessionSegmentState[i] == SessionSegmentState.Locked) ||
                    (sessionSegmentState[i] == SessionSegmentState.LockOwner))
                {
                    blocked = true;
                }
            }


            // A single segment gives a range of one; a negative value covers 0..3.
            int minIndex = segment;
            int maxIndex = segment;

            if (segment < 0)
            {
                minIndex = 0;
                maxIndex = 3;
            }

            for (int i = minIndex; i <= maxIndex; i++)
            {				
                SegmentState segState = SegmentState.None;
                // A segment is Disabled when its status is still None, when any 0xF000
                // session-state bit is set, when no 0xF0000 bit is set, or when the device is not
                // connected.
                if ((sessionSegmentState[i] == SessionSegmentState.None) ||
                    (((int)informationManager.SessionState & 0xF000) != 0) ||
                    (((int)informationManager.SessionState & 0xF0000) == 0) ||                    
                    (informationManager.ConnectionState != ConnectionState.Connected))
                {
                    segState = SegmentState.Disabled;
                }			
                else if (sessionSegmentState[i] == SessionSegmentState.Disabled)
                {
                    // A disabled segment shows as OffBlocked while another segment is locked,
                    // OffSelected when it is current, and Off otherwise. Enabled segments follow
                    // the same order with Blocked, Active and Enabled.
                    if (blocked)
                    {
                        segState = SegmentState.OffBlocked;
                    }
                    else if (i == currentSegment)
                    {
                        segState = SegmentState.OffSelected;
                    }
                    else
                    {
                        segState = SegmentState.Off;
                    }
                }
                else if (sessionSegmentState[i] == SessionSegmentState.Enabled)
                {
                    if (blocked)
                    {
                        segState = SegmentState.Blocked;
                    }
                    else if (i == currentSegment)
                    {
                        segState = SegmentState.Active;
                    }
                    else
                    {
                        segState = SegmentState.Enabled;
                    }
                }
                else if (sessionSegmentState[i] == SessionSegmentState.LockOwner)
                {
                    segState = SegmentState.LockedOwner;
                }
                else if (sessionSegmentState[i] == SessionSegmentState.Locked)
                {
                    segState = SegmentState.Locked;
                }
                else
                {
                    // Reached for a status value outside the five named ones.
                    DbC.Fail(this, "Unknown Segment State. (The 'SegmentStatusEnum' was extended in DeviceModel but not adapted in UiModeController.)");
                }
				
                // The event is raised only for segments whose state really changed.
                if (segState != currentSegmentState[i])
                {
                    currentSegmentState[i] = segState;

                    OnSegmentStateChanged(
                        new SegmentStateChangedEventArgs(i, currentSegmentState[i]));
                }
            }

            // The state of the current segment may have changed, so the shared path validity is
            // recomputed.
            UpdateDataPathValidity();
        }


        /// <summary>
        /// The path is valid only when the segment is confirmed and its part usable. The system
        /// needs a nonzero state without the Disabled flag; a segment needs a state other than
        /// None, and no Disabled flag unless disabled segments are allowed.
        /// </summary>
        void UpdateDataPathValidity()
        {
            bool validity = currentSegmentValid;			
            if (validity)
            {
                if (currentSegment < 0)
                {
                    // maySwitchToDisabledSegments is not consulted for the system here.
                    validity &= (currentSystemState != 0) && ((currentSystemState & SegmentState.Disabled) == 0);
                }
                else
                {
                    validity &= (currentSegmentState[currentSegment] != SegmentState.None);
                    validity &= maySwitchToDisabledSegments || ((currentSegmentState[currentSegment] & SegmentState.Disabled) == 0);
                }
            }

            // The flag changes only when the result differs. The change is wrapped in
            // Suspend/Resume so observer registrations triggered by it are batched; without a
            // session manager it is set directly.
            if (validity != dataPathProviderImpl.DataPathValid)
            {
                /// suspend observer registration till new segment is valid
                if (sessionManager != null)
                {
                    sessionManager.SuspendObserverRegistration(this);
                }

                dataPathProviderImpl.DataPathValid = validity;

                /// suspend observer registration till new segment is valid
                if (sessionManager != null)
                {
                    sessionManager.ResumeObserverRegistration(this);
                }
            }
            
        }
        #endregion

        #region IManagedSessionController Members

        /// <summary>
        /// Only the session manager is kept; the other managers come from
        /// IManagedDataComponent.Initialize.
        /// </summary>
        public void Initialize(ISessionManager sessionManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.sessionManager = sessionManager;
        }

        /// <summary>
        /// Balances the suspension UpdateSegment holds while the segment is not valid, before the
        /// session manager reference is dropped.
        /// </summary>
        public void Release(ReleaseReason reason)
        {
            if (!currentSegmentValid)
            {
                sessionManager.ResumeObserverRegistration(this);
            }
            sessionManager = null;
        }

        #endregion

        #region IManagedDataComponent Members

        /// <summary>
        /// Stores the managers, which also freezes the configuration setters, and then sets the
        /// device up through InitializeControl. Each manager must be non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
        {
            DbC.RequireParameterNotNull(this, dataManager);
            DbC.RequireParameterNotNull(this, interactionManager);
            DbC.RequireParameterNotNull(this, informationManager);
            DbC.RequireParameterNotNull(this, resourceManager);

            this.dataManager = dataManager;
            this.interactionManager = interactionManager;
            this.informationManager = informationManager;
            this.resourceManager = resourceManager;

            InitializeControl();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            // Unhooks the manager events and releases the observer; the manager references
            // themselves stay set.
            ReleaseControl();
        }

        #endregion

        #region IDataPathProvider Members

        /// <summary>
        /// The data path of this data component.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataPath DataPath
        {
            // UpdateSegment overwrites this path on each segment change, so a value set from
            // outside lasts only until the next switch.
            get { return dataPathProviderImpl.DataPath; }
            set { dataPathProviderImpl.DataPath = value; }
        }

        /// <summary>
        /// Frameworks need to set this flag to indicate that the parameter
        /// this component is supposed to represent can be queried with an
        /// appropriate command.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DataPathValid
        {
            get { return dataPathProviderImpl.DataPathValid; }
            set { dataPathProviderImpl.DataPathValid = value; }
        }

        /// <summary>
        /// Flag that indicates whether <see cref="FullDataPath"/> is valid or not.
        /// </summary>
        [Browsable(false)]
        public bool FullDataPathValid
        {
            get { return dataPathProviderImpl.FullDataPathValid; }
        }

        /// <summary>
        /// Complete DataPath, which is the concatenation of the parent path returned (recursively) by
        /// the root IDataPathProvider and this object's own path. Guaranteed to be valid only when FullDataPathValid is true.
        /// </summary>
        /// <remarks>
        /// Use this property only AFTER the control has been initialized by the runtime code, that is,
        /// after to the Initialize method has been called.
        /// </remarks>
        [Browsable(false)]
        public DataPath FullDataPath
        {
            get { return dataPathProviderImpl.FullDataPath; }
        }

        /// <summary>
        /// Parent provider used by the shared provider to build FullDataPath from its own DataPath.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataPathProvider RootPathProvider
        {
            get { return dataPathProviderImpl.RootPathProvider; }
            set { dataPathProviderImpl.RootPathProvider = value; }
        }

        /// <summary>
        /// Occurs when <see cref="FullDataPath"/> changes.
        /// </summary>
        [Browsable(false)]
        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add { dataPathProviderImpl.FullDataPathChanged += value; }
            remove { dataPathProviderImpl.FullDataPathChanged -= value; }
        }

        /// <summary>
        /// Also used by UpdateSegment on the same provider, so outer BeginInit/EndInit calls nest
        /// around its own.
        /// </summary>
        public void BeginInit()
        {
            dataPathProviderImpl.BeginInit();
        }

        public void EndInit()
        {
            dataPathProviderImpl.EndInit();
        }

        #endregion

        #region Nested property classes

        /// <summary>
        /// Indexed read access to the segment states.
        /// </summary>
        public class SegmentStateProperty
        {
            private UIModeController owner;

            public SegmentStateProperty(UIModeController owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Reads the live array of the owner, so values change as UpdateSegmentState runs;
            /// valid indexes are 0..3.
            /// </summary>
            public SegmentState this[int index]
            {
                get { return owner.currentSegmentState[index]; }
            }
        }

        /// <summary>
        /// Indexed read access to the raw or formatted segment tags.
        /// </summary>
        public class SegmentTagProperty
        {
            private UIModeController owner;
            private bool returnRawTags;
            /// <summary>
            /// Stays "Segment" until InitializeControl replaces it with the localized text.
            /// </summary>
            private string segmentString = "Segment";

            public SegmentTagProperty(UIModeController owner, bool returnRawTags)
            {
                this.owner = owner;
                this.returnRawTags = returnRawTags;
            }

            /// <summary>
            /// Text used to name a segment in formatted tags.
            /// </summary>
            public string SegmentString
            {
                get { return segmentString; }
                set { segmentString = value; }
            }

            public string this[int index]
            {
                get
                {
                    // -1 addresses the system tag and 0..3 the segments.
                    DbC.Require(owner, (index >= -1) && (index <= 3), "Index for Tags has to be between -1 and 3!");

                    // Shifts the index onto rawTags, where slot 0 is the system: segment 0 reads
                    // slot 1, and the shifted index is also the one-based segment number shown in
                    // the formatted text.
                    index++;

                    if (returnRawTags)
                    {
                        if (owner.rawTags[index] == null)
                            return "";

                        return owner.rawTags[index];
                    }

                    // System tag: with tag "Line A" and device name "Valve" this returns "Line A
                    // (Valve)"; with an empty tag it returns just "Valve".
                    if (index == 0)
                    {
                        if ((owner.rawTags[index] == null) || (owner.rawTags[index].Length == 0))
                            return owner.deviceName;

                        return String.Format("{0} ({1})", owner.rawTags[index], owner.deviceName);
                    }

                    // Segment index 2 becomes 3 here, giving "Segment 3" for an empty tag or "Pump
                    // (Segment 3)" when the raw tag is "Pump".
                    if ((owner.rawTags[index] == null) || (owner.rawTags[index].Length == 0))
                        return String.Format("{0} {1}", segmentString, index);

                    return String.Format("{0} ({1} {2})", owner.rawTags[index], segmentString, index);
                }
            }
        }

        #endregion
    }
}
