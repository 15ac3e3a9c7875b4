using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a string; it starts empty.
	/// </summary>
	public class StringDataObject : DataObjectBase
	{
		public StringDataObject()
		{
			_value = StringValue.Empty;
		}

		public string Value
		{
			get { return ((StringValue)_value).Value; }
			set { VariantValue = new StringValue(value); }
		}

		/// <summary>
		/// The length of the text.
		/// </summary>
		public int Length
		{
			get { return Value == null ? 0 : Value.Length; }
		}

		/// <summary>
		/// Whether the text is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return Length == 0; }
		}

		/// <summary>
		/// The text the data object started with; setting it sets the default only, not the value.
		/// </summary>
		public string Default
		{
			get { return ((StringValue)DefaultValue).Value; }
			set { DefaultValue = new StringValue(value); }
		}

		/// <summary>
		/// The rule valid values follow (ConstantStringValidationRegex); null where the field names none.
		/// </summary>
		public ConstantStringValidationRegexAttribute Validation { get; private set; }

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantStringValidationRegexAttribute)
			{
				Validation = (ConstantStringValidationRegexAttribute)attribute;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
