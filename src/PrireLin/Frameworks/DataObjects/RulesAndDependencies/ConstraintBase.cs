using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A rule that decides whether the value of its data object is valid, from that value and its
	/// arguments. The data object calculates it again whenever it or an argument changes, and is valid
	/// when all its constraints hold.
	/// </summary>
	public abstract class ConstraintBase : ConstraintAndDependencyBase
	{
		private IDataObjectBase _dataObject;
		private IAttribute[] _arguments = new IAttribute[0];

		/// <summary>
		/// The data object the constraint judges.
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
		/// Called once when the constraint is connected, with the arguments of the attribute's paths already
		/// there; a subclass adds or replaces arguments (e.g. attributes of the data object).
		/// </summary>
		public virtual void AddArguments()
		{
		}

		/// <summary>
		/// Checks that the data object and the arguments are of the kinds the constraint works on;
		/// called once when the constraint is connected.
		/// </summary>
		public virtual void PerformDbCChecks()
		{
		}

		public abstract bool Calculate();

		internal void Connect(IDataObjectBase dataObject, IDataObjectBase[] arguments)
		{
			_dataObject = dataObject;
			_arguments = Array.ConvertAll(arguments, argument => (IAttribute)argument);
			AddArguments();
			PerformDbCChecks();
		}
	}
}
