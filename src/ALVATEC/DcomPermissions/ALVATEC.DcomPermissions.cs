/*
 * Exposes a native library named DcomPerm to managed callers and locates that library at run time.
 * The internal DcomPerm class declares the P/Invoke entry points, DCOMPermissions forwards each
 * public call to one of them unchanged, and the three enums name the flag and selector values
 * passed across. DcomPermissionsManagedWrapper.Initialize loads DcomPerm.dll from the loader
 * search path, the current directory, the assembly's directory, or a copy extracted from an
 * embedded resource into the temp directory, and keeps the module handle in a static field.
 * Calling Initialize before any forwarding method lets their DllImport bindings resolve to the
 * module already loaded; Terminate frees it.
 */
namespace ALVATEC.DcomPermissions
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Security.Principal;
	using System.Reflection;
	using System.IO;

	// flags
	[FlagsAttribute()]
	public enum LocalRemote
	{
		/// <summary>
		/// Local and remote are separate bits, so LocalAndRemote is 0x03, while Unknown and Error
		/// occupy their own bits and can be tested independently of those two.
		/// </summary>
		Nothing		  = 0x00,
		LocalOnly	  = 0x01,
		RemoteOnly	  = 0x02,
		LocalAndRemote = LocalOnly|RemoteOnly,
		Unknown		= 0x04,
		Error		  = 0x08
	};

	/// <summary>
	/// Not marked as flags: the values 1 to 4 select a single target rather than combining.
	/// </summary>
	public enum PermissionTarget
	{
		MachineRestriction   = 0x01,
		DefaultPermission	= 0x02,
		AppPermission		= 0x03,
		Invalid			  = 0x04
	};

	[FlagsAttribute]
	public enum PermissionType
	{
		AccessPermission		   = 0x01,
		LaunchPermission		   = 0x02,
		ActivatePermission		 = 0x04,
		/// <summary>
		/// 0x06 is the union of LaunchPermission (0x02) and ActivatePermission (0x04).
		/// </summary>
		LaunchAndActivatePermission = 0x06
	};

	// methods of DcomPerm.dll library
	internal class DcomPerm
	{
		/// <summary>
		/// Each entry binds by the module name DcomPerm on its first call, so a DcomPerm.dll
		/// already loaded by Initialize is the one used.
		/// </summary>
		[DllImport("DcomPerm")]
		public static extern LocalRemote DcomPerm_IsSet(string userName, bool machine,
			bool launch);
		/// <summary>
		/// Variant of IsSet that selects the target, permission kind and application class id
		/// instead of two booleans.
		/// </summary>
		[DllImport("DcomPerm")]
		public static extern LocalRemote DcomPerm_IsSet2(string userName,
			PermissionTarget target, PermissionType permType,
			string appClsid);
		
		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_Change(string userName, bool machine,
			bool launch, LocalRemote lr, bool add);
		/// <summary>
		/// Variant of Change that carries separate launch and activation LocalRemote values plus an
		/// application class id.
		/// </summary>
		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_Change2(string userName,
			PermissionTarget target, PermissionType permType,
			LocalRemote lr, LocalRemote lr_activate, bool add,
			string appClsid);

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_GetForceGuest();

		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_SetForceGuest(bool forceGuest);

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_AllowDefaultForInteractiveSystemNetwork();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_AllowAnonymousAccess();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_AllowAccessForUser(string userName);

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_SetWinXPDefaults();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_SetWinSvr2008Defaults();

		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_ElevateApp(bool updateMachineRestrictions,
			string userName, LocalRemote launchPermissions,
			LocalRemote activatePermissions, LocalRemote accessPermissions,
			string appClsid);

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_RemoveAppSettings(
			string appClsid, bool removeLaunch, bool removeAccess);

		/// <summary>
		/// Returns one user per index; GetLocalUsers below pairs it with the count entry point.
		/// </summary>
		[DllImport("DcomPerm")]
		public static extern string DcomPerm_GetLocalUsers(int index);

		[DllImport("DcomPerm")]
		public static extern int DcomPerm_GetLocalUsersCount();

		[DllImport("DcomPerm")]
		public static extern int DcomPerm_AdjustTokenPrivilegesToAllowReboot();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_IsUserValid(string userName);

		[DllImport("DcomPerm")]
		public static extern int DcomPerm_AllowLocalUserToLogOnAsService(string userName);

		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_GetLastError();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_ElevateMe();
	}

	// methods accress point
	public class DCOMPermissions
	{
		/// <summary>
		/// Both IsSet overloads return the native LocalRemote value as is, so callers test bits; a
		/// result of 0x03 has LocalOnly and RemoteOnly both set.
		/// </summary>
		public static LocalRemote IsSet(string userName, bool machine,
			bool launch)
		{
			return DcomPerm.DcomPerm_IsSet(userName, machine, launch);
		}

		public static LocalRemote IsSet(string userName,
			PermissionTarget target, PermissionType permType,
			string appClsid)
		{
			return DcomPerm.DcomPerm_IsSet2(userName, target,
				permType, appClsid);
		}

		public static uint Change(string userName, bool machine,
			bool launch, LocalRemote lr, bool add)
		{
			return DcomPerm.DcomPerm_Change(userName, machine, launch,
				lr, add);
		}

		/// <summary>
		/// lr and lr_activate are forwarded separately, so launch and activation can receive
		/// different local or remote settings in one call.
		/// </summary>
		public static uint Change(string userName,
			PermissionTarget target, PermissionType permType,
			LocalRemote lr, LocalRemote lr_activate, bool add,
			string appClsid)
		{
			return DcomPerm.DcomPerm_Change2(userName,
				target, permType,
				lr, lr_activate, add,
				appClsid);
		}

		public static bool GetForceGuest()
		{
			return DcomPerm.DcomPerm_GetForceGuest();
		}

		public static uint SetForceGuest(bool forceGuest)
		{
			return DcomPerm.DcomPerm_SetForceGuest(forceGuest);
		}

		public static uint ElevateApp(bool updateMachineRestrictions, 
			string userName, LocalRemote launchPermissions,
			LocalRemote activatePermissions, LocalRemote accessPermissions,
			string appClsid)
		{
			return DcomPerm.DcomPerm_ElevateApp(updateMachineRestrictions,
				userName, launchPermissions, activatePermissions, accessPermissions,
				appClsid);
		}

		public static bool RemoveAppSettings(
			string appClsid, bool removeLaunch, bool removeAccess)
		{
			return DcomPerm.DcomPerm_RemoveAppSettings(appClsid, removeLaunch, removeAccess);
		}

		public static bool IsUserValid(string user)
		{
			return DcomPerm.DcomPerm_IsUserValid(user);
		}

		public static bool AllowDefaultForInteractiveSystemNetwork()
		{
			return DcomPerm.DcomPerm_AllowDefaultForInteractiveSystemNetwork();
		}

		public static bool AllowAnonymousAccess()
		{
			return DcomPerm.DcomPerm_AllowAnonymousAccess();
		}

		public static bool AllowAccessForUser(string userName)
		{
			return DcomPerm.DcomPerm_AllowAccessForUser(userName);
		}

		public static string[] GetLocalUsers()
		{
			// The count is read once and each index from 0 to count minus 1 is fetched in turn; a
			// count of 0 yields an empty array.
			int count = DcomPerm.DcomPerm_GetLocalUsersCount();
			string[] ret = new string[count];
			for (int i = 0; i < count; i++)
			{
				ret[i] = DcomPerm.DcomPerm_GetLocalUsers(i);
			}

			return ret;
		}

		public static int AdjustTokenPrivilegesToAllowReboot()
		{
			return DcomPerm.DcomPerm_AdjustTokenPrivilegesToAllowReboot();
		}

		public static int AllowLocalUserToLogOnAsService(string userName)
		{
			return DcomPerm.DcomPerm_AllowLocalUserToLogOnAsService(userName);
		}

		public static uint GetLastError()
		{
			return DcomPerm.DcomPerm_GetLastError();
		}

		/// <summary>
		/// Falls back only when the native code reports 0: with a native error of 0 and a backup of
		/// 5 it returns 5, with a native error of 87 it returns 87.
		/// </summary>
		public static uint GetLastError(uint backupErrorInCaseOfNoError)
		{
			uint error = DcomPerm.DcomPerm_GetLastError();
			if (error != 0)
			{
				return error;
			}

			return backupErrorInCaseOfNoError;
		}

		public static bool ElevateMe()
		{
			return DcomPerm.DcomPerm_ElevateMe();
		}
	}

	public class DcomPermissionsManagedWrapper
	{
		/// <summary>
		/// Module handle from LoadLibrary, IntPtr.Zero while nothing is loaded; Initialize and
		/// Terminate read and write it under the same lock.
		/// </summary>
		private static IntPtr _lib;

		[DllImport("Kernel32", SetLastError = true)]
		public static extern IntPtr LoadLibrary(string name);

		[DllImport("Kernel32", SetLastError = true)]
		public static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Private so the type is used only through its static members.
		/// </summary>
		private DcomPermissionsManagedWrapper ()
		{}

		public static void  Initialize()
		{
			// Locks the same Type object as Terminate; monitors are reentrant, so the nested
			// Terminate call does not block.
			lock (typeof(DcomPermissionsManagedWrapper))
			{
				// Releases any handle from an earlier Initialize before the field is overwritten.
				Terminate();

				// try to use DcomPerm.dll from the PATH (System32 and others) first
				_lib = LoadLibrary("DcomPerm.dll");
				// Read right after each LoadLibrary because SetLastError captures the code per
				// call; the latest failure is what the final exception reports.
				int lastError = Marshal.GetLastWin32Error();
				if (_lib == IntPtr.Zero)
				{
					// try the current directory
					_lib = LoadLibrary(Path.Combine(Environment.CurrentDirectory, "DcomPerm.dll"));
					lastError = Marshal.GetLastWin32Error();
				}

				Type thisType = typeof(DcomPermissionsManagedWrapper);
				Assembly thisAssembly = thisType.Assembly;
				if (_lib == IntPtr.Zero)
				{
					// try the .NET assembly directory
					string asmPath = Path.GetDirectoryName(thisAssembly.Location);
					// A null directory from the assembly location falls back to the bare file
					// name.
					_lib = LoadLibrary(asmPath == null ? "DcomPerm.dll"
						: Path.Combine(asmPath, "DcomPerm.dll"));
					lastError = Marshal.GetLastWin32Error();
				}

				if (_lib == IntPtr.Zero)
				{
					// is DcomPerm.dll embedded into me as a resource?
					Stream strm = thisAssembly.GetManifestResourceStream(thisType.Namespace+".DcomPerm.dll");
					if (strm != null)
					{
						// write it to the temporary directory

						byte[] buff = new byte[strm.Length];
						// The whole resource is held in memory so it can be compared against an
						// existing temp copy and then written.
						strm.Read(buff, 0, (int)strm.Length);
						strm.Close();

						string tmpPath = Path.Combine(Path.GetTempPath(), "DcomPerm.dll");

						// try to delete the existing temporary file
						if (File.Exists(tmpPath))
						{
							try
							{
								// Set to true when the existing temp file differs from the
								// embedded bytes, by length or at the first differing byte, and so
								// must be replaced; an identical file is reused as is.
								bool fileOk = false;

								FileInfo fi = new FileInfo(tmpPath);
								if (fi.Length != buff.Length)
								{
									fileOk = true;
								}
								else
								{
									byte[] buffExisting = new byte[fi.Length];
									FileStream fsrExisting = new FileStream(fi.FullName,
										FileMode.Open, FileAccess.Read);
									if (fsrExisting.Read(buffExisting, 0, (int)fi.Length) == fi.Length)
									{
										for (int i = 0; i < buff.Length; i++)
										{
											if (buff[i] != buffExisting[i])
											{
												fileOk = true;
												break;
											}
										}
									}
									fsrExisting.Close();
								}

								if (fileOk)
								{
									// perform actual deletion
									try
									{
										// After a successful delete the write below recreates the
										// file at the same path.
										File.Delete(tmpPath);
									}
									catch
									{
										// file is used by a different process?
										// save to a unique path then
										string guid = "{" + Guid.NewGuid().ToString() + "}";
										// The new GUID subfolder of the temp directory does not
										// exist yet, so the steps below create it and write the
										// file there.
										tmpPath = Path.Combine(Path.Combine(
											Path.GetTempPath(), guid), "DcomPerm.dll");
									}
								}
							}
							catch
							{}
						}

						// An identical existing file skips this block; a missing, deleted or
						// relocated path gets a fresh copy.
						if (!File.Exists(tmpPath))
						{
							// make sure there is a directory to write it to
							string dirName = Path.GetDirectoryName(tmpPath);
							if ((dirName != null) && (!Directory.Exists(dirName)))
							{
								try
								{
									Directory.CreateDirectory(dirName);
								}
								catch (Exception exc)
								{
									throw new ApplicationException("Failed to create temp directory \""
										+ dirName + "\": " + exc, exc);
								}
							}

							FileInfo fi = new FileInfo(tmpPath);
							try
							{
								// OpenOrCreate only ever creates here, since the file was just
								// checked to be absent.
								FileStream fsr = new FileStream(fi.FullName,
									FileMode.OpenOrCreate, FileAccess.Write);
								fsr.Write(buff, 0, buff.Length);
								fsr.Flush();
								fsr.Close();
							}
							catch (Exception exc)
							{
								throw new ApplicationException("Failed to write DcomPerm.dll to \"" + fi.FullName
									+ "\": " + exc, exc);
							}
						}

						// finally, try to load the library from the temporary directory
						try
						{
							// LoadLibrary reports failure by returning zero rather than throwing;
							// a zero handle falls through to the final check.
							_lib = LoadLibrary(tmpPath);
							lastError = Marshal.GetLastWin32Error();
						}
						catch (Exception exc)
						{
							throw new ApplicationException("Failed to load DcomPerm.dll from \""
								+ tmpPath + "\": " + exc, exc);
						}
					}
				}

				// lastError holds the code from the most recent attempt, for example the
				// assembly-directory attempt when no embedded resource exists.
				if (_lib == IntPtr.Zero)
					throw new ApplicationException("Failed to load DcomPerm.dll: " + lastError);
			}
		}

		/// <summary>
		/// Does nothing when no handle is held, and clearing the field keeps a second call from
		/// freeing the same handle again.
		/// </summary>
		public static void Terminate()
		{
			lock (typeof(DcomPermissionsManagedWrapper))
			{
				if (_lib != IntPtr.Zero)
				{
					FreeLibrary(_lib);
					_lib = IntPtr.Zero;
				}
			}
		}
	}
}
