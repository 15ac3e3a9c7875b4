// Stand-in for the Windows service manager as the ALVATEC control center reaches it through
// System.ServiceProcess.ServiceController, which Mono does not implement off Windows. It lies in
// namespace ALVATEC, so that AlvatecServiceCtrl (namespace ALVATEC) binds to it instead of the
// framework class. A service is installed when HKLM\System\CurrentControlSet\Services\<name>
// holds its ImagePath (the stand-in ALVATEC server writes it with "-install"). Start runs that
// program; the id of the process it started is kept in <temp>/<name>.service.pid, so any process
// sees the service as running while that process lives. Stop sends it the stop request
// (SIGTERM) and ends it if it has not ended within ten seconds.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Microsoft.Win32;

namespace ALVATEC
{
	public class ServiceController
	{
		private const string ServicesKey = @"System\CurrentControlSet\Services\";
		private const int StopWaitMs = 10000;
		private const int SIGTERM = 15;

		[DllImport("libc", EntryPoint = "kill")]
		private static extern int SendSignal(int pid, int signal);

		private readonly string _serviceName;
		private ServiceControllerStatus _status;

		public ServiceController(string name)
		{
			_serviceName = name;
			Refresh();
		}

		/// <summary>
		/// Status read by the last Refresh. Throws InvalidOperationException when the service is
		/// not installed.
		/// </summary>
		public ServiceControllerStatus Status
		{
			get
			{
				GetImagePath();
				return _status;
			}
		}

		public void Refresh()
		{
			_status = GetRunningProcess() != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
		}

		/// <summary>
		/// Starts the service program. Throws InvalidOperationException when the service is not
		/// installed, already runs or cannot be started.
		/// </summary>
		public void Start()
		{
			string imagePath = GetImagePath();
			if (GetRunningProcess() != null)
			{
				throw new InvalidOperationException("Service " + _serviceName + " is already running.");
			}
			Process process;
			try
			{
				process = Process.Start(new ProcessStartInfo(imagePath) { UseShellExecute = false });
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException("Cannot start service " + _serviceName + ": " + ex.Message, ex);
			}
			File.WriteAllText(PidFile, process.Id.ToString());
			_status = ServiceControllerStatus.Running;
		}

		/// <summary>
		/// Ends the service program. Throws InvalidOperationException when the service is not
		/// installed or does not run.
		/// </summary>
		public void Stop()
		{
			GetImagePath();
			Process process = GetRunningProcess();
			if (process == null)
			{
				throw new InvalidOperationException("Service " + _serviceName + " is not running.");
			}
			if (SendSignal(process.Id, SIGTERM) != 0 || !process.WaitForExit(StopWaitMs))
			{
				process.Kill();
				process.WaitForExit(StopWaitMs);
			}
			File.Delete(PidFile);
			_status = ServiceControllerStatus.Stopped;
		}

		private string PidFile
		{
			get { return Path.Combine(Path.GetTempPath(), _serviceName + ".service.pid"); }
		}

		private string GetImagePath()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + _serviceName))
			{
				object imagePath = key != null ? key.GetValue("ImagePath") : null;
				if (imagePath == null)
				{
					throw new InvalidOperationException("Service " + _serviceName + " was not found on computer '.'.");
				}
				return Convert.ToString(imagePath).Replace("\"", "");
			}
		}

		private Process GetRunningProcess()
		{
			int pid;
			if (!File.Exists(PidFile) || !int.TryParse(File.ReadAllText(PidFile).Trim(), out pid))
			{
				return null;
			}
			try
			{
				Process process = Process.GetProcessById(pid);
				return process.HasExited ? null : process;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
