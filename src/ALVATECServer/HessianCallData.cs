using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A Hessian call: function name and parameters.
	/// </summary>
	[Serializable]
	public class HessianCallData
	{
		public string functionName;

		[XmlArrayItem("item")]
		public HessianObject[] parameters;
	}
}
