/*
 * Writes the D_U_PWR_SEC data element to the history stream. On a standalone board, the base class
 * instead gets a new element holding this element's tag and naString.
 */
using System;
using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter.BoardConditionedDataElements 
{
	public class HCSecPowerSupplyU : HCBoardConditionedDataElement 
	{
		public HCSecPowerSupplyU(HCComplexDataElement.Mask _mask): base("D_U_PWR_SEC", _mask)
		{
		}

		public HCSecPowerSupplyU(string _tag, HCComplexDataElement.Mask _mask): base("D_U_PWR_SEC", _tag, _mask)
		{
		}
		
		public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element)
		{
			if (getBoardType(ctx) == BoardType.Standalone)
				return base.addValuesToStream(ctx, seperator, new HRComplexDataElement(this.tag, naString));
			
			return base.addValuesToStream(ctx, seperator, element);
		}
	}
}
