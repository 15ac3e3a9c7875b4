using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Bit enumeration data object typed by its [Flags] enum: its value reads and writes as the enum
	/// (the set bits). It starts with no bit set.
	/// </summary>
	public class GenericNonExtendableBitEnumerationDataObject<T> : BitEnumerationDataObjectBase
		where T : struct
	{
		public new T Value
		{
			get { return (T)Enum.ToObject(typeof(T), base.Value); }
			set { base.Value = Convert.ToUInt32(value); }
		}
	}
}
