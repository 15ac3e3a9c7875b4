/*
 * Controls the ALVATEC server as an ordinary desktop process found by its process name. The
 * executable path defaults to the application's startup folder unless SetExePath stored another
 * one. Starting launches the executable and waits up to 15000 ms for it to respond. Settings
 * changes are posted to each instance's main window, and stopping closes or kills every instance.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace ALVATEC
{
	/// <summary>
	/// Controls the ALVATEC running as a server process.
	/// </summary>
	public class AlvatecSvrCtrl : AlvatecCtrl
	{
		[DllImport("User32.dll", SetLastError=true)]
		private static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam); 

		const string FDSSVR = "ALVATECSvr";
		public const string FDSSVR_Exe = "ALVATECSvr.exe";
		private const string _startBtnHelpString = "Starts the ALVATEC server process.";
		private const string _stopBtnHelpString = "Stops the ALVATEC server process.";
		private const int ALVATEC_MSG_SETTINGCHANGED = 0x0402;

		private string _exePath;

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
			return FDSSVR_Exe;
		}

		public override string GetExePath()
		{
			if (_exePath == null)
			{
				return Application.StartupPath + @"\ALVATECSvr.exe";
			}

			return _exePath;
		}

		public override string GetDefaultExePath()
		{
			return GetExePath();
		}

		/// <summary>
		/// Sets the path used by later GetExePath, GetDefaultExePath and Start calls, and null
		/// restores the default.
		/// </summary>
		public void SetExePath(string exePath)
		{
			_exePath = exePath;
		}

		public override void SettingChanged()
		{
			Process[] processes = Process.GetProcessesByName(FDSSVR);
			foreach (Process alvatecProcess in processes)
			{
				IntPtr mainWindowHandle = alvatecProcess.MainWindowHandle;
				// The message is posted without waiting for the window to handle it.
				PostMessage(mainWindowHandle, ALVATEC_MSG_SETTINGCHANGED, 0, (IntPtr)0);  
			}
		}

		public override bool IsRunning()
		{
			// Only the first process found is checked, so a hung first instance gives false even
			// if others respond.
			Process[] processes = Process.GetProcessesByName(FDSSVR);
			if (processes.Length > 0)
			{
				Process proc = processes[0];
				if (proc.Responding)
				{
					return true;
				}
			}

			return false;
		}

		public override bool Restart()
		{
			// Launches another instance whether or not one is already running.
			return(Start() != null); 
		}

		public override Process Start()
		{
			string alvatecSvrFile = GetExePath();
			// The process is returned even when it has not responded within the timeout.
			Process alvatecProc = Process.Start(alvatecSvrFile);
			if (alvatecProc != null)
			{
				DateTime start = DateTime.Now;
				do
				{
					Thread.Sleep(100);
				}
				while (!alvatecProc.Responding &&
					start.AddMilliseconds(ALVATEC_START_WAIT_TIME_MS) > DateTime.Now);
			}

			return alvatecProc;
		}
		
		public override void Stop()
		{
			Process[] processes = Process.GetProcessesByName(FDSSVR);
			foreach (Process alvatecProcess in processes)
			{
				// CloseMainWindow returns false when there is no main window, so such instances
				// are killed at once, while others get up to 30000 ms to exit.
				if (!alvatecProcess.CloseMainWindow())
				{
					alvatecProcess.Kill();
				}
				alvatecProcess.WaitForExit(ALVATEC_STOP_WAIT_TIME_MS);
				if (!alvatecProcess.HasExited)
				{
					alvatecProcess.Kill();
				}
				// Close releases this Process object's resources, not the program.
				alvatecProcess.Close();
			}
		}

		public override void StopAtExit()
		{
			this.Stop();
		}
		#endregion
	}
}
