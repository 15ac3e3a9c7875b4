/*
 * Declares native Windows calls and the constants passed to them, for shutting down, restarting or
 * logging off the system, getting a logon token and reading colors from the active visual style.
 * Values from the enums are passed as the flag, reason, logon type and provider arguments. The
 * nested UxTheme class groups the theme calls: OpenThemeData returns a handle that GetThemeColor
 * reads from and CloseThemeData releases. The token from LogonUser is a handle released with
 * CloseHandle.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace ALVATEC.OpcWizard
{
	public class Win32API
	{
		public const Int32 WM_THEMECHANGED = 0x031A;
		public const Int32 WS_EX_CONTROLPARENT = 0x00010000;

		public enum ExitWindowsFlags
		{
			EWX_LOGOFF = 0x00000000,
			EWX_SHUTDOWN = 0x00000001,
			EWX_REBOOT = 0x00000002,
			EWX_FORCE = 0x00000004,
			EWX_POWEROFF = 0x00000008,
			EWX_FORCEIFHUNG = 0x00000010,
		}

		/// <summary>
		/// Flags are ExitWindowsFlags values combined with bitwise OR; the reason ORs a major and a
		/// minor value, e.g. SHTDN_REASON_MAJOR_APPLICATION with SHTDN_REASON_MINOR_MAINTENANCE
		/// gives 0x00040001. After a false return, Marshal.GetLastWin32Error gives the cause
		/// because SetLastError is set.
		/// </summary>
		[DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool ExitWindowsEx(UInt32 flags, UInt32 reason);

		public enum ExitWindowsReasonMajor
		{
			SHTDN_REASON_MAJOR_APPLICATION = 0x00040000,
		}

		public enum ExitWindowsReasonMinor
		{
			SHTDN_REASON_MINOR_MAINTENANCE = 0x00000001,
		}

		[DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool InitiateSystemShutdown(
		   [MarshalAs(UnmanagedType.LPTStr)]
		   string machineName,
		   [MarshalAs(UnmanagedType.LPTStr)]
		   string shutdownMessage,
		   uint timeout,
		   bool forceAppsClose,
		   bool rebootAfterShutdown);

		public enum LogonType
		{
			LOGON32_LOGON_INTERACTIVE = 2,
			LOGON32_LOGON_NETWORK = 3,
			LOGON32_LOGON_BATCH = 4,
			LOGON32_LOGON_SERVICE = 5,
			LOGON32_LOGON_UNLOCK = 7,
			LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
			LOGON32_LOGON_NEW_CREDENTIALS = 9,
		}
		
		public enum LogonProvider
		{
			LOGON32_PROVIDER_DEFAULT = 0,
		}

		/// <summary>
		/// On success phToken receives the token handle; after a false return,
		/// Marshal.GetLastWin32Error gives the cause.
		/// </summary>
		[DllImport("Advapi32.dll", SetLastError = true)]
		public static extern bool LogonUser(
			 String lpszUsername,
			 String lpszDomain,
			 String lpszPassword,
			 LogonType dwLogonType,
			 LogonProvider dwLogonProvider,
			 out IntPtr phToken);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr handle);

		public class UxTheme
		{
			[DllImport("UxTheme.dll")]
			public static extern IntPtr OpenThemeData(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string pszClassList);

			/// <summary>
			/// Returns an HRESULT, zero on success; pColor is a Windows RGB value, convertible with
			/// Win32Environment.ConvertWindowsRgbValueToColor.
			/// </summary>
			[DllImport("UxTheme.dll", ExactSpelling = true)]
			public static extern Int32 GetThemeColor(IntPtr hTheme, Int32 iPartId, Int32 iStateId, Int32 iPropId, out UInt32 pColor);

			[DllImport("UxTheme.dll")]
			public static extern Int32 CloseThemeData(IntPtr hTheme);

			/// <summary>
			/// Tab is the class list for OpenThemeData, while Parts.Tab.Body and
			/// RenderingColors.FillColorHint supply the part and property ids for GetThemeColor.
			/// </summary>
			public class WindowClasses
			{
				public class Parts
				{
					public enum Tab
					{
						Body = 10,
					}
				}
				public const string Tab = "TAB";
			}

			public class PropertyIds
			{
				public enum RenderingColors
				{
					FillColorHint = 3821,

				}
			}
		}
	}
}
