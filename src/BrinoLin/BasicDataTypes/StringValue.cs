using System;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// A text value of a data object.
	/// </summary>
	[Serializable]
	public class StringValue : GenericValueBase<string>, IPersistenceSerializer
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

		public void Serialize(XmlElement e)
		{
			e.InnerText = Value;
		}

		public object Deserialize(XmlElement e)
		{
			return new StringValue(e.InnerText);
		}
	}
}
