using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Gives the data object field the attributes of a field of a template class (the parameter
	/// templates), as if it carried them; its own attributes come after them and so prevail.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class LikeAttribute : Attribute
	{
		private readonly Type _templateType;
		private readonly string _memberName;

		public LikeAttribute(Type templateType, string memberName)
		{
			_templateType = templateType;
			_memberName = memberName;
		}

		public Type TemplateType
		{
			get { return _templateType; }
		}

		public string MemberName
		{
			get { return _memberName; }
		}

		/// <summary>
		/// The attributes of the template's field.
		/// </summary>
		public object[] GetTemplateAttributes()
		{
			return _templateType.GetField(_memberName).GetCustomAttributes(true);
		}
	}
}
