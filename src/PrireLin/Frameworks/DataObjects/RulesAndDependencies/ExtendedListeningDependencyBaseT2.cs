using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// An ExtendedListeningDependencyBase with its data object and its one argument typed.
	/// </summary>
	public abstract class ExtendedListeningDependencyBase<TTarget, TArgument1> : ExtendedListeningDependencyBase
		where TTarget : class, IDataObjectBase
		where TArgument1 : class, IAttribute
	{
		protected TTarget TargetObject
		{
			get { return (TTarget)DataObject; }
		}

		protected TArgument1 Argument1
		{
			get { return (TArgument1)Arguments[0]; }
		}
	}
}
