using System.Globalization;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a culture (the language of texts); it starts invariant.
	/// </summary>
	public class CultureInfoDataObject : DataObjectBase
	{
		public CultureInfoDataObject()
		{
			_value = new CultureInfoValue(CultureInfo.InvariantCulture);
		}

		public CultureInfo Value
		{
			get { return ((CultureInfoValue)_value).Value; }
			set { VariantValue = new CultureInfoValue(value); }
		}
	}
}
