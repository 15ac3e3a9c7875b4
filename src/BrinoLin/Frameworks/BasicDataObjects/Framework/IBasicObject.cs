using BrinoLin.BasicDataTypes;

namespace BrinoLin.Frameworks.BasicDataObjects.Framework
{
	/// <summary>
	/// A named value of a data object tree, as adapters map it (an FDT parameter to the device model's
	/// data object).
	/// </summary>
	public interface IBasicObject
	{
		string Name { get; }

		CoDIAValue VariantValue { get; set; }

		/// <summary>
		/// The value the object starts with (setting it sets the value too).
		/// </summary>
		CoDIAValue InitialVariantValue { get; set; }
	}
}
