/*
 * Dynamic port that provides the ALVATEC config evaluation service. GetService builds a new
 * AlvatecConfigEvaluationServer for each request of that service type and wires it to the main
 * port's messaging server, the dataset's PRM topology and the caller as client; other service
 * types go to the base class. The port needs no setup of its own: service initialization answers
 * at once, and activation and deactivation finish immediately.
 */
using System;

using PrireLin.Frameworks.BaseModules;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using Briririx.DataTypes;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  [ProvidedService(typeof(IAlvatecConfigEvaluationServer), typeof(IAlvatecConfigEvaluationClient))]
  public class ConfigEvaluationPort : DeviceModelDynamicPortBase
  {
    public ConfigEvaluationPort()
      : base(false)
    {
    }

    #region overrides
    public override BrinoLin.Services.AbstractService.IAbstractServer GetService(Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient client)
    {
      // Requests on a disposed port fail the contract before any server is built.
      DbC.RequireNotDisposed(this, IsDisposed);

      if (serviceName == typeof(IAlvatecConfigEvaluationServer))
      {
        // The client is passed with "as", so a client of another type arrives as null. The
        // topology is the Topology container of this module's offline model.
        AlvatecConfigEvaluationServer cache = new AlvatecConfigEvaluationServer(SequenceDomain, MainPort.MessagingServer, ResourceManager, (Shared.DataObjects.IAlvatecTopology)Dataset.Container.Topology, client as IAlvatecConfigEvaluationClient, MainPort as StaticMainPort);
        // WarnOnly is set on every new server before it is returned, so the caller never gets the
        // default setting.
        cache.WarnOnly = true;
        return cache;
      }
      else
        return base.GetService(serviceName, client);
    }

    protected override void Initialize()
    {
    }

    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      InitializeServicesResponse();
    }

    protected override void Sequence_ActivatePort(SequenceContext context)
    {
      FinishAtOnce(context);
    }

    protected override void Sequence_DeactivatePort(SequenceContext context)
    {
      FinishAtOnce(context);
    }
    #endregion overrides


    #region privates
    /// <summary>
    /// An "as" cast, so this yields null when ModuleDataset is not this module's Dataset.
    /// </summary>
    private Dataset Dataset
    {
      get { return ModuleDataset as Dataset; }
    }
    /// <summary>
    /// Hides the base MainPort with a typed view; it is null when the main port is not this
    /// module's StaticMainPort.
    /// </summary>
    private StaticMainPort MainPort
    {
      get { return base.MainPort as StaticMainPort; }
    }
    #endregion privates
  }
}
