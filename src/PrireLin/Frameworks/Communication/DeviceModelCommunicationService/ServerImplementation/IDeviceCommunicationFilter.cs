using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation
{
    /// <summary>
    /// A filter of a device model communication server (DMCommMasterServer.AddFilter): it sees the
    /// device parameters of the requests on their way to the device and of the answers on their way
    /// back, and may replace entries in place (e.g. ask for another parameter and turn its value
    /// back into the one asked for); the same for the monitored parameters (their monitoring
    /// requests on the way down, their value notifications on the way back).
    /// </summary>
    public interface IDeviceCommunicationFilter
    {
        void FilterReadRequest(DeviceParameterDescription[] deviceParameters);

        void FilterReadResponse(DeviceParameterValue[] deviceParameters);

        void FilterWriteRequest(DeviceParameterValue[] deviceParameters);

        void FilterWriteResponse(DeviceParameterValue[] deviceParameters);

        void FilterMonitorRequest(DeviceParameterDescription[] deviceParameters);

        void FilterMonitoredInvalidRequest(DeviceParameterDescription[] deviceParameters);

        void FilterMoitoredContextChangedRequest(DeviceParameterDescription[] oldDeviceParameters, DeviceParameterDescription[] newDeviceParameters);

        void FilterUnmonitorRequest(DeviceParameterDescription[] deviceParameters);

        void FilterDeviceParameterNotification(DeviceParameterValue[] deviceParameters);
    }
}
