using System;
using System.ComponentModel;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// Adapts the value of a data object (at DataPath below the RootPathProvider's path) for a
    /// control that shows it, such as a grid cell: it subscribes the value at FullDataPath (client
    /// reference ValueSubscriptionId) and what AddObserver adds, and raises ValueChanged when an
    /// update changed what it shows.
    /// </summary>
    public abstract class DataTypeAdapterBaseBase : Component, IDataPathProvider, IManageableControl
    {
        public const int ValueSubscriptionId = int.MinValue + 1;

        /// <summary>The client references of the value's label, unit and help (as a parameter control's).</summary>
        public const int LabelSubscriptionId = int.MinValue + 2;
        public const int UnitSubscriptionId = int.MinValue + 3;
        public const int HelpSubscriptionId = int.MinValue + 4;

        private bool _applicable = true;
        private bool _writable = true;

        private Observer _observer;

        private IDataManager _dataManager;

        protected IResourceManager resourceManager;

        /// <summary>Whether the value has arrived and is of the data object's type.</summary>
        protected readonly ParameterStateImplementation parameterState = new ParameterStateImplementation();

        public event EventHandler ValueChanged;

        /// <summary>Raised when the data object's parameter state (applicable, writable) changed.</summary>
        public event ControlStateChangedEventHandler StateChanged;

        /// <summary>Raised when the data object's value was taken away (published empty).</summary>
        public event EventHandler Reseted;

        /// <summary>The label, unit and help of the value, as far as the adapter subscribes them (empty before).</summary>
        public string Label { get; private set; }

        public string Unit { get; private set; }

        public string Help { get; private set; }

        /// <summary>Initialized until the value arrived, then UpdatedOk (UpdatedError while it is not of the data object's type).</summary>
        public DataState DataState
        {
            get
            {
                if (!parameterState.IsInitialized)
                {
                    return DataState.Initialized;
                }
                return parameterState.IsDataTypeCompliant ? DataState.UpdatedOk : DataState.UpdatedError;
            }
        }

        /// <summary>The image that marks the data state (null without a resource manager).</summary>
        public System.Drawing.Image DataStateImage
        {
            get
            {
                BrinoLin.Infrastructure.Localization.LocalizedImage image = PrireLin.Infrastructure.Helper.EnumAttributeExtractor.GetEnumEntryImage(DataState);
                return image == null || resourceManager == null ? null : resourceManager.GetImage(image);
            }
        }

        /// <summary>The path below the root path provider's; null: the root's own path.</summary>
        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public IDataPathProvider RootPathProvider { get; set; }

        public IDataStateProvider StateSummarizer { get; set; }

        /// <summary>The kind of control the value is shown in (InformationParameter: none, only the code reads it).</summary>
        public AggregationClasses.ParameterControlType ControlType { get; set; }

        /// <summary>Whether the data object is one of the DTM's own (not a parameter of the device).</summary>
        public bool VirtualDeviceParameter { get; set; }

        public DataPath FullDataPath
        {
            get
            {
                DataPath root = RootPathProvider != null ? RootPathProvider.FullDataPath : null;
                if (root == null)
                {
                    return DataPath;
                }
                return DataPath != null ? root.Append(DataPath) : root;
            }
        }

        /// <summary>Subscribes the adapter's data through the data manager.</summary>
        public void Initialize(IDataManager dataManager, IResourceManager resMan)
        {
            resourceManager = resMan;
            _dataManager = dataManager;
            OnInitialize();
            DataPath path = FullDataPath;
            if (dataManager == null || path == null)
            {
                return;
            }
            _observer = new Observer(Published);
            _observer.AddSubscription(ValueSubscriptionId, path);
            AddObserver(_observer);
            dataManager.AddObserver(_observer);
        }

        /// <summary>Whether the data object may be written (as its last update said).</summary>
        public bool IsWritable
        {
            get { return _writable; }
        }

        /// <summary>Writes the value to the data object (once the adapter is initialized).</summary>
        public void Write(BrinoLin.BasicDataTypes.CoDIAValue value)
        {
            IControlManager controlManager = _dataManager as IControlManager;
            if (controlManager != null && FullDataPath != null)
            {
                controlManager.Write(FullDataPath, value);
            }
        }

        public void Release()
        {
            if (_observer != null)
            {
                _observer.Release();
                _observer = null;
            }
        }

        protected virtual void OnInitialize()
        {
        }

        /// <summary>Adds subscriptions besides the value's.</summary>
        protected virtual void AddObserver(Observer parameterObserver)
        {
        }

        /// <summary>Whether the adapter's value is valid and of the data object's type.</summary>
        protected virtual void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
        {
            isValid = true;
            isDataTypeCompliant = true;
        }

        /// <summary>An update of a subscription arrived; true where it changed what the adapter shows.</summary>
        protected abstract bool ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged);

        /// <summary>Tells the adapter's user (the cell) that what the adapter shows changed.</summary>
        protected void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The text of a (localized) string value.</summary>
        private string TextOf(BrinoLin.BasicDataTypes.CoDIAValue value)
        {
            BrinoLin.BasicDataTypes.LocalizedStringValue localized = value as BrinoLin.BasicDataTypes.LocalizedStringValue;
            if (localized != null && resourceManager != null)
            {
                return resourceManager.GetString(localized.ResourceNamespace, localized.Id, localized.Uuid, localized.DefaultText, null, localized.StringArgs ?? new object[0]);
            }
            return value == null ? string.Empty : value.ToString();
        }

        private void Published(SubscriptionData data)
        {
            bool validationParameterChanged;
            bool changed = ObserverValueChanged(data, out validationParameterChanged);
            switch (data.ClientReference)
            {
                case LabelSubscriptionId:
                    Label = TextOf(data.Value);
                    break;
                case UnitSubscriptionId:
                    Unit = TextOf(data.Value);
                    break;
                case HelpSubscriptionId:
                    Help = TextOf(data.Value);
                    break;
                case ValueSubscriptionId:
                    if (data.Flags != null && (data.Flags.IsApplicable != _applicable || data.Flags.IsDAWritable != _writable))
                    {
                        _applicable = data.Flags.IsApplicable;
                        _writable = data.Flags.IsDAWritable;
                        ControlStateChangedEventHandler stateChanged = StateChanged;
                        if (stateChanged != null)
                        {
                            stateChanged(this, new ControlStateChangedEventArgs(_applicable, !_writable));
                        }
                    }
                    if (data.Value == null && parameterState.IsInitialized)
                    {
                        parameterState.IsInitialized = false;
                        EventHandler reseted = Reseted;
                        if (reseted != null)
                        {
                            reseted(this, EventArgs.Empty);
                        }
                    }
                    break;
            }
            if (data.ClientReference == ValueSubscriptionId && data.Value != null)
            {
                bool isValid, isDataTypeCompliant;
                ValidateContent(out isValid, out isDataTypeCompliant);
                parameterState.IsInitialized = true;
                parameterState.IsDataTypeCompliant = isDataTypeCompliant;
            }
            if (changed)
            {
                OnValueChanged();
            }
        }
    }
}
