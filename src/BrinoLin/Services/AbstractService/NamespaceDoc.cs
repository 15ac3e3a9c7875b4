using System.Drawing;
using System.Xml.Serialization;
using System.ServiceProcess;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Services.AbstractService
{
	/// <summary>
	/// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// Summary description for NamespaceDoc
	/// </summary>
	public class NamespaceDoc
	{
		/// <summary>
		/// Default constructor of <see cref="NamespaceDoc"/>.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
