/*
 * Reads and writes a DTM's private FcdDtmParameters: each Get or Set request is answered by the
 * matching client response, which carries its request id and an exception result.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Application.Topology
{
	public interface IFcdParametersServer : IAbstractServer
	{
		void GetPrivateParametersRequest(int requestId);
		void SetPrivateParametersRequest(int requestId, FcdDtmParameters parameters);
	}

	public interface IFcdParametersClient : IAbstractClient
	{
		void GetPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters parameters);
		void SetPrivateParametersResponse(int requestId, CoDIAException result);
	}
}
