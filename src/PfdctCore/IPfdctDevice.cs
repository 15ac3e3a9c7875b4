/*
 * Contract for one discovered device: its address, subnet, state and data, plus operations that
 * validate and write configuration, locate, reboot or reset the device, dump or clear its logs and
 * update its firmware. Write, Locate, Reboot, ResetToDefaults and UpdateFirmware take callback
 * delegates declared here, each receiving the device as sender. Three plain EventHandler events
 * signal data changes.
 */
using System;
using LORVINOR.FT.Net;

namespace PfdctCore {
    public interface IPfdctDevice
    {
        IPAddress IPAddress { get; }
        string Subnet { get; }
        PfdctDeviceState State { get; }
        IPfdctData Data { get; }

        object Tag { get; set; }


        void RefreshData();


        /// <summary>
        /// Validate returns its message through validationError. Write takes the same
        /// PfdctConfigData, returns changesRequireRestart alongside its bool, and reports a
        /// PfdctWriteResult through the callback.
        /// </summary>
        bool Validate(PfdctConfigData configData, out string validationError);
        bool Write(PfdctConfigData configData, out bool changesRequireRestart, PfdctDeviceWriteCompletedCallback writeCompletedCallback);


        /// <summary>
        /// The locate, reboot and reset callbacks default to null, so callers may leave them out.
        /// </summary>
        void Locate(bool locate, PfdctDeviceLocateCallback locateCompletedCallback = null);
        void Reboot(PfdctDeviceResetRebootCompletedCallback rebootCompletedCallback = null);
        void ResetToDefaults(bool reboot, PfdctDeviceResetRebootCompletedCallback resetCompletedCallback = null);


        bool DumpLog(string logName, IPAddress dumpAddress, ushort dumpPort);
        bool ClearLog(string logName);


        IPfdctFirmwareFileInfo ValidateFirmwareFile(string filename);
        void CancelFirmwareUpdate();
        bool UpdateFirmware(string filename, IPfdctFirmwareFileInfo firmwareFileInfo, PfdctDeviceFirmwareUpdateProgressNotification updateProgressNotification, PfdctDeviceFirmwareUpdateCompletedCallback updateCompletedCallback);


        event EventHandler DataChanged;


        event EventHandler DeviceDataChanged;
        event EventHandler DeviceDataUpdated;
    }

    /// <summary>
    /// Plain numbered states, not flags: Down is 0, Configured is 3, and Identifying is 4.
    /// </summary>
    public enum PfdctDeviceState
    {
        Down=0x00,
        Configuring=0x01,
        Misconfigured=0x02,
        Configured=0x03,

        Identifying = 0x04,
    }

    public delegate void PfdctDeviceWriteCompletedCallback(IPfdctDevice sender, PfdctWriteResult result);

    public delegate void PfdctDeviceLocateCallback(IPfdctDevice sender, PfdctLocateResult result);

    public delegate void PfdctDeviceResetRebootCompletedCallback(IPfdctDevice sender, PfdctResetRebootResult result);

    public delegate void PfdctDeviceFirmwareUpdateProgressNotification(IPfdctDevice sender, string step, double percentage);

    public delegate void PfdctDeviceFirmwareUpdateCompletedCallback(IPfdctDevice sender, bool success, string description);

}
