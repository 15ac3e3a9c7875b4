using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation
{
    /// <summary>
    /// A filter of a device model communication server (DMCommMasterServer.AddFilter): it sees the
    /// device parameters of the requests on their way to the device and of the answers on their way
    /// back, and may replace entries in place (e.g. ask for another parameter and turn its value
    /// back into the one asked for).
    /// </summary>
    public interface IDeviceCommunicationFilter
    {
        void FilterReadRequest(DeviceParameterDescription[] deviceParameters);

        void FilterReadResponse(DeviceParameterValue[] deviceParameters);

        void FilterWriteRequest(DeviceParameterValue[] deviceParameters);

        void FilterWriteResponse(DeviceParameterValue[] deviceParameters);
    }
}
