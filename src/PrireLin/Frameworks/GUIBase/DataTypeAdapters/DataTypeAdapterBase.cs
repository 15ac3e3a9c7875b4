using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// A data type adapter that keeps the last value of its data object and shows it as text (a
    /// localized string through the resource manager).
    /// </summary>
    public abstract class DataTypeAdapterBase : DataTypeAdapterBaseBase
    {
        private CoDIAValue _value;

        protected DataTypeAdapterBase()
        {
        }

        protected DataTypeAdapterBase(IDataPathProvider ownerDataPathProvider, IDataStateProvider ownerDataStateProvider)
        {
            RootPathProvider = ownerDataPathProvider;
            StateSummarizer = ownerDataStateProvider;
        }

        public bool ValidationEnabled { get; set; }

        /// <summary>Whether a read-only data object is shown as disabled.</summary>
        public bool TreatReadonlyAsDisabled { get; set; }

        /// <summary>The last value of the data object; null before the first update.</summary>
        public CoDIAValue CurrentValue
        {
            get { return _value; }
        }

        /// <summary>The value as text.</summary>
        public virtual string TextValue
        {
            get
            {
                LocalizedStringValue localized = _value as LocalizedStringValue;
                if (localized != null && resourceManager != null)
                {
                    return resourceManager.GetString(localized.Value);
                }
                return _value == null ? string.Empty : _value.ToString();
            }
        }

        protected virtual CoDIAValue GetCurrentValue()
        {
            return _value;
        }

        protected override bool ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference != ValueSubscriptionId || updateEvent.Value == null)
            {
                return false;
            }
            _value = updateEvent.Value;
            return true;
        }
    }
}
