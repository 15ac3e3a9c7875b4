/*
 * Supplies online access with port parameters built from the dataset at call time, and reports no
 * ADM parameters by returning null.
 */
using Briririx.Services.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class PortOnlineAccess : OnlineAccessBase
  {
    private AlvatecPortFdtParametersAdapterDataset _dataset;

    public PortOnlineAccess(string sequenceDomain, AlvatecPortFdtParametersAdapterDataset dataset)
      : base(sequenceDomain)
    {
      _dataset = dataset;
    }

    protected override void GetFcdDtmParameters(out FcdPortParameters port, out FcdAdmParameters adm)
    {
      port = _dataset.CreateFcdPortParameters();
      adm = null;
    }
  }
}
