using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A node of a data object tree: its public fields are the data objects and the child containers.
	/// Decorate creates the empty fields, names them after their path ("Settings.IpAddress") and applies
	/// their attributes (with those the class's ApplyTo attributes give the field); when the root of
	/// the tree has been decorated, the constraints and dependencies the attributes name are connected
	/// to their arguments and calculated once.
	/// </summary>
	public abstract class DataObjectContainerBase : DataObjectTreeNode, IDataObjectToplevelTreenode, IDataObjectName
	{
		/// <summary>
		/// A rule attribute of a data object field, with the record its paths start from (null: this container).
		/// </summary>
		private sealed class Rule
		{
			public DataObjectBase Key;
			public Attribute Value;
			public SimpleRecordDataObjectBase Record;
		}

		private readonly List<Rule> _rules = new List<Rule>();
		private readonly List<ArgumentListeningDependencyBase> _dependencies = new List<ArgumentListeningDependencyBase>();
		private readonly List<DataObjectBase> _constrained = new List<DataObjectBase>();
		private int _suspension;

		/// <summary>
		/// The path of the container in its tree; empty for the root.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The container whose field holds this one; null for the root.
		/// </summary>
		public DataObjectContainerBase Parent { get; private set; }

		/// <summary>
		/// The configuration of the module the tree belongs to, as handed to the decoration; null where
		/// none was.
		/// </summary>
		protected IDictionary ModuleConfig { get; private set; }

		/// <summary>
		/// Decorates the container with the module's configuration: keeps it, then decorates as the
		/// overload without it does (so the overrides of both run).
		/// </summary>
		public virtual void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession, IDictionary moduleConfig)
		{
			ModuleConfig = moduleConfig;
			Decorate(name, forceInternal, initializationFinished, isSession);
		}

		public virtual void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			Name = name ?? string.Empty;
			if (initializationFinished == null)
			{
				// The containers below subscribe to the handler; the root raises it.
				initializationFinished = new DecorationFinishedHandler();
			}
			// the public fields and the internal ones (a container's internal commands)
			foreach (FieldInfo field in Array.FindAll(GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), f => f.IsPublic || f.IsAssembly))
			{
				bool isArray = field.FieldType.IsArray;
				Type elementType = isArray ? field.FieldType.GetElementType() : field.FieldType;
				if (!typeof(DataObjectContainerBase).IsAssignableFrom(elementType) && !typeof(DataObjectBase).IsAssignableFrom(elementType))
				{
					continue;
				}
				// a device model's container derived from a session's (e.g. the FDH-1's information) is the device model's
				if (!isSession && elementType.IsDefined(typeof(SessionOnlyContainerAttribute), true) && !elementType.IsDefined(typeof(DeviceModelOnlyContainerAttribute), false))
				{
					continue;
				}
				string childName = Name.Length == 0 ? field.Name : Name + "." + field.Name;

				List<object> attributes = new List<object>();
				LikeAttribute like = (LikeAttribute)Attribute.GetCustomAttribute(field, typeof(LikeAttribute));
				if (like != null)
				{
					attributes.AddRange(like.GetTemplateAttributes());
				}
				attributes.AddRange(field.GetCustomAttributes(true));
				if (field.IsDefined(typeof(ProcessClassAttributesAttribute), true))
				{
					attributes.AddRange(field.FieldType.GetCustomAttributes(true));
				}
				foreach (ApplyToAttribute applyTo in GetType().GetCustomAttributes(typeof(ApplyToAttribute), true))
				{
					if (applyTo.MemberName == field.Name)
					{
						attributes.Add(applyTo.CreateAttribute());
					}
				}

				if (isArray)
				{
					DataObjectContainerArrayAttribute size = (DataObjectContainerArrayAttribute)Attribute.GetCustomAttribute(field, typeof(DataObjectContainerArrayAttribute))
						?? (DataObjectContainerArrayAttribute)Attribute.GetCustomAttribute(elementType, typeof(DataObjectContainerArrayAttribute));
					Array array = (Array)field.GetValue(this);
					if (array == null)
					{
						array = Array.CreateInstance(elementType, size == null ? 0 : size.MaxItems);
						field.SetValue(this, array);
					}
					for (int i = 0; i < array.Length; i++)
					{
						if (array.GetValue(i) == null)
						{
							array.SetValue(Activator.CreateInstance(elementType), i);
						}
						// an array element (a segment, a block, a node) knows its index under the array's name
						// (context "Segment" = 2) and under the member name its attribute gives (a node's
						// "Adm.NodeIndex") while it is decorated, and tells it the data objects below it
						DataObjectContainerBase element = array.GetValue(i) as DataObjectContainerBase;
						BrinoLin.BasicDataTypes.U32Value index = new BrinoLin.BasicDataTypes.U32Value((uint)i);
						string[] keys = size == null || size.MemberName == null ? new[] { field.Name } : new[] { field.Name, size.MemberName };
						foreach (string key in keys)
							if (element != null)
								element.SetContext(key, index);
							else
								((DataObjectBase)array.GetValue(i)).SetContextEntry(key, index);
						DecorateChild(array.GetValue(i), childName + "[" + i + "]", attributes, forceInternal, initializationFinished, isSession);
						if (element != null)
							foreach (string key in keys)
								element.SetContext(key, index);
					}
					continue;
				}

				object child = field.GetValue(this);
				if (child == null)
				{
					child = Activator.CreateInstance(field.FieldType);
					field.SetValue(this, child);
				}
				DecorateChild(child, childName, attributes, forceInternal, initializationFinished, isSession);
			}

			if (Parent == null)
			{
				ConnectRules(this);
				CalculateRules();
				initializationFinished.RaiseDecorationFinished();
			}
		}

		private void DecorateChild(object child, string childName, List<object> attributes, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			DataObjectContainerBase container = child as DataObjectContainerBase;
			if (container != null)
			{
				container.Parent = this;
				container.Decorate(childName, forceInternal, initializationFinished, isSession, ModuleConfig);
				return;
			}
			DataObjectBase dataObject = (DataObjectBase)child;
			dataObject.Parent = this;
			SimpleRecordDataObjectBase record = dataObject as SimpleRecordDataObjectBase;
			if (record != null)
			{
				record.FieldAttributes = attributes.ToArray();
				record.Decorate(childName, forceInternal, initializationFinished, isSession);
			}
			else
			{
				dataObject.Decorate(childName, attributes.ToArray());
			}
			AddRules(dataObject, attributes, null);
			if (record != null)
			{
				foreach (KeyValuePair<DataObjectBase, object[]> member in record.MemberAttributes)
				{
					AddRules(member.Key, member.Value, record);
				}
			}
		}

		private void AddRules(DataObjectBase dataObject, IEnumerable<object> attributes, SimpleRecordDataObjectBase record)
		{
			foreach (object attribute in attributes)
			{
				if (attribute is ConstraintAttribute || attribute is DependencyAttribute || attribute is AttributeDependencyAttribute)
				{
					_rules.Add(new Rule { Key = dataObject, Value = (Attribute)attribute, Record = record });
				}
			}
		}

		/// <summary>
		/// Calculates every dependency and constraint of the tree once.
		/// </summary>
		private void CalculateRules()
		{
			foreach (ArgumentListeningDependencyBase dependency in _dependencies)
			{
				dependency.Recalculate(dependency.DataObject);
			}
			foreach (DataObjectBase dataObject in _constrained)
			{
				dataObject.EvaluateConstraints();
			}
		}

		/// <summary>
		/// The tree node of the container: the container itself.
		/// </summary>
		public IDataObjectTreeNode Treenode
		{
			get { return this; }
		}

		private NodeStateDataObject _nodeState;

		/// <summary>
		/// The state of the container's data objects as one data object (made when first asked for,
		/// over the data objects the container then holds).
		/// </summary>
		public DataObjectBase NodeStateDataObject
		{
			get
			{
				if (_nodeState == null)
					_nodeState = new NodeStateDataObject(this);
				return _nodeState;
			}
		}

		/// <summary>
		/// The root of the tree.
		/// </summary>
		public IDataObjectToplevelTreenode ToplevelTreenode
		{
			get { return Root; }
		}

		internal DataObjectContainerBase Root
		{
			get { return Parent == null ? this : Parent.Root; }
		}

		/// <summary>
		/// The arguments of the tree's rules that calculate the data objects (the values they follow).
		/// </summary>
		public List<IAttribute> DependencyArguments(ICollection<DataObjectBase> dataObjects)
		{
			List<IAttribute> arguments = new List<IAttribute>();
			foreach (ArgumentListeningDependencyBase dependency in Root._dependencies.ToArray())
				if (dependency.DataObject is DataObjectBase && dataObjects.Contains((DataObjectBase)dependency.DataObject))
					arguments.AddRange(dependency.Arguments);
			return arguments;
		}

		/// <summary>
		/// True while the rules of the tree are held (the tree loads values, or a transaction runs).
		/// </summary>
		internal bool RulesSuspended
		{
			get { return Root._suspension > 0; }
		}

		string IDataObjectName.Name
		{
			get { return Name.Substring(Name.LastIndexOf('.') + 1); }
		}

		/// <summary>
		/// The container the tree node stands for: the container itself.
		/// </summary>
		public override DataObjectContainerBase Container
		{
			get { return this; }
		}

		IDataObjectTreeNode IDataObjectTreeNode.Parent
		{
			get { return Parent; }
		}

		private DataObjectContainerBase _masterTree;

		/// <summary>
		/// Makes the tree (of which this is the root) a session of the master tree given.
		/// </summary>
		public void SetMasterTree(DataObjectContainerBase masterTree)
		{
			_masterTree = masterTree;
			FollowSessionManagementBase(this);
			TakeInstanceDefaults(masterTree);
		}

		/// <summary>
		/// The tree (of which this is the root) takes the defaults of their own that the data objects
		/// of the other tree have (a session its master's, the online device model the dataset's),
		/// now and as they come.
		/// </summary>
		internal void TakeInstanceDefaults(DataObjectContainerBase masterTree)
		{
			DataObjectBase[] instanceDefaults;
			lock (masterTree._sessions)
			{
				masterTree._sessions.Add(this);
				instanceDefaults = masterTree._instanceDefaults.ToArray();
			}
			foreach (DataObjectBase instanceDefault in instanceDefaults)
			{
				FollowInstanceDefault(instanceDefault);
			}
		}

		private readonly List<DataObjectBase> _instanceDefaults = new List<DataObjectBase>();
		private readonly List<DataObjectContainerBase> _sessions = new List<DataObjectContainerBase>();

		/// <summary>
		/// A data object of the tree (of which this is the root) has a default of its own (the device
		/// model's, CreateInstanceAttribute("Default")): the trees that take the tree's take it.
		/// </summary>
		internal void AddInstanceDefault(DataObjectBase dataObject)
		{
			DataObjectContainerBase[] sessions;
			lock (_sessions)
			{
				if (_instanceDefaults.Contains(dataObject))
					return;
				_instanceDefaults.Add(dataObject);
				sessions = _sessions.ToArray();
			}
			foreach (DataObjectContainerBase session in sessions)
			{
				session.FollowInstanceDefault(dataObject);
			}
		}

		/// <summary>
		/// The tree's namesake of the master tree's data object takes its default and value, now and
		/// as they change, as a default of its own.
		/// </summary>
		private void FollowInstanceDefault(DataObjectBase masterObject)
		{
			DataObjectBase dataObject = Resolve(masterObject.Name) as DataObjectBase;
			if (dataObject == null)
				return;
			AddInstanceDefault(dataObject);
			EventHandler follow = delegate
			{
				dataObject.DefaultValue = masterObject.DefaultValue;
				if (masterObject.UnclonedVariantValue != null)
				{
					dataObject.SetVariantValueAndFlags(masterObject.VariantValue, EDataObjectFlags.None, EDataObjectFlags.None);
				}
			};
			masterObject.Changed += follow;
			follow(masterObject, EventArgs.Empty);
		}

		/// <summary>
		/// A data object of the session that names its session management base (SessionManagementBaseTarget:
		/// the data object at that path from its container) shows the value that one has in the master
		/// tree (the device model's state, the dataset's) and follows it.
		/// </summary>
		private void FollowSessionManagementBase(object node)
		{
			DataObjectContainerBase container = node as DataObjectContainerBase;
			SimpleRecordDataObjectBase record = node as SimpleRecordDataObjectBase;
			foreach (object child in container != null ? container.Children() : record != null ? record.Members() : new object[0])
			{
				DataObjectBase dataObject = child as DataObjectBase;
				DataObjectBase sessionBase = dataObject == null || dataObject.SessionManagementBaseTarget == null ? null
					: dataObject.Parent.FindDataObject(dataObject.SessionManagementBaseTarget) as DataObjectBase;
				DataObjectBase masterBase = sessionBase == null ? null : _masterTree.Resolve(sessionBase.Name) as DataObjectBase;
				if (masterBase != null)
				{
					EventHandler follow = delegate
					{
						if (masterBase.UnclonedVariantValue != null)
						{
							dataObject.SetVariantValueAndFlags(masterBase.VariantValue, EDataObjectFlags.None, EDataObjectFlags.None);
						}
					};
					masterBase.Changed += follow;
					follow(masterBase, EventArgs.Empty);
				}
				FollowSessionManagementBase(child);
			}
		}

		IDataObjectTreeNode IDataObjectTreeNode.MasterTree
		{
			get
			{
				DataObjectContainerBase master = Root._masterTree;
				return master == null || Name.Length == 0 ? master : master.Resolve(Name) as DataObjectContainerBase;
			}
		}

		/// <summary>
		/// While set the dependencies of the tree are not calculated (persisted values are loaded as
		/// they are); when reset every rule of the tree is calculated once.
		/// </summary>
		public bool Decorating
		{
			get { return RulesSuspended; }
			set
			{
				if (value)
				{
					BeginTransaction();
				}
				else if (RulesSuspended)
				{
					EndTransaction();
				}
			}
		}

		/// <summary>
		/// A tree is never taken apart.
		/// </summary>
		public bool IsDisposed
		{
			get { return false; }
		}

		/// <summary>
		/// Holds the rules of the tree until the matching EndTransaction.
		/// </summary>
		public void BeginTransaction()
		{
			Root._suspension++;
		}

		/// <summary>
		/// Ends a transaction; the last one brings every rule of the tree up to date.
		/// </summary>
		public void EndTransaction()
		{
			DataObjectContainerBase root = Root;
			DbC.Assert(this, root._suspension > 0, "EndTransaction without BeginTransaction");
			root._suspension--;
			if (root._suspension == 0)
			{
				root.TransactionFinished();
			}
		}

		/// <summary>
		/// Tells the tree that a set of writes (from the device model, the FDT frame, a loader) is
		/// complete: every rule of the tree is calculated once.
		/// </summary>
		public void TransactionFinished()
		{
			Root.CalculateRules();
		}

		/// <summary>
		/// The data object or container at the path (as in rule arguments, with "$" for the root and
		/// "Name[i]" for an element of an array); null where the tree has none.
		/// </summary>
		public object FindDataObject(string path)
		{
			return Resolve(path);
		}

		/// <summary>
		/// Shows the visitor every data object below the container, in the order of the fields; it is
		/// told when it descends into a child container and ascends from it.
		/// </summary>
		public void VisitHierarchy(IDataObjectVisitor visitor)
		{
			foreach (object child in Children())
			{
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null)
				{
					visitor.DescendHierarchy(container);
					container.VisitHierarchy(visitor);
					visitor.AscendHierarchy(container);
				}
				else
				{
					visitor.VisitDataObject((IDataObjectBase)child);
				}
			}
		}

		private readonly PrireLin.DataTypes.ContextDictionary _nodeContext = new PrireLin.DataTypes.ContextDictionary();

		/// <summary>
		/// The communication context of the node: its parent's entries and those set on it
		/// (SetContext), as a copy.
		/// </summary>
		public virtual IDictionary Context
		{
			get
			{
				PrireLin.DataTypes.ContextDictionary context = Parent == null ? new PrireLin.DataTypes.ContextDictionary() : new PrireLin.DataTypes.ContextDictionary(Parent.Context);
				foreach (DictionaryEntry entry in _nodeContext)
					context[entry.Key] = entry.Value;
				return context;
			}
		}

		/// <summary>
		/// Sets an entry of the communication context of every data object below the container (and
		/// of the node's context); null removes it.
		/// </summary>
		public void SetContext(string key, object value)
		{
			if (value == null)
				_nodeContext.Remove(key);
			else
				_nodeContext[key] = value;
			foreach (object child in Children())
			{
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null)
				{
					container.SetContext(key, value);
				}
				else
				{
					((DataObjectBase)child).SetContextEntry(key, value);
				}
			}
		}

		/// <summary>
		/// The decorated data objects and containers of the fields (and of their arrays), in order.
		/// </summary>
		private IEnumerable<object> Children()
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(this);
				Array array = value as Array;
				foreach (object child in array ?? new[] { value })
				{
					DataObjectContainerBase container = child as DataObjectContainerBase;
					DataObjectBase dataObject = child as DataObjectBase;
					if ((container != null && container.Parent == this) || (dataObject != null && dataObject.Parent == this))
					{
						yield return child;
					}
				}
			}
		}

		/// <summary>
		/// Hands the data of the module on to the child containers (SequenceDomain, ModuleTimerServer,
		/// MessagingService ...).
		/// </summary>
		public virtual void Initialize(IDictionary initData)
		{
			foreach (object child in Children())
			{
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null)
				{
					container.Initialize(initData);
				}
			}
		}

		/// <summary>
		/// Whether the constraints of every data object of the container (and of its child
		/// containers) are satisfied.
		/// </summary>
		public bool AllMembersConstraintsSatisfied
		{
			get
			{
				foreach (object child in Children())
				{
					DataObjectContainerBase container = child as DataObjectContainerBase;
					DataObjectBase dataObject = child as DataObjectBase;
					if ((container != null && !container.AllMembersConstraintsSatisfied) || (dataObject != null && !dataObject.AreConstraintsSatisfied))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Whether at least one data object of the container (or of its child containers) is
		/// applicable.
		/// </summary>
		public bool OneOrMoreMembersAreApplicable
		{
			get
			{
				foreach (object child in Children())
				{
					DataObjectContainerBase container = child as DataObjectContainerBase;
					DataObjectBase dataObject = child as DataObjectBase;
					if ((container != null && container.OneOrMoreMembersAreApplicable) || (dataObject != null && dataObject.IsApplicable))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The full initialization of a device model's tree (not of a session's), once the module's
		/// services are initialized: handed on to the child containers.
		/// </summary>
		public virtual void InitializeFull(string name, bool isSession, IDictionary moduleConfig)
		{
			foreach (object child in Children())
			{
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null)
				{
					container.InitializeFull(container.Name, isSession, moduleConfig);
				}
			}
		}

		/// <summary>
		/// The argument at a rule's path: relative to the record for a rule of a record's member, else to
		/// this container.
		/// </summary>
		private object Resolve(Rule rule, string path)
		{
			return rule.Record != null ? rule.Record.FindDataObject(path) : Resolve(path);
		}

		/// <summary>
		/// The container or data object at the path, relative to this container; null when the tree has
		/// none there.
		/// </summary>
		internal object Resolve(string path)
		{
			object current = this;
			foreach (string part in path.Split('.'))
			{
				DataObjectBase dataObject = current as DataObjectBase;
				if (dataObject != null)
				{
					// A member of a record, else an attribute of the data object ("Limit.AbsMax").
					FieldInfo member = dataObject.GetType().GetField(part, BindingFlags.Public | BindingFlags.Instance);
					current = member != null && typeof(DataObjectBase).IsAssignableFrom(member.FieldType)
						? member.GetValue(dataObject)
						: dataObject.GetAttributeDataObject(part);
					continue;
				}
				DataObjectContainerBase container = current as DataObjectContainerBase;
				if (container == null)
				{
					return null;
				}
				if (part == "^")
				{
					current = container.Parent;
					continue;
				}
				if (part == "$")
				{
					while (container.Parent != null)
					{
						container = container.Parent;
					}
					current = container;
					continue;
				}
				string fieldName = part;
				int index = -1;
				int bracket = part.IndexOf('[');
				if (bracket > 0 && part.EndsWith("]"))
				{
					fieldName = part.Substring(0, bracket);
					if (!int.TryParse(part.Substring(bracket + 1, part.Length - bracket - 2), out index))
					{
						return null;
					}
				}
				FieldInfo field = container.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				current = field == null ? null : field.GetValue(container);
				if (index >= 0)
				{
					Array array = current as Array;
					current = array != null && index < array.Length ? array.GetValue(index) : null;
				}
			}
			return current;
		}

		private void ConnectRules(DataObjectContainerBase root)
		{
			foreach (Rule rule in _rules)
			{
				DependencyAttribute dependencyAttribute = rule.Value as DependencyAttribute;
				ConstraintAttribute constraintAttribute = rule.Value as ConstraintAttribute;
				AttributeDependencyAttribute attributeDependency = rule.Value as AttributeDependencyAttribute;
				if (attributeDependency != null)
				{
					ConnectAttributeDependency(root, rule, attributeDependency);
					continue;
				}
				string[] paths = dependencyAttribute != null ? dependencyAttribute.Arguments : constraintAttribute.Arguments;
				IDataObjectBase[] arguments = new IDataObjectBase[paths.Length];
				bool complete = true;
				for (int i = 0; i < paths.Length; i++)
				{
					arguments[i] = Resolve(rule, paths[i]) as IDataObjectBase;
					complete &= arguments[i] != null;
				}
				if (!complete && !(dependencyAttribute is NonExistingArgumentTolerantDependencyAttribute))
				{
					// The tree holds only a part of the model (e.g. a dataset without the session
					// containers the rule reads); the rule has nothing to work on here.
					Log.Debug(this, "Rule of " + rule.Key.Name + " not connected: an argument is not in this tree.");
					continue;
				}
				if (dependencyAttribute != null)
				{
					ArgumentListeningDependencyBase dependency = dependencyAttribute.Create(rule.Key, root) as ArgumentListeningDependencyBase;
					DbC.Assert(this, dependency != null, dependencyAttribute.DependencyType + " is no ArgumentListeningDependencyBase");
					CallContainerFunctionAttribute call = dependencyAttribute as CallContainerFunctionAttribute;
					if (call != null)
					{
						((CallContainerFunctionDependency)dependency).Bind(this, call.FunctionName);
					}
					dependency.Tree = root;
					if (!complete)
					{
						// a tolerant dependency goes without the missing arguments where its own
						// checks let it (e.g. an optional board type); one that needs an argument this
						// tree does not hold (a session's container) is not connected here
						try
						{
							dependency.Connect(rule.Key, arguments);
						}
						catch (AssertionException)
						{
							Log.Debug(this, "Rule of " + rule.Key.Name + " not connected: it needs an argument that is not in this tree.");
							continue;
						}
					}
					else
					{
						dependency.Connect(rule.Key, arguments);
					}
					root._dependencies.Add(dependency);
				}
				else
				{
					ConstraintBase constraint = Activator.CreateInstance(constraintAttribute.ConstraintType) as ConstraintBase;
					DbC.Assert(this, constraint != null, constraintAttribute.ConstraintType + " is no ConstraintBase");
					constraint.Connect(rule.Key, arguments);
					rule.Key.AddConstraint(constraint);
					if (!root._constrained.Contains(rule.Key))
					{
						root._constrained.Add(rule.Key);
					}
				}
			}
			foreach (object child in Children())
			{
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null)
				{
					container.ConnectRules(root);
				}
			}
		}

		/// <summary>
		/// Connects a dependency that sets an attribute (Min, Max ...) of the data object: its data
		/// object is the attribute's data object.
		/// </summary>
		private void ConnectAttributeDependency(DataObjectContainerBase root, Rule attributeRule, AttributeDependencyAttribute rule)
		{
			DataObjectBase dataObject = attributeRule.Key;
			DataObjectBase target = dataObject.GetAttributeDataObject(rule.AttributeName);
			IDataObjectBase[] arguments = new IDataObjectBase[rule.Arguments.Length];
			bool complete = target != null;
			for (int i = 0; i < arguments.Length; i++)
			{
				arguments[i] = Resolve(attributeRule, rule.Arguments[i]) as IDataObjectBase;
				complete &= arguments[i] != null;
			}
			if (!complete)
			{
				Log.Debug(this, "Rule of " + dataObject.Name + "." + rule.AttributeName + " not connected: the attribute or an argument is not in this tree.");
				return;
			}
			ArgumentListeningDependencyBase dependency = Activator.CreateInstance(rule.DependencyType) as ArgumentListeningDependencyBase;
			DbC.Assert(this, dependency != null, rule.DependencyType + " is no ArgumentListeningDependencyBase");
			dependency.Tree = root;
			dependency.Connect(target, arguments);
			root._dependencies.Add(dependency);
		}
	}
}
