using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Exceptions.Services;
using BrinoLin.Services;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Communication;
using BrinoLin.Services.Implementation.Communication.NetTcp;
using BrinoLin.Services.Implementation.ServiceThread;
using BrinoLin.Services.Server;

namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
	/// <summary>
	/// General definitions for the name space "Application.DataAccess.DataAccessService".
	/// </summary>
	public class NamespaceDoc
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
