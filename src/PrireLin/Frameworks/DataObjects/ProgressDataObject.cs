using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding the progress of a running job, a U32 value from Min to Max (0 and 100 where
	/// nobody sets them); it starts at 0.
	/// </summary>
	public class ProgressDataObject : U32DataObject
	{
		public ProgressDataObject()
		{
			Max = 100;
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

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			return attributeName == "IsMarquee" ? new BooleanValue(IsMarquee) : base.GetAttributeValue(attributeName);
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "IsMarquee")
			{
				_isMarquee = ((BooleanValue)value).Value;
			}
			else
			{
				base.SetAttributeValue(attributeName, value);
			}
		}
	}
}
