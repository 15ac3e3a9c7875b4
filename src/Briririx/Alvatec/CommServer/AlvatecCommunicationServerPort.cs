/*
 * Exposes the ALVATEC communication server to one client at a time. At service initialization it
 * reads the FailOnOutdatedAlvatec setting. When the IAlvatecCommServer service is requested, it
 * builds an AlvatecCommunicationServer from the port's sequence domain, a new timer and that flag.
 * The server is then stored as the port's DisposableObject, which blocks a second connection and
 * ties the server's disposal to the port's.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;

namespace Briririx.Alvatec.CommServer
{
    /// <summary>
    /// Port offering the ALVATEC communication service; it serves only one client at a time.
    /// </summary>
    [ProvidedService(typeof(Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommServer), typeof(Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommClient))]
    public class AlvatecCommunicationServerPort : SimpleJustProvidingPortBase
    {
        /// <summary>
        /// Stays true when the configuration attribute cannot be read as a boolean.
        /// </summary>
        private bool _failOnOutdatedAlvatec = true;

        override protected void InitializeServicesRequest(RequiredServices requiredServices)
        {
            try {
                // A failed conversion is only logged, so initialization continues with the
                // default.
                this._failOnOutdatedAlvatec = base.GetBooleanConfigAttribute("FailOnOutdatedAlvatec");
            } catch(System.Exception ex) {
                Log.Warn(this, "InitializeServicesRequest: converting FailOnOutdatedAlvatec attribute to bool failed", ex);
            }
            // The base call must still run because it attaches the deactivation handler and
            // reports initialization as done.
            base.InitializeServicesRequest(requiredServices);
        }

        public override IAbstractServer GetService(System.Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommServer))
            {
                // DisposableObject is write-once and is set just below, so a second request for
                // this service fails this contract.
                DbC.Require(this, DisposableObject == null, "there is already a client connected to me!");
                // The client is cast with as, so a client that does not implement
                // IAlvatecCommClient is passed on as null.
                AlvatecCommunicationServer alvatecComm = new AlvatecCommunicationServer(SequenceDomain, CreateTimer(), client as Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommClient, this._failOnOutdatedAlvatec);
                DisposableObject = alvatecComm;
                return alvatecComm;
            }

            return base.GetService(serviceName, client);
        }
    }
}
