using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// The ports whose request timeout GetMaxRequestTimeout2 asks for.
	/// </summary>
	[Serializable]
	public class TimeoutData
	{
		[XmlArrayItem("item")]
		public Config[] ports;
	}
}
