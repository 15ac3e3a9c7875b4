/*
 * Base port that only provides services and needs none. Initialization attaches a handler for port
 * deactivation and reports success at once; deactivation then waits for running coroutines through
 * DeactivateWhenNoRunningCoRoutines. Subclasses create timers with CreateTimer and register the
 * one object the port owns through DisposableObject. Dispose releases that object before the base
 * is disposed.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Alvatec.CommServer
{
    public abstract class SimpleJustProvidingPortBase : DynamicPortBase
    {
        override protected void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // requiredServices is not used. The handler is attached before
            // InitializeServicesResponse reports the port ready.
            PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
            InitializeServicesResponse();
        }

        protected SimpleJustProvidingPortBase()
            : base(false)
        {
        }

        private void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        protected override void Initialize()
        {
        }

        protected IModuleTimerServer CreateTimer()
        {
            // The timer server needs the application server, so this can be called only after that
            // server is set.
            DbC.RequireMemberNotNull(this, this.ApplicationServer);

            // Each call builds a new timer server and client bound to this port's sequence domain
            // and module name.
            return (new PrireLin.Services.Implementation.Infrastructure.ModuleTimerService.ModuleTimerServer(SequenceDomain,
                            ModuleName, new PrireLin.Services.Implementation.Infrastructure.ModuleTimerService.ModuleTimerClient(), ApplicationServer));
        }

        private System.IDisposable _disposableObject = null;
        public System.IDisposable DisposableObject
        {
            get { return this._disposableObject; }
            set
            {
                // Assignment is allowed only while no object is held.
                DbC.Assert(this, this._disposableObject == null, "_disposableObject already set!");
                this._disposableObject = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The held object is disposed only on an explicit dispose, and only once, guarded by
            // the disposed flag.
            if (disposing && (!this._disposed))
            {
                LogTrace.Method.Disposing(this);
                if (this._disposableObject != null)
                {
                    this._disposableObject.Dispose();
                }
            }

            base.Dispose(disposing); // we want all logging to stop AFTER we disposed off _disposableObject
        }
    }
}
