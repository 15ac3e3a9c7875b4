using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A rule that decides whether the value of its data object is valid, from that value and its
	/// arguments. The data object calculates it again whenever it or an argument changes, and is valid
	/// when all its constraints hold.
	/// </summary>
	public abstract class ConstraintBase
	{
		private IDataObjectBase _dataObject;
		private IDataObjectBase[] _arguments = new IDataObjectBase[0];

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
		public IDataObjectBase[] Arguments
		{
			get { return _arguments; }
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
			_arguments = arguments;
			PerformDbCChecks();
		}
	}
}
