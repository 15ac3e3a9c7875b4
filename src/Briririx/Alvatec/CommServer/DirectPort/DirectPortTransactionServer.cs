using System;
using System.IO;
using Microsoft.Win32;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

using BrinoLin.Services;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

using PrireLin.Infrastructure.Exceptions;

using AlleLix;

using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using PrireLin.Infrastructure.Win32;

using MBStandalone;

namespace Briririx.Alvatec.CommServer.DirectPort
{
    /// <summary>
    /// Direct serial or USB port server. It locks the port across processes with a named global
    /// mutex, can take a USB port name from a registry override, and polls USB devices while
    /// polling is enabled.
    /// </summary>
    public sealed class DirectPortTransactionServer : DirectPortTransactionServerBase
    {
        /// <summary>
        /// Minimum gap between two USB poll telegrams, checked against _lastTelegram.
        /// </summary>
        const int _dmamPollingIntervalMs = 500;
        readonly bool _isUsbDevice;
        bool _siUsbInitialized;
        bool _siUsbInitializeFailedWarned;
        bool _unmanagedLoggingInitialized;
        bool _usbPollingEnabled;
        byte _currentAddress;


        /// <summary>
        /// MinValue makes the first poll fire at once.
        /// </summary>
        DateTime _lastTelegram = DateTime.MinValue;

        readonly string _registryPath;
        Mutex _portLockMutex;
        readonly string _sharedDataPath;

        public DirectPortTransactionServer(string sequenceDomain, ITransactionManagementServer parentDummyCommServer,
            ITransactionErrorUserInteraction transactionErrorUI, bool isUsbDevice, string sharedDataPath, string registryPath)
            : base(sequenceDomain, parentDummyCommServer, transactionErrorUI)
        {
            _isUsbDevice = isUsbDevice;
            _portName = string.Empty;
            _sharedDataPath = sharedDataPath;
            _registryPath = registryPath;
            // Polling is on by default only for USB devices. It can be changed through
            // UsbPollingEnabled.
            if (_isUsbDevice)
                _usbPollingEnabled = true;
            else
                _usbPollingEnabled = false;
        }

        public bool UsbPollingEnabled
        {
            get
            {
                return _usbPollingEnabled;
            }
            set
            {
                _usbPollingEnabled = value;
            }
        }

        /// <summary>
        /// Replace the user selected port name with the one that is in the registry
        /// Only if there is such a registry key
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        private string ReplaceUsbPortName(string portName, out bool isOverriddenPort)
        {
            isOverriddenPort = false;

            // An empty registry path turns the override off. Serial devices never use it.
            if (_isUsbDevice && _registryPath.Length > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(_registryPath);

                if (key != null)
                {
                    string originalPortName = portName;

                    // using the port name in the registry
                    string registryPortName = (string)key.GetValue("Port");
                    key.Close();

                    // the key may exist but empty means no new port name
                    if (registryPortName != null)
                    {
                        // The warning is skipped when the caller passed null, which Initialize
                        // does only to find out whether an override exists.
                        if (originalPortName != registryPortName && originalPortName != null)
                            Log.Warn(typeof(DirectPortTransactionServer), "Using port from registry: " + registryPortName + " instead of: " + originalPortName);

                        isOverriddenPort = true;
                        return registryPortName;
                    }
                }
            }
            return portName;
        }

        private void Initialize()
        {
            // This flag is set before the load is tried, so a failed load is warned about only
            // once and never retried.
            if (!_unmanagedLoggingInitialized)
            {
                _unmanagedLoggingInitialized = true;

                // NOTE: we have to load the PFLog4cxx.dll, as SIUsbXp.dll 
                //       isn't able to load the dependend PFLog4cxx.dll by itself
                if (!LibraryLoader.LoadDll(Path.Combine(_sharedDataPath, "pflog4cxx.dll"), true))
                    Log.Warn(this, "Loading PFLog4cxx.dll failed: unmanaged logging will be disabled.");
            }

            if (!_siUsbInitialized)
            {
                if (_isUsbDevice)
                {
                    bool isOverriddenPort;
                    // Passing null only asks for the override, so no warning is logged here.
                    string overriddenPort = ReplaceUsbPortName(null, out isOverriddenPort);

                    // The second argument is isOverriddenPort, so loading SiUSBXp.dll is strict
                    // only when a registry port is in use.
                    bool loadSuccessful = LibraryLoader.LoadDll(Path.Combine(
                                            _sharedDataPath, "SiUSBXp.dll"), isOverriddenPort);

                    // without an overiding port from the registry loadSuccessful should be true,
                    // in this case even if it fails continue, so it works
                    // if there is an overriding port loadSuccessful must be true
                    // otherwise there is a error during loading SiUSBXp.dll!
                    if (isOverriddenPort && !loadSuccessful)
                    {
                        if (!_siUsbInitializeFailedWarned)
                        {
                            _siUsbInitializeFailedWarned = true;
                            Log.Warn(this, "Loading SiUSBXp.dll failed: still trying to open overridden port \"" +
                                     overriddenPort + "\".");
                        }

                        // _siUsbInitialized stays false, so the load is tried again on the next
                        // open. The warning is logged only once.
                        return;
                    }
                }

                _siUsbInitialized = true;
            }
        }

        /*
         * With USB polling enabled, we will poll all the time to see if stuff can be read from the scanner
         */
        protected override bool ExecuteTimeSync()
        {
            // Returning true makes a time sync run on every cycle, and DoExecuteTimeSync limits
            // the actual poll rate to the polling interval.
            if (_usbPollingEnabled)
                return true;
            else
                return base.ExecuteTimeSync();
        }

        protected override bool DoExecuteTimeSync(DateTime lastTimesync)
        {
            // See if we have something to read from the scanner
            TimeSpan diff = DateTime.Now - _lastTelegram;
            if (_usbPollingEnabled && diff.TotalMilliseconds >= _dmamPollingIntervalMs)
            {
                // Polls the device at the last address that opened successfully. The value is 0
                // until an open succeeds.
                ConnectDma(_currentAddress, 0);
                _lastTelegram = DateTime.Now;
            }
           
            return base.DoExecuteTimeSync(lastTimesync);
        }

        


        protected override CoDIAException OpenConnection(ModbusOpenRequestParameters mbParams, out ModbusOpenResponseParameters openResParams, out bool showErrorMsg)
        {
            CoDIAException ex = CoDIAException.Success;
            showErrorMsg = true;
            openResParams = null;

            byte address = mbParams.ModbusAddress;
            uint connectType = mbParams.ConnectType;

            // For USB (DMA) related modes the device name is fixed
            if (!mbParams.ComPortName.StartsWith("fdscomm://") && _isUsbDevice)
                if ((address != 1) || !mbParams.ComPortName.StartsWith("USB"))
                {
                    ex = new CoDIAException("USB devices must have address 1 and address must start with USB");
                    openResParams = new ModbusOpenResponseParameters(
                          mbParams.ComPortName, address, connectType, 
                          (uint)AlvatecExceptionCode.PF_ErrorInvalidModbusAddress);
                    return ex;
                }

            // A second open, refused by the base, must not take over the open connection's port lock.
            if (_currentConnection != null)
                return base.OpenConnection(mbParams, out openResParams, out showErrorMsg);

            // Try to lock the port. If we can't, don't open it.
            bool fModbusPortLockable;
            try
            {
                // The mutex name comes from the port name, so every process that opens the same
                // port contends for one system-wide lock. A zero timeout means a busy port fails
                // at once instead of waiting.
                _portLockMutex = new Mutex(false, "Global\\DirectPortTransactionServer_" + mbParams.ComPortName);
                fModbusPortLockable = _portLockMutex.WaitOne(0, false);
            }
            catch (Exception e)
            {
                // an abandoned mutex is owned by this thread now, so the port counts as locked
                if (e.GetType().ToString().IndexOf("System.Threading.AbandonedMutexException", System.StringComparison.Ordinal) >= 0)
                    fModbusPortLockable = true;
                else
                {
                    ExceptionHelper.PreserveFullStackTrace(e);
                    throw;
                }
            }

            // Returns without releasing anything, because the mutex is not owned on this path.
            if (fModbusPortLockable == false)
            {
                ex = new CannotOpenConnectionException("Port already opened");
                openResParams = new ModbusOpenResponseParameters(mbParams.ComPortName, 
                      address, connectType, 110u);
                return ex;
            }


            try
            {
                Initialize();
            }
            catch (Exception exception)
            {
                // The failure is turned into a connect error so the lock is released below instead
                // of the exception escaping while the lock is held.
                ex = new CannotOpenConnectionException(exception);
                openResParams = new ModbusOpenResponseParameters(mbParams.ComPortName, 
                      address, connectType, 110u);
            }

            if (ex.IsSuccess())
            {
                ex = base.OpenConnection(mbParams, out openResParams, out showErrorMsg);
                if (ex.IsSuccess())
                {
                    _currentAddress = address;
                }
                else 
                {
                    // make it a little more userfriendly, if the USB device is not connected
                    uint rcsCommand = openResParams.ConnectResponse;
                    // For USB devices, response 1460 is changed to 110, the same code used for a
                    // busy port. Both then give one message.
                    if (_isUsbDevice && rcsCommand == 1460u)
                    {
                        rcsCommand = 110u;
                        openResParams = new ModbusOpenResponseParameters(openResParams.ComPortName, 
                            openResParams.ModbusAddress, openResParams.ConnectType, rcsCommand);
                    }
                }
            }

            // Every failure after the lock was taken releases and closes the mutex, so the port
            // can be opened again. Failures before the lock return earlier.
            if (!ex.IsSuccess())
            {
                _portLockMutex.ReleaseMutex();
                _portLockMutex.Close();
            }

            return ex;
        }

        protected override string GetRealComPortName(string comPortNameFromOpenParams)
        {
            bool fIsRelevant;
            return ReplaceUsbPortName(comPortNameFromOpenParams,out fIsRelevant);
        }

        protected override void ConnectionClosed()
        {
            base.ConnectionClosed();

            // Closing the connection releases the lock taken in OpenConnection. It must run on the
            // thread that acquired the mutex.
            _portLockMutex.ReleaseMutex();
            _portLockMutex.Close();
        }
    }
}
