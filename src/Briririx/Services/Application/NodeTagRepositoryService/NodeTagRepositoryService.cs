/*
 * Splits a node tag lookup into requests, for the available sources or for one segment's node
 * tags, and client responses that return the same request id with an exception result and the
 * data.
 */
using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Application.NodeTagRepositoryService
{
    public interface INodeTagRepositoryServer : IAbstractServer
    {
        void GetAvailableSourcesRequest(int requestId);
        void GetNodeTagsRequest(int requestId, string source, System.Guid portId, System.Guid admId, int segmentIndex);
    }

    public interface INodeTagRepositoryClient : IAbstractClient
    {
        void GetAvailableSourcesResponse(int requestId, CoDIAException result, string[] sources);
        void GetNodeTagsResponse(int requestId, CoDIAException result, NodeTagInfo[] nodes);
    }

}
