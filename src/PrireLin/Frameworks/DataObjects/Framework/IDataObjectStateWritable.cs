using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// The state of a data object as rules read and set it: applicability, writability by data access,
	/// session modification and whether the source has delivered the value.
	/// </summary>
	public interface IDataObjectStateWritable : IDataObjectState
	{
		new bool IsNotApplicable { get; set; }

		new bool IsApplicable { get; set; }

		new bool IsDAWritable { get; set; }

		new bool IsSessionModified { get; set; }

		bool IsSourceSynchronized { get; set; }

		new bool AreConstraintsSatisfied { get; set; }

		/// <summary>
		/// Set while a constraint of the data object cannot be calculated (an argument is missing).
		/// </summary>
		bool ConstraintsNotCalculatable { get; }

		/// <summary>
		/// Set while a dependency of the data object cannot be calculated (an argument is missing).
		/// </summary>
		bool DependenciesNotCalculatable { get; }
	}
}
