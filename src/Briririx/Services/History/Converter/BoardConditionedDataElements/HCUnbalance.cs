using Briririx.Services.History.Reader;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.Converter.BoardConditionedDataElements
{
	/// <summary>
	/// Converter for board conditioned data element "Unbalance"
	/// </summary>
	public class HCUnbalance : HCBoardConditionedDataElement {
		/// <summary>
		/// Creates a new instance of HCUnbalance
		/// </summary>
		/// <param name="_mask">Contains information see <see cref="HCComplexDataElement.Mask"/></param>
		/// <returns>Returns the created instance</returns>
		public HCUnbalance(Mask _mask)
			: base("D_H1_DC_UNBALANCED", _mask) {
		}

		/// <summary>
		/// Creates a new instance of HCUnbalance
		/// </summary>
		/// <param name="_tag">Specific tag for this element</param>
		/// <param name="_mask">Contains information see <see cref="HCComplexDataElement.Mask"/></param>
		/// <returns>Returns the created instance</returns>
		public HCUnbalance(string _tag, Mask _mask)
			: base("D_H1_DC_UNBALANCED", _tag, _mask) {
		}

		/// <summary>
		/// Gets board conditioned values and adds it to current stream
		/// </summary>
		/// <param name="ctx">History converter context. Further Infos in <see cref="HCContext"/></param>
		/// <param name="seperator">Seperating character</param>
		/// <param name="element">Data source for converting</param>
		/// <returns>Returns a string containing the converted values including the seperator</returns>
		public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element) {
			// Dart boards report the value as not available: a placeholder element with naString
			// replaces the source element, while the tag and separator handling of the base class
			// stay the same.
			if (getBoardType(ctx) == HCBoardConditionedDataElement.BoardType.Dart) {
				return base.addValuesToStream(ctx, seperator, new HRComplexDataElement(tag, naString));
			}
			// For every other board type the source element is converted unchanged.
			return base.addValuesToStream(ctx, seperator, element);
		}
	}
}
