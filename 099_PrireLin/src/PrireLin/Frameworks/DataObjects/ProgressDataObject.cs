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

		private bool _isMarquee;

		/// <summary>
		/// Whether the progress is shown running without a known end.
		/// </summary>
		public bool IsMarquee
		{
			get { return _isMarquee; }
			set { _isMarquee = value; OnAttributeChanged("IsMarquee"); }
		}

		private uint _min;
		private uint _max = 100;

		/// <summary>
		/// The values the progress runs from and to (0 and 100 where nobody sets them).
		/// </summary>
		public uint Min
		{
			get { return _min; }
			set { _min = value; OnAttributeChanged("Min"); }
		}

		public uint Max
		{
			get { return _max; }
			set { _max = value; OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new U32Value(Min);
				case "Max": return new U32Value(Max);
				case "IsMarquee": return new BooleanValue(IsMarquee);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "Min")
			{
				_min = ((U32Value)value).Value;
			}
			else if (attributeName == "IsMarquee")
			{
				_isMarquee = ((BooleanValue)value).Value;
			}
			else if (attributeName == "Max")
			{
				_max = ((U32Value)value).Value;
			}
			else
			{
				base.SetAttributeValue(attributeName, value);
			}
		}
	}
}
