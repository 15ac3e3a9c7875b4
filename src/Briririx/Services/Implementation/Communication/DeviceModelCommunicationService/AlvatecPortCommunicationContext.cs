namespace Briririx.Services.Implementation.Communication.DeviceModelCommunicationService
{
    /// <summary>
    /// Holds only the key name for an ALVATEC port's COM port setting; not instantiable.
    /// </summary>
    public class AlvatecPortCommunicationContext
    {
        public const string KeyComPort = "AlvatecPort.ComPort";

        private AlvatecPortCommunicationContext()
        {
        }
    }
}
