using System;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// A text value of a data object.
	/// </summary>
	[Serializable]
	public class StringValue : GenericValueBase<string>
	{
		/// <summary>
		/// The empty text.
		/// </summary>
		public static readonly StringValue Empty = new StringValue(string.Empty);

		public StringValue(string value)
			: base(value)
		{
		}

		/// <summary>
		/// The number of characters of the text.
		/// </summary>
		public int Length
		{
			get { return Value.Length; }
		}

		public override object Clone()
		{
			return new StringValue(CloneInternal());
		}
	}
}
