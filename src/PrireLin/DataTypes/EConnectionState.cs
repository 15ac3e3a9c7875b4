using PrireLin.Infrastructure.Helper;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// Class for internal usage. Not part of the official communication data types!
    /// </summary>
    public enum EConnectionState
    {
        /// <summary>
        /// DTM is not cleanly connected to the bus. There is no communication to the device possible. No device information is available.
        /// </summary>
        [EnumEntryLabel]
        Disturbed = 0,
        /// <summary>
        /// The DTM is disconnected from any device.
        /// </summary>
        [EnumEntryLabel]
        Disconnected = 1,
        /// <summary>
        /// no Illegal DTM state. The DTM is in the process of disconnecting.
        /// </summary>
        [EnumEntryLabel]
        Standby = 2,
        /// <summary>
        /// The DTM is in the process of disconnecting. No communication to the device is possible but device information can be requested.
        /// </summary>
        [EnumEntryLabel]
        Disconnecting = 3,
        /// <summary>
        /// The DTM is in the process of connecting to a device
        /// </summary>
        [EnumEntryLabel]
        Connecting = 4,
        /// <summary>
        /// The DTM connects to an FDA. This state is illegal and the DTM must not remain in this state. The DTM goes on to Connected state if the assigned FDA has been released successfully or the DTM goes on to Disconnecting state if the DTM fails to obtain exclusive access to the FDA.
        /// </summary>
        [EnumEntryLabel]
        Identifying = 5,
        /// <summary>
        /// The DTM is connected to a device. Cyclic communication to the device is possible. Device information is available.
        /// </summary>
        [EnumEntryLabel]
        Connected = 6,
        /// <summary>
        /// The online host (the device model behind the online GUI) is connected and works: the
        /// state the device model reaches as Connected.
        /// </summary>
        OnlineHostOperational = Connected,
        Online = Connected,
        /// <summary>
        /// The connection is up and the device can be read (the ADM device model's name of Connected).
        /// </summary>
        Ready = Connected,
    }
}
