/*
 * Offline port that serves printing in two ways: GetService returns a PrintServer for IPrintServer
 * and a PrintFunctionServer for IFunctionExecutionServer. Both answer at once with a tree built by
 * the derived port's GetPrintData. PrintVisitor is a helper that fills a print tree node with
 * parameters taken from data objects. Activation and deactivation run a proxy sequence that
 * finishes without any step. _prints counts function invocations across all function servers of
 * the port and gives each print handle its key.
 */
using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess.PrintService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The offline port that prints a device model's dataset: GetPrintData gives the tree of
    /// captions and parameters the print service hands out.
    /// </summary>
    [ProvidedService(typeof(IPrintServer), typeof(IPrintClient))]
    public abstract class OfflinePrintPortBase : OfflinePortBase
    {
        /// <summary>
        /// Adds data objects to a print tree node as parameters (label, help, value).
        /// </summary>
        public class PrintVisitor
        {
            private readonly PrintTreenode _node;
            private readonly IResourceManager _resourceManager;

            public PrintVisitor(PrintTreenode node, IResourceManager resourceManager)
            {
                _node = node;
                _resourceManager = resourceManager;
            }

            public void AddDataObjectToTreenode(DataObjectBase dataObject)
            {
                AddDataObjectToTreenode(dataObject, dataObject.Label, null);
            }

            /// <summary>
            /// The data object's parameter captioned with the label given (e.g. an alarm switch with
            /// its alarm's label).
            /// </summary>
            public void AddDataObjectToTreenode(DataObjectBase dataObject, BrinoLin.BasicDataTypes.LocalizedStringValue label)
            {
                AddDataObjectToTreenode(dataObject, label, null);
            }

            /// <summary>
            /// The data object's parameter captioned with the label given, its value preceded by the
            /// value text (e.g. a limit's on/off switch under the limit's label: "Alarm enabled: True").
            /// </summary>
            public void AddDataObjectToTreenode(DataObjectBase dataObject, BrinoLin.BasicDataTypes.LocalizedStringValue caption, BrinoLin.BasicDataTypes.LocalizedStringValue valueText)
            {
                // A null caption falls back to the data object's Name; otherwise the caption is
                // localized. A missing Help gives an empty help text.
                string label = caption == null ? dataObject.Name : _resourceManager.GetString(caption.Value);
                string help = dataObject.Help == null ? string.Empty : _resourceManager.GetString(dataObject.Help.Value);
                BrinoLin.BasicDataTypes.CoDIAValue value = dataObject.VariantValue;
                // For an enumeration, the printed value becomes the localized label of the entry
                // whose value equals the enumeration's Value. Null entries are skipped, the last
                // matching entry wins, and with no match the raw value stays.
                PrireLin.Frameworks.DataObjects.EnumerationDataObjectBase enumeration = dataObject as PrireLin.Frameworks.DataObjects.EnumerationDataObjectBase;
                if (enumeration != null)
                {
                    foreach (PrireLin.DataTypes.EnumerationListEntry entry in enumeration.EnumEntries.Value)
                    {
                        if (entry != null && entry.Value.Value == enumeration.Value)
                            value = new BrinoLin.BasicDataTypes.StringValue(_resourceManager.GetString(entry.Label.Value));
                    }
                }
                // With a value text the value becomes one string, "text: X", where X is the
                // current value's Value property read by reflection. That value may already be the
                // enumeration label string. The value's type must have a public Value property.
                // For a null value, Convert.ToString gives an empty string, e.g. "Alarm enabled:
                // ".
                if (valueText != null)
                    value = new BrinoLin.BasicDataTypes.StringValue(_resourceManager.GetString(valueText.Value) + ": " + Convert.ToString(value == null ? null : value.GetType().GetProperty("Value").GetValue(value, null)));
                // Every call adds exactly one parameter to the node; the second text and the two
                // middle arguments are passed empty or null.
                _node.Parameters.Add(new PrintParameterDescription(label, string.Empty, help, null, null, value));
            }
        }

        private sealed class PrintServer : IPrintServer
        {
            private readonly OfflinePrintPortBase _port;
            private readonly IPrintClient _client;

            public PrintServer(OfflinePrintPortBase port, IPrintClient client)
            {
                _port = port;
                _client = client;
            }

            public void GetPrintDataRequest(int requestId)
            {
                // The response is sent synchronously with the caller's requestId and always
                // reports success. The print tree is built anew on each request.
                _client.GetPrintDataResponse(requestId, CoDIAException.Success, _port.GetPrintData());
            }
        }

        /// <summary>
        /// Passing false means the port is not created once per connection.
        /// </summary>
        protected OfflinePrintPortBase(OfflineSessionBase session)
            : base(false, session)
        {
        }

        /// <summary>
        /// The print port needs no setup of its own.
        /// </summary>
        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
        {
            // No required services are used, so initialization of services is answered
            // immediately.
            InitializeServicesResponse();
        }

        /// <summary>
        /// The print tree of the dataset.
        /// </summary>
        public abstract PrintTreenode GetPrintData();

        /// <summary>
        /// Handle of one print. Key is the only custom hash field it contributes.
        /// </summary>
        [Serializable]
        private sealed class PrintHandle : FunctionInstanceHandle
        {
            public readonly int Key;

            public PrintHandle(int key)
            {
                Key = key;
            }

            protected override void OnGetHashData(ArrayList customHashFields)
            {
                customHashFields.Add(Key);
            }
        }

        /// <summary>
        /// The print function (the function manager's OfflinePrint, where the port provides
        /// IFunctionExecutionServer) as the port executes it: it ends at once with the print tree.
        /// </summary>
        private sealed class PrintFunctionServer : IFunctionExecutionServer
        {
            private readonly OfflinePrintPortBase _port;
            private readonly IFunctionExecutionClient _client;

            public PrintFunctionServer(OfflinePrintPortBase port, IFunctionExecutionClient client)
            {
                _port = port;
                _client = client;
            }

            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                // The shared counter is pre-incremented, so the first print gets key 1, the second
                // 2, and so on. The function identifier and parameters are ignored, so any invoked
                // function prints.
                PrintHandle handle = new PrintHandle(++_port._prints);
                // The handle is returned before the finished notification, so the client knows the
                // handle when the print ends.
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
                _client.FunctionFinishedNotification(CoDIAException.Success, handle, new PrintFunctionResult(_port.GetPrintData()));
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
                // Because invocation has already finished by the time it returns, a cancel is
                // always answered with an error.
                _client.CancelResponse(requestId, new CoDIAException("The print has ended already"), functionHandle);
            }
        }

        /// <summary>
        /// Print counter for the whole port, incremented only by InvokeFunctionRequest.
        /// </summary>
        private int _prints;

        /// <summary>
        /// Each request creates a new server object bound to the given client; other service types
        /// are handed to the base port.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IPrintServer))
                return new PrintServer(this, (IPrintClient)client);
            if (serviceName == typeof(IFunctionExecutionServer))
                return new PrintFunctionServer(this, (IFunctionExecutionClient)client);
            return base.GetService(serviceName, client);
        }

        protected override void Sequence_ActivateOfflinePort(SequenceContext context)
        {
            // Installs the proxy as the sequence function and runs it through the coroutine engine
            // on the context that StartOfflineSequence created.
            context.ContextInformation.SequenceFunction = Sequence_OfflinePort_Proxy;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context);
        }

        protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Sequence_OfflinePort_Proxy;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context);
        }

        /// <summary>
        /// Printing needs nothing set up or released as the port changes its state.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_OfflinePort_Proxy(SequenceContext context)
        {
            // A context that has not been started is refused with ExecutionNotStartedException.
            // That is the exception OfflinePortBase.StartOfflineSequence catches in order to rerun
            // the sequence as a new context.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            // The state passes through Executing straight to Finished, ending the sequence without
            // a step.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
