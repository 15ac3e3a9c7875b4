/*
 * Detects whether visual styles are in effect and turns theme color values into System.Drawing
 * colors. VisualStylesEnabled requires Windows XP or later, an active theme and a comctl32 major
 * version of 6 or more.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace ALVATEC.OpcWizard
{
	public class Win32Environment
	{
		/// <summary>
		/// Field order and sizes must match the native structure, and cbSize must be set before
		/// DllGetVersion is called.
		/// </summary>
		private struct DLLVERSIONINFO
		{
			public Int32 cbSize;
			public Int32 dwMajorVersion;
			public Int32 dwMinorVersion;
			public Int32 dwBuildNumber;
			public Int32 dwPlatformID;
		}

		[DllImport("UxTheme.dll", CharSet = CharSet.Auto)]
		public static extern bool IsThemeActive();

		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		private static extern Int32 DllGetVersion(ref DLLVERSIONINFO version);

		public static bool VisualStylesEnabled
		{
			get
			{
				if (Win32Environment.IsWindowsXPOrAbove && Win32Environment.IsThemeActive())
				{
					DLLVERSIONINFO version = new DLLVERSIONINFO();
					version.cbSize = Marshal.SizeOf(typeof(DLLVERSIONINFO));
					Int32 result = Win32Environment.DllGetVersion(ref version);

					// Zero means success; a failed call leaves the version unread and the property
					// returns false.
					if (result == 0)
					{
						return version.dwMajorVersion >= 6;
					}
				}
				return false;
			}
		}

		public static bool IsWindowsXPOrAbove
		{
			get
			{
				// Requires the NT platform and at least version 5.1, so 6.1 passes while 5.0 does
				// not.
				return System.Environment.OSVersion.Platform == PlatformID.Win32NT && System.Environment.OSVersion.Version.CompareTo(new Version(5, 1, 0, 0)) >= 0;
			}
		}
	
		/// <summary>
		/// Windows keeps red in the low byte, then green, then blue: 0x00FF8000 gives red 0x00,
		/// green 0x80 and blue 0xFF, with alpha 255.
		/// </summary>
		public static System.Drawing.Color ConvertWindowsRgbValueToColor(UInt32 windowsRgbValue)
		{
			return System.Drawing.Color.FromArgb(Convert.ToInt32(windowsRgbValue & 0x000000ff),
				(Convert.ToInt32(windowsRgbValue) & 0x0000ff00) >> 8,
				(Convert.ToInt32(windowsRgbValue) & 0x00ff0000) >> 16);
		}
	}
}
