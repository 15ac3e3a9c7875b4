using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Bit enumeration data object typed by its [Flags] enum: its value reads and writes as the enum
	/// (the set bits). It starts with no bit set.
	/// </summary>
	public class GenericNonExtendableBitEnumerationDataObject<T> : NonExtendableBitEnumerationDataObject
		where T : struct
	{
		/// <summary>
		/// The bits the data object started with; setting it sets the default only, not the value.
		/// </summary>
		public T Default
		{
			get { return (T)Enum.ToObject(typeof(T), ((BrinoLin.BasicDataTypes.U32Value)DefaultValue).Value); }
			set { DefaultValue = new BrinoLin.BasicDataTypes.U32Value(Convert.ToUInt32(value)); }
		}

		public new T Value
		{
			get { return (T)Enum.ToObject(typeof(T), base.Value); }
			set { base.Value = Convert.ToUInt32(value); }
		}
	}
}
