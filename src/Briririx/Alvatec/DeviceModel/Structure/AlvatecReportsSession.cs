/*
 * Adds a report wizard container to the online session, so the reports port can reach the wizard
 * through the session object it creates.
 */
using System.Xml.Serialization;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Alvatec.DeviceModel.Structure;
using BrinoLin.Services.AbstractService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    public class AlvatecReportsSession : AlvatecOnlineSession
    {
        /// <summary>
        /// ReportsGuiPort activation calls SetOnlineDeviceModel on this field to hand it the live
        /// AlvatecOnlineDeviceModel, so a null value here throws at that call.
        /// </summary>
        public AlvatecReportWizardContainer ReportWizard;
    }
}
