using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.StartStopServerService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Application.Licensing.LicensingService;

using PrireLin.Frameworks.DataObjects;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.AcyclicTasks;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.BasicTypes;
using BrinoLin.Infrastructure.BasicTypes.LicenseTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.XmlHandling;
using BrinoLin.Services.Application.DataHandling.DataChangeTrackingService.DataChangeManagement;
using BrinoLin.Services.Application.DataServices.DataAccessServices.DataObjectAccessService;
using BrinoLin.Services.Application.DataServices.DataAccessServices.DataObjectGroupAccessService;
using PrireLin.Frameworks.DataObjects.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.Execution;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.Execution.Command;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.Execution.Requests;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.Execution.Results;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.Execution.Values;
using PrireLin.Frameworks.DataObjects.OperationStrategy.UserActions.LiveListFilterCreation;
using PrireLin.Frameworks.DataObjects.UserInteractionServices.Navigation.LiveList;
using PrireLin.Frameworks.DataObjects.UserInteractionServices.Navigation.NavigationPanel;
using PrireLin.Frameworks.DataObjects.UserInteractionServices.Navigation.NavigationPanel.NavigationNodes;
using PrireLin.Frameworks.DeviceApplicationModules.DeviceApplicationModule;
using PrireLin.Services.Application.LoginManagement.LoginQueryResultTypes;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider.ConsistencyChecking;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider.DataObjectPersistence;
using PrireLin.Frameworks.DataObjects.DataChangeTrackingServiceProvider;
using PrireLin.Frameworks.DataObjects.DataObjectServices;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.DataObjectServices.UserInteraction.Navigation.NavigationPanel.CustomBuilderNodes;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataObjectServices.ReportGeneration;
using Briririx.Alvatec.DeviceModel;
using Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  /// <summary>
  /// Address data derived from PrmId by PrmIdChangedSubscriber. The fields have no constraints
  /// because they are written only by code.
  /// </summary>
  public class AddressInformationContainer : DataObjectContainerBase
  {
    [NoConstraintsAttribute]
    public StringDataObject PrmPortAddress;

    [NoConstraintsAttribute]
    public U8DataObject PrmDmaAddress;
    [NoConstraintsAttribute]
    public StringDataObject PrmDmaTag;
    /// <summary>
    /// Must stay at 4 entries, since the subscriber and the mirroring rule both assume four
    /// segments.
    /// </summary>
    [DataObjectContainerArray(4)]
    public SegmentTagContainer[] PrmDmaSegment;

    [NoConstraintsAttribute]
    public StringDataObject PrmDmaGuid;
  }
}
