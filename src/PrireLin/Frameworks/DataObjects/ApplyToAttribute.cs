using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Applies an attribute (its type and constructor arguments) to the named member of the class, as if the
	/// member's field carried it; a derived class so labels or rules the fields of its base.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ApplyToAttribute : Attribute
	{
		private readonly string _memberName;
		private readonly Type _attributeType;
		private readonly object[] _arguments;

		public ApplyToAttribute(string memberName, Type attributeType, params object[] arguments)
		{
			_memberName = memberName;
			_attributeType = attributeType;
			_arguments = arguments ?? new object[0];
		}

		public string MemberName
		{
			get { return _memberName; }
		}

		public Type AttributeType
		{
			get { return _attributeType; }
		}

		public object[] Arguments
		{
			get { return _arguments; }
		}

		public Attribute CreateAttribute()
		{
			return (Attribute)Activator.CreateInstance(_attributeType, _arguments);
		}
	}
}
