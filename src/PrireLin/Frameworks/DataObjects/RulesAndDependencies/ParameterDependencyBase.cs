namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A dependency that gets fixed parameters besides its arguments (ParameterDependencyAttribute).
	/// </summary>
	public abstract class ParameterDependencyBase : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// The attribute that attached the dependency.
		/// </summary>
		internal ParameterDependencyAttribute Attribute { get; set; }

		/// <summary>
		/// The parameters the attribute names; null when it names none.
		/// </summary>
		public object[] AdditionalParameters
		{
			get { return Attribute == null ? null : Attribute.AdditionalParameters; }
		}
	}
}
