using System;
using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter.BoardConditionedDataElements
{
	/// <summary>
	/// This element handles the segment voltage made available by the board type HART Option card.
	/// </summary>
	public class HCSegmentVoltage : HCBoardConditionedDataElement
	{
		public HCSegmentVoltage(Mask _mask)
			: base("D_H1_U", _mask)
		{
		}

		public HCSegmentVoltage(string _tag, Mask _mask)
			: base("D_H1_U", _tag, _mask)
		{
		}

		public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element)
		{
			// Dart boards do not supply this voltage, so the value is replaced with the element's
			// not-available text to keep the column present.
			if (getBoardType(ctx) == BoardType.Dart)
				return base.addValuesToStream(ctx, seperator,
					new HRComplexDataElement(this.tag, this.naString));

			return base.addValuesToStream(ctx, seperator, element);
		}
	}
}
