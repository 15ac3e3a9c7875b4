namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
    /// <summary>
    /// Controls optional parameters during a read or write operation
    /// </summary>
    public class CommunicationContext
    {
                /// <summary>
                /// Private so that no instance can be made; the class only groups the context keys
                /// and enums.
                /// </summary>
                private CommunicationContext() { }

        /// <summary>
        /// The name of the context key of the priority parameter
        /// </summary>
        public const string KeyPriority = "Priority";
        /// <summary>
        /// The name of the context key of the refresh type parameter
        /// </summary>
        public const string KeyRefreshType = "RefreshType";

        /// <summary>
        /// The context keys under the names the device models use.
        /// </summary>
        public static class Constants
        {
            public const string RefreshType = KeyRefreshType;
        }

        /// <summary>
        /// The context keys under the names the ALVATEC device model's ports use.
        /// </summary>
        public static class Key
        {
            public const string RefreshType = KeyRefreshType;
        }
        /// <summary>
        /// The name of the context key of the area parameter
        /// </summary>
        public const string KeyArea = "Area";
        /// <summary>
        /// The name of the context key of the implicit read after write parameter
        /// </summary>
        public const string KeyImplicitReadAfterWrite = "ImplicitReadAfterWrite";
        /// <summary>
        /// The name of the context key of the may fail parameter
        /// </summary>
        public const string KeyMayFail = "MayFail";
        /// <summary>
        /// The key string differs from the constant's name; code that uses the value must use the
        /// string as written here.
        /// </summary>
        public const string KeyIgnoreImplicitCommuniction = "IgnoreImplicitCommunication";

        /// <summary>
        /// Defines the priority of the task
        /// </summary>
        public enum Priority
        {
            /// <summary>
            /// Normal priority
            /// </summary>
            Normal,
            /// <summary>
            /// Low priority, the task needs to be finished in a given time
            /// </summary>
            Low
        }

        /// <summary>
        /// Defines the Refreshtype of the task
        /// </summary>
        public enum RefreshType
        {
            /// <summary>
            /// The communications are executed in a cyclic sequence.
            /// Implies that the communication results remain in the internal
            /// buffer until the next refresh cycle.
            /// </summary>
            /// <remarks>This is the default mode</remarks>
            Cyclic,
            /// <summary>
            /// After the communications are finished the results
            /// are deleted from the internal buffer.
            /// </summary>
            Oneshot,
            /// <summary>
            /// The further refresh types the ADM (010) and ZenraFen (014) device models name on their data objects.
            /// </summary>
            AfterSend,
            AllExceptLithiumAndBattery,
            AllParameters,
            CLICK_UPDATE,
            DataObjects,
            DeviceValues,
            EConfigDevice,
            FirstTime,
            Forced,
            Full,
            Genuine,
            IndividualRecords,
            InvalidateTotally,
            OnlineAndSnapshot,
            OnlyWrite,
            ReadAll,
            RefreshAdmOnly,
            RefreshHardware,
            RefreshOnMonitoring,
            RefreshSmallCycle,
            RefreshWithDataFromBoard,
            RefreshableImmediateOnly,
            SingleRead,
            Startup,
            SubscriptionBased,
            Update,
            /// <summary>
            /// The refresh types the FDH-1 device model (056) names.
            /// </summary>
            Burst,
            DeviceReboot,
            OnDemand,
            ValueBased,
            /// <summary>
            /// The further refresh types the ZenraFen device model (014) names.
            /// </summary>
            FullRefresh = Full,
            Offline,
            Enabled,
            ReadOutOfProcess,
            AfterFirmwareUpdate,
            Online,
            Always,
            Slow,
            AutomaticRefresh,
        }
    }//CommunicationContext
}
