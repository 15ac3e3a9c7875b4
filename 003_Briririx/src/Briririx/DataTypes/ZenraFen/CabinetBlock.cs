namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// A logic block put to use on the IO board: which block, on which input and output, with which
	/// logic resource (null where the block uses none).
	/// </summary>
	public class CabinetBlock
	{
		public CabinetBlocksDescription.LogicBlock Block;
		public CabinetBlocksDescription.Input Input;
		public CabinetBlocksDescription.Output Output;
		public CabinetBlocksDescription.LogicResource Resource;

		public string Name
		{
			get { return Block.Name; }
		}
	}
}
