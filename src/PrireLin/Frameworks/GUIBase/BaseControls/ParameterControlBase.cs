using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.ControlServices;
using PrireLin.DataTypes;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// A control showing one data object of the device model, named by its data path (relative
    /// paths are resolved against the root path provider). When connected it subscribes the
    /// object's value, label, unit, help and enumeration list under the reserved client
    /// references below; the label becomes the caption, the help the tooltip, and the value's
    /// flags enable the control (not applicable: disabled or hidden, as ParameterStateVisibility
    /// says; not writable: read-only). Every value goes to ObserverValueChanged.
    /// </summary>
    public abstract class ParameterControlBase : StandardControlBase, ISupportInitialize, IDataPathProvider, IManageableControl, IDataStateProvider
    {
        public const int ValueSubscriptionId = int.MinValue + 1;
        public const int LabelSubscriptionId = int.MinValue + 2;
        public const int UnitSubscriptionId = int.MinValue + 3;
        public const int HelpSubscriptionId = int.MinValue + 4;
        public const int EnumerationListSubscriptionId = int.MinValue + 5;

        /// <summary>
        /// The client references of the subscriptions the control's observer holds (AddObserver
        /// may take out what the control has no use for): the value, its name (label), the
        /// parameter tag (help), the number (unit) and the enumeration values.
        /// </summary>
        protected static class Id
        {
            public const int Value = ValueSubscriptionId;
            public const int Name = LabelSubscriptionId;
            public const int ParameterTag = HelpSubscriptionId;
            public const int Number = UnitSubscriptionId;
            public const int EnumerationValues = EnumerationListSubscriptionId;

            /// <summary>The label and the help of a command (its button's text and tooltip).</summary>
            public const int Title = LabelSubscriptionId;
            public const int Description = HelpSubscriptionId;
        }

        /// <summary>
        /// The control's subscriptions as a control of an event list names them: its value (the
        /// diagnostic messages) and the caption's label, unit and help, which such a control has
        /// no use for.
        /// </summary>
        protected enum EventParameter
        {
            DiagnosticMessages = ValueSubscriptionId
        }

        /// <summary>The label, unit and help subscriptions under the names a communication view gives them.</summary>
        protected enum CommunicationParameter
        {
            SampleFrequency = LabelSubscriptionId,
            GsmInterval = UnitSubscriptionId,
            CurrentImageTimestamp = HelpSubscriptionId
        }

        /// <summary>The first client reference of the subscriptions of the data object's attributes (label, unit, help, enumeration list).</summary>
        protected const int NotificationRange = LabelSubscriptionId;

        private DataPath _dataPath;
        private bool _dataPathValid;
        private IDataPathProvider _rootPathProvider;
        private CaptionLabelOptions _labelSettings;
        private ControlVisibility? _parameterStateVisibility;
        private IControlManager _controlManager;
        private bool _applicable = true;
        private bool _writable = true;
        private bool _stateReceived;
        private SubscriptionData _lastValue;

        /// <summary>The GUI's data manager (once connected), for writes and observers of the control's own.</summary>
        protected IDataManager dataManager;
        private bool _creationVisibilityApplied;
        private BooleanSetting _visiblePreset;
        private string _caption = string.Empty;
        private VerticalAlignment? _lineAlignment;
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.Vertical;

        protected readonly AdvancedLabel captionLabel = new AdvancedLabel();
        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();

        /// <summary>Shows the tooltips of the control's parts that make their own.</summary>
        protected PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipControlClient tooltipControlClient = new PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipControlClient();
        protected IInteractionManager interactionManager;
        protected IResourceManager resourceManager;
        /// <summary>Whether the control's data has arrived (derived controls set it once they can show a value).</summary>
        protected readonly ParameterStateImplementation parameterState = new ParameterStateImplementation();

        public event EventHandler ControlValueChanged;

        /// <summary>Raised when the data object's parameter state (applicable, writable) arrives.</summary>
        public event ParameterStateChangedEventHandler ParameterStateChanged;

        /// <summary>Raised when the caption changes (the label arrived, or a fixed text was set).</summary>
        public event EventHandler CaptionChanged;

        /// <summary>Raised when the control's observer fails (e.g. its data path is not in the device model).</summary>
        public event ObserverErrorEventHandler ObserverError;

        protected ParameterControlBase()
        {
            captionLabel.Dock = DockStyle.Left;
            captionLabel.AutoSize = false;
            Controls.Add(captionLabel);
            tooltipProxy.SetAdvancedTooltipProxyDetected(this, true);
            ApplyLabelSettings();
        }

        public DataPath DataPath
        {
            get { return _dataPath; }
            set
            {
                _dataPath = value;
                if (_dataPath != null)
                {
                    OnDataPathChanged(_dataPath, _dataPathValid);
                }
            }
        }

        public bool DataPathValid
        {
            get { return _dataPathValid; }
            set { _dataPathValid = value; }
        }

        /// <summary>The provider relative data paths are resolved against, or null.</summary>
        public IDataPathProvider RootPathProvider
        {
            get { return _rootPathProvider; }
            set
            {
                StandardControls.DataPathPanel panel = _rootPathProvider as StandardControls.DataPathPanel;
                if (panel != null)
                {
                    panel.FullDataPathChanged -= RootPathProviderFullDataPathChanged;
                }
                _rootPathProvider = value;
                panel = value as StandardControls.DataPathPanel;
                if (panel != null)
                {
                    panel.FullDataPathChanged += RootPathProviderFullDataPathChanged;
                }
            }
        }

        /// <summary>
        /// The data path panel the path is resolved against took another path (e.g. the device a
        /// list's selection picks): the connected control is bound anew, to its new full path.
        /// </summary>
        private void RootPathProviderFullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            if (_controlManager != null)
            {
                _controlManager.UnregisterManageableControl(this);
                _controlManager.RegisterManageableControl(this);
            }
        }

        /// <summary>The data path, resolved against the root path provider.</summary>
        [Browsable(false)]
        public virtual DataPath FullDataPath
        {
            get
            {
                // (a valid data path without a path of its own is its root's, as a data path panel's:
                // the alarm lists append their data objects to it)
                DataPath path = _dataPath ?? (_dataPathValid ? DataPath.Empty : null);
                if (path == null)
                {
                    return null;
                }
                if (_rootPathProvider != null && _rootPathProvider.FullDataPath != null)
                {
                    return _rootPathProvider.FullDataPath.Append(path);
                }
                return new DataPath(string.Empty).Append(path);
            }
        }

        /// <summary>Whether the control has a full data path and its data path is valid.</summary>
        [Browsable(false)]
        public bool FullDataPathValid
        {
            get { return _dataPathValid && FullDataPath != null; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override CaptionLabelOptions LabelSettings
        {
            get
            {
                if (_labelSettings == null)
                {
                    _labelSettings = DefaultLabelSettings;
                }
                return _labelSettings;
            }
        }

        public override ControlVisibility ParameterStateVisibility
        {
            get { return _parameterStateVisibility ?? DefaultParameterStateVisibility; }
            set
            {
                _parameterStateVisibility = value;
                ApplyState();
            }
        }

        /// <summary>The caption the control shows (without colon).</summary>
        [Browsable(false)]
        public string Caption
        {
            get { return _caption; }
        }

        /// <summary>The control keeps its designed size while it has no data path to subscribe.</summary>
        public bool KeepSizeWhenNotSubscribed { get; set; }

        /// <summary>Whether the data object is one of the DTM's own (not a parameter of the device).</summary>
        public bool VirtualDeviceParameter { get; set; }

        /// <summary>A data object that is not writable disables the control instead of making it read-only.</summary>
        public bool TreatReadonlyAsDisabled { get; set; }

        /// <summary>A data object that is not applicable disables the caption too, not only the edit control.</summary>
        public bool DisableCompleteControl { get; set; }

        /// <summary>The control that sums up this control's data state with others', or null.</summary>
        public IDataStateProvider StateSummarizer { get; set; }

        /// <summary>The direction(s) in which the control grows while auto-sized (default: its height only).</summary>
        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                PerformLayout();
            }
        }

        /// <summary>Where the caption stands beside a higher edit control.</summary>
        public override VerticalAlignment LineAlignment
        {
            get { return _lineAlignment ?? DefaultLineAlignment; }
            set
            {
                _lineAlignment = value;
                ApplyLabelSettings();
            }
        }

        protected virtual VerticalAlignment DefaultLineAlignment
        {
            get { return VerticalAlignment.Middle; }
        }

        /// <summary>Whether the data object's parameter state lets the control show it (it is applicable).</summary>
        [Browsable(false)]
        public bool ParameterVisible
        {
            get { return _applicable; }
        }

        /// <summary>Where the control's value is taken from (the GUI's session unless said otherwise).</summary>
        public DataSourcePreset DataSourcePreset { get; set; }

        /// <summary>The data state shown until the data object sends one.</summary>
        public DataStatePreset DataStatePreset { get; set; }

        /// <summary>True shows the control, False hides it; UNDEFINED leaves it to the parameter state.</summary>
        public BooleanSetting VisiblePreset
        {
            get { return _visiblePreset; }
            set
            {
                _visiblePreset = value;
                if (value == BooleanSetting.True || value == BooleanSetting.False)
                {
                    Visible = value == BooleanSetting.True;
                }
            }
        }

        protected virtual CaptionLabelOptions DefaultLabelSettings
        {
            get { return new CaptionLabelOptions(); }
        }

        protected virtual ControlVisibility DefaultParameterStateVisibility
        {
            get { return ControlVisibility.READ_ONLY; }
        }

        /// <summary>The value the control shows.</summary>
        public virtual object Value { get; set; }

        /// <summary>The control manager the control is connected to, or null.</summary>
        protected IControlManager ControlManager
        {
            get { return _controlManager; }
        }

        protected abstract Control GetEditControl();

        protected abstract ParameterControlType GetEditControlType();

        /// <summary>Brings the edit control back to showing no value.</summary>
        protected virtual void ResetControl()
        {
        }

        /// <summary>The value as the device model takes it (null where the control writes none).</summary>
        protected virtual CoDIAValue GetCurrentValue()
        {
            return null;
        }

        /// <summary>Gives the control the GUI's resource manager before its container initializes it.</summary>
        internal void PrepareResourceManager(IResourceManager resman)
        {
            if (resourceManager == null && resman != null)
            {
                InitializeResourceManager(resman);
            }
        }

        /// <summary>Loads what the control shows that does not come from the device model.</summary>
        protected virtual void InitializeResourceManager(IResourceManager resman)
        {
            resourceManager = resman;
        }

        /// <summary>Called whenever the data path is set.</summary>
        protected virtual void OnDataPathChanged(DataPath newPath, bool newPathValid)
        {
            _dataPath = newPath;
            _dataPathValid = newPathValid;
        }

        /// <summary>
        /// Adds further subscriptions of the control to the observer, which holds the standard
        /// ones (value, label, unit, help, enumeration list) already; a control may also change or
        /// remove those.
        /// </summary>
        protected virtual void AddObserver(Observer paramObserver)
        {
        }

        private void AddStandardSubscriptions(Observer paramObserver)
        {
            DataPath path = FullDataPath;
            paramObserver.AddSubscription(ValueSubscriptionId, path);
            paramObserver.AddSubscription(LabelSubscriptionId, path.Append(new DataPath(AttributeNames.LabelAttributeName)));
            paramObserver.AddSubscription(UnitSubscriptionId, path.Append(new DataPath(AttributeNames.UnitAttributeName)));
            paramObserver.AddSubscription(HelpSubscriptionId, path.Append(new DataPath(AttributeNames.HelpAttributeName)));
            paramObserver.AddSubscription(EnumerationListSubscriptionId, path.Append(new DataPath(AttributeNames.EnumerationListAttributeName)));
        }

        /// <summary>A value of one of the subscriptions arrived.</summary>
        protected virtual void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
        }

        /// <summary>Runs once the control is connected and has its resource manager.</summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>Whether what the user entered is valid and of the data object's type; only such content is written.</summary>
        protected virtual void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
        {
            isValid = true;
            isDataTypeCompliant = true;
        }

        /// <summary>The control became enabled/disabled or read-only/writable.</summary>
        protected virtual void ControlStateChanged(bool enabled, bool readOnly)
        {
            Control edit = GetEditControl();
            if (edit != null)
            {
                edit.Enabled = enabled && !readOnly;
            }
        }

        protected virtual void OnControlValueChanged(object sender, EventArgs e)
        {
            EventHandler handler = ControlValueChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>The user entered the control (e.g. its inner control got the focus): the control raises Enter.</summary>
        protected virtual void OnControlEnter(object sender, EventArgs e)
        {
            OnEnter(e);
        }

        /// <summary>Return writes what was entered; Escape shows the data object's value again.</summary>
        protected virtual void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                WriteValue();
            }
            else if (e.KeyCode == Keys.Escape && _lastValue != null)
            {
                bool validationParameterChanged;
                ObserverValueChanged(_lastValue, out validationParameterChanged);
            }
        }

        /// <summary>The user left the control: what was entered is written.</summary>
        protected virtual void OnControlLeave(object sender, EventArgs e)
        {
            WriteValue();
        }

        /// <summary>Writes the control's current value to its data object.</summary>
        protected void WriteValue()
        {
            bool isValid, isDataTypeCompliant;
            ValidateContent(out isValid, out isDataTypeCompliant);
            if (!isValid || !isDataTypeCompliant)
            {
                return;
            }
            CoDIAValue value = GetCurrentValue();
            if (_controlManager != null && value != null && FullDataPath != null)
            {
                _controlManager.Write(FullDataPath, value);
            }
        }

        public virtual void Connect(IControlManager controlManager)
        {
            _controlManager = controlManager;
            dataManager = controlManager as IDataManager;
            interactionManager = controlManager.InteractionManager;
            if (controlManager.ResourceManager != null)
            {
                InitializeResourceManager(controlManager.ResourceManager);
            }
            OnInitialize();
            if (FullDataPath == null)
            {
                return;
            }
            Observer observer = new Observer(ObserverPublished);
            observer.Error += delegate(object sender, ObserverErrorEventArgs e)
            {
                ObserverErrorEventHandler handler = ObserverError;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            AddStandardSubscriptions(observer);
            AddObserver(observer);
            controlManager.RegisterObserver(observer);
            // the data object's error help (where it has one) is the tooltip while its constraints are not satisfied
            Observer errorHelp = new Observer(delegate(SubscriptionData data) { _errorHelp = TextOf(data.Value); ShowHelp(); });
            errorHelp.Error += delegate(object sender, ObserverErrorEventArgs e) { e.Handled = true; };
            errorHelp.AddSubscription(HelpSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.ErrorHelpAttributeName)));
            controlManager.RegisterObserver(errorHelp);
        }

        private void ObserverPublished(SubscriptionData data)
        {
            if (data.ClientReference == ValueSubscriptionId)
            {
                _lastValue = data;
            }
            switch (data.ClientReference)
            {
                case ValueSubscriptionId:
                    if (data.Flags != null)
                    {
                        _applicable = data.Flags.IsApplicable;
                        _stateReceived = true;
                        _writable = data.Flags.IsDAWritable;
                        IDataObjectFlagsValue flags = data.Flags as IDataObjectFlagsValue;
                        _constraintError = flags != null && !flags.AreConstraintsSatisfied;
                        ShowHelp();
                        parameterState.ParameterControl = _writable ? ParameterControlType.InputField : ParameterControlType.Standard;
                        ApplyState();
                    }
                    break;
                case LabelSubscriptionId:
                    if (LabelSettings.Text == LabelText.Dynamic)
                    {
                        SetCaption(TextOf(data.Value));
                    }
                    break;
                case HelpSubscriptionId:
                    _help = TextOf(data.Value);
                    ShowHelp();
                    break;
            }
            bool validationParameterChanged;
            ObserverValueChanged(data, out validationParameterChanged);
        }

        private string _help;
        private string _errorHelp;
        private bool _constraintError;

        private void ShowHelp()
        {
            tooltipProxy.SetToolTip(this, _constraintError && !string.IsNullOrEmpty(_errorHelp) ? _errorHelp : _help);
        }

        /// <summary>The text of a string or localized string value.</summary>
        protected string TextOf(CoDIAValue value)
        {
            LocalizedStringValue localized = value as LocalizedStringValue;
            if (localized != null)
            {
                return resourceManager != null ? resourceManager.GetString(localized.Value) : localized.Value.ToString();
            }
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>Whether the data object shown is applicable (true until the device model tells otherwise).</summary>
        internal bool IsApplicable
        {
            get { return _applicable; }
        }

        /// <summary>The GUI's user interface was locked or unlocked (GuiManager.LockUserInterface): the control is read only while it is locked.</summary>
        internal void ApplyUserLock()
        {
            ApplyState();
        }

        private void ApplyState()
        {
            StandardControls.AutoHideController.ApplicabilityChanged(this);
            if (ParameterStateVisibility == ControlVisibility.ExcludeParameters)
            {
                return;
            }
            if (ParameterStateVisibility == ControlVisibility.CreationVisibilityOnly)
            {
                // only the first parameter state the data object sends decides whether the control shows
                if (_stateReceived && !_creationVisibilityApplied && _visiblePreset == BooleanSetting.UNDEFINED)
                {
                    _creationVisibilityApplied = true;
                    Visible = _applicable;
                }
                return;
            }
            if (ParameterStateVisibility == ControlVisibility.Hidden && _visiblePreset == BooleanSetting.UNDEFINED)
            {
                Visible = _applicable;
            }
            if (DisableCompleteControl)
            {
                captionLabel.Enabled = _applicable;
            }
            GuiManager guiManager = _controlManager as GuiManager;
            bool readOnly = !_writable || (guiManager != null && guiManager.UserInterfaceLocked && !parameterState.IgnoreUserLock);
            parameterState.IsEnabled = _applicable;
            parameterState.IsReadOnly = readOnly;
            ControlStateChanged(_applicable && !(TreatReadonlyAsDisabled && readOnly), readOnly);
            ParameterStateChangedEventHandler handler = ParameterStateChanged;
            if (handler != null)
            {
                handler(this, new ParameterStateChangedEventArgs(_applicable, _writable));
            }
        }

        /// <summary>
        /// The control is as high as its edit control (or its caption, if that is higher) and as
        /// wide as both; AutoSizeDirection says which of the two it takes (default: the height).
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (KeepSizeWhenNotSubscribed && FullDataPath == null)
            {
                return Size;
            }
            Control edit = GetEditControl();
            int height = edit == null ? 0 : edit.AutoSize ? Math.Max(edit.Height, edit.GetPreferredSize(new Size(edit.Width, 0)).Height) : edit.Height;
            if (LabelSettings.Visible)
            {
                height = Math.Max(height, LabelSettings.Size.Height);
            }
            int width = (edit == null ? 0 : edit.Width) + (LabelSettings.Visible ? captionLabel.Width : 0) + Padding.Horizontal;
            return AutoSizing.Limit(_autoSizeDirection, Size, new Size(width, height + Padding.Vertical));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != captionLabel)
            {
                // the caption is docked first, the edit control takes the rest
                captionLabel.SendToBack();
            }
        }

        private void SetCaption(string caption)
        {
            _caption = caption ?? string.Empty;
            captionLabel.Text = LabelSettings.ShowColon && _caption.Length > 0 ? _caption + ":" : _caption;
            EventHandler handler = CaptionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ApplyLabelSettings()
        {
            VerticalAlignment alignment = LineAlignment;
            ContentAlignment left = alignment == VerticalAlignment.Top ? ContentAlignment.TopLeft
                : alignment == VerticalAlignment.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;
            // ContentAlignment puts Left, Center and Right of a row in consecutive bits
            int column = LabelSettings.Alignment == HorizontalAlignment.Center ? 1 : LabelSettings.Alignment == HorizontalAlignment.Right ? 2 : 0;
            captionLabel.TextAlign = (ContentAlignment)((int)left << column);
            if (LabelSettings.Text != LabelText.Dynamic)
            {
                SetCaption(LabelSettings.FixedText);
            }
            captionLabel.Visible = LabelSettings.Visible && LabelSettings.Text != LabelText.Hide;
            captionLabel.Width = LabelSettings.Size.Width + 8;
        }

        #region ISupportInitialize

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            ApplyLabelSettings();
        }

        #endregion
    }
}
