using System;
using System.Runtime.InteropServices;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// Tells whether tasks that change the system (service, settings under HKEY_LOCAL_MACHINE,
	/// firewall, DCOM) must run in an elevated helper process: that is so on Windows Vista and
	/// later when User Account Control gives this process a limited token.
	/// </summary>
	public static class VistaTools
	{
		private const uint TOKEN_QUERY = 0x0008;

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool GetTokenInformation(IntPtr tokenHandle, TOKEN_INFORMATION_CLASS tokenInformationClass,
		                                               out TOKEN_ELEVATION_TYPE tokenInformation, int tokenInformationLength,
		                                               out int returnLength);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetCurrentProcess();

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// True if this process runs with a token limited by UAC. Before Vista, and off Windows,
		/// there is no UAC and the result is false.
		/// </summary>
		public static bool IsUacElevationRequired()
		{
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform != PlatformID.Win32NT || os.Version.Major < 6)
			{
				return false;
			}

			IntPtr token;
			if (!OpenProcessToken(GetCurrentProcess(), TOKEN_QUERY, out token))
			{
				return false;
			}
			try
			{
				TOKEN_ELEVATION_TYPE elevationType;
				int returnLength;
				if (!GetTokenInformation(token, TOKEN_INFORMATION_CLASS.TokenElevationType, out elevationType,
				                         sizeof(int), out returnLength))
				{
					return false;
				}
				return elevationType == TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited;
			}
			finally
			{
				CloseHandle(token);
			}
		}
	}
}
