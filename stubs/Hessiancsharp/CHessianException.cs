// Stand-in for the Hessian client library the suite ships under ALVATEC.Tools.Hessiancsharp
// (not served by a package registry): the error a Hessian call ends with.
using System;

namespace ALVATEC.Tools.Hessiancsharp
{
	/// <summary>
	/// A fault reply of the server, or a reply that is not valid Hessian.
	/// </summary>
	public class CHessianException : Exception
	{
		public CHessianException(string message)
			: base(message)
		{
		}
	}
}
