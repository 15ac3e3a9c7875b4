using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A rule that sets its data object from its arguments: whenever an argument changes, and once
	/// when the tree has been decorated, it is calculated, if Calculatable allows it.
	/// </summary>
	public abstract class ArgumentListeningDependencyBase
	{
		private IDataObjectBase _dataObject;
		private IDataObjectBase[] _arguments = new IDataObjectBase[0];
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
		public IDataObjectBase[] Arguments
		{
			get { return _arguments; }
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
		/// Whether a change of the data object itself calculates the dependency too.
		/// </summary>
		internal virtual bool ListensToDataObject
		{
			get { return false; }
		}

		internal void Connect(IDataObjectBase dataObject, IDataObjectBase[] arguments)
		{
			_dataObject = dataObject;
			_arguments = arguments;
			PerformDbCChecks();
			foreach (IDataObjectBase argument in arguments)
			{
				// null: a path of a NonExistingArgumentTolerantDependency that is not in the tree.
				if (argument != null)
				{
					argument.Changed += Argument_Changed;
				}
			}
			if (ListensToDataObject)
			{
				dataObject.Changed += Argument_Changed;
			}
		}

		internal void Recalculate(object sender)
		{
			// A dependency that sets one of its own arguments would call itself again.
			if (_calculating || !Calculatable())
			{
				return;
			}
			_calculating = true;
			try
			{
				Calculate(sender);
			}
			finally
			{
				_calculating = false;
			}
		}

		private void Argument_Changed(object sender, EventArgs e)
		{
			Recalculate(sender);
		}
	}
}
