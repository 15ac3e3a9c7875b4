using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding the progress of a running job; it starts at 0.
	/// </summary>
	public class ProgressDataObject : DataObjectBase
	{
		public ProgressDataObject()
		{
			_value = new U32Value(0);
		}

		public uint Value
		{
			get { return ((U32Value)_value).Value; }
			set { VariantValue = new U32Value(value); }
		}
	}
}
