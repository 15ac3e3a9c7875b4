/*
 * Converts between SegmentEnum and numeric segment ids by casting, with contract checks on the
 * input.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	public class SegmentEnumHelper
	{
		public static byte ConvertToSegmentId(SegmentEnum segmentEnum)
		{
			// None and DontCare have no segment id. Any other member's numeric value is returned
			// as a byte.
			DbC.Require(typeof(SegmentEnumHelper), (segmentEnum != SegmentEnum.DontCare &&
				segmentEnum != SegmentEnum.None),
				"Input SegmentEnum shall not be None or DontCare");

			return (byte) segmentEnum;
		}

		public static SegmentEnum ConvertFromSegmentId(int segmentId)
		{
			// Only ints equal to a defined SegmentEnum member pass this check, and that includes
			// the values of None and DontCare.
			DbC.Require(typeof(SegmentEnumHelper), Enum.IsDefined(typeof(SegmentEnum), segmentId), "Wrong SegmentId passed!");

			return (SegmentEnum) segmentId;
		}
	}
}
