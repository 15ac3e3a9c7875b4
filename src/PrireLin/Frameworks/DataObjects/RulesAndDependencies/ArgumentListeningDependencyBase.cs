using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A rule that sets its data object from its arguments: whenever an argument changes (and
	/// NeedsCalculate agrees for the reason of the change), and once when the tree has been decorated,
	/// it is calculated, if Calculatable allows it. A change of the data object itself calculates it
	/// too while CalculateWhenDataObjectFires is set.
	/// </summary>
	public abstract class ArgumentListeningDependencyBase : ConstraintAndDependencyBase, ISyncSubscriber
	{
		/// <summary>
		/// Hears the changes of the arguments and of the data object on the dependency's behalf.
		/// </summary>
		private sealed class Listener : ISyncSubscriber
		{
			private readonly ArgumentListeningDependencyBase _dependency;

			public Listener(ArgumentListeningDependencyBase dependency)
			{
				_dependency = dependency;
			}

			public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
			{
				_dependency.OnNotification(sender, reason, argument);
			}
		}

		private IDataObjectBase _dataObject;
		private IAttribute[] _arguments = new IAttribute[0];
		private bool _calculating;

		/// <summary>
		/// The data object the dependency sets.
		/// </summary>
		public IDataObjectBase DataObject
		{
			get { return _dataObject; }
		}

		/// <summary>
		/// The data objects named by the attribute's argument paths, in their order.
		/// </summary>
		public IAttribute[] Arguments
		{
			get { return _arguments; }
			protected set { _arguments = value; }
		}

		/// <summary>
		/// Called once when the dependency is connected, with the arguments of the attribute's paths already
		/// there; a subclass adds or replaces arguments (e.g. attributes of the data object).
		/// </summary>
		public virtual void AddArguments()
		{
		}

		/// <summary>
		/// Checks that the data object and the arguments are of the kinds the dependency works on;
		/// called once when the dependency is connected.
		/// </summary>
		public virtual void PerformDbCChecks()
		{
		}

		/// <summary>
		/// Whether the arguments are in a state the dependency can be calculated from.
		/// </summary>
		public virtual bool Calculatable()
		{
			return true;
		}

		/// <summary>
		/// Sets the data object from the arguments; sender is the argument that changed (the data object
		/// itself on the first calculation).
		/// </summary>
		public abstract void Calculate(object sender);

		/// <summary>
		/// Whether a change (reason) of sender calls for a calculation; every change does by default.
		/// </summary>
		protected virtual bool NeedsCalculate(object sender, IPublishingReasons reason, object argument)
		{
			return true;
		}

		/// <summary>
		/// Whether a change of the data object itself calculates the dependency too (the attribute's
		/// CalculateWhenDataObjectFires by default).
		/// </summary>
		protected virtual bool CalculateWhenDataObjectFires
		{
			get { return CalculateWhenDataObjectFiresByAttribute; }
		}

		internal bool CalculateWhenDataObjectFiresByAttribute { get; set; }

		/// <summary>
		/// The root of the tree the dependency is connected in; its rules may be held.
		/// </summary>
		internal DataObjectContainerBase Tree { get; set; }

		internal virtual bool ListensToDataObject
		{
			get { return CalculateWhenDataObjectFires; }
		}

		internal void Connect(IDataObjectBase dataObject, IDataObjectBase[] arguments)
		{
			_dataObject = dataObject;
			_arguments = Array.ConvertAll(arguments, argument => (IAttribute)argument);
			AddArguments();
			PerformDbCChecks();
			Listener listener = new Listener(this);
			foreach (IAttribute attribute in _arguments)
			{
				// null: a path of a NonExistingArgumentTolerantDependency that is not in the tree.
				IDataObjectBase argument = attribute as IDataObjectBase;
				if (argument != null && argument != dataObject)
				{
					Subscribe(argument, listener);
				}
			}
			Subscribe(dataObject, listener);
		}

		private static void Subscribe(IDataObjectBase source, Listener listener)
		{
			DataObjectBase dataObject = source as DataObjectBase;
			if (dataObject != null)
			{
				dataObject.AddListeningSubscriber(listener);
			}
			else
			{
				source.Changed += delegate(object sender, EventArgs e) { listener.ChangedIndication(sender, PublishingReasons.ValueChange, null); };
			}
		}

		/// <summary>
		/// A change of a data object the dependency subscribed to itself (beside its arguments).
		/// </summary>
		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			OnNotification(sender, reason, argument);
		}

		private void OnNotification(object sender, IPublishingReasons reason, object argument)
		{
			if (sender == _dataObject && Array.IndexOf(_arguments, sender) < 0 && !ListensToDataObject)
			{
				return;
			}
			if (NeedsCalculate(sender, reason, argument))
			{
				Recalculate(sender);
			}
		}

		internal void Recalculate(object sender)
		{
			// A dependency that sets one of its own arguments would call itself again.
			if (_calculating || (Tree != null && Tree.RulesSuspended) || !Calculatable())
			{
				return;
			}
			// the rule's write of its data object is no change of the session
			DataObjectBase target = _dataObject as DataObjectBase;
			_calculating = true;
			if (target != null)
				target.CalculatingRules++;
			try
			{
				Calculate(sender);
			}
			finally
			{
				_calculating = false;
				if (target != null)
					target.CalculatingRules--;
			}
		}
	}
}
