// Stand-in for the managed wrapper of the Silicon Labs USBXpress driver (SiUSBXp.dll) that the
// FDH-1 device list uses to find its USB devices: the calls the code makes, bound to the native
// DLL. Where the DLL is missing (off Windows), SilabsUsbSupport does not load it and finds no device.
using System.Runtime.InteropServices;
using System.Text;

namespace SIUSBXP_DLL
{
    public static class SIUSBXP
    {
        [DllImport("SiUSBXp.dll")]
        public static extern int SI_GetNumDevices(ref uint lpdwNumDevices);

        [DllImport("SiUSBXp.dll", CharSet = CharSet.Ansi)]
        public static extern int SI_GetProductString(uint dwDeviceNum, StringBuilder lpvDeviceString, uint dwFlags);
    }
}
