using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Holds when the value of a double, U8, U16, I16 or U32 data object lies within its Min and Max; a
	/// double value that is not a number (not yet known) holds too.
	/// </summary>
	public class MinMaxConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, IsInRange(DataObject).HasValue, "MinMaxConstraint needs a Double, U8, U16, I16 or U32 data object");
		}

		public override void AddArguments()
		{
			Arguments = new IAttribute[] { (IAttribute)DataObject.GetAttributeDataObject("Min"), (IAttribute)DataObject.GetAttributeDataObject("Max") };
		}

		public override bool Calculate()
		{
			return IsInRange(DataObject) ?? true;
		}

		/// <summary>
		/// Whether the value lies within Min and Max; null for a data object without a range.
		/// </summary>
		internal static bool? IsInRange(IDataObjectBase dataObject)
		{
			DoubleDataObject d = dataObject as DoubleDataObject;
			if (d != null)
			{
				return double.IsNaN(d.Value) || (d.Value >= d.Min && d.Value <= d.Max);
			}
			U8DataObject u8 = dataObject as U8DataObject;
			if (u8 != null)
			{
				return u8.Value >= u8.Min && u8.Value <= u8.Max;
			}
			U16DataObject u16 = dataObject as U16DataObject;
			if (u16 != null)
			{
				return u16.Value >= u16.Min && u16.Value <= u16.Max;
			}
			I16DataObject i16 = dataObject as I16DataObject;
			if (i16 != null)
			{
				return i16.Value >= i16.Min && i16.Value <= i16.Max;
			}
			U32DataObject u32 = dataObject as U32DataObject;
			if (u32 != null)
			{
				return u32.Value >= u32.Min && u32.Value <= u32.Max;
			}
			return null;
		}
	}
}
