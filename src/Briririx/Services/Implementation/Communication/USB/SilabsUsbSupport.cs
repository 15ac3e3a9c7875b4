/*
 * Lists USB devices through the SiUSBXp native library, which is loaded from a given shared data
 * folder. One instance is kept in a static field: Instance creates it on the first call, and on
 * later calls retries the load until it succeeds. GetDevices reads the device count, then queries
 * each index for its vendor ID, product ID, serial number and description. The filtered overload
 * keeps only devices whose vendor and product ID match. Without a loaded library, both overloads
 * return an empty array.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using PrireLin.Infrastructure.Win32;

namespace Briririx.Services.Implementation.Communication.USB
{
    public class SilabsUsbSupport
    {
        /// <summary>
        /// Capacity of each StringBuilder passed to the native string query.
        /// </summary>
        const int MaxStringSize = 128;

        /// <summary>
        /// Return code of a successful native call; any other value is treated as failure.
        /// </summary>
        const int SiSuccess = 0;
        /// <summary>
        /// Selectors passed as the third argument of SI_GetProductString to choose which string it
        /// returns.
        /// </summary>
        const uint SiReturnSerialNumber = 0;
        const uint SiReturnDescription = 1;
        const uint SiReturnVid = 3;
        const uint SiReturnPid = 4;

        /// <summary>
        /// Shared instance that Instance creates on first use.
        /// </summary>
        static SilabsUsbSupport _instance = null;
        /// <summary>
        /// Set only after LibraryLoader.LoadDll reports success, and never reset to false.
        /// </summary>
        bool _dllCorrectlyLoaded;

        /// <summary>
        /// The constructor is private, so instances come only from Instance.
        /// </summary>
        SilabsUsbSupport(string sharedDataPath)
        {
            TryLoadDll(sharedDataPath);
        }

        void TryLoadDll(string sharedDataPath)
        {
            if (LibraryLoader.LoadDll(Path.Combine(sharedDataPath, "SiUSBXp.dll"), true))
            {
                _dllCorrectlyLoaded = true;
            }
        }

        //*****************************************************************************
        //
        // function : Instance 
        //
        //*****************************************************************************
        public static SilabsUsbSupport Instance(string sharedDataPath)
        {
            // On later calls, sharedDataPath is used only to retry a failed load; once the library
            // is loaded, the argument is ignored.
            if (_instance == null)
            {
                _instance = new SilabsUsbSupport(sharedDataPath);
            }
            else
            {
                if (!_instance._dllCorrectlyLoaded)
                {
                    _instance.TryLoadDll(sharedDataPath);
                }
            }

            return _instance;
        }

        //*****************************************************************************
        //
        // function : GetDevices 
        //
        //*****************************************************************************
        public Device[] GetDevices()
        {
            if (!_dllCorrectlyLoaded)
            {
                return new Device[0]; // no device
            }
            else
            {
                ArrayList foundDevices = new ArrayList();

                uint deviceCount = 0;
                int retCode = SIUSBXP_DLL.SIUSBXP.SI_GetNumDevices(ref deviceCount);

                // If the count query fails, the method returns an empty array instead of a partial
                // list.
                if (retCode == SiSuccess)
                {
                    // The four string queries must succeed in turn. A device whose query fails at
                    // any step is left out, and the loop moves on to the next index.
                    for (uint iNr = 0; iNr < deviceCount; iNr++)
                    {
                        // get vendor ID
                        StringBuilder sbDesc = new StringBuilder(MaxStringSize);
                        retCode = SIUSBXP_DLL.SIUSBXP.SI_GetProductString(iNr, sbDesc, SiReturnVid);

                        if (retCode == SiSuccess)
                        {
                            string sVid = sbDesc.ToString();

                            // get product ID
                            sbDesc = new StringBuilder(MaxStringSize);
                            retCode = SIUSBXP_DLL.SIUSBXP.SI_GetProductString(iNr, sbDesc, SiReturnPid);

                            if (retCode == SiSuccess)
                            {
                                string sPid = sbDesc.ToString();

                                // get serial number
                                sbDesc = new StringBuilder(MaxStringSize);
                                retCode = SIUSBXP_DLL.SIUSBXP.SI_GetProductString(iNr, sbDesc, SiReturnSerialNumber);

                                if (retCode == SiSuccess)
                                {
                                    string sSerialNumber = sbDesc.ToString();

                                    // get description
                                    sbDesc = new StringBuilder(MaxStringSize);
                                    retCode = SIUSBXP_DLL.SIUSBXP.SI_GetProductString(iNr, sbDesc, SiReturnDescription);

                                    if (retCode == SiSuccess)
                                    {
                                        // The stored device number is the zero-based index used in
                                        // the queries.
                                        foundDevices.Add(new Device(
                                            iNr,				                            // device number
                                            sVid,                                           // vendor ID
                                            sPid,                                           // product ID
                                            sSerialNumber,                                  // serial number
                                            sbDesc.ToString()                               // description
                                        ));
                                    }
                                }
                            }
                        }
                    }

                    // ToArray with the element type returns a Device[], so the cast succeeds, and
                    // an empty list gives an empty array.
                    return (foundDevices.ToArray(typeof(Device)) as Device[]);
                }
                else
                {
                    return new Device[0];
                }
            }
        }

        //*****************************************************************************
        //
        // function : GetDevices 
        //
        //*****************************************************************************
        public Device[] GetDevices(string vid, string pid)
        {
            if (!_dllCorrectlyLoaded)
            {
                return new Device[0]; // no device
            }
            else
            {
                ArrayList requestedDevices = new ArrayList();

                // Both IDs are upper-cased because Device stores its Vid and Pid upper-cased,
                // which makes the match case-insensitive: "abcd" matches a device that reports
                // "ABCD". A null vid or pid throws here.
                vid = vid.ToUpper();
                pid = pid.ToUpper();

                // Runs a full enumeration on every call, so the result reflects the devices
                // present at that moment.
                foreach (Device dev in GetDevices())
                {
                    if (dev.Vid == vid && dev.Pid == pid)
                    {
                        requestedDevices.Add(dev);
                    }
                }


                return (requestedDevices.ToArray(typeof(Device)) as Device[]);
            }
        }

        //*****************************************************************************
        //
        // class : Device 
        //
        //*****************************************************************************
        public class Device
        {
            /// <summary>
            /// Zero-based index among the devices counted at enumeration time.
            /// </summary>
            public readonly uint DeviceNumber;
            public readonly string Vid;
            public readonly string Pid;
            public readonly string Serial;
            public readonly string Description;

            public Device(uint devNr, string vid, string pid, string serial, string description)
            {
                DeviceNumber = devNr;
                // Vid and Pid are stored upper-cased; a null value throws here.
                Vid = vid.ToUpper();
                Pid = pid.ToUpper();
                Serial = serial;
                Description = description;
            }
        }
    }
}
