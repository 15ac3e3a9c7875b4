/*
 * Drives the ALVATEC Windows service through ServiceController and through Advapi32 calls wrapped
 * in ServiceHelper. AlvatecServiceCtrl keeps no state between calls and looks up the service by
 * its fixed name for each operation. It reads the binary path from the service's registry key, and
 * it starts or stops the service while polling its status every 100 ms against the base class
 * timeouts. When a stop hangs, it kills the processes that carry the service's name. ServiceHelper
 * opens the service control manager and the service on every call, returns the last Win32 error or
 * 0, and closes the handles it opened; settings changes and the run-as account go through it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ALVATEC
{
	/// <summary>
	/// Controls the ALVATEC running as a Windows service.
	/// </summary>
	public class AlvatecServiceCtrl : AlvatecCtrl
	{
		/// <summary>
		/// Service name used both for ServiceController and for Process.GetProcessesByName, so the
		/// kill fallbacks find only processes whose image carries this same name.
		/// </summary>
		const string ALVATECService = "ALVATECService";
		const string ALVATECService_Exe = "ALVATECService.exe";
		/// <summary>
		/// Registry path under HKEY_LOCAL_MACHINE holding the service configuration; GetExePath
		/// reads its ImagePath value.
		/// </summary>
		const string REGKEY_ALVATEC_SERVICE = "System\\CurrentControlSet\\Services\\ALVATECService";
		private const string _startBtnHelpString = "Starts the ALVATEC service process.";
		private const string _stopBtnHelpString = "Stops the ALVATEC service process.";

		/// <summary>
		/// Control code forwarded by SettingChanged; SendServiceControlWord delivers it only while
		/// the service is not stopped.
		/// </summary>
		private const uint PF_SERVICE_CONTROL_SETTINGCHANGED = 0x00000080;

		#region AlvatecCtrl Members

		public override string StartBtnHelpString
		{
			get
			{
				return _startBtnHelpString;
			}
		}

		public override string StopBtnHelpString
		{
			get
			{
				return _stopBtnHelpString;
			}
		}

		#endregion

		#region IAlvatecCtrl Members

		public override string GetExeName()
		{
			return ALVATECService_Exe;
		}

		/// <summary>
		/// Returns the service binary path from the registry, or an empty string when the key is
		/// absent or reading throws.
		/// </summary>
		public override string GetExePath()
		{
			string exePath = "";
			try
			{
				RegistryKey svcKey = Registry.LocalMachine.OpenSubKey(REGKEY_ALVATEC_SERVICE);
				if (svcKey != null)
				{
					// ImagePath may be stored quoted, and removing every double quote turns
					// "\"C:\\App\\ALVATECService.exe\"" into C:\App\ALVATECService.exe; a missing
					// value converts to an empty string.
					exePath = Convert.ToString(svcKey.GetValue("ImagePath")).Replace("\"", "");
					svcKey.Close();
				}
			}
			catch (Exception)
			{
			}
			return exePath;
		}

		public override string GetDefaultExePath()
		{
			return Application.StartupPath + @"\ALVATECService.exe";
		}

		public override void SettingChanged()
		{
			// The Win32 error code returned by ServiceHelper is discarded, so a stopped or missing
			// service gives no feedback here.
			ServiceHelper.SendServiceControlWord(ALVATECService, PF_SERVICE_CONTROL_SETTINGCHANGED);
		}

		/// <summary>
		/// Refresh forces a fresh status read. A service name that does not exist makes the status
		/// access throw InvalidOperationException, which is reported as not running, and any state
		/// other than Running, such as StartPending, also gives false.
		/// </summary>
		public override bool IsRunning()
		{
			try
			{
				ServiceController sc = new ServiceController(ALVATECService);
				sc.Refresh();

				if (sc.Status == ServiceControllerStatus.Running)
				{
					return(true);
				}
			}
			catch (System.InvalidOperationException)
			{
				return false;
			}
	        return false;
		}

		/// <summary>
		/// Always reports success without touching the service.
		/// </summary>
		public override bool Restart()
		{
			return true;
		}

		/// <summary>
		/// Returns the last process found under the service name after a successful start, or null
		/// when the service was already running, so null here does not mean failure.
		/// </summary>
		public override Process Start()
		{
			Process alvatecProc = null;
			try
			{
				ServiceController sc = new ServiceController(ALVATECService);
				sc.Refresh();

				// StopPending is treated as hung, so every process with the service name is killed
				// and the status is reread after a half-second pause, letting the next check see
				// the result.
				if (sc.Status == ServiceControllerStatus.StopPending)
				{
					// ALVATEC service is in a "hanging" situation, kill service process
					Process[] processes = Process.GetProcessesByName(ALVATECService);
					foreach (Process alvatecProcess in processes)
					{
						alvatecProcess.Kill();
					}
					Thread.Sleep(500);
					sc.Refresh();
				}

				if (sc.Status != ServiceControllerStatus.Running)
				{
					// Start is asynchronous, so the loop below checks every 100 ms until the
					// service reaches Running, falls back to Stopped, or 15000 ms pass, which is
					// about 150 polls at most.
					sc.Start();
					sc.Refresh();

					DateTime start = DateTime.Now;
					do
					{
						Thread.Sleep(100);
						sc.Refresh();
					}
					while (sc.Status != ServiceControllerStatus.Running && 
						sc.Status != ServiceControllerStatus.Stopped &&
						start.AddMilliseconds(ALVATEC_START_WAIT_TIME_MS) > DateTime.Now);

					// A timeout leaves a pending state such as StartPending, which goes into the
					// message text; this plain Exception is not caught by the
					// InvalidOperationException handler below and reaches the caller.
					if (sc.Status != ServiceControllerStatus.Running)
					{
						throw new Exception(EXCEPTION_TEXT_ALVATEC_SERVICE_ERROR_START + "\nCurrent service status is \"" + Convert.ToString(sc.Status) + "\".");
					}
					else
					{
						try
						{
							// With several processes of that name the last one enumerated is kept,
							// and with none the result stays null.
							Process[] processes = Process.GetProcessesByName(ALVATECService);
							foreach (Process alvatecProcess in processes)
							{
								alvatecProc = alvatecProcess;
							}
						}
						catch (Exception)
						{
							alvatecProc = null;
						}
					}
				}
			}
			catch (System.InvalidOperationException)
			{
				// ServiceController raises InvalidOperationException for a service name that does
				// not exist, so this is reported as not installed.
				throw new Exception(EXCEPTION_TEXT_ALVATEC_SERVICE_NOT_INSTALLED);
			}

			return alvatecProc;
		}

		/// <summary>
		/// Requests a stop and waits up to 30000 ms, checking every 100 ms, then kills any
		/// remaining processes with the service name; an absent service returns without error.
		/// </summary>
		public override void Stop()
		{
			try
			{
		                Cursor.Current = Cursors.WaitCursor;
				ServiceController sc = new ServiceController(ALVATECService);
				sc.Refresh();

				if (sc.Status != ServiceControllerStatus.Stopped)
				{
					sc.Stop();
					DateTime start = DateTime.Now;
					do
					{
						Thread.Sleep(100);
						sc.Refresh();
					}
					while (sc.Status != ServiceControllerStatus.Stopped &&
						start.AddMilliseconds(ALVATEC_STOP_WAIT_TIME_MS) > DateTime.Now);

					// Kill failures are wrapped with the stop error text, and the original is kept
					// as the inner exception.
					if(sc.Status != ServiceControllerStatus.Stopped)
					{
						// if the ALVATEC service won't be stopped, try to kill it
						try
						{
							Process[] processes = Process.GetProcessesByName(ALVATECService);
							foreach (Process alvatecProcess in processes)
							{
								alvatecProcess.Kill();
							}
						}
						catch (Exception ex)
						{
							throw new Exception(EXCEPTION_TEXT_ALVATEC_CANNOT_BE_STOPPED + "\n\n" + ex.Message, ex);
						}
					}
				}

			}
			catch (System.InvalidOperationException)
			{
				// InvalidOperationException, raised for an absent service, ends the call quietly.
				return;
			}
		}

		/// <summary>
		/// Same stop-then-kill sequence as Stop for the end of the wizard, but with no wait cursor,
		/// and kill errors other than InvalidOperationException go straight to the caller.
		/// </summary>
		public override void StopAtExit()
		{
			try
			{
				ServiceController sc = new ServiceController(ALVATECService);
				sc.Refresh();

				if (sc.Status != ServiceControllerStatus.Stopped)
				{
					sc.Stop();
				}

				// wait even if service was already stopped!
				DateTime start = DateTime.Now;
				// The do-while body runs at least once, so at least 100 ms pass even for a stopped
				// service.
				do
				{
					Thread.Sleep(100);
					sc.Refresh();
				}
				while (sc.Status != ServiceControllerStatus.Stopped &&
					start.AddMilliseconds(ALVATEC_STOP_WAIT_TIME_MS) > DateTime.Now);

				if(sc.Status != ServiceControllerStatus.Stopped)
				{
					// if the ALVATEC service won't be stopped, try to kill it
					Process[] processes = Process.GetProcessesByName(ALVATECService);
					foreach (Process alvatecProcess in processes)
					{
						alvatecProcess.Kill();
					}
				}
			}
			catch (System.InvalidOperationException)
			{
				return;
			}
		}

		#endregion

		/// <summary>
		/// True whenever the service's status can be read, whatever that status is, and false only
		/// when ServiceController throws InvalidOperationException for the name.
		/// </summary>
		public bool IsServiceInstalled
		{
			get
			{
				try
				{
					ServiceController sc = new ServiceController(ALVATECService);
					sc.Refresh();

					if (sc.Status == ServiceControllerStatus.Running)
					{
						return true;
					}
					else
					{
						return true;
					}
	        
				}
				catch (System.InvalidOperationException)
				{
					return false;
				}

			}

		}

		/// <summary>
		/// Passes false for the interactive flag, so the service is set up as an own-process
		/// service without desktop interaction; returns ServiceHelper's Win32 error or 0, and
		/// changed is true only if an account was written.
		/// </summary>
		public int SetUserAccount(bool system, string userName, string password,out bool changed )
		{
			return ServiceHelper.SetUserAccount(ALVATECService, false, system, userName, password, out changed);
		}

		public string GetCurrentServiceUser()
		{
			string userName;
			// Any nonzero error, such as a missing service, gives null instead of a name.
			int retval = ServiceHelper.GetServiceUserName(ALVATECService, out userName );
			if(retval != 0)
				return null;
			else
			{
				// if user name equals "LocalSystem" reformat to "SYSTEM"
				if(userName == "LocalSystem")
				{
					return "SYSTEM";
				}
				else
				{
					return userName;
				}
			}
		}
	}

	/// <summary>
	/// Each public method returns 0 on success or the first Win32 error it meets; a failure while
	/// closing a handle is recorded only if nothing failed before it.
	/// </summary>
	public class ServiceHelper
	{
		/// <summary>
		/// Declared as a class rather than a struct so Marshal.PtrToStructure can fill an existing
		/// instance in place; field order follows the sequential native layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class SERVICE_STATUS
		{
			public uint dwServiceType;
			public uint dwCurrentState;
			public uint dwControlsAccepted;
			public uint dwWin32ExitCode;
			public uint dwServiceSpecificExitCode;
			public uint dwCheckPoint;
			public uint dwWaitHint;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		};

		/// <summary>
		/// Filled in place the same way; the LPWStr fields point into the unmanaged buffer from
		/// QueryServiceConfig, so they must be marshaled before that buffer is freed.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class QUERY_SERVICE_CONFIG 
		{
			[MarshalAs(UnmanagedType.U4)]
			public uint dwServiceType;
			[MarshalAs(UnmanagedType.U4)]
			public uint dwStartType;
			[MarshalAs(UnmanagedType.U4)]
			public uint dwErrorControl;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpBinaryPathName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpLoadOrderGroup;
			[MarshalAs(UnmanagedType.U4)]
			public uint dwTagID;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpDependencies;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpServiceStartName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpDisplayName;
		}

		private const uint SC_MANAGER_ALL_ACCESS = 0xF0012;
		private const uint SERVICE_ALL_ACCESS = 0xF01FF;
		private const uint SERVICE_STOPPED = 0x00000001;
		/// <summary>
		/// Passed for the start type and error control so ChangeServiceConfig leaves them as they
		/// are.
		/// </summary>
		private const uint SERVICE_NO_CHANGE                = 0xffffffff;

		private const uint SERVICE_WIN32_OWN_PROCESS = 0x00000010;
		private const uint SERVICE_INTERACTIVE_PROCESS = 0x00000100;

		/// <summary>
		/// Expected error from the first, zero-size QueryServiceConfig call, whose bytesNeeded
		/// output then sizes the real buffer.
		/// </summary>
		private const uint ERROR_INSUFFICIENT_BUFFER = 122;

		public const uint SERVICE_CONTROL_USER_START = 0x00000080;

		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern IntPtr OpenSCManager(IntPtr machineName, IntPtr dbName, uint access);  
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern IntPtr OpenService(IntPtr hSCM, string serviceName, uint access);  
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern bool CloseServiceHandle(IntPtr handle);  
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern bool ControlService(IntPtr handle, uint control, IntPtr status);  
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern bool QueryServiceStatus(IntPtr handle, IntPtr status); 
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern bool QueryServiceConfig(IntPtr hService, IntPtr lpServiceConfig, int cbBufSize, out uint pcbBytesNeeded);  
		[DllImport("Advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]  
		static extern bool ChangeServiceConfig(IntPtr hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);  
 
		/// <summary>
		/// Send a control code to a service
		/// </summary>
		/// <param name="serviceName">Service to send code to</param>
		/// <param name="control">Control code</param>
		/// <returns>Last Win32 error or 0 if no error</returns>
		public static int SendServiceControlWord(string serviceName, uint control)
		{
			int retVal = 0;
			// Full access is requested on both the manager and the service, so a caller without
			// administrative rights gets an error code here or at OpenService.
			IntPtr scman = OpenSCManager(IntPtr.Zero, IntPtr.Zero, SC_MANAGER_ALL_ACCESS);
			if (scman != IntPtr.Zero)
			{
				IntPtr svc = OpenService(scman, serviceName, SERVICE_ALL_ACCESS);
				if (svc != IntPtr.Zero)
				{
					SERVICE_STATUS pStatus = new SERVICE_STATUS();
					// The status buffer is unmanaged memory sized from the marshaled layout, and
					// it is freed below once the query and control are done.
					int bufferSize = Marshal.SizeOf(typeof(SERVICE_STATUS));
					IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
					if (QueryServiceStatus(svc, buffer))
					{
						Marshal.PtrToStructure(buffer, pStatus);
						// A stopped service cannot receive controls, so the control is skipped and
						// 0 is returned.
						if (pStatus.dwCurrentState != SERVICE_STOPPED)
						{
							// ControlService writes the service's latest status into the same
							// buffer, which is then copied back into pStatus.
							if (!ControlService(svc, control, buffer))
							{
								retVal = Marshal.GetLastWin32Error();
							}
							Marshal.PtrToStructure(buffer, pStatus);
						}
					}
					else
					{
						retVal = Marshal.GetLastWin32Error();
					}
					Marshal.FreeHGlobal(buffer);
					// The service handle is closed before the manager handle, and a close error
					// counts only when nothing failed earlier.
					if (!CloseServiceHandle(svc) && retVal == 0)
					{
						retVal = Marshal.GetLastWin32Error();
					}
				}
				else
				{
					retVal = Marshal.GetLastWin32Error();
				}

				if (!CloseServiceHandle(scman) && retVal == 0)
				{
					retVal = Marshal.GetLastWin32Error();
				}
			}
			else
			{
				retVal = Marshal.GetLastWin32Error();
			}

			return retVal;
		}

		/// <summary>
		/// Sets the account unter which a service shall run
		/// </summary>
		/// <param name="serviceName">The name of the service</param>
		/// <param name="interactive">Ignored! Give false!</param>
		/// <param name="system">If true is present the Service is configured to run under the name of the SYSTEM (sometimes referred to as LocalSYTEM)</param>
		/// <param name="userName">The username of the account</param>
		/// <param name="password">The password of the account</param>
		/// <param name="changed">True if the account was changed</param>
		/// <returns>Last Win32 error or 0 if no error</returns>
		public static int SetUserAccount(string serviceName, bool interactive, bool system, string userName, string password, out bool changed)
		{
			changed = false;
			int retVal = 0;
			IntPtr scman = OpenSCManager(IntPtr.Zero, IntPtr.Zero, SC_MANAGER_ALL_ACCESS);
			if (scman != IntPtr.Zero)
			{
				IntPtr hService = OpenService(scman, serviceName, SERVICE_ALL_ACCESS);
				if (hService != IntPtr.Zero)
				{
					uint bytesNeeded;
					// The first call passes no buffer and should fail with
					// ERROR_INSUFFICIENT_BUFFER; any other result skips the query and records the
					// last Win32 error.
					if (!QueryServiceConfig(hService, IntPtr.Zero, 0, out bytesNeeded) && Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
					{
						int bufSize = (int)bytesNeeded;
						IntPtr buf = Marshal.AllocHGlobal(bufSize);
						if (QueryServiceConfig(hService, buf, bufSize, out bytesNeeded))
						{
							QUERY_SERVICE_CONFIG qsc = new QUERY_SERVICE_CONFIG();
							Marshal.PtrToStructure(buf, qsc);

							// The service type is always rewritten to own-process, with the
							// interactive bit added only when interactive is true.
							uint newType = SERVICE_WIN32_OWN_PROCESS;
							if (interactive)
							{
								newType |= SERVICE_INTERACTIVE_PROCESS;
							}

							// Change the account only if different
							bool update = true;
							string accountName, accountPassword;
							// For the system account nothing is written when the service already
							// runs as LocalSystem, and the password is empty.
							if (system)
							{
								if (qsc.lpServiceStartName == "LocalSystem")
								{
									update = false;
								}
								accountName = "LocalSystem";
								accountPassword = "";
							}
							else
							{
								accountName = userName;
								// A name without a domain part gets the local-machine prefix, so
								// svcuser becomes .\svcuser while DOMAIN\svcuser is passed
								// unchanged; userName must not be null on this path.
								if (accountName.IndexOf('\\') < 0)
								{
									accountName = ".\\" + accountName;
								}
								accountPassword = password;
							}
							// Non-system accounts are always written, even when they match the
							// current one.
							if (update)
							{
								// Null strings and SERVICE_NO_CHANGE leave every other setting
								// untouched, so only the type, account and password change.
								if (ChangeServiceConfig(hService, newType, SERVICE_NO_CHANGE, SERVICE_NO_CHANGE, null, null, IntPtr.Zero, null, accountName, accountPassword, null))
								{
									changed = true;
								}
								else
								{
									retVal = Marshal.GetLastWin32Error();
								}
							}
						}
						else
						{
							retVal = Marshal.GetLastWin32Error();
						}
						// Freed only after qsc was read, since qsc's strings are marshaled out of
						// this buffer.
						Marshal.FreeHGlobal(buf);
					}
					else
					{
						retVal = Marshal.GetLastWin32Error();
					}

					if (!CloseServiceHandle(hService) && retVal == 0)
					{
						retVal = Marshal.GetLastWin32Error();
					}
				}
				else
				{
					retVal = Marshal.GetLastWin32Error();
				}

				if (!CloseServiceHandle(scman) && retVal == 0)
				{
					retVal = Marshal.GetLastWin32Error();
				}
			}
			else
			{
				retVal = Marshal.GetLastWin32Error();
			}
			return retVal;
		}


		/// <summary>
		/// Gets the account under which a service runs
		/// </summary>
		/// <param name="serviceName">The name of the service</param>
		/// <param name="userName">Out parameter, receives the user name name of the account</param>
		/// <returns>Last Win32 error or 0 if no error</returns>
		public static int GetServiceUserName(string serviceName, out string userName)
		{
			userName = null;
			int retVal = 0;
			IntPtr scman = OpenSCManager(IntPtr.Zero, IntPtr.Zero, SC_MANAGER_ALL_ACCESS);
			if (scman != IntPtr.Zero)
			{
				IntPtr hService = OpenService(scman, serviceName, SERVICE_ALL_ACCESS);
				if (hService != IntPtr.Zero)
				{
					uint bytesNeeded;
					// Same two-step size query as in SetUserAccount.
					if (!QueryServiceConfig(hService, IntPtr.Zero, 0, out bytesNeeded) && Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
					{
						int bufSize = (int)bytesNeeded;
						IntPtr buf = Marshal.AllocHGlobal(bufSize);
						if (QueryServiceConfig(hService, buf, bufSize, out bytesNeeded))
						{
							QUERY_SERVICE_CONFIG qsc = new QUERY_SERVICE_CONFIG();
							Marshal.PtrToStructure(buf, qsc);

							// lpServiceStartName is the configured account, for example
							// LocalSystem or a .\ or domain-qualified name; on any failure
							// userName stays null.
							userName = qsc.lpServiceStartName;
						}
						else
						{
							retVal = Marshal.GetLastWin32Error();
						}
						Marshal.FreeHGlobal(buf);
					}
					else
					{
						retVal = Marshal.GetLastWin32Error();
					}

					if (!CloseServiceHandle(hService) && retVal == 0)
					{
						retVal = Marshal.GetLastWin32Error();
					}
				}
				else
				{
					retVal = Marshal.GetLastWin32Error();
				}

				if (!CloseServiceHandle(scman) && retVal == 0)
				{
					retVal = Marshal.GetLastWin32Error();
				}
			}
			else
			{
				retVal = Marshal.GetLastWin32Error();
			}
			return retVal;
		}
	}
}
