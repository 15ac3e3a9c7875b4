using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Carries out the device commands of a device model's online device model (its device
    /// parameters of type BooleanDeviceCommandDataObject, e.g. a save request): started, the
    /// command is written to the device (true) through the sessions' explicit communication of the
    /// main port, then read again until the device has cleared it, which ends the command
    /// (BooleanDeviceCommandDataObject.DeviceValue); a write or read that fails ends it with an error.
    /// </summary>
    internal static class DeviceCommandExecution
    {
        public static void Follow(DeviceModelStaticMainPortBase mainPort, DataObjectContainerBase model)
        {
            foreach (DataObjectBase dataObject in DataObjectContainerDatasetBase.DataObjects(model).Values)
            {
                BooleanDeviceCommandDataObject command = dataObject as BooleanDeviceCommandDataObject;
                if (command != null && command.IsDeviceWritable)
                    command.ExecuteCommandEvent += delegate { Run(mainPort, command, true); };
            }
        }

        private static void Run(DeviceModelStaticMainPortBase mainPort, BooleanDeviceCommandDataObject command, bool write)
        {
            SequenceContext context = new SequenceContext(mainPort.SequenceDomain);
            context.OnExecutionFinished += delegate(SequenceContext done)
            {
                AsyncResult result = done.ExecutionResult.Result;
                if (result != null && !result.IsSuccessful())
                    command.ExecutionFinishedWithError(result.ResponseCode.ToString());
                else if (command.State == ECommandState.Active)
                    Run(mainPort, command, false);
            };
            if (write)
                mainPort.SessionExplicitDataObjectCommunicationServer.Sequence_WriteDataObjectRequest(context, command);
            else
                mainPort.SessionExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context, command);
        }
    }
}
