using System;

namespace ALVATECServer
{
	/// <summary>
	/// A Hessian-encoded value and its data type.
	/// </summary>
	[Serializable]
	public class HessianObject
	{
		public uint dataType;

		public byte[] data;
	}
}
