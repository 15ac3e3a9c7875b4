/*
 * Registers or unregisters the ALVATEC OPC interface by running a temporary copy of the service
 * executable. Each call writes the executable and its two DLLs from embedded resources into a
 * TempAlvatec folder under the temp path. It then runs the executable with the install or remove
 * flag plus -opconly, and deletes the whole folder whether or not the run succeeded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace AlvatecOpcRegistrator
{
	/// <summary>
	/// Registers and unregisters the OPC interface of the ALVATEC.
	/// </summary>
	public class OpcReg : ALVATEC.OpcWizard.IOpcRegistrator
	{
		const string _alvatecExeName = "ALVATECService.exe";
		const string _logDllName = "log4cxx.dll";
		const string _usbDllName = "SiUSBXp.dll";

		string _destPath;

		#region IOpcRegistrator Members

		public bool Register()
		{
			bool success = false;
			if (WriteTempAlvatecToDisk())
			{
				success = ExecuteTempAlvatec(@"-i -opconly");
			}
			// Runs even when writing failed, removing any partly written files.
			DeleteTempAlvatec();
			return success;
		}

		public bool Unregister()
		{
			bool success = false;
			if (WriteTempAlvatecToDisk())
			{
				success = ExecuteTempAlvatec(@"-d -opconly");
			}
			DeleteTempAlvatec();
			return success;
		}
		#endregion

		/// <summary>
		/// Waits without a time limit for the process; only exit code 0 counts as success, and any
		/// exception gives false.
		/// </summary>
		bool ExecuteTempAlvatec(string cmdLine)
		{
			string comAlvatecPath;
			try
			{
				comAlvatecPath = _destPath + System.IO.Path.DirectorySeparatorChar + _alvatecExeName;
				Process proc = new Process();
				proc.StartInfo = new ProcessStartInfo(comAlvatecPath, cmdLine);
				proc.Start();
				proc.WaitForExit();	// wait until registering is done
				if (proc.ExitCode == 0)
				{
					return true;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		bool WriteTempAlvatecToDisk()
		{
			string destPath = System.IO.Path.GetTempPath() + System.IO.Path.DirectorySeparatorChar + "TempAlvatec";
			if (!Directory.Exists(destPath))
			{
				Directory.CreateDirectory(destPath);
				if (!Directory.Exists(destPath))
					return false;
			}

			_destPath = destPath;

			// Files are written in this order, and the first failure skips the rest.
			bool success = ResourceToFile(_alvatecExeName, destPath);
			if (success)
			{
				success = ResourceToFile(_logDllName, destPath);
			}
			if (success)
			{
				success = ResourceToFile(_usbDllName, destPath);
			}

			return success;
		}

		bool ResourceToFile(string resourceName, string destPath)
		{
			try
			{
				string destPathFile;

			   destPathFile = destPath + System.IO.Path.DirectorySeparatorChar + resourceName;
				if(System.IO.File.Exists(destPathFile))
				{
					// delete, just to be sure that an "old file" is overwritten by "this file"
					System.IO.File.Delete(destPathFile);
				}

				const string specialEmbeddedFolder = "Resources";
				string ns = this.GetType().Namespace;
				Assembly assem = Assembly.GetExecutingAssembly();
				// Resource names follow this class's namespace plus the Resources folder, for
				// example "AlvatecOpcRegistrator.Resources.log4cxx.dll".
				Stream resource = assem.GetManifestResourceStream(ns + "." + specialEmbeddedFolder + "." + resourceName);

				if (resource == null)
				{
					return false;
				}

				// The whole resource is read into one buffer sized from its length.
				int size = (int)resource.Length;
				byte[] resbuf = new byte[size];
				resource.Read(resbuf, 0, size);
				FileStream destFile = System.IO.File.Create(destPathFile);
				destFile.Write(resbuf, 0, size);
				destFile.Close();
				return true;
			}
   			catch (Exception)
			{
				return false;
			}
		}

		void DeleteTempAlvatec()
		{

			// _destPath is null if no folder was ever set, and Directory.Exists then returns
			// false.
			if (Directory.Exists(_destPath))
			{
				Directory.Delete(_destPath, true);
			}
		}

	}
}
