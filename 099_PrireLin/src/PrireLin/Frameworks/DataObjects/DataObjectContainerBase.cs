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
	public abstract class DataObjectContainerBase
	{
		private readonly List<KeyValuePair<DataObjectBase, Attribute>> _rules = new List<KeyValuePair<DataObjectBase, Attribute>>();

		/// <summary>
		/// The path of the container in its tree; empty for the root.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The container whose field holds this one; null for the root.
		/// </summary>
		public DataObjectContainerBase Parent { get; private set; }

		public virtual void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			Name = name ?? string.Empty;
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				bool isContainer = typeof(DataObjectContainerBase).IsAssignableFrom(field.FieldType);
				if (!isContainer && !typeof(DataObjectBase).IsAssignableFrom(field.FieldType))
				{
					continue;
				}
				if (!isSession && field.FieldType.IsDefined(typeof(SessionOnlyContainerAttribute), true))
				{
					continue;
				}
				object child = field.GetValue(this);
				if (child == null)
				{
					child = Activator.CreateInstance(field.FieldType);
					field.SetValue(this, child);
				}
				string childName = Name.Length == 0 ? field.Name : Name + "." + field.Name;

				List<object> attributes = new List<object>(field.GetCustomAttributes(true));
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

				if (isContainer)
				{
					DataObjectContainerBase container = (DataObjectContainerBase)child;
					container.Parent = this;
					container.Decorate(childName, forceInternal, null, isSession);
				}
				else
				{
					DataObjectBase dataObject = (DataObjectBase)child;
					dataObject.Decorate(childName, attributes.ToArray());
					foreach (object attribute in attributes)
					{
						if (attribute is ConstraintAttribute || attribute is DependencyAttribute)
						{
							_rules.Add(new KeyValuePair<DataObjectBase, Attribute>(dataObject, (Attribute)attribute));
						}
					}
				}
			}

			if (Parent == null)
			{
				List<ArgumentListeningDependencyBase> dependencies = new List<ArgumentListeningDependencyBase>();
				List<DataObjectBase> constrained = new List<DataObjectBase>();
				ConnectRules(dependencies, constrained);
				foreach (ArgumentListeningDependencyBase dependency in dependencies)
				{
					dependency.Recalculate(dependency.DataObject);
				}
				foreach (DataObjectBase dataObject in constrained)
				{
					dataObject.EvaluateConstraints();
				}
				if (initializationFinished != null)
				{
					initializationFinished(this);
				}
			}
		}

		/// <summary>
		/// Hands the data of the module on to the child containers (SequenceDomain, ModuleTimerServer,
		/// MessagingService ...).
		/// </summary>
		public virtual void Initialize(IDictionary initData)
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				DataObjectContainerBase child = field.GetValue(this) as DataObjectContainerBase;
				if (child != null && child.Parent == this)
				{
					child.Initialize(initData);
				}
			}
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
				FieldInfo field = container.GetType().GetField(part, BindingFlags.Public | BindingFlags.Instance);
				current = field == null ? null : field.GetValue(container);
			}
			return current;
		}

		private void ConnectRules(List<ArgumentListeningDependencyBase> dependencies, List<DataObjectBase> constrained)
		{
			foreach (KeyValuePair<DataObjectBase, Attribute> rule in _rules)
			{
				DependencyAttribute dependencyAttribute = rule.Value as DependencyAttribute;
				ConstraintAttribute constraintAttribute = rule.Value as ConstraintAttribute;
				string[] paths = dependencyAttribute != null ? dependencyAttribute.Arguments : constraintAttribute.Arguments;
				IDataObjectBase[] arguments = new IDataObjectBase[paths.Length];
				bool complete = true;
				for (int i = 0; i < paths.Length; i++)
				{
					arguments[i] = Resolve(paths[i]) as IDataObjectBase;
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
					ArgumentListeningDependencyBase dependency = Activator.CreateInstance(dependencyAttribute.DependencyType) as ArgumentListeningDependencyBase;
					DbC.Assert(this, dependency != null, dependencyAttribute.DependencyType + " is no ArgumentListeningDependencyBase");
					ParameterDependencyAttribute parameterAttribute = dependencyAttribute as ParameterDependencyAttribute;
					if (parameterAttribute != null)
					{
						((ParameterDependencyBase)dependency).Attribute = parameterAttribute;
					}
					dependency.CalculateWhenDataObjectFiresByAttribute = dependencyAttribute.CalculateWhenDataObjectFires;
					CallContainerFunctionAttribute call = dependencyAttribute as CallContainerFunctionAttribute;
					if (call != null)
					{
						((CallContainerFunctionDependency)dependency).Bind(this, call.FunctionName);
					}
					dependency.Connect(rule.Key, arguments);
					dependencies.Add(dependency);
				}
				else
				{
					ConstraintBase constraint = Activator.CreateInstance(constraintAttribute.ConstraintType) as ConstraintBase;
					DbC.Assert(this, constraint != null, constraintAttribute.ConstraintType + " is no ConstraintBase");
					constraint.Connect(rule.Key, arguments);
					rule.Key.AddConstraint(constraint);
					if (!constrained.Contains(rule.Key))
					{
						constrained.Add(rule.Key);
					}
				}
			}
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				DataObjectContainerBase child = field.GetValue(this) as DataObjectContainerBase;
				if (child != null && child.Parent == this)
				{
					child.ConnectRules(dependencies, constrained);
				}
			}
		}
	}
}
