using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// The configuration of the ALVATEC server: its tag, revision, configuration type and entries.
	/// </summary>
	[Serializable]
	public class ALVATECConfig
	{
		public string tagALVATEC;

		public uint nConfigRevision;

		public uint? nConfigType;

		/// <summary>
		/// True when nConfigType is sent.
		/// </summary>
		[XmlIgnore]
		public bool nConfigTypeSpecified;

		[XmlArrayItem("item")]
		public Config[] pArrConfig;
	}
}
