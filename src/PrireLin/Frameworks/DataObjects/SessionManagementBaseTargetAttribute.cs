using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the data object (path from the field's container, "^" its parent) that the session's data
	/// object stands for as it is in the session's master tree: the data object shows that one's value
	/// in the master tree (the device model's state of a device parameter, the dataset's tag) and
	/// follows it (see DataObjectContainerBase.SetMasterTree).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class SessionManagementBaseTargetAttribute : Attribute
	{
		private readonly string _target;

		public SessionManagementBaseTargetAttribute(string target)
		{
			_target = target;
		}

		public string Target
		{
			get { return _target; }
		}
	}
}
