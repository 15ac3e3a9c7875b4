// Stand-in for the Hessian client library the suite ships under ALVATEC.Tools.Hessiancsharp
// (not served by a package registry): the error a Hessian call ends with.
using System;
using System.Runtime.Serialization;

namespace ALVATEC.Tools.Hessiancsharp
{
	/// <summary>
	/// A fault reply of the server, or a reply that is not valid Hessian.
	/// </summary>
	[Serializable]
	public class CHessianException : Exception
	{
		public CHessianException(string message)
			: base(message)
		{
		}

		protected CHessianException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
