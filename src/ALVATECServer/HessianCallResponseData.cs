using System;

namespace ALVATECServer
{
	/// <summary>
	/// Result of a Hessian call.
	/// </summary>
	[Serializable]
	public class HessianCallResponseData
	{
		public uint result;

		public HessianObject responseObject;
	}
}
