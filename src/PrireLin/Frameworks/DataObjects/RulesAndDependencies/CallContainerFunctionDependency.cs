using System.Reflection;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The dependency of CallContainerFunctionAttribute: calls the named method of the container.
	/// A container without that method (e.g. a dataset that lacks the session's methods) is left alone.
	/// </summary>
	internal sealed class CallContainerFunctionDependency : ArgumentListeningDependencyBase
	{
		private object _container;
		private MethodInfo _method;

		internal void Bind(object container, string functionName)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			_container = container;
			_method = container.GetType().GetMethod(functionName, flags, null, new[] { typeof(object) }, null)
				?? container.GetType().GetMethod(functionName, flags, null, new System.Type[0], null);
		}

		public override void Calculate(object sender)
		{
			if (_method == null)
			{
				return;
			}
			_method.Invoke(_container, _method.GetParameters().Length == 1 ? new[] { sender } : new object[0]);
		}
	}
}
