using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter.BoardConditionedDataElements
{
	/// <summary>
	/// Base for converter elements whose value depends on the motherboard of the module: the board
	/// type is read from the D_BOARD_TYPE element of the entry's system record.
	/// </summary>
	public abstract class HCBoardConditionedDataElement : HCComplexDataElement
	{
		/// <summary>
		/// Motherboard types as the module reports them in D_BOARD_TYPE.
		/// </summary>
		public enum BoardType
		{
			Unknown = 0,
			Dart = 3,
			Standalone = 5
		}

		/// <summary>
		/// Written in place of a value that the board does not provide.
		/// </summary>
		protected readonly string naString = "n/a";

		protected HCBoardConditionedDataElement(string _name, Mask _mask)
			: base(_name, _mask)
		{
		}

		protected HCBoardConditionedDataElement(string _name, string _tag, Mask _mask)
			: base(_name, _tag, _mask)
		{
		}

		/// <summary>
		/// Unknown when the entry has no system record or the record holds no board type.
		/// </summary>
		protected BoardType getBoardType(HCContext ctx)
		{
			HRSystem system = (ctx.entry != null) ? ctx.entry.System : ctx.system;
			HRComplexDataElement boardType = (system != null) ? system.GetElement("D_BOARD_TYPE") : null;
			if (boardType == null || boardType.Act.Length == 0)
				return BoardType.Unknown;

			return (BoardType)System.Convert.ToInt32(boardType.Act);
		}
	}
}
