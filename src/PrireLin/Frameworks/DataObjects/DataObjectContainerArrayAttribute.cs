using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a container field that stands for an array of like containers in the device, with the most
	/// items it can hold and the member that holds the items.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DataObjectContainerArrayAttribute : Attribute
	{
		private readonly int _maxItems;
		private readonly string _memberName;

		public DataObjectContainerArrayAttribute(int maxItems, string memberName = null)
		{
			_maxItems = maxItems;
			_memberName = memberName;
		}

		public int MaxItems
		{
			get { return _maxItems; }
		}

		public string MemberName
		{
			get { return _memberName; }
		}
	}
}
