/*
 * Links FCD parameter exchange to the port dataset. Reads build fresh FcdPortParameters from Tag,
 * Uuid and ComPort. Writes require a non-null FcdPortParameters instance and copy its Tag, Uuid
 * and Address back.
 */
using Briririx.Services.Application.Topology;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class PortFcdParametersServer : ParametersServerBase
  {
    private AlvatecPortFdtParametersAdapterDataset _dataset;

    public PortFcdParametersServer(string sequenceDomain, AlvatecPortFdtParametersAdapterDataset dataset, StaticMainPort mainPort)
      : base(sequenceDomain, mainPort)
    {
      _dataset = dataset;
    }

    protected override FcdDtmParameters GetPrivateParameters()
    {
      return _dataset.CreateFcdPortParameters();
    }

    protected override void SetPrivateParameters(FcdDtmParameters parameters)
    {
      DbC.RequireParameterNotNull(this, parameters);

      // Any other FcdDtmParameters subtype yields null here, which fails the contract check on the
      // next line.
      FcdPortParameters port = parameters as FcdPortParameters;
      DbC.Require(this, port != null, "parameters.Parameters are no FcdPortParameters");
      _dataset.SetFromFcdPortParameters(port);
    }

  }
}
