using System;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Data object value holding an ALVATEC topology tree.
	/// </summary>
	[Serializable]
	public class AlvatecTopologyValue : GenericValueBase<TEAlvatec>
	{
		public AlvatecTopologyValue(TEAlvatec value)
			: base(value)
		{
		}

		public override object Clone()
		{
			return new AlvatecTopologyValue(CloneInternal());
		}
	}
}
