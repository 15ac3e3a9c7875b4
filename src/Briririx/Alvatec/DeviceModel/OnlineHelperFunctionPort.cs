using System;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using BrinoLin.BasicDataTypes;

using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.Communication;

using Briririx.DataTypes;
using Briririx.Alvatec.DeviceModel.Structure;

namespace Briririx.Alvatec.DeviceModel
{
    using ReadDataObjectDeviceValueResponse = PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadDataObjectDeviceValueResponse;
    using WriteDataObjectResponse = PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse;

    /// <summary>
    /// Offers the online helper functions through the function execution service. Each function
    /// reads or writes one data object of the helper session on the device and reports the outcome
    /// through FunctionExecutionFinishedNotification.
    /// </summary>
    [ProvidedService(
        typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer),
        typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient))]
    public class OnlineHelperFunctionPort : OnlineFunctionExecutionPortBase
    {
        /// <summary>
        /// Returns null if the session container is of any other type. The constructor always
        /// passes an AlvatecOnlineHelperSession to the base class.
        /// </summary>
        AlvatecOnlineHelperSession Session
        {
            get
            {
                return this.SessionDataObjectContainer as AlvatecOnlineHelperSession;
            }
        }

        public OnlineHelperFunctionPort()
            : base(new AlvatecOnlineHelperSession())
        {
        }

        /// <summary>
        /// Registers each function under the name callers use to start it. All functions share the
        /// same cancel handler.
        /// </summary>
        protected override void Initialize()
        {
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "GetTopology",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartGetTopology),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "SetTopology",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartSetTopology),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "GetPorts",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartGetPorts),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "ScanPort",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartScanPort),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "GetMaxRequestTimeout",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartGetMaxRequestTimeout),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "FindNeighbours",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartFindNeighbours),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
            {
                var fd = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(
                    "LocateDiagGateways",
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.StartFunctionDelegate(this.StartLocateDiagGateways),
                    new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor.CancelFunctionDelegate(this.CancelFunction));
                this.FunctionExecutionServer.AddFunctionDescriptor(fd);
            }
        }

        #region initialize required services

        /// <summary>
        /// No services need to be resolved, so the request is answered right away.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        // needed only for explicit communication
        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            // For the messaging server a new client is created on every call. All other services
            // are resolved by the base class.
            if (requestedService == typeof(IMessagingServer))
                return new MessagingClient();

            return base.InternalGetServiceClient(portAliasName, requestedService);
        }

        #endregion

        #region "Function: ActivatePort"

        [CoSequence]
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        #endregion
        #region "Function: DeactivatePort"
        [CoSequence]
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }
        #endregion

        #region Generic functions

        /// <summary>
        /// Always returns false, so none of the registered functions can be cancelled once started.
        /// </summary>
        private bool CancelFunction(object reference)
        {
            return false;
        }

        #endregion

        #region GetTopology

        /// <summary>
        /// Starts the sequence and returns null at once. The outcome is reported later through
        /// FunctionExecutionFinishedNotification on the handle.
        /// </summary>
        private object StartGetTopology(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            this.Sequence_GetTopology(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_GetTopology(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecConfigValue cfgVal = null;
            OnlineHelperFunctions.GetTopologyResult result = null;

            // The main port is assumed to be a StaticMainPortBase. Any other type makes the cast
            // yield null, and the next line then fails.
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            // Every function first waits until the device is online. If that fails, the error code
            // is reported with a null result and nothing is read or written.
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // read CONFIGURATION
            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.CONFIGURATION);
            context.Yield();

            // Asserts that the child sequence answered with a read response before the result is
            // cast below.
            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            // The cast is done before the success check, so a failed read can still pass a null
            // cfgVal on to the result.
            cfgVal = (resp.DeviceValue as AlvatecConfigValue);
            if (e.IsSuccess())
            {
                // The value is only asserted to be of the expected type when the read succeeded.
                // On failure the error code is reported together with a result built from a null
                // value.
                DbC.Assert(this, cfgVal != null, "returned value is no AlvatecConfigValue");
            }

            // The result is always created, even after a failed read, so the caller receives a
            // non-null result object whose content may be null.
            result = new OnlineHelperFunctions.GetTopologyResult(cfgVal);

            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_GetTopology(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_GetTopology_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_GetTopology_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_GetTopology_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_GetTopology_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecConfigValue cfgVal = null;
            OnlineHelperFunctions.GetTopologyResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The main port is assumed to be a StaticMainPortBase. Any other type makes the cast
            // yield null, and the next line then fails.
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            // Every function first waits until the device is online. If that fails, the error code
            // is reported with a null result and nothing is read or written.
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // read CONFIGURATION
                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.CONFIGURATION);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    // Asserts that the child sequence answered with a read response before the result is
                    // cast below.
                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    // The cast is done before the success check, so a failed read can still pass a null
                    // cfgVal on to the result.
                    cfgVal = (resp.DeviceValue as AlvatecConfigValue);
                    if (e.IsSuccess())
                    {
                        // The value is only asserted to be of the expected type when the read succeeded.
                        // On failure the error code is reported together with a result built from a null
                        // value.
                        DbC.Assert(this, cfgVal != null, "returned value is no AlvatecConfigValue");
                    }

                    // The result is always created, even after a failed read, so the caller receives a
                    // non-null result object whose content may be null.
                    result = new OnlineHelperFunctions.GetTopologyResult(cfgVal);

                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region SetTopology

        /// <summary>
        /// Rejects null parameters and parameters of any type other than SetTopologyParameters
        /// before the sequence starts.
        /// </summary>
        private object StartSetTopology(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            DbC.RequireParameterNotNull(this, parameters);
            OnlineHelperFunctions.SetTopologyParameters sparams = parameters as OnlineHelperFunctions.SetTopologyParameters;
            DbC.Require(this, sparams != null, "invalid parameters");

            this.Sequence_SetTopology(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle, sparams);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_SetTopology(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.SetTopologyParameters parameters
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // The value passed in by the caller is copied into the session's CONFIGURATION data
            // object first, because the write request below sends whatever that data object holds
            // at the time. The assignment must stay before the write.
            this.Session.OnlineHelperSessionOnly.CONFIGURATION.Value = parameters.AlvatecConfig.Value;

            // write CONFIGURATION
            DataObjectCommunication.Sequence_WriteDataObjectRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.CONFIGURATION);
            context.Yield();

            // Only the response code of the write is reported; no result object is returned.
            DbC.AssertResponseType(this, context, typeof(WriteDataObjectResponse));

            e = context.ExecutionResult.Result.ResponseCode;

            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, null);
        }
#else
        [CoSequence]
        private void Sequence_SetTopology(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.SetTopologyParameters parameters
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_SetTopology_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle, parameters });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_SetTopology_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_SetTopology_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0], (OnlineHelperFunctions.SetTopologyParameters)sequenceParameters[1]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_SetTopology_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.SetTopologyParameters parameters
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // The value passed in by the caller is copied into the session's CONFIGURATION data
                    // object first, because the write request below sends whatever that data object holds
                    // at the time. The assignment must stay before the write.
                    this.Session.OnlineHelperSessionOnly.CONFIGURATION.Value = parameters.AlvatecConfig.Value;

                    // write CONFIGURATION
                    DataObjectCommunication.Sequence_WriteDataObjectRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.CONFIGURATION);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    // Only the response code of the write is reported; no result object is returned.
                    DbC.AssertResponseType(this, context, typeof(WriteDataObjectResponse));

                    e = context.ExecutionResult.Result.ResponseCode;

                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, null);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region GetPorts

        /// <summary>
        /// GetPorts takes no parameters, so none are checked.
        /// </summary>
        private object StartGetPorts(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters)
        {
            this.Sequence_GetPorts(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_GetPorts(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.BasicDataTypes.StringArrayValue portsValue = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            string[] value = null;
            OnlineHelperFunctions.GetPortsResult result = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // read AVAILABLE_PORTS
            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(), this.Session.OnlineHelperSessionOnly.AVAILABLE_PORTS);
            context.Yield();

            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            portsValue = (resp.DeviceValue as StringArrayValue);
            // An empty value is reported when the read fails, while the result object itself is
            // still created.
            value = null;
            if (e.IsSuccess())
            {
                DbC.Assert(this, portsValue != null, "returned value is no StringArrayValue");
                // On success the caller receives the raw string array of port names.
                value = portsValue.Value;
            }

            result = new OnlineHelperFunctions.GetPortsResult(value);

            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_GetPorts(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_GetPorts_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_GetPorts_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_GetPorts_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_GetPorts_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.BasicDataTypes.StringArrayValue portsValue = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            string[] value = null;
            OnlineHelperFunctions.GetPortsResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // read AVAILABLE_PORTS
                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(), this.Session.OnlineHelperSessionOnly.AVAILABLE_PORTS);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    portsValue = (resp.DeviceValue as StringArrayValue);
                    // An empty value is reported when the read fails, while the result object itself is
                    // still created.
                    value = null;
                    if (e.IsSuccess())
                    {
                        DbC.Assert(this, portsValue != null, "returned value is no StringArrayValue");
                        // On success the caller receives the raw string array of port names.
                        value = portsValue.Value;
                    }

                    result = new OnlineHelperFunctions.GetPortsResult(value);

                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region ScanPort

        /// <summary>
        /// Rejects null parameters and parameters of any type other than ScanPortParameters.
        /// </summary>
        private object StartScanPort(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            DbC.RequireParameterNotNull(this, parameters);
            OnlineHelperFunctions.ScanPortParameters sparams = parameters as OnlineHelperFunctions.ScanPortParameters;
            DbC.Require(this, sparams != null, "invalid parameters");

            this.Sequence_ScanPort(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle, sparams);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_ScanPort(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.ScanPortParameters parameters
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecConfigValue cfgValue = null;
            AlleLix.ALVATECConfig value = null;
            OnlineHelperFunctions.ScanPortResult result = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // time consuming, dont cancel this leave state on error!
            this.Session.OnlineHelperSessionOnly.SCAN_PORT.SetContextEntry("Alvatec.ScanPortSettings", parameters.Settings);

            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.SCAN_PORT);
            context.Yield();

            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            cfgValue = (resp.DeviceValue as AlvatecConfigValue);
            // Reset so that a failed read reports a null result rather than a partial value.
            value = null;
            if (e.IsSuccess())
            {
                DbC.Assert(this, cfgValue != null, "returned value is no AlvatecConfigValue");
                // On success the device must return exactly one port configuration, because only
                // one port was scanned. Zero or several entries fail this assertion instead of
                // being passed to the caller.
                DbC.Assert(this, cfgValue.Value.Config.Length == 1, "ScanPort returned invalid number of ports (!= 1)");
                value = cfgValue.Value;
            }

            result = new OnlineHelperFunctions.ScanPortResult(value);

            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_ScanPort(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.ScanPortParameters parameters
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_ScanPort_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle, parameters });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ScanPort_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_ScanPort_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0], (OnlineHelperFunctions.ScanPortParameters)sequenceParameters[1]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_ScanPort_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.ScanPortParameters parameters
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecConfigValue cfgValue = null;
            AlleLix.ALVATECConfig value = null;
            OnlineHelperFunctions.ScanPortResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // time consuming, dont cancel this leave state on error!
                    this.Session.OnlineHelperSessionOnly.SCAN_PORT.SetContextEntry("Alvatec.ScanPortSettings", parameters.Settings);

                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.SCAN_PORT);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    cfgValue = (resp.DeviceValue as AlvatecConfigValue);
                    // Reset so that a failed read reports a null result rather than a partial value.
                    value = null;
                    if (e.IsSuccess())
                    {
                        DbC.Assert(this, cfgValue != null, "returned value is no AlvatecConfigValue");
                        // On success the device must return exactly one port configuration, because only
                        // one port was scanned. Zero or several entries fail this assertion instead of
                        // being passed to the caller.
                        DbC.Assert(this, cfgValue.Value.Config.Length == 1, "ScanPort returned invalid number of ports (!= 1)");
                        value = cfgValue.Value;
                    }

                    result = new OnlineHelperFunctions.ScanPortResult(value);

                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region GetMaxRequestTimeout

        /// <summary>
        /// Rejects null parameters and parameters of any type other than
        /// GetMaxRequestTimeoutParameters.
        /// </summary>
        private object StartGetMaxRequestTimeout(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            DbC.RequireParameterNotNull(this, parameters);
            OnlineHelperFunctions.GetMaxRequestTimeoutParameters sparams =
                parameters as OnlineHelperFunctions.GetMaxRequestTimeoutParameters;
            DbC.Require(this, sparams != null, "invalid parameters");

            this.Sequence_GetMaxRequestTimeout(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle, sparams);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_GetMaxRequestTimeout(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.GetMaxRequestTimeoutParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            BrinoLin.BasicDataTypes.U32ArrayValue u32Value = null;
            OnlineHelperFunctions.GetMaxRequestTimeoutResult result = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // time consuming, dont cancel this leave state on error!
            this.Session.OnlineHelperSessionOnly.MAX_REQUEST_TIMEOUTS.SetContextEntry("Alvatec.MaxRequestTimeoutSettings", settings.Settings);

            // read MAX_REQUEST_TIMEOUTS
            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.MAX_REQUEST_TIMEOUTS);
            context.Yield();

            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            u32Value = (resp.DeviceValue as U32ArrayValue);
            // Unlike GetTopology, GetPorts and ScanPort, no result object is created when the read
            // fails, so the caller receives null together with the error code.
            result = null;

            if (e.IsSuccess())
            {
                DbC.Assert(this, u32Value != null, "returned value is no U32ArrayValue");
                result = new OnlineHelperFunctions.GetMaxRequestTimeoutResult(u32Value.Value);
            }

            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_GetMaxRequestTimeout(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.GetMaxRequestTimeoutParameters settings
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_GetMaxRequestTimeout_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle, settings });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_GetMaxRequestTimeout_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_GetMaxRequestTimeout_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0], (OnlineHelperFunctions.GetMaxRequestTimeoutParameters)sequenceParameters[1]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_GetMaxRequestTimeout_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.GetMaxRequestTimeoutParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            BrinoLin.BasicDataTypes.U32ArrayValue u32Value = null;
            OnlineHelperFunctions.GetMaxRequestTimeoutResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // time consuming, dont cancel this leave state on error!
                    this.Session.OnlineHelperSessionOnly.MAX_REQUEST_TIMEOUTS.SetContextEntry("Alvatec.MaxRequestTimeoutSettings", settings.Settings);

                    // read MAX_REQUEST_TIMEOUTS
                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.MAX_REQUEST_TIMEOUTS);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    u32Value = (resp.DeviceValue as U32ArrayValue);
                    // Unlike GetTopology, GetPorts and ScanPort, no result object is created when the read
                    // fails, so the caller receives null together with the error code.
                    result = null;

                    if (e.IsSuccess())
                    {
                        DbC.Assert(this, u32Value != null, "returned value is no U32ArrayValue");
                        result = new OnlineHelperFunctions.GetMaxRequestTimeoutResult(u32Value.Value);
                    }

                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region FindNeighbours

        /// <summary>
        /// Rejects null parameters and parameters of any type other than FindNeighboursParameters.
        /// </summary>
        private object StartFindNeighbours(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            DbC.RequireParameterNotNull(this, parameters);
            OnlineHelperFunctions.FindNeighboursParameters sparams = parameters as OnlineHelperFunctions.FindNeighboursParameters;
            DbC.Require(this, sparams != null, "invalid parameters");

            this.Sequence_FindNeighbours(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle, sparams);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_FindNeighbours(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.FindNeighboursParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecNeighboursValue nbrValue = null;
            OnlineHelperFunctions.FindNeighboursResult result = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // time consuming, dont cancel this leave state on error!
            this.Session.OnlineHelperSessionOnly.NEIGHBOURS.SetContextEntry("Alvatec.FindNeighboursSettings", settings.Settings);

            // read NEIGHBOURS
            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.NEIGHBOURS);
            context.Yield();

            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            nbrValue = (resp.DeviceValue as AlvatecNeighboursValue);
            // The result stays null on failure, so only a successful read yields a
            // FindNeighboursResult.
            result = null;
            if (e.IsSuccess())
            {
                DbC.Assert(this, nbrValue != null, "returned value is no AlvatecNeighboursValue");
                result = new OnlineHelperFunctions.FindNeighboursResult(nbrValue.Value);
            }
            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_FindNeighbours(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.FindNeighboursParameters settings
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_FindNeighbours_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle, settings });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_FindNeighbours_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_FindNeighbours_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0], (OnlineHelperFunctions.FindNeighboursParameters)sequenceParameters[1]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_FindNeighbours_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.FindNeighboursParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            AlvatecNeighboursValue nbrValue = null;
            OnlineHelperFunctions.FindNeighboursResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // time consuming, dont cancel this leave state on error!
                    this.Session.OnlineHelperSessionOnly.NEIGHBOURS.SetContextEntry("Alvatec.FindNeighboursSettings", settings.Settings);

                    // read NEIGHBOURS
                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.NEIGHBOURS);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    nbrValue = (resp.DeviceValue as AlvatecNeighboursValue);
                    // The result stays null on failure, so only a successful read yields a
                    // FindNeighboursResult.
                    result = null;
                    if (e.IsSuccess())
                    {
                        DbC.Assert(this, nbrValue != null, "returned value is no AlvatecNeighboursValue");
                        result = new OnlineHelperFunctions.FindNeighboursResult(nbrValue.Value);
                    }
                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion

        #region LocateDiagGateways

        /// <summary>
        /// Rejects null parameters and parameters of any type other than
        /// LocateDiagGatewaysParameters.
        /// </summary>
        private object StartLocateDiagGateways(
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters
            )
        {
            DbC.RequireParameterNotNull(this, parameters);
            OnlineHelperFunctions.LocateDiagGatewaysParameters sparams = parameters as OnlineHelperFunctions.LocateDiagGatewaysParameters;
            DbC.Require(this, sparams != null, "invalid parameters");

            this.Sequence_LocateDiagGateways(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(SequenceDomain), handle, sparams);
            return null;
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [CoSequence]
        private void Sequence_LocateDiagGateways(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.LocateDiagGatewaysParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            BrinoLin.BasicDataTypes.U32ArrayValue u32Value = null;
            OnlineHelperFunctions.LocateDiagGatewaysResult result = null;

            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            this.Sequence_WaitOnline(context.NewChild());
            context.Yield();

            if (!context.ExecutionResult.IsSuccessful())
            {
                this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                return;
            }

            // time consuming, dont cancel this leave state on error!
            this.Session.OnlineHelperSessionOnly.LOCATE_DIAG_GATEWAYS.SetContextEntry("Alvatec.LocateDiagGatewaysSettings", settings.Settings);

            // read LOCATE_DIAG_GATEWAYS
            DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                this.Session.OnlineHelperSessionOnly.LOCATE_DIAG_GATEWAYS);
            context.Yield();

            DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

            resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
            e = context.ExecutionResult.Result.ResponseCode;
            u32Value = (resp.DeviceValue as U32ArrayValue);
            // The result stays null on failure, so only a successful read yields a
            // LocateDiagGatewaysResult.
            result = null;
            if (e.IsSuccess())
            {
                DbC.Assert(this, u32Value != null, "returned value is no U32ArrayValue");
                result = new OnlineHelperFunctions.LocateDiagGatewaysResult(u32Value.Value);
            }
            this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
        }
#else
        [CoSequence]
        private void Sequence_LocateDiagGateways(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.LocateDiagGatewaysParameters settings
            )
        {
            context.ContextInformation.SequenceFunction = Sequence_LocateDiagGateways_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { fnHandle, settings });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_LocateDiagGateways_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_LocateDiagGateways_Impl(context, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)sequenceParameters[0], (OnlineHelperFunctions.LocateDiagGatewaysParameters)sequenceParameters[1]);
        }

        /// <summary>
        /// Step form: 0 waits until online, 1 sends the request once online, 2 reports its answer.
        /// </summary>
        private void Sequence_LocateDiagGateways_Impl(
               BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,
               BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle fnHandle,
               OnlineHelperFunctions.LocateDiagGatewaysParameters settings
            )
        {
            StaticMainPortBase StaticMainPort = null;
            IExplicitDataObjectCommunicationServer DataObjectCommunication = null;
            ReadDataObjectDeviceValueResponse resp = null;
            BrinoLin.Infrastructure.Exceptions.CoDIAException e = null;
            BrinoLin.BasicDataTypes.U32ArrayValue u32Value = null;
            OnlineHelperFunctions.LocateDiagGatewaysResult result = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            StaticMainPort = this.MainPort as StaticMainPortBase;
            DataObjectCommunication = StaticMainPort.ExplicitDataObjectCommunicationServer;
            switch (context.ExecutionPosition)
            {
                case 0:
                    this.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:

                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, context.ExecutionResult.Result.ResponseCode, null);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // time consuming, dont cancel this leave state on error!
                    this.Session.OnlineHelperSessionOnly.LOCATE_DIAG_GATEWAYS.SetContextEntry("Alvatec.LocateDiagGatewaysSettings", settings.Settings);

                    // read LOCATE_DIAG_GATEWAYS
                    DataObjectCommunication.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(),
                        this.Session.OnlineHelperSessionOnly.LOCATE_DIAG_GATEWAYS);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:

                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectDeviceValueResponse));

                    resp = (context.ExecutionResult.Result) as ReadDataObjectDeviceValueResponse;
                    e = context.ExecutionResult.Result.ResponseCode;
                    u32Value = (resp.DeviceValue as U32ArrayValue);
                    // The result stays null on failure, so only a successful read yields a
                    // LocateDiagGatewaysResult.
                    result = null;
                    if (e.IsSuccess())
                    {
                        DbC.Assert(this, u32Value != null, "returned value is no U32ArrayValue");
                        result = new OnlineHelperFunctions.LocateDiagGatewaysResult(u32Value.Value);
                    }
                    this.FunctionExecutionServer.FunctionExecutionFinishedNotification(fnHandle, e, result);
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
#endif

        #endregion
    }
}
