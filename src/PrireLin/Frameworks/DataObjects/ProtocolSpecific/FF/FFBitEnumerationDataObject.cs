using System;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Bit enumeration of an FF block parameter (the modes of MODE_BLK, FEATURES, the field
	/// diagnostic maps and masks): which bits the tool shows (SetVisibleMask, with the [Flags] enum
	/// that labels them) and the value a block starts with (Default).
	/// </summary>
	public class FFBitEnumerationDataObject : BitEnumerationDataObjectBase
	{
		private uint _visibleMask = uint.MaxValue;
		private Type _enumType;

		public uint VisibleMask
		{
			get { return _visibleMask; }
		}

		public Type EnumType
		{
			get { return _enumType; }
		}

		public uint Default { get; set; }

		public void SetVisibleMask(uint mask, Type enumType)
		{
			_visibleMask = mask;
			_enumType = enumType;
		}

		/// <summary>
		/// The bits of the value that the tool shows.
		/// </summary>
		public uint VisibleValue
		{
			get { return Value & _visibleMask; }
		}
	}
}
