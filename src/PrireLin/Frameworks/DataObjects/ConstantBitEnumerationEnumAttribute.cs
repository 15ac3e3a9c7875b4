using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The [Flags] enum whose labelled members are the entries (bits) of a bit enumeration data object,
	/// and the mask of the bits it offers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantBitEnumerationEnumAttribute : Attribute
	{
		private readonly Type _type;
		private readonly uint _mask;

		public ConstantBitEnumerationEnumAttribute(Type type, uint mask)
		{
			_type = type;
			_mask = mask;
		}

		public Type Type
		{
			get { return _type; }
		}

		public uint Mask
		{
			get { return _mask; }
		}
	}
}
