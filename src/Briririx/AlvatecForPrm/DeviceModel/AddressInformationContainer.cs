/*
 * Holds the communication data resolved for the module's PRM ID: the port address, the ADM
 * address, tag and GUID, and the tags of four segments. PrmIdChangedSubscriber writes these
 * fields. StaticMainPort reads the port and ADM address to route communication and copies them
 * into the online model.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.StartStopServerService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Application.Licensing.LicensingService;

using PrireLin.Frameworks.DataObjects;

using PrireLin.Frameworks.BaseModules;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects.Communication;
using Briririx.Alvatec.DeviceModel;
using Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  public class AddressInformationContainer : DataObjectContainerBase
  {
    [NoConstraintsAttribute]
    public StringDataObject PrmPortAddress;

    [NoConstraintsAttribute]
    public U8DataObject PrmDmaAddress;
    [NoConstraintsAttribute]
    public StringDataObject PrmDmaTag;
    /// <summary>
    /// Four entries, at indexes 0 to 3, stand for segment addresses 1 to 4; the subscriber
    /// subtracts one from each segment address to pick the entry.
    /// </summary>
    [DataObjectContainerArray(4)]
    public SegmentTagContainer[] PrmDmaSegment;

    [NoConstraintsAttribute]
    public StringDataObject PrmDmaGuid;
  }
}
