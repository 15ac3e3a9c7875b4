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
    public abstract class ParameterControlBase : UserControl, ISupportInitialize, IDataPathProvider, IManageableControl
    {
        public const int ValueSubscriptionId = int.MinValue + 1;
        public const int LabelSubscriptionId = int.MinValue + 2;
        public const int UnitSubscriptionId = int.MinValue + 3;
        public const int HelpSubscriptionId = int.MinValue + 4;
        public const int EnumerationListSubscriptionId = int.MinValue + 5;

        private DataPath _dataPath;
        private bool _dataPathValid;
        private IDataPathProvider _rootPathProvider;
        private CaptionLabelOptions _labelSettings;
        private ControlVisibility? _parameterStateVisibility;
        private IControlManager _controlManager;
        private bool _applicable = true;
        private bool _writable = true;
        private BooleanSetting _visiblePreset;

        protected readonly AdvancedLabel captionLabel = new AdvancedLabel();
        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();
        protected IInteractionManager interactionManager;
        protected IResourceManager resourceManager;

        public event EventHandler ControlValueChanged;

        protected ParameterControlBase()
        {
            captionLabel.Dock = DockStyle.Left;
            captionLabel.AutoSize = false;
            captionLabel.TextAlign = ContentAlignment.MiddleLeft;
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
            set { _rootPathProvider = value; }
        }

        /// <summary>The data path, resolved against the root path provider.</summary>
        [Browsable(false)]
        public virtual DataPath FullDataPath
        {
            get
            {
                if (_dataPath == null)
                {
                    return null;
                }
                if (_rootPathProvider != null && _rootPathProvider.FullDataPath != null)
                {
                    return _rootPathProvider.FullDataPath.Append(_dataPath);
                }
                return new DataPath(string.Empty).Append(_dataPath);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CaptionLabelOptions LabelSettings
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

        public ControlVisibility ParameterStateVisibility
        {
            get { return _parameterStateVisibility ?? DefaultParameterStateVisibility; }
            set
            {
                _parameterStateVisibility = value;
                ApplyState();
            }
        }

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
        public abstract object Value { get; set; }

        /// <summary>The control manager the control is connected to, or null.</summary>
        protected IControlManager ControlManager
        {
            get { return _controlManager; }
        }

        protected abstract Control GetEditControl();

        protected abstract ParameterControlType GetEditControlType();

        /// <summary>Brings the edit control back to showing no value.</summary>
        protected abstract void ResetControl();

        /// <summary>The value as the device model takes it (null where the control writes none).</summary>
        protected virtual CoDIAValue GetCurrentValue()
        {
            return null;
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

        /// <summary>Adds the control's subscriptions to the observer.</summary>
        protected virtual void AddObserver(Observer paramObserver)
        {
            DataPath path = FullDataPath;
            paramObserver.AddSubscription(ValueSubscriptionId, path);
            paramObserver.AddSubscription(LabelSubscriptionId, path.Append(new DataPath(AttributeNames.LabelAttributeName)));
            paramObserver.AddSubscription(UnitSubscriptionId, path.Append(new DataPath(AttributeNames.UnitAttributeName)));
            paramObserver.AddSubscription(HelpSubscriptionId, path.Append(new DataPath(AttributeNames.HelpAttributeName)));
            paramObserver.AddSubscription(EnumerationListSubscriptionId, path.Append(new DataPath(AttributeNames.EnumerationListAttributeName)));
        }

        /// <summary>A value of one of the subscriptions arrived.</summary>
        protected abstract void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged);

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

        /// <summary>Writes the control's current value to its data object.</summary>
        protected void WriteValue()
        {
            CoDIAValue value = GetCurrentValue();
            if (_controlManager != null && value != null && FullDataPath != null)
            {
                _controlManager.Write(FullDataPath, value);
            }
        }

        public virtual void Connect(IControlManager controlManager)
        {
            _controlManager = controlManager;
            interactionManager = controlManager.InteractionManager;
            if (controlManager.ResourceManager != null)
            {
                InitializeResourceManager(controlManager.ResourceManager);
            }
            if (FullDataPath == null)
            {
                return;
            }
            Observer observer = new Observer(ObserverPublished);
            AddObserver(observer);
            controlManager.RegisterObserver(observer);
        }

        private void ObserverPublished(SubscriptionData data)
        {
            switch (data.ClientReference)
            {
                case ValueSubscriptionId:
                    if (data.Flags != null)
                    {
                        _applicable = data.Flags.IsApplicable;
                        _writable = data.Flags.IsDAWritable;
                        ApplyState();
                    }
                    break;
                case LabelSubscriptionId:
                    captionLabel.Text = TextOf(data.Value);
                    break;
                case HelpSubscriptionId:
                    tooltipProxy.SetToolTip(this, TextOf(data.Value));
                    break;
            }
            bool validationParameterChanged;
            ObserverValueChanged(data, out validationParameterChanged);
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

        private void ApplyState()
        {
            if (ParameterStateVisibility == ControlVisibility.ExcludeParameters)
            {
                return;
            }
            if (ParameterStateVisibility == ControlVisibility.Hidden && _visiblePreset == BooleanSetting.UNDEFINED)
            {
                Visible = _applicable;
            }
            ControlStateChanged(_applicable, !_writable);
        }

        /// <summary>
        /// The control keeps its width and is as high as its edit control (or its caption, if
        /// that is higher).
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Control edit = GetEditControl();
            int height = edit == null ? 0 : edit.Height;
            if (LabelSettings.Visible)
            {
                height = Math.Max(height, LabelSettings.Size.Height);
            }
            return new Size(Width, height + Padding.Vertical);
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

        private void ApplyLabelSettings()
        {
            captionLabel.Visible = LabelSettings.Visible;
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
