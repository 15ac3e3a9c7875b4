// Stand-in for the managed wrapper of the Silicon Labs USBXpress driver (SiUSBXp.dll) that the
// FDH-1 device list uses to find its USB devices and the direct MODBUS port uses to talk to them:
// the calls the code makes, bound to the native DLL (under Mono the stand-in libSiUSBXp.so beside
// the programs, stubs/SiUSBXp/SiUSBXp.c, which holds the FDH-1 devices).
using System;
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

        [DllImport("SiUSBXp.dll")]
        public static extern int SI_Open(uint dwDevice, ref IntPtr cyHandle);

        [DllImport("SiUSBXp.dll")]
        public static extern int SI_Close(IntPtr cyHandle);

        [DllImport("SiUSBXp.dll")]
        public static extern int SI_Write(IntPtr cyHandle, byte[] lpBuffer, uint dwBytesToWrite, ref uint lpdwBytesWritten, IntPtr o);

        [DllImport("SiUSBXp.dll")]
        public static extern int SI_Read(IntPtr cyHandle, byte[] lpBuffer, uint dwBytesToRead, ref uint lpdwBytesReturned, IntPtr o);
    }
}
