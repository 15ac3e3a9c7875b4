using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The state of the data object a control or adapter shows: whether its value has arrived,
    /// whether that value is of the data object's type, and the kind of control it is shown in.
    /// A control that reads its data object's flags itself hands them to DataObjectFlags and hears
    /// the parameter state (applicable, writable) and data state that follow from them.
    /// </summary>
    public class ParameterStateImplementation
    {
        private IDataObjectFlagsValue _dataObjectFlags;

        public ParameterStateImplementation()
        {
        }

        /// <summary>The state of the data shown by owner.</summary>
        public ParameterStateImplementation(IManagedDataControl owner)
        {
            Owner = owner;
        }

        public IManagedDataControl Owner { get; private set; }

        public bool IsInitialized { get; set; }

        public bool IsDataTypeCompliant { get; set; }

        public ParameterControlType ParameterControl { get; set; }

        public bool IgnoreUserCapabilityLock { get; set; }

        /// <summary>The same as IgnoreUserCapabilityLock.</summary>
        public bool IgnoreUserLock
        {
            get { return IgnoreUserCapabilityLock; }
            set { IgnoreUserCapabilityLock = value; }
        }

        /// <summary>Whether the data object is applicable (the control shows it enabled).</summary>
        public bool IsEnabled { get; set; }

        /// <summary>Whether the data object cannot be written.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>The information manager of the owner's GUI.</summary>
        public IInformationManager InformationManager { get; set; }

        /// <summary>The data object's flags the parameter state follows, as the masks see them.</summary>
        [System.Flags]
        public enum DeviceModelFlags
        {
            None = 0,
            DAWritable = 16,
            NotApplicable = 512
        }

        private DeviceModelFlags _andMask = ~DeviceModelFlags.None;

        /// <summary>Flags taken as set whatever the data object's flags say (e.g. a list control that stays writable for its commands).</summary>
        public DeviceModelFlags DeviceModelFlagsORMask { get; set; }

        /// <summary>Flags taken as cleared whatever the data object's flags say (all kept by default).</summary>
        public DeviceModelFlags DeviceModelFlagsANDMask
        {
            get { return _andMask; }
            set { _andMask = value; }
        }

        /// <summary>The user changed the data (its data state is Modified until the flags say otherwise anew).</summary>
        public bool IsModified { get; set; }

        /// <summary>Raised when the data state that follows from the flags changed.</summary>
        public event DataStateChangedEventHandler DataStateChanged;

        /// <summary>Raised when the data object's flags arrived (whether it is applicable and writable).</summary>
        public event ParameterStateChangedEventHandler ParameterStateChanged;

        /// <summary>
        /// The flags of the data object: they give the parameter state (ParameterStateChanged) and
        /// the data state (Modified while the user changed the data, else UpdatedOk).
        /// </summary>
        public IDataObjectFlagsValue DataObjectFlags
        {
            get { return _dataObjectFlags; }
            set
            {
                _dataObjectFlags = value;
                if (value == null)
                {
                    return;
                }
                DeviceModelFlags flags = (value.IsDAWritable ? DeviceModelFlags.DAWritable : DeviceModelFlags.None)
                    | (value.IsNotApplicable ? DeviceModelFlags.NotApplicable : DeviceModelFlags.None);
                flags = (flags | DeviceModelFlagsORMask) & DeviceModelFlagsANDMask;
                bool applicable = (flags & DeviceModelFlags.NotApplicable) == 0 && (value.IsApplicable || value.IsNotApplicable);
                ParameterStateChangedEventHandler parameterState = ParameterStateChanged;
                if (parameterState != null)
                {
                    parameterState(Owner ?? (object)this, new ParameterStateChangedEventArgs(applicable, (flags & DeviceModelFlags.DAWritable) != 0));
                }
                DataStateChangedEventHandler dataState = DataStateChanged;
                if (dataState != null)
                {
                    dataState(Owner ?? (object)this, new DataStateChangedEventArgs(IsModified ? DataState.Modified : DataState.UpdatedOk));
                }
            }
        }
    }
}
