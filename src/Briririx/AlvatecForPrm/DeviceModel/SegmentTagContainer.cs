/*
 * Wraps one segment's tag string so that AddressInformationContainer can hold an array of them,
 * one for each segment address from 1 to 4.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  public class SegmentTagContainer : DataObjectContainerBase
  {
    [NoConstraints]
    public StringDataObject Tag;
  }
}
