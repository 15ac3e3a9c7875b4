using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of every data object: a value with its state (flags, session modification, source
	/// synchronisation, constraint result). The container that holds it names it and applies the
	/// attributes of its field; constraints attached to it are evaluated again whenever it or one of the
	/// constraints' arguments changes.
	/// </summary>
	public abstract class DataObjectBase : SyncPublisherBase, IDataObjectBase, IDataObjectStateWritable, IDataObjectName, IDataObjectContext, IRefreshRelation, IDataObjectFlagsWritable
	{
		private class Template : DataObjectTemplate
		{
			private static Template _instance;

			private Template()
			{
				Name = "DataObjectBaseStaticTemplate";
			}

			public static DataObjectTemplate Instance()
			{
				if (_instance == null)
				{
					_instance = new Template();
				}
				return _instance;
			}
		}

		protected CoDIAValue _value;

		private EDataObjectFlags _flags = EDataObjectFlags.IsSecure;
		private bool _isSessionModified;
		private bool _isSourceSynchronized = true;
		private bool _isDAWritable;
		private bool _isNotApplicable;
		private bool _areConstraintsSatisfied = true;
		private bool _evaluatingConstraints;
		private readonly List<ConstraintBase> _constraints = new List<ConstraintBase>();
		private readonly List<ConstantDeviceFilterAttribute> _deviceFilters = new List<ConstantDeviceFilterAttribute>();
		private bool _valueChangePending;
		private CoDIAValue _defaultValue;
		private int _refreshCauses;
		private readonly Hashtable _context = new Hashtable();
		private readonly Dictionary<string, DataObjectBase> _attributeDataObjects = new Dictionary<string, DataObjectBase>();

		public event EventHandler Changed;

		public static DataObjectTemplate GetStaticTemplate
		{
			get { return Template.Instance(); }
		}

		public virtual DataObjectTemplate StaticTemplate
		{
			get { return GetStaticTemplate; }
		}

		/// <summary>
		/// The full name of the data object in its tree, e.g. "Settings.IpAddress".
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The container (or record) whose field holds the data object.
		/// </summary>
		public IDataObjectNavigation Parent { get; internal set; }

		/// <summary>
		/// The path (from the data object's container) of the data object whose master tree value a
		/// session shows in this one (SessionManagementBaseTarget); null where it names none.
		/// </summary>
		internal string SessionManagementBaseTarget { get; private set; }

		string IDataObjectName.Name
		{
			get { return Name == null ? null : Name.Substring(Name.LastIndexOf('.') + 1); }
		}

		/// <summary>
		/// The entries of the communication context (ConstantContextEntry attributes, SetContextEntry);
		/// a key without entry gives null.
		/// </summary>
		public IDictionary Context
		{
			get { return _context; }
		}

		/// <summary>
		/// Sets an entry of the communication context; null removes it.
		/// </summary>
		public void SetContextEntry(string key, object value)
		{
			if (value == null)
			{
				_context.Remove(key);
			}
			else
			{
				_context[key] = value;
			}
		}

		/// <summary>
		/// Set where a written value goes to the device at once, not through the session.
		/// </summary>
		public bool BypassSessionManagement { get; set; }

		public LocalizedStringValue Label { get; set; }

		/// <summary>
		/// The name of the data object's field in its container (the last part of Name).
		/// </summary>
		public string Tag
		{
			get { return ((IDataObjectName)this).Name; }
		}

		/// <summary>
		/// The text of the value's unit (rules set it from a unit enumeration).
		/// </summary>
		// a data object without a unit has an empty one (a print shows its label, empty unit and value)
		public LocalizedStringValue Unit { get; set; } = LocalizedStringValue.Empty;

		/// <summary>
		/// A contract check of a rule on this data object: fails (DbC) when the condition is false.
		/// </summary>
		public void Require(object sender, bool condition, string message)
		{
			DbC.Require(sender, condition, message);
		}

		public LocalizedStringValue Help { get; set; }

		public bool IsPersistent { get; private set; }

		private bool _fireOnEveryWrite;

		public LocalizedStringValue ErrorHelp { get; set; }

		public bool IsRecord
		{
			get { return this is IRecordDataObjectBase; }
		}

		public bool IsDeviceParameter { get; set; }

		/// <summary>
		/// The name of the device parameter the field's DeviceParameter attribute gives; null for the
		/// name of the field.
		/// </summary>
		public string DeviceParameterName { get; private set; }

		/// <summary>
		/// Whether the device parameter is written to the device too (DeviceParameterWritable); a port
		/// may take it back for a value it keeps to itself.
		/// </summary>
		public bool IsDeviceWritable { get; set; }

		/// <summary>
		/// Whether the value is stored in the device (a device parameter's is, until a port says otherwise).
		/// </summary>
		public bool StorageTargetIsDevice { get; set; }

		public bool IsVirtualDeviceParameter { get; private set; }

		public bool IsDeviceAccessDenied { get; set; }

		public EDataObjectFlags Flags
		{
			get { return _flags; }
		}

		/// <summary>
		/// A copy of the value; writing it marks the session modified, except where a rule of the data
		/// object writes it while it calculates.
		/// </summary>
		public virtual CoDIAValue VariantValue
		{
			get { return _value == null ? null : (CoDIAValue)_value.Clone(); }
			set { SetValue(value, CalculatingRules == 0); }
		}

		/// <summary>
		/// The number of the data object's rules calculating it at the moment.
		/// </summary>
		internal int CalculatingRules { get; set; }

		/// <summary>
		/// The stored value itself, not to be changed by the caller.
		/// </summary>
		public CoDIAValue UnclonedVariantValue
		{
			get { return _value; }
		}

		/// <summary>
		/// Every data object of the tree takes values (set by the user, a rule or the device).
		/// </summary>
		public bool Writable
		{
			get { return true; }
		}

		public bool IsDAWritable
		{
			get { return _isDAWritable; }
			set
			{
				if (_isDAWritable != value)
				{
					_isDAWritable = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Set while the value has no meaning for the device at hand (IsNotApplicable attribute, a rule).
		/// </summary>
		public bool IsNotApplicable
		{
			get { return _isNotApplicable; }
			set
			{
				if (_isNotApplicable != value)
				{
					_isNotApplicable = value;
					OnChanged();
				}
			}
		}

		public bool IsApplicable
		{
			get { return !IsNotApplicable; }
			set { IsNotApplicable = !value; }
		}

		/// <summary>
		/// False while the source of the value has not delivered it yet; the value then counts as
		/// insecure.
		/// </summary>
		public bool IsSourceSynchronized
		{
			get { return _isSourceSynchronized; }
			set
			{
				if (_isSourceSynchronized != value)
				{
					_isSourceSynchronized = value;
					OnChanged();
				}
			}
		}

		public bool IsInsecure
		{
			get { return !_isSourceSynchronized; }
		}

		/// <summary>
		/// Set by a value written through VariantValue; a rule that sets the value from the device
		/// side resets it.
		/// </summary>
		public bool IsSessionModified
		{
			get { return _isSessionModified; }
			set
			{
				if (_isSessionModified != value)
				{
					_isSessionModified = value;
					OnChanged();
				}
			}
		}

		private bool _isWriteCommandActive;

		/// <summary>
		/// Set while a write of the data object to the device is under way (the explicit data object
		/// communication sets it from the request until the answer).
		/// </summary>
		public bool IsWriteCommandActive
		{
			get { return _isWriteCommandActive; }
			set
			{
				if (_isWriteCommandActive != value)
				{
					_isWriteCommandActive = value;
					OnStateChanged();
				}
			}
		}

		/// <summary>
		/// Whether every constraint of the data object holds; a rule that resets the value may set it
		/// until the constraints are calculated again.
		/// </summary>
		public bool AreConstraintsSatisfied
		{
			get { return _areConstraintsSatisfied; }
			set
			{
				if (_areConstraintsSatisfied != value)
				{
					_areConstraintsSatisfied = value;
					OnStateChanged();
				}
			}
		}

		/// <summary>
		/// A copy of the value the data object started with (its type's or its field's default); a
		/// device model may give an instance a default of its own.
		/// </summary>
		public virtual CoDIAValue DefaultValue
		{
			get
			{
				CoDIAValue value = _defaultValue ?? _value;
				return value == null ? null : (CoDIAValue)value.Clone();
			}
			set { _defaultValue = value == null ? null : (CoDIAValue)value.Clone(); }
		}

		/// <summary>
		/// Sets the value back to the one the data object started with (as a rule does: not session
		/// modified).
		/// </summary>
		public virtual void ResetToDefault()
		{
			SetValue(DefaultValue, false);
		}

		/// <summary>
		/// The value the data object starts with (a dataset's stored value, a block's default):
		/// setting it sets the value, not session modified, and is what ResetToDefault goes back to.
		/// </summary>
		public CoDIAValue InitialVariantValue
		{
			get { return DefaultValue; }
			set
			{
				_defaultValue = value == null ? null : (CoDIAValue)value.Clone();
				SetValue(value, false);
			}
		}

		/// <summary>
		/// Whether the session is frozen before the value is written to the device.
		/// </summary>
		public bool FreezeBeforeWrite { get; set; } = true;

		/// <summary>
		/// Set where a written value is not applied to the device model (NoApplyOnWrite attribute).
		/// </summary>
		public bool NoApplyOnWrite { get; set; }

		/// <summary>
		/// The tree connects a rule only when all its arguments are there, so every connected one can be
		/// calculated.
		/// </summary>
		public bool ConstraintsNotCalculatable
		{
			get { return false; }
		}

		public bool DependenciesNotCalculatable
		{
			get { return false; }
		}

		/// <summary>
		/// Sets the value without marking the session modified, and sets and resets the given flags.
		/// </summary>
		public void SetVariantValueAndFlags(CoDIAValue value, EDataObjectFlags setFlags, EDataObjectFlags resetFlags)
		{
			EDataObjectFlags before = _flags;
			_flags = (_flags | setFlags) & ~resetFlags;
			EDataObjectFlags changed = setFlags | resetFlags;
			if ((changed & EDataObjectFlags.Unapplicable) != 0)
			{
				_isNotApplicable = (_flags & EDataObjectFlags.Unapplicable) != 0;
			}
			if ((changed & EDataObjectFlags.SourceNotSynchronized) != 0)
			{
				_isSourceSynchronized = (_flags & EDataObjectFlags.SourceNotSynchronized) == 0;
			}
			if ((changed & EDataObjectFlags.IsModified) != 0)
			{
				_isSessionModified = (_flags & EDataObjectFlags.IsModified) != 0;
			}
			bool valueChanged = !Equals(_value, value);
			SetValue(value, false);
			if (!valueChanged && _flags != before)
			{
				OnChanged();
			}
		}

		/// <summary>
		/// Sets the value without marking the session modified, and sets the given flags.
		/// </summary>
		public void SetVariantValueAndFlags(CoDIAValue value, EDataObjectFlags setFlags)
		{
			SetVariantValueAndFlags(value, setFlags, EDataObjectFlags.None);
		}

		/// <summary>
		/// Sets the value without marking the session modified (as the device or a rule does).
		/// </summary>
		public void SetVariantValueAndFlags(CoDIAValue value)
		{
			SetVariantValueAndFlags(value, EDataObjectFlags.None, EDataObjectFlags.None);
		}

		/// <summary>
		/// Set where the data object keeps its value when its session is reset (NoRevert attribute).
		/// </summary>
		public bool NoRevert { get; set; }

		private void SetValue(CoDIAValue value, bool markSessionModified)
		{
			DbC.RequireParameterNotNull(this, value);
			if (Equals(_value, value))
			{
				if (_fireOnEveryWrite)
				{
					// the data access subscriptions (the GUI's observers) listen to Changed
					EventHandler handler = Changed;
					if (handler != null)
						handler(this, EventArgs.Empty);
					FireSubscriber(PublishingReasons.ValueWrite, null);
				}
				return;
			}
			_value = value;
			if (markSessionModified)
			{
				_isSessionModified = true;
			}
			OnValueChanged();
			_valueChangePending = true;
			OnChanged();
		}

		/// <summary>
		/// Called after a new value was stored, before listeners learn of it.
		/// </summary>
		protected virtual void OnValueChanged()
		{
		}

		protected void OnChanged()
		{
			EvaluateConstraints();
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			IPublishingReasons reason = _valueChangePending ? PublishingReasons.ValueChange : PublishingReasons.FlagsChange;
			_valueChangePending = false;
			FireSubscriber(reason, null);
		}

		/// <summary>
		/// An attribute of the data object (Min, Max, AbsMin, AbsMax ...) as a data object of its own, for
		/// the rules that read it (a path "Field.Max") or set it (AttributeDependency); a value set to it
		/// becomes the attribute's. Null where the data object has no such attribute.
		/// </summary>
		public DataObjectBase GetAttributeDataObject(string attributeName)
		{
			DataObjectBase attribute;
			if (!_attributeDataObjects.TryGetValue(attributeName, out attribute))
			{
				CoDIAValue value = GetAttributeValue(attributeName);
				if (value == null)
				{
					return null;
				}
				attribute = CreateAttributeDataObject(value);
				attribute.Decorate(Name + "." + attributeName, new object[0]);
				attribute.Parent = Parent;
				attribute.SetValue(value, false);
				attribute.Changed += delegate { SetAttributeValue(attributeName, attribute.UnclonedVariantValue); };
				_attributeDataObjects[attributeName] = attribute;
			}
			return attribute;
		}

		IDataObjectBase IDataObjectBase.GetAttributeDataObject(string attributeName)
		{
			return GetAttributeDataObject(attributeName);
		}

		/// <summary>
		/// The value of the named attribute; null where the data object has none of that name.
		/// </summary>
		protected virtual CoDIAValue GetAttributeValue(string attributeName)
		{
			return null;
		}

		/// <summary>
		/// Stores a value set to the attribute's data object.
		/// </summary>
		protected virtual void SetAttributeValue(string attributeName, CoDIAValue value)
		{
		}

		/// <summary>
		/// The data object that carries an attribute of the value's type.
		/// </summary>
		protected virtual DataObjectBase CreateAttributeDataObject(CoDIAValue value)
		{
			if (value is DoubleValue)
			{
				return new DoubleDataObject();
			}
			if (value is PrireLin.DataTypes.EnumerationListValue)
			{
				return new EnumerationListAttributeDataObject();
			}
			if (value is U8Value)
			{
				return new U8DataObject();
			}
			if (value is U16Value)
			{
				return new U16DataObject();
			}
			if (value is I16Value)
			{
				return new I16DataObject();
			}
			return new U32DataObject();
		}

		/// <summary>
		/// Hands an attribute changed by the data object itself on to the attribute's data object.
		/// </summary>
		protected void OnAttributeChanged(string attributeName)
		{
			DataObjectBase attribute;
			if (_attributeDataObjects.TryGetValue(attributeName, out attribute))
			{
				attribute.SetValue(GetAttributeValue(attributeName), false);
			}
		}

		/// <summary>
		/// Tells listeners and subscribers that the result of the constraints changed.
		/// </summary>
		private void OnStateChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			FireSubscriber(PublishingReasons.FlagsChange, null);
		}

		/// <summary>
		/// The value as the device holds it: the value passed back through the device filters of the
		/// field (the highest index first; a filter for reading only left out). Setting it passes the device's value forward through them
		/// and stores it as coming from the source: not session modified, synchronized.
		/// </summary>
		public virtual CoDIAValue DeviceValue
		{
			get
			{
				return DeviceFilter.Reverse(VariantValue);
			}
			set
			{
				SetValue(DeviceFilter.Forward(value), false);
				IsSourceSynchronized = true;
			}
		}

		/// <summary>
		/// The device filters of the field chained: Forward turns the device's value into the data
		/// object's value, Reverse the data object's value into the device's.
		/// </summary>
		public FilterBase DeviceFilter
		{
			get { return new DeviceFilterChain(this); }
		}

		private sealed class DeviceFilterChain : FilterBase
		{
			private readonly DataObjectBase _owner;

			public DeviceFilterChain(DataObjectBase owner)
			{
				_owner = owner;
			}

			public override CoDIAValue Forward(CoDIAValue value)
			{
				foreach (ConstantDeviceFilterAttribute filter in _owner._deviceFilters)
				{
					if (filter.Event != DeviceDataFilterEvent.Set)
					{
						value = filter.CreateFilter().Forward(value);
					}
				}
				return value;
			}

			public override CoDIAValue Reverse(CoDIAValue value)
			{
				for (int i = _owner._deviceFilters.Count - 1; i >= 0; i--)
				{
					if (_owner._deviceFilters[i].Event != DeviceDataFilterEvent.Get)
					{
						value = _owner._deviceFilters[i].CreateFilter().Reverse(value);
					}
				}
				return value;
			}

			public override Type InputType
			{
				get { return _owner.DeviceValueType; }
			}

			public override Type OutputType
			{
				get { return _owner._deviceFilters.Count > 0 ? _owner._deviceFilters[_owner._deviceFilters.Count - 1].CreateFilter().OutputType : InputType; }
			}
		}

		/// <summary>
		/// The full name of the data object in its tree (its Name).
		/// </summary>
		public string FullQualifiedName
		{
			get { return Name; }
		}

		public string InstanceName()
		{
			return Name;
		}

		/// <summary>
		/// The entries of the data object's context (key=value; ...).
		/// </summary>
		public string ContextInfo()
		{
			System.Text.StringBuilder info = new System.Text.StringBuilder();
			foreach (DictionaryEntry entry in Context)
			{
				info.Append(info.Length > 0 ? "; " : string.Empty).Append(entry.Key).Append('=').Append(entry.Value);
			}
			return info.ToString();
		}

		/// <summary>
		/// Whether the value is to be kept refreshed from its source: a using subscriber holds it, or
		/// someone asked for it (RefreshDesired) and has not taken it back.
		/// </summary>
		public bool RefreshEnabled
		{
			get { return _refreshCauses > 0 || HasUsingSubscribers; }
		}

		/// <summary>
		/// Asks for the value to be kept refreshed; the subscribers hear of the first request.
		/// </summary>
		public virtual void RefreshDesired()
		{
			_refreshCauses++;
			if (_refreshCauses == 1)
			{
				FireSubscriber(PublishingReasons.AddRefresh, null);
			}
		}

		/// <summary>
		/// Takes a request for refreshing back; the subscribers hear when the last is gone.
		/// </summary>
		public virtual void NoRefreshDesired()
		{
			if (_refreshCauses > 0 && --_refreshCauses == 0)
			{
				FireSubscriber(PublishingReasons.RemoveRefresh, null);
			}
		}

		/// <summary>
		/// A subscriber of the device model's own algorithms: told of changes as a listening one.
		/// </summary>
		public void AddAlgorithmSubscriber(ISyncSubscriber subscriber)
		{
			AddListeningSubscriber(subscriber);
		}

		/// <summary>
		/// Names the data object and applies the attributes of the field that holds it.
		/// </summary>
		internal void Decorate(string name, object[] attributes)
		{
			Name = name;
			foreach (object attribute in attributes)
			{
				ApplyAttribute(attribute);
			}
			_defaultValue = _value == null ? null : (CoDIAValue)_value.Clone();
			OnDecorated();
			PrototypeCreationFinished();
		}

		/// <summary>
		/// Called when the data object has been named and its attributes applied.
		/// </summary>
		protected virtual void OnDecorated()
		{
		}

		/// <summary>
		/// Gives the data object its own copy of an attribute of its type's template ("Default",
		/// "EnumerationList"), so that setting it changes this data object only: an enumeration list
		/// the template holds becomes the data object's entries; a default of its own
		/// ("Default") is the instance's: the sessions of its tree take it and its value.
		/// </summary>
		public void CreateInstanceAttribute(string attributeName)
		{
			EnumerationListAttributeDataObject entries = StaticTemplate.GetAttribute(attributeName) as EnumerationListAttributeDataObject;
			if (entries != null)
				SetAttributeValue(attributeName, entries.VariantValue);
			DataObjectContainerBase root = attributeName == "Default" && Parent != null ? Parent.FindDataObject("$") as DataObjectContainerBase : null;
			if (root != null)
			{
				root.AddInstanceDefault(this);
			}
		}

		/// <summary>
		/// Called once the data object is complete (named, its attributes applied), for settings a
		/// subclass makes on every instance.
		/// </summary>
		public virtual void PrototypeCreationFinished()
		{
		}

		/// <summary>
		/// The type of value the device holds (that DeviceValue gives and takes): the type the first
		/// device filter takes, else the type of the value.
		/// </summary>
		protected virtual Type DeviceValueType
		{
			get { return _deviceFilters.Count > 0 ? _deviceFilters[0].CreateFilter().InputType : (_value == null ? null : _value.GetType()); }
		}

		/// <summary>
		/// Applies one attribute of the data object's field; attributes this class does not know are left
		/// to the subclasses.
		/// </summary>
		protected virtual void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantLabelAttribute)
			{
				Label = ((ConstantLabelAttribute)attribute).Label;
			}
			else if (attribute is DynamicLabelAttribute)
			{
				Label = ((DynamicLabelAttribute)attribute).Label;
			}
			else if (attribute is ConstantHelpAttribute)
			{
				Help = ((ConstantHelpAttribute)attribute).Help;
			}
			else if (attribute is Documentation.Labels.LabelAttribute)
			{
				Label = ((Documentation.Labels.LabelAttribute)attribute).Text;
			}
			else if (attribute is Documentation.Labels.HelpTextAttribute)
			{
				Help = ((Documentation.Labels.HelpTextAttribute)attribute).Text;
			}
			else if (attribute is ConstantErrorHelpAttribute)
			{
				ErrorHelp = ((ConstantErrorHelpAttribute)attribute).ErrorHelp;
			}
			else if (attribute is DeviceParameterAttribute)
			{
				IsDeviceParameter = true;
				DeviceParameterName = ((DeviceParameterAttribute)attribute).ParameterName;
				IsDeviceWritable = attribute is DeviceParameterWritableAttribute;
				StorageTargetIsDevice = true;
			}
			else if (attribute is VirtualDeviceParameterAttribute)
			{
				IsVirtualDeviceParameter = true;
			}
			else if (attribute is DAWritableAttribute)
			{
				_isDAWritable = ((DAWritableAttribute)attribute).Initial;
			}
			else if (attribute is IsNotApplicableAttribute)
			{
				_isNotApplicable = true;
			}
			else if (attribute is ConstantContextEntryAttribute)
			{
				ConstantContextEntryAttribute entry = (ConstantContextEntryAttribute)attribute;
				_context[entry.Key] = entry.Value;
			}
			else if (attribute is NoApplyOnWriteAttribute)
			{
				NoApplyOnWrite = true;
			}
			else if (attribute is NoRevertAttribute)
			{
				NoRevert = true;
			}
			else if (attribute is PersistentAttribute)
			{
				IsPersistent = true;
			}
			else if (attribute is FireEventOnEveryWriteAccessAttribute)
			{
				_fireOnEveryWrite = true;
			}
			else if (attribute is ConstantDeviceFilterAttribute)
			{
				ConstantDeviceFilterAttribute filter = (ConstantDeviceFilterAttribute)attribute;
				int position = _deviceFilters.FindLastIndex(f => f.Index <= filter.Index) + 1;
				_deviceFilters.Insert(position, filter);
			}
			else if (attribute is SessionManagementBaseTargetAttribute)
			{
				SessionManagementBaseTarget = ((SessionManagementBaseTargetAttribute)attribute).Target;
			}
			else if (attribute is ConstantDefaultInitializerAttributeBase)
			{
				_value = ((ConstantDefaultInitializerAttributeBase)attribute).DefaultValue;
			}
		}

		internal void AddConstraint(ConstraintBase constraint)
		{
			_constraints.Add(constraint);
			foreach (IAttribute attribute in constraint.Arguments)
			{
				IDataObjectBase argument = attribute as IDataObjectBase;
				if (argument != null && argument != this)
				{
					argument.Changed += delegate { EvaluateConstraints(); };
				}
			}
		}

		/// <summary>
		/// Calculates all constraints of the data object; it is valid when every one holds. A new
		/// result or error help (a constraint may set it) is told to listeners and subscribers.
		/// </summary>
		internal void EvaluateConstraints()
		{
			if (_constraints.Count == 0 || _evaluatingConstraints)
			{
				return;
			}
			_evaluatingConstraints = true;
			try
			{
				bool satisfied = true;
				LocalizedStringValue errorHelp = ErrorHelp;
				foreach (ConstraintBase constraint in _constraints)
				{
					satisfied &= constraint.Calculate();
				}
				if (satisfied != _areConstraintsSatisfied || !Equals(errorHelp, ErrorHelp))
				{
					_areConstraintsSatisfied = satisfied;
					OnStateChanged();
				}
			}
			finally
			{
				_evaluatingConstraints = false;
			}
		}
	}
}
