using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;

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
