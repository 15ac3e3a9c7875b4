/*
 * Port that hands out one topology server built over the offline device model's topology, and
 * tracks whether the "NoBasicAdmLicense" operation license was granted. Initialize creates the
 * server, and InitializeServicesRequest obtains the licensing server; the sequences and GetService
 * rely on both being set first. Activation runs a coroutine sequence that requests the license,
 * resumes once the response arrives, stores the outcome in _licensed and forwards it to the server
 * as multiple-ADM licensing. Deactivation releases the license only when activation recorded it as
 * granted.
 */
using System;
using System.Diagnostics;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin.Frameworks.BaseModules;

using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Application.Topology;

using PrireLin.Services.Application.Licensing.LicensingService;
using PrireLin.Services.Implementation.Application.Licensing.LicensingService;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// Port providing the Topology Service.
    /// </summary>
    [ProvidedService(typeof(IFcdTopologyServer), typeof(IFcdTopologyClient)),
    RequiredService("Licensing", typeof(ILicensingServer))]
    public class FcdTopologyPort : DeviceModelDynamicPortBase
    {
        /// <summary>
        /// Operation name sent with both the license request and the license release, so both calls
        /// refer to the same license.
        /// </summary>
        private const string NoBasicAdmLicense = "NoBasicAdmLicense";

        /// <summary>
        /// One server instance, created in Initialize and returned for every topology service
        /// request.
        /// </summary>
        private AlvatecDMTopologyServer _fcdTopologyServer;
        private ILicensingServer _licensing;
        /// <summary>
        /// Set only by the activation sequence; the deactivation sequence reads it to decide
        /// whether there is a license to release.
        /// </summary>
        private bool _licensed = false;

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public FcdTopologyPort()
            : base(false)
        {
        }

        #endregion


        /// <summary>
        /// Creates the Topology Service object.
        /// </summary>
        protected override void Initialize()
        {
            // The dataset must be an AlvatecOfflineDeviceModel; any other dataset makes the cast yield
            // null, and the Topology access then throws.
            _fcdTopologyServer = new AlvatecDMTopologyServer(
                (this.Dataset as AlvatecOfflineDeviceModel).Topology,
                this.Dataset.ToplevelTreenode);
        }

        #region IPortBase Member

        /// <summary>
        /// Initializes the service request.
        /// </summary>
        /// <param name="requiredServices">The required services.</param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The as-cast yields null if the returned service is not an ILicensingServer. Both
            // sequences call through this field without checking it.
            _licensing = requiredServices.GetService(
                "Licensing",
                typeof(ILicensingServer))
                as ILicensingServer;
            this.InitializeServicesResponse();
        }

        #endregion


        #region IPortBase Member

        /// <summary>
        /// Returns an IAbstractServer reference to the service.
        /// </summary>
        /// <param name="serviceName">Service required.</param>
        /// <param name="client">Client initializing the service.</param>
        /// <returns>IAbstractServer reference to the service.</returns>
        public override IAbstractServer GetService(
            Type serviceName, IAbstractClient client)
        {
            // Rejects calls after disposal before the shared server is touched.
            DbC.RequireNotDisposed(this, this.IsDisposed);

            // Only the topology server type is handled here; every other type goes to the base
            // port.
            if (serviceName == typeof(IFcdTopologyServer))
            {
                // The as-cast passes null for a client that does not implement IFcdTopologyClient.
                _fcdTopologyServer.SetClient(
                    client as IFcdTopologyClient);
                return _fcdTopologyServer;
            }
            else
                return base.GetService(serviceName, client);
        }

        #endregion

        #region IPortBase Member

        /// <summary>
        /// Method to find and allocate the required services.
        /// </summary>
        /// <param name="portAliasName">The port alias name.</param>
        /// <param name="requestedService">The requested service.</param>
        /// <returns></returns>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // Supplies the client side for the "Licensing" alias and type declared in the
            // RequiredService attribute on this class.
            if (portAliasName == "Licensing" &&
                requestedService == typeof(ILicensingServer))
                return new LicensingClient();
            else
                return base.GetServiceClient(portAliasName, requestedService);
        }

        #endregion


        #region Sequences
        #region ActivatePort

        private void Sequence_ActivatePort_Impl(SequenceContext context)
        {
            // A negative position means the sequence was never started. Positions 0 and 1 are the
            // only valid steps: 0 sends the request and 1 handles the response.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            // On first entry the request is sent. If WaitForResponse reports that the sequence
            // must wait, the method returns and is re-entered later, skipping this block and
            // continuing with the response below.
            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                _licensing.GetOperationLicenseRequest(
                    context.RequestIdentifier,
                    NoBasicAdmLicense);

                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // Only the response type is asserted, not success. A refused license is a valid
            // outcome: it is stored as false, and the sequence still ends with Success.
            DbC.AssertResponseType(this, context,
                typeof(PrireLin.Services.Implementation.Application.Licensing.LicensingService.LicensingClientData.GetOperationLicenseResponse));

            _licensed = context.ExecutionResult.IsSuccessful();
            // The server learns the license state here, so a topology server obtained before
            // activation completes has not yet received it.
            _fcdTopologyServer.SetMultipleAdmsLicensed(_licensed);
            context.SetSequenceResult(CoDIAException.Success);

            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceSuccessful;
        }

        /// <summary>
        /// The proxy is what CoRoutine runs; it only forwards to the implementation.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivatePort_Proxy(SequenceContext context)
        {
            Sequence_ActivatePort_Impl(context);
        }

        /// <summary>
        /// Activates the port and requests the operation license.
        /// </summary>
        /// <param name="context">The sequence context.</param>
        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            // A null context is replaced by a new one. A disposed context is rejected, because a
            // finished sequence cannot be reused. The proxy is then stored in the context and
            // executed with no arguments.
            SequenceFunction function = new SequenceFunction(Sequence_ActivatePort_Proxy);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }
        #endregion

        #region DeactivatePort

        private void Sequence_DeactivatePort_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // No license was granted, so nothing is released and the licensing service is not
                // contacted. The sequence ends successfully at once.
                if (!_licensed)
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceSuccessful;
                    return;
                }

                _licensing.ReleaseOperationLicenseRequest(
                    context.RequestIdentifier,
                    NoBasicAdmLicense);

                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // Unlike activation, a failed release breaks the contract.
            DbC.AssertResponseSuccess(this, context);
            DbC.AssertResponseType(this, context,
                typeof(PrireLin.Services.Implementation.Application.Licensing.LicensingService.LicensingClientData.ReleaseOperationLicenseResponse));

            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceSuccessful;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivatePort_Proxy(SequenceContext context)
        {
            Sequence_DeactivatePort_Impl(context);
        }

        /// <summary>
        /// Deactivates the port and releases the operation license.
        /// </summary>
        /// <param name="context">The sequence context.</param>
        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            // Same start-up steps as activation: a fresh context when null, rejection of a
            // disposed one, then execution of the deactivation proxy.
            SequenceFunction function = new SequenceFunction(Sequence_DeactivatePort_Proxy);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }
        #endregion
        #endregion
    }
}
