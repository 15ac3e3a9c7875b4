using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// The print function (the offline GUI's print, which the function manager reaches under its
    /// OfflinePrint alias) as the port executes it: it ends at once with the dataset's print tree.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public partial class OfflinePrintPort
    {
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

        private sealed class PrintFunctionServer : IFunctionExecutionServer
        {
            private readonly OfflinePrintPort _port;
            private readonly IFunctionExecutionClient _client;

            public PrintFunctionServer(OfflinePrintPort port, IFunctionExecutionClient client)
            {
                _port = port;
                _client = client;
            }

            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                PrintHandle handle = new PrintHandle(++_port._prints);
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
                _client.FunctionFinishedNotification(CoDIAException.Success, handle, new PrintFunctionResult(_port.GetPrintData()));
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
                _client.CancelResponse(requestId, new CoDIAException("The print has ended already"), functionHandle);
            }
        }

        private int _prints;

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IFunctionExecutionServer))
                return new PrintFunctionServer(this, (IFunctionExecutionClient)client);
            return base.GetService(serviceName, client);
        }
    }
}
