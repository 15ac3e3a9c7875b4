/*
 * Completes each module and service state sequence of a device model main port at once, reports
 * the device data as equal to the dataset and treats device identification as done without any
 * communication. All of them go through Finish, which runs a one-step coroutine that sets a
 * sequence result only when a value is given.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Frameworks.DataObjects.Communication;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Main port of a device model module whose states need no work of their own: activation and
    /// deactivation of the module and of its offline and online services end at once, the device's
    /// data count as equal to the dataset, and a device needs no identification.
    /// </summary>
    public abstract class StaticMainPortBase : DeviceModelStaticMainPortBase
    {
        protected StaticMainPortBase(Type onlineDeviceModelType)
            : base(onlineDeviceModelType)
        {
        }

        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            Finish(context, null);
        }

        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            // The only override here that passes a value, so it alone sets a result: Success with
            // Equal.
            Finish(context, EDeviceDataState.Equal);
        }

        /// <summary>
        /// The explicit communication, connection count and parameters are not read.
        /// </summary>
        public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            Finish(context, null);
        }

        /// <summary>
        /// A null context gets a new default one, so callers may pass none.
        /// </summary>
        private static void Finish(SequenceContext context, object resultValue)
        {
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Finish_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { resultValue });
        }

        [SequenceImplementationFound]
        private static void Finish_Proxy(SequenceContext context)
        {
            // Only one step runs; any resumption after position 0 throws
            // ExecutionFinishedException.
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            object resultValue = context.SequenceParameters[0];
            // With a null value no result is set here.
            if (resultValue != null)
                context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, resultValue);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
