using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the data object (path within the field's container) a session's management base copies the
	/// field to.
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
