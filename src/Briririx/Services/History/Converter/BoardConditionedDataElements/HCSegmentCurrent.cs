using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter.BoardConditionedDataElements
{
	/// <summary>
	/// Converter for the segment current "D_H1_I", which Dart and stand-alone boards do not supply.
	/// </summary>
	public class HCSegmentCurrent : HCBoardConditionedDataElement
	{
		public HCSegmentCurrent(Mask _mask)
			: base("D_H1_I", _mask)
		{
		}

		public HCSegmentCurrent(string _tag, Mask _mask)
			: base("D_H1_I", _tag, _mask)
		{
		}

		public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element)
		{
			BoardType boardType = getBoardType(ctx);
			if (boardType == BoardType.Dart || boardType == BoardType.Standalone)
				return base.addValuesToStream(ctx, seperator, new HRComplexDataElement(this.tag, this.naString));

			return base.addValuesToStream(ctx, seperator, element);
		}
	}
}
