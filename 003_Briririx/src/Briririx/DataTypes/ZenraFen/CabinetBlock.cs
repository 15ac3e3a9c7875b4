using System.Collections;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// A logic block put to use on the IO board: which block, on which input and output, with which
	/// logic resource (null where the block uses none). Its parts are the catalogue's
	/// (CabinetBlocksDescription), so they compare by reference.
	/// </summary>
	public class CabinetBlock
	{
		public CabinetBlocksDescription.LogicBlock Block;
		public CabinetBlocksDescription.Input Input;
		public CabinetBlocksDescription.Output Output;
		public CabinetBlocksDescription.LogicResource Resource;

		/// <summary>The manager holding the block (null for a block of none).</summary>
		internal CabinetBlocksManager Manager;

		/// <summary>
		/// The inputs of the block's classes that no other block of its manager uses, its own included.
		/// </summary>
		public ArrayList GetAvailableInputsForLogicBlock()
		{
			ArrayList inputs = new ArrayList();
			foreach (CabinetBlocksDescription.Input input in CabinetBlocksDescription.Inputs)
			{
				if (System.Array.IndexOf(Block.InputClasses, input.Class) >= 0
					&& (input == Input || Manager == null || !Manager.IsInUse(input)))
				{
					inputs.Add(input);
				}
			}
			return inputs;
		}

		/// <summary>
		/// The outputs of the block's classes that are free (relays serve one block; the buzzer and
		/// the common alarm any number), its own included.
		/// </summary>
		public ArrayList GetAvailableOutputsForLogicBlock()
		{
			ArrayList outputs = new ArrayList();
			foreach (CabinetBlocksDescription.Output output in CabinetBlocksDescription.Outputs)
			{
				if (System.Array.IndexOf(Block.OutputClasses, output.Class) >= 0
					&& (output == Output || Manager == null || !Manager.IsInUse(output)))
				{
					outputs.Add(output);
				}
			}
			return outputs;
		}
	}
}
