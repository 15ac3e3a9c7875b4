using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The image (resource namespace, id, uuid) a boolean data object field shows while false.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantFalseImageAttribute : Framework.DataObjectDecoratorAttributeBase
	{
		private readonly string _namespaceName;
		private readonly string _id;
		private readonly string _uuid;

		public ConstantFalseImageAttribute(string namespaceName, string id, string uuid)
		{
			_namespaceName = namespaceName;
			_id = id;
			_uuid = uuid;
		}

		public string NamespaceName
		{
			get { return _namespaceName; }
		}

		public string Id
		{
			get { return _id; }
		}

		public string Uuid
		{
			get { return _uuid; }
		}
	}
}
