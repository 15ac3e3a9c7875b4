/*
 * Converts identifiers for node tag repository calls. A port ID must arrive empty and is replaced
 * by the port UUID from the dataset, which must be non-empty, and new Guid rejects malformed text.
 * ADM IDs pass through unchanged.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class PortNodeTagRepositoryServerProxy : NodeTagRepositoryProxyBase
  {
    private AlvatecPortFdtParametersAdapterDataset _dataset;

    public PortNodeTagRepositoryServerProxy(string sequenceDomain, AlvatecPortFdtParametersAdapterDataset dataset)
      : base(sequenceDomain)
    {
      DbC.RequireParameterNotNull(this, dataset);
      _dataset = dataset;
    }

    protected override Guid ExchangePortId(Guid portId)
    {
      DbC.Require(this, portId == Guid.Empty, "portId must be empty for this server");

      string uuid = _dataset.Uuid.Value;

      DbC.Require(this, uuid != null && uuid.Length > 0, "Port UUID is not set in FdtAdapter Dataset");

      return new Guid(uuid);
    }

    protected override Guid ExchangeAdmId(Guid admId)
    {
      return admId;
    }
  }
}
