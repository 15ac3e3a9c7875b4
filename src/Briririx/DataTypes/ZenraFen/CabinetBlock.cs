using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;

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

		/// <summary>The manager that holds the block (its other blocks take outputs and resources).</summary>
		internal CabinetBlocksManager Manager;

		public LocalizedString Name
		{
			get { return Block.Name; }
		}

		/// <summary>
		/// The inputs the block's logic can read; several blocks may read one input.
		/// </summary>
		public IList<CabinetBlocksDescription.Input> GetAvailableInputsForLogicBlock()
		{
			return Block.Inputs ?? new CabinetBlocksDescription.Input[0];
		}

		/// <summary>
		/// The outputs the block's logic can drive that no other block of its manager drives.
		/// </summary>
		public IList<CabinetBlocksDescription.Output> GetAvailableOutputsForLogicBlock()
		{
			List<CabinetBlocksDescription.Output> outputs = new List<CabinetBlocksDescription.Output>();
			foreach (CabinetBlocksDescription.Output output in Block.Outputs ?? new CabinetBlocksDescription.Output[0])
			{
				if (Manager == null || !Manager.IsOutputUsed(output, this))
				{
					outputs.Add(output);
				}
			}
			return outputs;
		}
	}
}
