using System;

#pragma warning disable 1591

namespace JetBrains.Annotations
{
	/// <summary>
	/// Equality compares only Required, so two instances with the same flag are equal.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		public LocalizationRequiredAttribute(bool required)
		{
			Required = required;
		}

		[UsedImplicitly]
		public bool Required { get; set; }

	    public override bool Equals(object obj)
		{
		    var attribute = obj as LocalizationRequiredAttribute;
		    return attribute != null && attribute.Required == Required;
		}

	    /// <summary>
	    /// Uses the base hash, which stays consistent with Equals because attribute hashing is
	    /// field-based.
	    /// </summary>
	    public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Indicates that the marked method is a string formatting method that
	/// takes a format string (defaults to first parameter) in conjunction
	/// with corresponding arguments as parameters
	/// </summary>
	/// <example><code>
	/// [StringFormatMethod("message")]
	/// void ShowError(string message, params object[] args) { /* do something */ }
	///
	/// void Foo() {
	///   ShowError("Failed: {0}"); // ReSharper reports warning about missing parameter 
	/// }
	/// </code></example>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		public StringFormatMethodAttribute(string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		[UsedImplicitly]
		public string FormatParameterName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
	public sealed class InvokerParameterNameAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the marked method terminates the program.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class TerminatesProgramAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the marked class can be used as attribute base type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	[BaseTypeRequired(typeof(Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		/// <summary>
		/// One base type per attribute instance; AllowMultiple on the class lets several types be
		/// required.
		/// </summary>
		public BaseTypeRequiredAttribute(Type baseType)
		{
			BaseTypes = new[] { baseType };
		}

		public Type[] BaseTypes { get; private set; }
	}

	/// <summary>
	/// Indicates that the marked symbol should be used publicly or used by unit tests and shouldn't be flagged as unused
	/// </summary>
	[MeansImplicitUse]
	public sealed class PublicAPIAttribute : Attribute
	{
		public PublicAPIAttribute()
		{ }

		/// <summary>
		/// The comment is accepted only for documentation and is not stored.
		/// </summary>
		public PublicAPIAttribute(string comment)
		{ }
	}

	/// <summary>
	/// The parameter value will be used such that resource disposal is not required.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
	public sealed class InstantHandleAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the marked method is pure. Pure method doesn't have any observable
	/// effect, besides producing return value.
	/// </summary>
	/// <example>
	/// If you use the return value of pure method, ReSharper may provide you with quick-fix
	/// ("store value in variable").
	/// </example>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public sealed class PureAttribute : Attribute
	{
	}

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
    { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute
    { }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute
    { }
}
