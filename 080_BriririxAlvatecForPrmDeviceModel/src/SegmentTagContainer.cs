using PrireLin.Frameworks.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies.OfflineRules;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.BasicTypes;
using BrinoLin.Infrastructure.BasicTypes.LicenseTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.XmlHandling;
using BrinoLin.Services.Application.DataHandling.DataChangeTrackingService.DataChangeManagement;
using BrinoLin.Services.Application.DataServices.DataAccessServices.DataObjectAccessService;
using BrinoLin.Services.Application.DataServices.DataAccessServices.DataObjectGroupAccessService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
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
using PrireLin.Frameworks.DataObjects.DataObjectServices.UserInteraction.Navigation.NavigationPanel.CustomBuilderNodes;
using Briririx.DataTypes;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  /// <summary>
  /// One tag per ADM segment slot, used in the PrmDmaSegment array.
  /// </summary>
  public class SegmentTagContainer : DataObjectContainerBase
  {
    [NoConstraints]
    public StringDataObject Tag;
  }
}
