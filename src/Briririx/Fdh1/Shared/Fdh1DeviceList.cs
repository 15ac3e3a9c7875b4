/*
 * Keeps the list of FDH-1 devices the program can reach, mirrors it in a drop-down menu and tracks
 * which device is current. The constructor registers the main window for USB device notifications
 * and subclasses that window, so each device arrival or removal reruns UpdateDeviceList. That
 * method scans a registry-configured simulation entry and the USB bus, and merges the result with
 * the known Device objects. It then reads a firmware revision into each new device's Tag over
 * Modbus, raises DeviceListChanged and rebuilds the menu. Picking a menu item or setting
 * CurrentDevice refuses a device locked by another instance, updates the menu and raises
 * CurrentDeviceChanged, and Dispose undoes the window hook and the registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using System.IO;
using System.Reflection;
using Briririx.Services.Implementation.Communication.USB;
using Microsoft.Win32;
using MBStandalone;
using AlleLix;
using System.Threading;

namespace Briririx.Fdh1.Shared
{
    public class Fdh1DeviceList : IDisposable
    {
        #region Events

        public event EventHandler DeviceListChanged;
        public event EventHandler CurrentDeviceChanged;

        #endregion

        #region Attributes

        /// <summary>
        /// Handle returned by RegisterUsbDeviceNotification; Zero means nothing is registered,
        /// which lets Dispose unregister at most once.
        /// </summary>
        private IntPtr notificationHandle = IntPtr.Zero;

        /// <summary>
        /// Known devices in scan order; UpdateDeviceList replaces the whole list, so Device
        /// instances that are still attached keep their Tag across rescans.
        /// </summary>
        private List<Device> devices;

        private BrinoLin.Infrastructure.Localization.IResourceManager resourceManager;

        private SubclassedMainWindow subclassedMainWindow;

        private ToolStripDropDownItem deviceMenu;

        /// <summary>
        /// Selected device or null; nothing clears it when its device disappears from a rescan, and
        /// UpdateDeviceList reuses this instance if the same serial shows up again.
        /// </summary>
        private Device currentDevice;

        /// <summary>
        /// When true, a rescan does not pick the first device automatically even if none is
        /// current.
        /// </summary>
        private bool autoSelectDeviceSuspended;

        /// <summary>
        /// This postfix and the one below are localized texts read once in the constructor and
        /// appended by GetDeviceNameWithDeviceState.
        /// </summary>
        private string deviceLockedPostfix;

        private string deviceCurrentPostfix;

        #endregion        

        #region Constructor

        public Fdh1DeviceList(Form mainForm, ToolStripDropDownItem deviceMenu, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
        {                        
            this.deviceMenu = deviceMenu;
            this.resourceManager = resourceManager;
            this.devices = new List<Device>();            

            // The prefix is static and shared by every Device.Name, so all device names in the
            // process use the last value assigned here.
            Device.DefaultNamePrefix = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "PrefixMenuEntryFdh1Device", "ef264fb1-1a3d-4a6e-befa-76e114e4e9ed", "FDH-1 - #", "Prefix for menu entry of FDH1 device");
            this.deviceLockedPostfix = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "PostifxMenuEntryLockedFdh1", "42634d2f-3b94-4273-a7a3-e7d8dcb7dea3", "locked", "Postfix for menu entry of locked Fdh1 device.");
            this.deviceCurrentPostfix = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "PostifxMenuEntryCurrentFdh1", "5934987f-6691-46c4-a3e1-92ca126ddd55", "current", "Postfix for menu entry of currently used Fdh1 device.");
                        
            // Asks the system to deliver device-change messages to the main window; the subclass
            // hooked below is what receives them.
            notificationHandle = Win32Environment.RegisterUsbDeviceNotification(mainForm.Handle);

            this.subclassedMainWindow = new SubclassedMainWindow();
            // Hooks the main window's message handling; Dispose calls ReleaseHandle to unhook it.
            this.subclassedMainWindow.AssignHandle(mainForm.Handle);
            this.subclassedMainWindow.DeviceNotificationArrived += new EventHandler(subclassedMainWindow_DeviceNotificationArrived);
            
            // The first scan runs with auto-select off, so a new list never picks a current device
            // on its own; later scans started by notifications pass true.
            this.UpdateDeviceList(false);
        }

        #endregion

        #region Public properties

        public int Count
        {
            get { return devices.Count; }                    
        }

        public bool IsCurrentDeviceSet
        {
            get { return (currentDevice != null) ? true : false; }
        }

        public Device CurrentDevice
        {
            get 
            { 
                return currentDevice;
            }
            set
            {
                // Only null or a member of the list is accepted; Contains uses Device.Equals,
                // which requires both serial and tag to match.
                if (value != null && !Contains(value))
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (value != currentDevice)
                {                    
                    // A locked device is refused: the user sees a message, currentDevice keeps its
                    // old value and no event is raised.
                    if (value != null && value.IsLocked)
                    {
                        MessageBox.Show(resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.Fdh1AlreadyLocked", "ed84dbfb-cc1c-4f53-9611-9921d902eff2", "The selected FDH-1 device '#{0}' is already used by another instance.", "Message box title when the selected Fdh1 already used by another instance.", value.Name), resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "212f0c71-f906-42dc-ab70-67404728b0ee", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {                        
                        currentDevice = value;

                        // The menu is hidden when there are no devices or when the single device
                        // is current, so a selection change can flip visibility (one device going
                        // from not current to current); in that case the menu is rebuilt,
                        // otherwise only the check marks change.
                        if (this.DeviceMenuVisibleRequired() != this.deviceMenu.Available)
                        {
                            this.UpdateDeviceMenu();
                        }
                        else
                        {
                            this.UpdateDeviceMenuCheckState();
                        }

                        if (this.CurrentDeviceChanged != null)
                        {
                            this.CurrentDeviceChanged(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
        }        

        public Device[] Devices
        {
            // Returns a copy, so callers cannot alter the internal list.
            get { return devices.ToArray(); }
        }

        public Device this[int index]
        {
            get 
            {
                if (index < 0 || index >= this.devices.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                return this.devices[index]; 
            }
        }

        /// <summary>
        /// Linear search that returns the first device with an equal serial, or null when none
        /// matches.
        /// </summary>
        public Device this[string serial]
        {
            get
            {
                foreach (Device i in this.devices)
                {
                    if (i.Serial == serial)
                    {
                        return i;
                    }
                }

                return null;
            }
        }

        public bool AutoSelectDeviceSuspended
        {
            set { autoSelectDeviceSuspended = value; }
            get { return autoSelectDeviceSuspended; }
        }

        #endregion

        #region Private eventhandler

        /// <summary>
        /// Handler for usb notifications. This handler is invoked when
        /// ever a usb device is connected or removed. We may miss such
        /// an event when our program is started after the device is already
        /// connected!
        /// </summary>        
        private void subclassedMainWindow_DeviceNotificationArrived(object sender, EventArgs e)
        {
            // Rescans with auto-select on, so plugging in a device while none is current selects
            // the first device unless auto-select is suspended.
            this.UpdateDeviceList(true);
        }

        private void deviceMenuitem_Click(object sender, EventArgs e)
        {
            // Each menu item's Tag holds its Device (set in UpdateDeviceMenu); assigning through
            // the property applies the membership check, the lock check and the event.
            this.CurrentDevice = (sender as ToolStripMenuItem).Tag as Device;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true if the given device is member of the current device
        /// list else false.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool Contains(Device device)
        {
            return this.devices.Contains(device);
        }

        public void Dispose()
        {
            // Restores the main window's original message handling before the notification
            // registration is dropped.
            this.subclassedMainWindow.ReleaseHandle();

            if (notificationHandle != IntPtr.Zero)
            {
                Win32Environment.UnregisterUsbDeviceNotification(notificationHandle);
                // Zeroing the handle makes a second Dispose skip the unregister call.
                notificationHandle = IntPtr.Zero;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns true if a device with the given serial is member of the
        /// current device list else false.
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        private bool Contains(string serial)
        {
            foreach (Device i in this.devices)
            {
                if (i.Serial == serial)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the list from a fresh scan. A found device whose serial is already known is
        /// replaced by the existing instance, which keeps its Tag; a found serial equal to the
        /// current device's serial reuses that instance; anything else is added as new. Example:
        /// known {A, B}, scan finds {B, C}: B is reused and taken out of the old list, C is new, A
        /// remains in the old list, so tags are filled and the menu rebuilt, and devices becomes
        /// {B, C}.
        /// </summary>
        private void UpdateDeviceList(bool autoSelectDevice)
        {
            List<Device> foundDevices = new List<Device>();                       
            
            // Does a simulation fdh1 device exist?
            using (RegistryKey simulationKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings", RegistryKeyPermissionCheck.ReadSubTree))
            {
                // The simulation device is listed only when the registry key exists and has a Port
                // value; that value becomes the device's serial and port.
                if (simulationKey != null && simulationKey.GetValue("Port") != null)
                {
                    foundDevices.Add(new Fdh1SimulationDevice(simulationKey.GetValue("Port").ToString()));
                }
            }

            // Scan for usb devices
            String assemblyFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // The USB helper is created from the entry assembly's folder.
            SilabsUsbSupport usbSupport = SilabsUsbSupport.Instance(assemblyFolder);
            
            // Only devices matching the two hard-coded ids are listed; each starts with a null
            // Tag, which marks it for the firmware query below.
            foreach (SilabsUsbSupport.Device i in usbSupport.GetDevices("10C4", "8862"))
            {
                foundDevices.Add(new Device(i.Serial, null));
            }                                   

            // Set when a device was added or removed; a rescan that finds exactly the known
            // devices does no Modbus traffic, raises no event and leaves the menu unchanged.
            bool populateTagRequired = false;
            List<Device> newDevices = new List<Device>();
            
            // Merge
            Device oldDevice;

            foreach (Device i in foundDevices)
            {
                oldDevice = this[i.Serial];        
        
                if (oldDevice != null)
                {
                    newDevices.Add(oldDevice);
                    // Removing matched entries leaves only the vanished devices in the old list,
                    // which the count check below detects.
                    this.devices.Remove(oldDevice);                     
                }
                else if (currentDevice != null && currentDevice.Serial == i.Serial)
                {                    
                    newDevices.Add(currentDevice);
                    populateTagRequired = true;
                }
                else
                {
                    newDevices.Add(i);
                    populateTagRequired = true;
                }                
            }

            if (devices.Count > 0)
            {
                populateTagRequired = true;
            }

            this.devices = newDevices;            

            // Populate tag
            if (populateTagRequired)
            {
                foreach (Device i in devices)
                {
                    // Only devices without a tag are queried; a failed query stores an empty
                    // string, so that device is not queried again on later rescans and Name falls
                    // back to the default.
                    if (i.Tag == null)
                    {
                        string firmwareRevision = String.Empty;

                        ModbusPort port = null;
                        try
                        {                                                        
                            // Any exception from opening the port, sending the request or parsing
                            // the reply ends in the catch below.
                            port = new ModbusPort(i.Port);

                            // build request packet
                            byte unitID = 1;
                            uint objectID = 0;                
                            byte nObjects = 1;
                            byte functionCode = 197;
                            byte[] objectData = new byte[1];
                            // One encapsulated read request to unit 1 with function code 197 and
                            // object 0; the reply's data is parsed below as the revision text.
                            MBReadEncapsulatedReq req = new MBReadEncapsulatedReq(unitID, objectID, nObjects, functionCode, objectData);
                        
                            // send request and read response
                            MBReadEncapsulatedRes res = port.ModbusRequestResponse(req) as MBReadEncapsulatedRes;

                            port.Close();

                            // A reply of another type leaves the revision empty.
                            if (res != null)
                            {                            
                                byte[] m = res.MeiData;

                                // MeiData is read as a length byte followed by characters; reading
                                // stops after that many bytes or at the first NUL, and trailing
                                // spaces are trimmed. Example: {5, '1', '.', '2', ' ', ' '} gives
                                // "1.2".
                                int length = m[0];            
                                for (int j = 1; j <= length; j++)
                                {
                                    if (m[j] == '\0')
                                    {
                                        break;
                                    }                        
                                    firmwareRevision += Convert.ToChar(m[j]);                                
                                }
                                    
                                firmwareRevision = firmwareRevision.TrimEnd(' ');
                            }
                        }
                        catch
                        {
                            firmwareRevision = string.Empty;
                        }
                        finally
                        {
                            // Closes the port on the failure paths as well.
                            if (port != null)
                            {
                                port.Close();
                            }
                        }

                        i.Tag = firmwareRevision;
                    }
                }
                // Raised before the menu is rebuilt and before any auto-selection, so handlers see
                // the new list with the old current device.
                if (DeviceListChanged != null)
                {
                    DeviceListChanged(this, System.EventArgs.Empty);
                }                

                UpdateDeviceMenu();

                // Auto-selects the first device only when none is current; if that device is
                // locked, the setter shows its message and nothing is selected.
                if (Count > 0 && currentDevice == null && autoSelectDevice && this.autoSelectDeviceSuspended == false)
                {                    
                    CurrentDevice = devices[0];
                }
            }
        }

        /// <summary>
        /// Example: one device that is not current keeps the menu shown so it can be picked; once
        /// it is current the menu is hidden.
        /// </summary>
        private bool DeviceMenuVisibleRequired()
        {                      
            if (devices.Count == 0 || (devices.Count == 1 && currentDevice == devices[0]))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Detaches the click handler from the old items, clears them, hides the menu when
        /// DeviceMenuVisibleRequired is false, and otherwise adds one item per device, checked for
        /// the current one, then shows the menu.
        /// </summary>
        public void UpdateDeviceMenu()
        {
            // Remove all previous menu items
            foreach (ToolStripMenuItem i in deviceMenu.DropDownItems)
            {
                // Removing a new delegate for the same method on the same instance detaches the
                // existing handler, because delegates compare by target and method.
                i.Click -= new EventHandler(deviceMenuitem_Click);
            }

            deviceMenu.DropDownItems.Clear();

            // We have no device to show
            if (this.DeviceMenuVisibleRequired() == false)
            {
                deviceMenu.Visible = false;
                return;
            }

            // Add menu items
            ToolStripMenuItem tsi;

            foreach (Device i in devices)
            {
                // Item text is the plain Name; the Tag carries the Device for the click handler
                // and for UpdateDeviceMenuCheckState.
                tsi = new ToolStripMenuItem(i.Name);
                tsi.Tag = i;
                tsi.Checked = (i == currentDevice) ? true : false;

                tsi.Click += new EventHandler(deviceMenuitem_Click);

                deviceMenu.DropDownItems.Add(tsi);
            }            

            deviceMenu.Visible = true;
        }

        /// <summary>
        /// Sets the Check property of the device menu items without iterating
        /// over the devices list. Therefore you can only use this method as a
        /// conclusion of UpdateDeviceMenu or else change the Checked property
        /// of the device menu items yourself the first time you call
        /// UpdateDeviceCheckState after UpdateDeviceMenu.
        /// </summary>
        private void UpdateDeviceMenuCheckState()
        {
            // Matches items to currentDevice by reference through their Tag; a current device with
            // no item leaves every item unchecked.
            foreach (ToolStripMenuItem i in deviceMenu.DropDownItems)
            {
                i.Checked = (i.Tag == currentDevice) ? true : false;                
            }            
        }

        /// <summary>
        /// Creates a string containging the device name followed by the
        /// device state qualification. If there is no state qualification
        /// a string is returned only containing the device name.        
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public string GetDeviceNameWithDeviceState(Device device)
        {
            // Null for a null device. Example: a device that is current and locked gives "Name
            // (current, locked)" with the localized postfixes; a device that is neither gives just
            // its Name.
            string result = null;

            if (device != null)
            {
                result = device.Name;
                // IsLocked probes the named mutex on each call, so the result reflects the moment
                // of the call.
                bool isLocked = device.IsLocked;
                bool isCurrent = (device == currentDevice) ? true : false;

                if (isLocked || isCurrent)
                {
                    result += " (";

                    if (isCurrent)
                    {
                        result += deviceCurrentPostfix;

                        if (isLocked)
                        {
                            result += ", ";
                        }
                    }

                    if (isLocked)
                    {
                        result += deviceLockedPostfix;
                    }

                    result += ")";
                }
            }

            return result;
        }

        #endregion

        #region Public class: device

        /// <summary>
        /// A device identified by its serial; Tag holds extra text such as the firmware revision
        /// read in UpdateDeviceList, and it feeds into Name, equality and hash.
        /// </summary>
        public class Device
        {
            #region Public static attributes

            /// <summary>
            /// Shared by every instance; each new device list sets it from localized text.
            /// </summary>
            public static string DefaultNamePrefix = "";

            #endregion

            #region Public attributes

            public string Serial { get; private set; }

            /// <summary>
            /// If tag is not empty then name is equal "Tag (Default name)"
            /// otherwise the name is set to the default value which is:
            /// "DefaultNamePrefix" + "Serial"
            /// </summary>
            public string Tag { get; set; }

            /// <summary>
            /// Returns a huge port string.
            /// </summary>
            public virtual string Port
            {
                get
                {                    
                    // This port string is used both to open the Modbus port and to build the lock
                    // mutex name.
                    return "USB_VID=10C4_PID=8862_SERNR=" + Serial;                                       
                }
            }

            /// <summary>
            /// If tag is not empty then name is equal "Tag (_NamePrefix_$Serial$)"
            /// otherwise the name is set to the default value which is:            
            /// "_NamePrefix_$Serial$"
            /// </summary>
            public virtual string Name 
            {
                get
                {
                    // Example: prefix "FDH-1 - #", serial "42" and tag "1.2" give "1.2 (FDH-1 -
                    // #42)"; with a null or empty tag the result is just "FDH-1 - #42".
                    string defaultname = DefaultNamePrefix + this.Serial;

                    if (String.IsNullOrEmpty(Tag))
                    {
                        return defaultname;
                    }

                    return String.Format("{0} ({1})", Tag, defaultname);
                }
            }

            /// <summary>
            /// Returns true if the device is already used by an other
            /// instance of the configuration tool.
            /// </summary>
            public bool IsLocked
            {
                get
                {
                    bool isNewMutex;
                    // Opens or creates a global named mutex without owning it; isNewMutex is false
                    // when a mutex of that name already exists, which counts as locked. The handle
                    // is closed at once, so the probe does not keep the name in existence.
                    Mutex usageMutex = new Mutex(false, "Global\\DirectPortTransactionServer_" + Port, out isNewMutex);
                    usageMutex.Close();

                    return !isNewMutex;                    
                }
            }

            #endregion

            #region Constructor

            public Device(string serial, string tag)
            {
                Serial = serial;
                Tag = tag;
            }            

            #endregion

            #region Public methods

            /// <summary>
            /// Equal only when both serial and tag match, so two instances for the same serial
            /// differ once their tags differ.
            /// </summary>
            public override bool Equals(object obj)
            {
                Device device = obj as Device;
                if (device == null)
                {
                    return false;
                }

                if (device.Serial == this.Serial)
                {
                    return device.Tag == this.Tag ? true : false;                    
                }

                return false;
            }

            public override int GetHashCode()
            {
                // XOR of the serial and tag hashes with null parts contributing nothing, so
                // devices equal under Equals get equal hashes.
                int result = 0;

                if (Serial != null)
                {
                    result ^= Serial.GetHashCode();
                }

                if (Tag != null)
                {
                    result ^= Tag.GetHashCode();
                }

                return result;
            }            

            #endregion
        }

        #endregion

        #region Private class: simulation device

        /// <summary>
        /// A device backed by a registry-configured port instead of USB; the port value is stored
        /// as Serial and the fixed tag is set in the constructor, so the firmware query in
        /// UpdateDeviceList skips it.
        /// </summary>
        private class Fdh1SimulationDevice : Device
        {
            #region Private attributes

            private const string DefaultTag = "FDH-1 Simulation";            

            #endregion

            #region Constructor

            public Fdh1SimulationDevice(string port)
                : base(port, DefaultTag)
            {                
            }

            #endregion

            #region Public properties

            public override string Port
            {
                get { return this.Serial; }
            }

            public override string Name
            {
                get
                {                    
                    // Example: port "COM3" gives "FDH-1 Simulation (COM3)"; DefaultNamePrefix is
                    // not used.
                    return String.Format("{0} ({1})", Tag, Port);
                }
            }

            #endregion
        }

        #endregion
        
        #region Private class: SubclassedMainWindow

        /// <summary>
        /// This class intercepts the main window messages and sends
        /// notifications on a usb device notification event.
        /// </summary>
        private class SubclassedMainWindow : NativeWindow
        {
            #region Events

            public event EventHandler DeviceNotificationArrived;

            #endregion

            #region Constructor

            public SubclassedMainWindow()
            {
            }

            #endregion

            #region NativeWindows methods

            /// <summary>
            /// Raises DeviceNotificationArrived only for device-change messages whose wParam is
            /// arrival or remove-complete; other kinds of device change are ignored. base.WndProc
            /// runs for every message, so the main window's own handling continues.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == Win32Environment.WM_DEVICECHANGE)
                {
                    int wParam = m.WParam.ToInt32();

                    if (wParam == Win32Environment.DBT_DEVICEARRIVAL || wParam == Win32Environment.DBT_DEVICEREMOVECOMPLETE)
                    {
                        if (this.DeviceNotificationArrived != null)
                        {
                            this.DeviceNotificationArrived(this, System.EventArgs.Empty);
                        }
                    } 
                }

                base.WndProc(ref m);
            }

            #endregion
        }

        #endregion
    }
}
