/*
 * Connects a commissioning session to its required services. The constructor hands the base class
 * a new CommissioningSession, and the SessionDataObjectContainer property casts the base container
 * back to that type. When services are initialized, the ALVATEC node tag repository server is
 * looked up by its port alias and handed to the session's node tag repository container before the
 * base class handles the rest.
 */
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.AbstractService;
using Briririx.Adm.DeviceModel;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// This class is the GUI implementation of the commissioning.
    /// </summary>
    
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [RequiredService(NIFBusNodeTagRepositoryPortName, typeof(INodeTagRepositoryServer))]
    [RequiredService(AlvatecNodeTagRepositoryPortName, typeof(INodeTagRepositoryServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public class CommissioningGuiPort : CommissioningGuiPortBase
    {
        #region Constants

        // port aliases
        public const string AlvatecNodeTagRepositoryPortName = "AlvatecNodeTagRepository";

        #endregion

        #region Memebers

        /// <summary>
        /// Set from the lookup in InitializeServicesRequest, and null until that request runs.
        /// </summary>
        private INodeTagRepositoryServer alvatecNodeTagRepositoryServer;

        #endregion

        public CommissioningGuiPort()
            : base(true, new CommissioningSession())
        {
            // nothing to do here
        }

        /// <summary>
        /// Hides the base property with a typed view. The as cast yields null for any other
        /// container type, so the wiring below relies on the CommissioningSession passed in the
        /// constructor.
        /// </summary>
        protected new CommissioningSession SessionDataObjectContainer
        {
            get { return base.SessionDataObjectContainer as CommissioningSession; }
        }

        /// <summary>
        /// Wires the ALVATEC repository first and then lets the base class wire the NIFBus one and send
        /// the response. The base call must stay last.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The as cast gives null rather than throwing when the service has another type, and
            // that null would be passed on unchanged to the repository container.
            alvatecNodeTagRepositoryServer = requiredServices.GetService(AlvatecNodeTagRepositoryPortName, typeof(INodeTagRepositoryServer)) as INodeTagRepositoryServer;

            // connect components
            SessionDataObjectContainer.Commissioning.NodeTagRepository.AlvatecNodeTagRepositoryServer = alvatecNodeTagRepositoryServer;

            base.InitializeServicesRequest(requiredServices);
        }
    }
}
