using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The control manager of a GUI: it knows which of the GUI's controls the framework manages,
    /// and connects them to the device model's data access and subscription servers (the GUI
    /// port's services). Each observer becomes one subscription; what the server publishes for it
    /// is handed to the observer on the GUI's thread. Writes and commands go to the data access
    /// server, OK/Apply commit and Cancel rolls back.
    /// </summary>
    [ProvideProperty("ManagedByGuiFramework", typeof(Control))]
    public class GuiManager : Component, IExtenderProvider, IControlManager, IDataAccessManager, IInformationManager, ISessionManager, IExtendedBaseSubscriptionClient, IDataAccessClient
    {
        private readonly Control _owner;
        // the GUI's thread (the one creating the manager), for answers before the owner has a handle
        private readonly System.Threading.SynchronizationContext _guiContext = System.Threading.SynchronizationContext.Current;
        private readonly System.Threading.Thread _guiThread = System.Threading.Thread.CurrentThread;
        // the publications handed to the GUI's thread that have not run yet, by subscription
        private readonly Dictionary<int, int> _queued = new Dictionary<int, int>();
        private readonly List<Control> _managedControls = new List<Control>();
        private readonly List<IManagedComponent> _managedComponents = new List<IManagedComponent>();
        private readonly List<Observer> _observers = new List<Observer>();
        private readonly Dictionary<int, Observer> _pendingSubscriptions = new Dictionary<int, Observer>();
        private readonly Dictionary<int, Observer> _subscriptions = new Dictionary<int, Observer>();
        private readonly Dictionary<int, ReadCompleteNotificationDelegate> _pendingReads = new Dictionary<int, ReadCompleteNotificationDelegate>();
        private readonly Dictionary<int, CoDIAValue> _observedAttributeValues = new Dictionary<int, CoDIAValue>();
        private readonly Dictionary<int, DataPath> _observedAttributePaths = new Dictionary<int, DataPath>();
        private IExtendedBaseSubscriptionServer _subscriptionServer;
        private IDataAccessServer _dataAccessServer;
        private int _requestId;
        private EUserCapabilities _userCapabilities;
        private SessionState _sessionState;
        private ConnectionState _connectionState;
        private readonly Dictionary<object, int> _suspensions = new Dictionary<object, int>();
        private readonly List<Observer> _heldObservers = new List<Observer>();
        private readonly Dictionary<IManageableControl, List<Observer>> _controlObservers = new Dictionary<IManageableControl, List<Observer>>();
        private IManageableControl _registering;
        private readonly Dictionary<int, WriteCompleteNotificationDelegate> _pendingWrites = new Dictionary<int, WriteCompleteNotificationDelegate>();
        private readonly Dictionary<string, FunctionDescriptor> _dtmFunctions = new Dictionary<string, FunctionDescriptor>();
        private readonly Dictionary<int, SequenceResultDelegate> _pendingCommits = new Dictionary<int, SequenceResultDelegate>();

        public GuiManager(Control owner, InteractionManager interactionManager)
        {
            _owner = owner;
            InteractionManager = interactionManager;
            interactionManager.ControlManager = this;
        }

        public IResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Raised when the window that shows the GUI is asked to close; a handler may keep it
        /// open, or answer later (DelayedCancelEventArgs).
        /// </summary>
        public event DelayedCancelEventHandler Close;

        private bool _closeConfirmed;

        /// <summary>Asks the Close handlers whenever the form is to close.</summary>
        internal void WatchClosing(Form form)
        {
            if (form == null)
            {
                return;
            }
            form.FormClosing -= OwnerFormClosing;
            form.FormClosing += OwnerFormClosing;
        }

        private void OwnerFormClosing(object sender, FormClosingEventArgs e)
        {
            DelayedCancelEventHandler handler = Close;
            if (_closeConfirmed || handler == null)
            {
                return;
            }
            Form form = (Form)sender;
            DelayedCancelEventArgs args = new DelayedCancelEventArgs(delegate(bool close)
            {
                if (close)
                {
                    _closeConfirmed = true;
                    form.Close();
                }
            });
            handler(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>Raised when the GUI is released (its window closes), before its controls are.</summary>
        public event EventHandler Release;

        /// <summary>Raises Release.</summary>
        internal void OnRelease()
        {
            EventHandler handler = Release;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised once the GUI is initialized and connected to the device model.</summary>
        public event EventHandler Initialized;

        /// <summary>Name of the frame application the GUI runs in (empty where the host gives none).</summary>
        public string ExecutionEnvironment { get; set; } = string.Empty;

        /// <summary>Asks the device model to freeze the session (its data objects keep their values).</summary>
        public void FreezeSession()
        {
            if (_dataAccessServer != null)
            {
                _dataAccessServer.FreezeRequest(++_requestId);
            }
        }

        /// <summary>The GUI's reads and observers of its own.</summary>
        public IDataAccessManager DataAccessManager
        {
            get { return this; }
        }

        public IInteractionManager InteractionManager { get; private set; }

        /// <summary>The control (the GUI's form) the manager works for.</summary>
        public Control Owner
        {
            get { return _owner; }
        }

        /// <summary>The controls the framework manages, in the order they were marked.</summary>
        public IList<Control> ManagedControls
        {
            get { return _managedControls; }
        }

        #region IExtenderProvider

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public bool GetManagedByGuiFramework(Control control)
        {
            return _managedControls.Contains(control);
        }

        /// <summary>
        /// Marks a control, or a component the GUI initializes as it does its controls (a data
        /// component or session controller such as a UI mode controller), as managed.
        /// </summary>
        public void SetManagedByGuiFramework(object item, bool value)
        {
            Control control = item as Control;
            if (control == null && item is IManagedComponent)
            {
                // a managed component marked through its IManageableControl side (039's DTM function controller)
                SetManagedByGuiFramework((IManagedComponent)item, value);
            }
            else if (control == null)
            {
                _managedDataComponents.Remove(item);
                if (value)
                {
                    _managedDataComponents.Add(item);
                }
            }
            else if (value && !_managedControls.Contains(control))
            {
                _managedControls.Add(control);
            }
            else if (!value)
            {
                _managedControls.Remove(control);
            }
        }

        private readonly List<object> _managedDataComponents = new List<object>();

        /// <summary>The managed controls, then the other managed components that are not IManagedComponents.</summary>
        public IList<object> ManagedItems
        {
            get
            {
                List<object> items = new List<object>(_managedControls);
                items.AddRange(_managedDataComponents);
                return items;
            }
        }

        /// <summary>Marks a component (e.g. a DtmFunctionController) as managed: the GUI initializes it with its controls.</summary>
        public void SetManagedByGuiFramework(IManagedComponent component, bool value)
        {
            _managedComponents.Remove(component);
            if (value)
            {
                _managedComponents.Add(component);
            }
        }

        /// <summary>The components the framework manages, in the order they were marked.</summary>
        public IList<IManagedComponent> ManagedComponents
        {
            get { return _managedComponents; }
        }

        #endregion

        /// <summary>
        /// Connects the GUI to the device model's servers (the session is online); every observer
        /// registered so far (and from now on) is subscribed. The session's communication state
        /// (which follows the device model's) is the GUI's ConnectionState; with its first value the
        /// session's data has reached the GUI (ParameterGroupLocalSet).
        /// </summary>
        public void Connect(IExtendedBaseSubscriptionServer subscriptionServer, IDataAccessServer dataAccessServer)
        {
            _subscriptionServer = subscriptionServer;
            _dataAccessServer = dataAccessServer;
            SetSessionState(_sessionState | SessionState.Online);
            foreach (Observer observer in _observers)
            {
                Subscribe(observer);
            }
            if (subscriptionServer != null)
            {
                Observer connection = new Observer(delegate(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData data)
                {
                    GenericEnumValue<EConnectionState> state = data.Value as GenericEnumValue<EConnectionState>;
                    ConnectionState = state != null && state.Value == EConnectionState.Connected ? ConnectionState.Connected : ConnectionState.Disconnected;
                    SetSessionState(_sessionState | SessionState.ParameterGroupLocalSet);
                });
                connection.AddSubscription(0, new DataPath("CommunicationInformation.ConnectionState"));
                // a session without communication information leaves the GUI disconnected
                connection.Error += delegate(object sender, ObserverErrorEventArgs e) { e.Handled = true; };
                _observers.Add(connection);
                Subscribe(connection);
            }
        }

        /// <summary>Raised when the GUI starts to initialize its controls (before Initialized).</summary>
        public event EventHandler Initializing;

        internal void OnInitializing()
        {
            EventHandler handler = Initializing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises Initialized (the GUI has been initialized and connected); the session state tells it from now on.</summary>
        internal void OnInitialized()
        {
            SetSessionState(_sessionState | SessionState.Initialized | (_dataAccessServer != null ? SessionState.DataAccessStarted : SessionState.None));
            EventHandler handler = Initialized;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Has the attribute at the path read automatically when the GUI is initialized: its value
        /// is in ObservedAttributes under id before the GUI's controls are initialized.
        /// </summary>
        public void AddObservedAttribute(int id, DataPath dataPath)
        {
            _observedAttributePaths[id] = dataPath;
        }

        /// <summary>
        /// Reads the observed attributes (once connected) into ObservedAttributes, then runs done;
        /// an attribute that cannot be read is left out.
        /// </summary>
        internal void ReadObservedAttributes(MethodInvoker done)
        {
            if (_observedAttributePaths.Count == 0 || _dataAccessServer == null)
            {
                done();
                return;
            }
            List<DataReference> references = new List<DataReference>();
            foreach (KeyValuePair<int, DataPath> attribute in _observedAttributePaths)
            {
                references.Add(new DataReference(new DataObjectReferenceValue(attribute.Value.ToString()), attribute.Key));
            }
            int requestId = ++_requestId;
            _pendingReads[requestId] = delegate(CoDIAException exception, ReadResponseData[] dataObjects)
            {
                if (exception != null && !exception.IsSuccess())
                {
                    Log.Error(this, "Read of the observed attributes failed: " + exception.Message);
                }
                foreach (ReadResponseData data in dataObjects ?? new ReadResponseData[0])
                {
                    if (data.Value != null)
                    {
                        _observedAttributeValues[data.ClientReference] = data.Value;
                    }
                }
                done();
            };
            _dataAccessServer.ReadDataObjectsRequest(requestId, references.ToArray());
        }

        #region IInformationManager

        public IDictionary<int, CoDIAValue> ObservedAttributes
        {
            get { return _observedAttributeValues; }
        }

        public ApplicationType ApplicationType { get; set; }

        public System.Collections.Hashtable UserAttributes
        {
            get { return _userAttributes; }
        }

        private readonly System.Collections.Hashtable _userAttributes = new System.Collections.Hashtable();

        /// <summary>Sets the GUI's user attribute (id) to its initial value.</summary>
        public void AddUserAttribute(int id, object value)
        {
            _userAttributes[id] = value;
        }

        /// <summary>The arguments the GUI was opened with (none where the host gives none).</summary>
        public string[] GuiOpenArgs { get; set; } = new string[0];

        /// <summary>The name of the GUI's DTM family (the module configuration's "DTM Family"), which names its settings.</summary>
        public string DtmFamily { get; set; }

        private PrireLin.Infrastructure.PersistentSettings.PersistentSettingsStorageBase _dtmFamilySettings;

        /// <summary>The user's settings of the DTM family (kept in the user's application data, named after DtmFamily).</summary>
        public PrireLin.Infrastructure.PersistentSettings.PersistentSettingsStorageBase DtmFamilySettings
        {
            get
            {
                if (_dtmFamilySettings == null)
                {
                    _dtmFamilySettings = new PrireLin.Infrastructure.PersistentSettings.PerUserPersistentSettingsStorage(string.IsNullOrEmpty(DtmFamily) ? "DtmFamily" : DtmFamily);
                }
                return _dtmFamilySettings;
            }
        }

        /// <summary>The kind of GUI, as the GUIs' designer code sets it.</summary>
        [Browsable(false)]
        public ApplicationType ApplicationType_
        {
            get { return ApplicationType; }
            set { ApplicationType = value; }
        }

        /// <summary>
        /// The capabilities of the GUI's user, as the host hands them on (e.g. when the DTM's
        /// service mode is switched); a change is told to the controls through UserCapabilitiesChanged.
        /// </summary>
        public EUserCapabilities UserCapabilities
        {
            get { return _userCapabilities; }
            set
            {
                EUserCapabilities old = _userCapabilities;
                _userCapabilities = value;
                UserCapabilitiesChangedEventHandler handler = UserCapabilitiesChanged;
                if (old != value && handler != null)
                {
                    OnGuiThread(delegate { handler(this, new UserCapabilitiesChangedEventArgs(old, value)); });
                }
            }
        }

        public event UserCapabilitiesChangedEventHandler UserCapabilitiesChanged;

        public SessionState SessionState
        {
            get { return _sessionState; }
        }

        public event SessionStateChangedEventHandler SessionStateChanged;

        /// <summary>Keeps the new session state; a change is told through SessionStateChanged.</summary>
        private void SetSessionState(SessionState state)
        {
            bool changed = state != _sessionState;
            _sessionState = state;
            SessionStateChangedEventHandler handler = SessionStateChanged;
            if (changed && handler != null)
            {
                OnGuiThread(delegate { handler(this, new SessionStateChangedEventArgs(state)); });
            }
        }

        /// <summary>
        /// Whether the DTM is connected to its device, as the GUI's session tells it (Connect); a
        /// change is told through ConnectionStateChanged.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return _connectionState; }
            set
            {
                ConnectionState old = _connectionState;
                _connectionState = value;
                ConnectionStateChangedEventHandler handler = ConnectionStateChanged;
                if (old != value && handler != null)
                {
                    OnGuiThread(delegate { handler(this, new ConnectionStateChangedEventArgs(value, old)); });
                }
            }
        }

        public event ConnectionStateChangedEventHandler ConnectionStateChanged;

        /// <summary>The functions of the DTM, by internal name, or null for one it does not have.</summary>
        public FunctionDescriptor GetDtmFunction(string internalName)
        {
            FunctionDescriptor function;
            return internalName != null && _dtmFunctions.TryGetValue(internalName, out function) ? function : null;
        }

        /// <summary>
        /// Keeps the DTM's function (as the host hands it on, e.g. when it is enabled or disabled);
        /// the controls hear of it through DtmFunctionChanged.
        /// </summary>
        public void SetDtmFunction(FunctionDescriptor function)
        {
            _dtmFunctions[function.InternalName] = function;
            DtmFunctionChangedEventHandler handler = DtmFunctionChanged;
            if (handler != null)
            {
                OnGuiThread(delegate { handler(this, new DtmFunctionChangedEventArgs(function)); });
            }
        }

        public event DtmFunctionChangedEventHandler DtmFunctionChanged;

        #endregion

        /// <summary>
        /// Keeps the user from changing what the GUI's managed controls show (e.g. while the
        /// device is write-locked): their parameters are read only, but where a control's
        /// ParameterState ignores the user lock; the rest (tabs, the message areas and their
        /// commands, such as remove the write lock) stays usable.
        /// </summary>
        public void LockUserInterface()
        {
            SetUserLock(true);
        }

        public void UnlockUserInterface()
        {
            SetUserLock(false);
        }

        /// <summary>Whether the user interface is locked (LockUserInterface).</summary>
        public bool UserInterfaceLocked { get; private set; }

        private void SetUserLock(bool locked)
        {
            UserInterfaceLocked = locked;
            _managedControls.ForEach(ApplyUserLock);
        }

        private static void ApplyUserLock(Control control)
        {
            if (control is ParameterControlBase)
            {
                ((ParameterControlBase)control).ApplyUserLock();
            }
            foreach (Control child in control.Controls)
            {
                ApplyUserLock(child);
            }
        }

        /// <summary>Closes the GUI's session: the window that shows the GUI is closed.</summary>
        public void CloseSession()
        {
            Form form = _owner == null ? null : _owner.FindForm();
            if (form != null)
            {
                form.Close();
            }
        }

        #region IDataAccessManager

        /// <summary>Writes the values in one request; done (may be null) hears the answer.</summary>
        public void Write(WriteRequestData[] requestData, WriteCompleteNotificationDelegate done)
        {
            if (_dataAccessServer == null)
            {
                Log.Error(this, "Write while the GUI is not connected");
                return;
            }
            int requestId = ++_requestId;
            if (done != null)
            {
                _pendingWrites[requestId] = done;
            }
            RequestWrite(requestId, requestData);
        }

        public void Write(WriteRequestData requestData)
        {
            Write(requestData, null);
        }

        public void Write(WriteRequestData requestData, WriteCompleteNotificationDelegate done)
        {
            Write(new WriteRequestData[] { requestData }, done);
        }

        public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done)
        {
            if (_dataAccessServer == null)
            {
                Log.Error(this, "Read of " + dataPath + " while the GUI is not connected");
                return;
            }
            int requestId = ++_requestId;
            _pendingReads[requestId] = done;
            RequestRead(requestId, new DataReference[] { new DataReference(new DataObjectReferenceValue(dataPath.ToString()), clientReference) });
        }

        public void Read(DataReference[] dataReferences, ReadCompleteNotificationDelegate done)
        {
            if (_dataAccessServer == null)
            {
                Log.Error(this, "Read of " + dataReferences.Length + " data objects while the GUI is not connected");
                return;
            }
            int requestId = ++_requestId;
            _pendingReads[requestId] = done;
            RequestRead(requestId, dataReferences);
        }

        public void Read(DataReference dataReference, ReadCompleteNotificationDelegate done)
        {
            Read(new DataReference[] { dataReference }, done);
        }

        #endregion

        #region IControlManager

        /// <summary>
        /// IManageableControl only marks a control; the framework's command adapters, action areas
        /// and parameter controls connect themselves to the manager here, others keep their own
        /// initialization (IManagedControlContainer, IManagedDataComponent).
        /// </summary>
        public void UnregisterManageableControl(IManageableControl control)
        {
            List<Observer> observers;
            if (control != null && _controlObservers.TryGetValue(control, out observers))
            {
                _controlObservers.Remove(control);
                foreach (Observer observer in observers)
                {
                    observer.Release();
                    _observers.Remove(observer);
                    _heldObservers.Remove(observer);
                }
            }
        }

        public void RegisterManageableControl(IManageableControl control)
        {
            IManageableControl outer = _registering;
            _registering = control;
            try
            {
                ConnectManageableControl(control);
            }
            finally
            {
                _registering = outer;
            }
        }

        private void ConnectManageableControl(IManageableControl control)
        {
            if (control is CommandAdapter)
            {
                ((CommandAdapter)control).Connect(this);
            }
            else if (control is StandardControls.Components.CommandExecuter)
            {
                ((StandardControls.Components.CommandExecuter)control).Connect(this);
            }
            else if (control is ActionArea)
            {
                ((ActionArea)control).Connect(this);
            }
            else if (control is StandardControls.Grid.CodiaGrid)
            {
                // a grid its container initialized already as a managed data component is left as it is
                StandardControls.Grid.CodiaGrid grid = (StandardControls.Grid.CodiaGrid)control;
                if (grid.InteractionManager == null)
                {
                    grid.Initialize(this, InteractionManager, this, ResourceManager);
                }
            }
            else if (control is DataTypeAdapters.DataTypeAdapterBaseBase)
            {
                ((DataTypeAdapters.DataTypeAdapterBaseBase)control).Initialize(this, ResourceManager);
            }
            else if (control is ParameterControlBase)
            {
                ((ParameterControlBase)control).Connect(this);
            }
            else if (control is StandardControls.SessionControlButton)
            {
                ((StandardControls.SessionControlButton)control).Connect(this);
            }
            else if (control is StandardControls.StandardControlTemplateManaged)
            {
                ((StandardControls.StandardControlTemplateManaged)control).Connect(this);
            }
            else if (control is StandardControls.Grid.GridElementVisibilityController)
            {
                ((StandardControls.Grid.GridElementVisibilityController)control).Connect(this);
            }
            else if (control is StandardControls.Grid.CellAdapters.CodiaCellAdapterBase)
            {
                ((IManagedControlContainer)control).Initialize(this, InteractionManager, this, ResourceManager);
            }
        }

        public void RegisterObserver(Observer observer)
        {
            _observers.Add(observer);
            if (_registering != null)
            {
                List<Observer> observers;
                if (!_controlObservers.TryGetValue(_registering, out observers))
                {
                    _controlObservers[_registering] = observers = new List<Observer>();
                }
                observers.Add(observer);
            }
            if (_suspensions.Count > 0)
            {
                _heldObservers.Add(observer);
            }
            else if (_subscriptionServer != null)
            {
                Subscribe(observer);
            }
        }

        public void Write(DataPath dataPath, CoDIAValue value)
        {
            if (_dataAccessServer == null)
            {
                Log.Error(this, "Write of " + dataPath + " while the GUI is not connected");
                return;
            }
            RequestWrite(++_requestId,
                new WriteRequestData[] { new WriteRequestData(new DataObjectReferenceValue(dataPath.ToString()), 0, value) });
        }

        #endregion

        #region IDataManager

        public void AddObserver(Observer observer)
        {
            RegisterObserver(observer);
        }

        public void AddObserver(ObserverCollection observers)
        {
            foreach (Observer observer in observers)
            {
                RegisterObserver(observer);
            }
        }

        #endregion

        #region ISessionManager

        public void SuspendObserverRegistration()
        {
            SuspendObserverRegistration(this);
        }

        public void ResumeObserverRegistration()
        {
            ResumeObserverRegistration(this);
        }

        public void SuspendObserverRegistration(object holder)
        {
            _suspensions[holder] = GetObserverRegistrationSuspendedCount(holder) + 1;
        }

        public void ResumeObserverRegistration(object holder)
        {
            int count = GetObserverRegistrationSuspendedCount(holder);
            if (count <= 1)
            {
                _suspensions.Remove(holder);
            }
            else
            {
                _suspensions[holder] = count - 1;
            }
            if (_suspensions.Count == 0 && _subscriptionServer != null)
            {
                List<Observer> held = new List<Observer>(_heldObservers);
                _heldObservers.Clear();
                foreach (Observer observer in held)
                {
                    Subscribe(observer);
                }
            }
        }

        public int GetObserverRegistrationSuspendedCount(object holder)
        {
            int count;
            return _suspensions.TryGetValue(holder, out count) ? count : 0;
        }

        /// <summary>
        /// Cancel and Unmodify discard the changes not yet applied; CloseSession closes the GUI;
        /// Apply commits the changes; ApplyAndClose and CancelAndClose also close the GUI; Enter
        /// marks the session as running.
        /// </summary>
        public void PerformSessionAction(SessionAction action)
        {
            if (action == SessionAction.Cancel || action == SessionAction.Unmodify)
            {
                Rollback();
            }
            else if (action == SessionAction.CloseSession)
            {
                CloseSession();
            }
            else if (action == SessionAction.Apply)
            {
                Commit();
            }
            else if (action == SessionAction.ApplyAndClose)
            {
                Commit(delegate(bool success) { if (success) { CloseSession(); } });
            }
            else if (action == SessionAction.CancelAndClose)
            {
                Rollback();
                CloseSession();
            }
            else if (action == SessionAction.Enter)
            {
                SetSessionState(_sessionState | SessionState.SessionRunning);
            }
            else if (action == SessionAction.Freeze)
            {
                FreezeSession();
            }
            else if (action == SessionAction.ThawSession)
            {
                // the session's freeze ends with its reset
                Rollback();
            }
        }

        /// <summary>Takes the session's changes over into the dataset (as Commit).</summary>
        public void ApplySession()
        {
            Commit();
        }

        /// <summary>Discards the session's changes not yet applied (as Rollback).</summary>
        public void RevertSession()
        {
            Rollback();
        }

        public void Write(int clientReference, DataPath dataPath, CoDIAValue value)
        {
            Write(dataPath, value);
        }

        public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done)
        {
            if (_dataAccessServer == null)
            {
                Log.Error(this, "Write of " + dataPath + " while the GUI is not connected");
                return;
            }
            int requestId = ++_requestId;
            if (done != null)
            {
                _pendingWrites[requestId] = done;
            }
            RequestWrite(requestId,
                new WriteRequestData[] { new WriteRequestData(new DataObjectReferenceValue(dataPath.ToString()), clientReference, value) });
        }

        #endregion

        /// <summary>Takes the changes made in the GUI over into the dataset.</summary>
        public void Commit()
        {
            Commit(null);
        }

        /// <summary>Takes the changes over into the dataset; done (may be null) hears whether that succeeded.</summary>
        public void Commit(SequenceResultDelegate done)
        {
            if (_dataAccessServer == null)
            {
                if (done != null)
                {
                    done(false);
                }
                return;
            }
            int requestId = ++_requestId;
            if (done != null)
            {
                _pendingCommits[requestId] = done;
            }
            _dataAccessServer.CommitRequest(requestId);
        }

        /// <summary>Drops the changes made in the GUI.</summary>
        public void Rollback()
        {
            if (_dataAccessServer != null)
            {
                _dataAccessServer.RollbackRequest(++_requestId);
            }
        }

        private void Subscribe(Observer observer)
        {
            List<DataReference> references = new List<DataReference>();
            foreach (KeyValuePair<int, DataPath> subscription in observer.Subscriptions)
            {
                references.Add(new DataReference(new DataObjectReferenceValue(subscription.Value.ToString()), subscription.Key));
            }
            int requestId = ++_requestId;
            _pendingSubscriptions[requestId] = observer;
            _subscriptionServer.SubscribeRequest(requestId, references.ToArray());
        }

        /// <summary>Runs the action on the GUI's thread.</summary>
        private void OnGuiThread(MethodInvoker action)
        {
            OnGuiThread(action, false);
        }

        /// <summary>The same; later: queued on the GUI's thread also when called there.</summary>
        private void OnGuiThread(MethodInvoker action, bool later)
        {
            bool onGui = System.Threading.Thread.CurrentThread == _guiThread;
            if (_owner != null && _owner.IsHandleCreated && (_owner.InvokeRequired || (later && onGui)))
            {
                _owner.BeginInvoke(action);
            }
            else if ((!onGui || later) && _guiContext != null)
            {
                _guiContext.Post(delegate { action(); }, null);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Publishes on the GUI's thread in the order the values changed: one made on the GUI's
        /// thread waits for those of its subscriptions other threads have queued there before.
        /// </summary>
        private void Dispatch(PublishNotificationData[] data)
        {
            if (data == null)
            {
                return;
            }
            bool queued = System.Threading.Thread.CurrentThread != _guiThread;
            lock (_queued)
            {
                foreach (PublishNotificationData notification in data)
                {
                    int count;
                    queued |= _queued.TryGetValue(notification.SubscriptionId, out count) && count > 0;
                }
                foreach (PublishNotificationData notification in data)
                {
                    int count;
                    _queued.TryGetValue(notification.SubscriptionId, out count);
                    _queued[notification.SubscriptionId] = queued ? count + 1 : count;
                }
            }
            OnGuiThread(delegate
            {
                lock (_queued)
                {
                    foreach (PublishNotificationData notification in data)
                    {
                        _queued[notification.SubscriptionId] -= queued ? 1 : 0;
                    }
                }
                foreach (PublishNotificationData notification in data)
                {
                    Observer observer;
                    if (notification.Data != null && _subscriptions.TryGetValue(notification.SubscriptionId, out observer))
                    {
                        foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData value in notification.Data)
                        {
                            observer.Publish(value);
                        }
                    }
                }
            }, queued);
        }

        #region IExtendedBaseSubscriptionClient

        public void SubscribeResponse(int requestId, CoDIAException result, int[] clientReferences, int subscriptionId)
        {
            Observer observer;
            if (!_pendingSubscriptions.TryGetValue(requestId, out observer))
            {
                return;
            }
            _pendingSubscriptions.Remove(requestId);
            if (result != null && !result.IsSuccess())
            {
                ObserverErrorEventArgs error = new ObserverErrorEventArgs(ObserverAction.Binding, result.Message);
                OnGuiThread(delegate
                {
                    if (!observer.OnError(error))
                    {
                        Log.Error(this, "Subscription failed: " + error.Message);
                    }
                });
                return;
            }
            _subscriptions[subscriptionId] = observer;
            _subscriptionServer.PublishRequest(++_requestId, subscriptionId);
        }

        public void PublishResponse(int requestId, CoDIAException result, PublishNotificationData[] data)
        {
            if (result != null && !result.IsSuccess())
            {
                Log.Error(this, "Publish failed: " + result.Message);
                return;
            }
            Dispatch(data);
        }

        public void PublishNotification(PublishNotificationData[] data)
        {
            Dispatch(data);
        }

        public void UnsubscribeResponse(int requestId, CoDIAException result)
        {
        }

        public void ExecuteMultipleResponse(int requestId, CoDIAException result, SubscribeResponseContainer[] subscribeResponses, UnsubscribeResponseContainer[] unsubscribeResponses)
        {
        }

        #endregion

        #region IDataAccessClient

        public void SetAccessModeResponse(int requestId, CoDIAException result)
        {
        }

        /// <summary>
        /// Asks the server for the values; an answer it gives while asked reaches the caller after
        /// the call, as one from another thread does (callers go on after the call, e.g. disable a
        /// command till the answer).
        /// </summary>
        private void RequestRead(int requestId, DataReference[] dataReferences)
        {
            _readRequested = requestId;
            try
            {
                _dataAccessServer.ReadDataObjectsRequest(requestId, dataReferences);
            }
            finally
            {
                _readRequested = 0;
            }
        }

        // the read request being made on the GUI's thread
        private int _readRequested;

        public void ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData[] dataObjects)
        {
            ReadCompleteNotificationDelegate done;
            if (!_pendingReads.TryGetValue(requestId, out done))
            {
                return;
            }
            _pendingReads.Remove(requestId);
            if (done != null)
            {
                OnGuiThread(delegate { done(result, dataObjects); }, requestId == _readRequested && System.Threading.Thread.CurrentThread == _guiThread);
            }
        }

        /// <summary>Writes of commands alone (run, not applied later) leave the session unmodified.</summary>
        private void RequestWrite(int requestId, WriteRequestData[] requestData)
        {
            if (Array.TrueForAll(requestData, data => data.Value is CommandValue))
            {
                _commandWrites.Add(requestId);
            }
            _dataAccessServer.WriteDataObjectsRequest(requestId, requestData);
        }

        private readonly HashSet<int> _commandWrites = new HashSet<int>();

        public void WriteDataObjectsResponse(int requestId, CoDIAException result, int[] clientReferences)
        {
            bool command = _commandWrites.Remove(requestId);
            WriteCompleteNotificationDelegate done;
            if (_pendingWrites.TryGetValue(requestId, out done))
            {
                _pendingWrites.Remove(requestId);
                OnGuiThread(delegate { done(result, clientReferences); });
            }
            if (result != null && !result.IsSuccess())
            {
                Log.Error(this, "Write failed: " + result.Message);
                return;
            }
            if (!command)
            {
                SetSessionState(_sessionState | SessionState.Modified);
            }
        }

        public void CommitResponse(int requestId, CoDIAException result)
        {
            bool success = result == null || result.IsSuccess();
            if (success)
            {
                SetSessionState(_sessionState & ~SessionState.Modified);
            }
            SequenceResultDelegate done;
            if (_pendingCommits.TryGetValue(requestId, out done))
            {
                _pendingCommits.Remove(requestId);
                OnGuiThread(delegate { done(success); });
            }
        }

        public void RollbackResponse(int requestId, CoDIAException result)
        {
            if (result == null || result.IsSuccess())
            {
                SetSessionState(_sessionState & ~SessionState.Modified);
            }
        }

        public void FreezeResponse(int requestId, CoDIAException result)
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && _subscriptionServer != null)
            {
                foreach (int subscriptionId in _subscriptions.Keys)
                {
                    _subscriptionServer.UnsubscribeRequest(++_requestId, subscriptionId);
                }
                _subscriptions.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
