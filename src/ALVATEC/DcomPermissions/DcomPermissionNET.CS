using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;

namespace ALVATEC.DcomPermissions
{
	internal class DcomPerm
	{
		[DllImport("DcomPerm")]
		public static extern LocalRemote DcomPerm_IsSet(string userName, bool machine, bool launch);

		[DllImport("DcomPerm")]
		public static extern LocalRemote DcomPerm_IsSet2(string userName, PermissionTarget target, PermissionType permType, string appClsid);

		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_Change(string userName, bool machine, bool launch, LocalRemote lr, bool add);

		[DllImport("DcomPerm")]
		public static extern uint DcomPerm_Change2(string userName, PermissionTarget target, PermissionType permType, LocalRemote lr, LocalRemote lr_activate, bool add, string appClsid);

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
		public static extern uint DcomPerm_ElevateApp(bool updateMachineRestrictions, string userName, LocalRemote launchPermissions, LocalRemote activatePermissions, LocalRemote accessPermissions, string appClsid);

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_RemoveAppSettings(string appClsid, bool removeLaunch, bool removeAccess);

		[DllImport("DcomPerm")]
		public static extern string DcomPerm_GetLocalUsers(Int32 index);
		
		[DllImport("DcomPerm")]
		public static extern Int32 DcomPerm_GetLocalUsersCount();

    [DllImport("DcomPerm")]
    public static extern int DcomPerm_AdjustTokenPrivilegesToAllowReboot();

    [DllImport("DcomPerm")]
    public static extern bool DcomPerm_IsUserValid(string userName);

    [DllImport("DcomPerm")]
    public static extern int DcomPerm_AllowLocalUserToLogOnAsService(string userName);

    [DllImport("DcomPerm")]
    public static extern UInt32 DcomPerm_GetLastError();

		[DllImport("DcomPerm")]
		public static extern bool DcomPerm_ElevateMe();
	}

	public class DCOMPermissions
	{
		public static LocalRemote IsSet(string userName, bool machine, bool launch)
		{
			LocalRemote lr = DcomPerm.DcomPerm_IsSet(userName, machine, launch);

			return lr;
		}

		public static LocalRemote IsSet(string userName, PermissionTarget target, PermissionType permType, string appClsid)
		{
			LocalRemote lr = DcomPerm.DcomPerm_IsSet2(userName, target, permType, appClsid);

			return lr;     
		}

		public static UInt32 Change(string userName, bool machine, bool launch, LocalRemote lr, bool add)
		{
			UInt32 retVal = DcomPerm.DcomPerm_Change(userName, machine, launch, lr, add);

			return retVal;
		}

		public static UInt32 Change(string userName, PermissionTarget target, PermissionType permType, LocalRemote lr, LocalRemote lr_activate, bool add, string appClsid)
		{
			UInt32 retVal = DcomPerm.DcomPerm_Change2(userName, target, permType, lr, lr_activate, add, appClsid);

			return retVal;       
		}

		public static bool GetForceGuest()
		{
			bool forceGuest = DcomPerm.DcomPerm_GetForceGuest();

			return forceGuest;
		}

		public static UInt32 SetForceGuest(bool forceGuest)
		{
			UInt32 retVal = DcomPerm.DcomPerm_SetForceGuest(forceGuest);

			return retVal;
		}

		public static UInt32 ElevateApp(bool updateMachineRestrictions, string userName, LocalRemote launchPermissions, LocalRemote activatePermissions, LocalRemote accessPermissions, string appClsid)
		{
			UInt32 retVal = DcomPerm.DcomPerm_ElevateApp(updateMachineRestrictions, userName, launchPermissions,  activatePermissions, accessPermissions, appClsid);

			return retVal;
		}


		public static bool RemoveAppSettings(string appClsid, bool removeLaunch, bool removeAccess)
		{
			bool rcode = DcomPerm.DcomPerm_RemoveAppSettings(appClsid, removeLaunch, removeAccess);

			return rcode;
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
			bool allowed = DcomPerm.DcomPerm_AllowAccessForUser(userName);

			return allowed;
		}

		public static string[] GetLocalUsers()
		{
			// get number of users
			Int32 cnt = DcomPerm.DcomPerm_GetLocalUsersCount();

			// create array to be returned by this function
			string[] usernames = new string[cnt];

			// loop over all usernames to be returned
			for (Int32 i = 0; i < cnt; i++)
			{
				// get user by index
				usernames[i] = DcomPerm.DcomPerm_GetLocalUsers(i);
			}

			return usernames;

		}

    public static Int32 AdjustTokenPrivilegesToAllowReboot()
    {
      return DcomPerm.DcomPerm_AdjustTokenPrivilegesToAllowReboot();      
    }

    public static Int32 AllowLocalUserToLogOnAsService(string userName)
    {
      return DcomPerm.DcomPerm_AllowLocalUserToLogOnAsService(userName);      
    }

    public static UInt32 GetLastError()
    {
      return DcomPerm.DcomPerm_GetLastError();
    }

    public static uint GetLastError(uint backupErrorInCaseOfNoError)
    {
      UInt32 lastError = DcomPerm.DcomPerm_GetLastError();
      return lastError != 0 ? lastError : backupErrorInCaseOfNoError;
    }

		public static bool ElevateMe()
		{
			return DcomPerm.DcomPerm_ElevateMe();
		}
	}

	public class DcomPermissionsManagedWrapper
	{
		private static IntPtr _lib = IntPtr.Zero;

		[DllImport("Kernel32", SetLastError=true)]
		public static extern IntPtr LoadLibrary(string name);

		[DllImport("Kernel32", SetLastError=true)]
		public static extern bool FreeLibrary(IntPtr hModule);

		private DcomPermissionsManagedWrapper()
		{
			// prevent creation of instaces of this class
		}

		public static void Initialize()
		{
			lock(typeof(DcomPermissionsManagedWrapper))
			{
				// clenaup if library has been loaded before
				Terminate();

				// try to load library from path
				_lib = DcomPermissionsManagedWrapper.LoadLibrary("DcomPerm.dll");
				int error = Marshal.GetLastWin32Error();

				string pathname;
				if(_lib == IntPtr.Zero)
				{
					// try to load library from current work directory
					pathname = Path.Combine(Environment.CurrentDirectory, "DcomPerm.dll");
					_lib = DcomPermissionsManagedWrapper.LoadLibrary(pathname);
					error = Marshal.GetLastWin32Error();
				}

				Type objType = typeof(DcomPermissionsManagedWrapper);
				Assembly assembly = objType.Assembly;
				if(_lib == IntPtr.Zero)
				{
					// try to load library from assembly directory
					string basePath = System.IO.Path.GetDirectoryName(assembly.Location);
					string assemblyPath = (basePath != null) ? Path.Combine(basePath, "DcomPerm.dll") : "DcomPerm.dll";
					_lib = DcomPermissionsManagedWrapper.LoadLibrary(assemblyPath);
					error = Marshal.GetLastWin32Error();
				}

				if(_lib == IntPtr.Zero)
				{
					// load from embedded resource and copy to temp directory
					Stream stream = assembly.GetManifestResourceStream(objType.Namespace + ".DcomPerm.dll");
					if(stream != null)
					{
						// load as bytes
						byte[] ba = new byte[stream.Length];
						stream.Read(ba, 0, (int)stream.Length);
						stream.Close();

						// write to temp path if we need to extract new dll
						pathname = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DcomPerm.dll");
						if(File.Exists(pathname))
						{
							// check if file needs to be deleted and extract new dll
							try
							{
								bool mustExtractDLL = false;
								FileInfo fi = new FileInfo(pathname);
								if(fi.Length != ba.Length)
								{
									// dll sizes are different
									mustExtractDLL = true;
								}
								else
								{
									// dll sizes are identical, so compare them byte by byte
									byte[] ba2 = new byte[fi.Length];
									FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read);
									if(fs.Read(ba2, 0, (Int32)fi.Length) == fi.Length)
									{
										for(int i = 0; i < ba.Length; i++)
										{
											if(ba[i] != ba2[i])
											{
												// dll is different
												mustExtractDLL = true;
												break;
											}
										}
									}
									fs.Close();
								}

								if(mustExtractDLL)
								{
									// delete existing dll, so we can extract a new one
									try
									{
										File.Delete(pathname);
									}
									catch
									{
										// delete failed, so it's not save to assume the dll is identical to the one we want to extract.
										// so create temp directory, use it and copy new dll to this location
										pathname = Path.Combine(Path.Combine(System.IO.Path.GetTempPath(), "{" + Guid.NewGuid().ToString() + "}"), "DcomPerm.dll");
									}
								}
							}
							catch
							{
							}
						}

						if(!File.Exists(pathname))
						{
							string directoryName = Path.GetDirectoryName(pathname);
							if(directoryName != null && !Directory.Exists(directoryName))
							{
								try
								{
									Directory.CreateDirectory(directoryName);
								}
								catch(Exception ex)
								{
									throw new ApplicationException("Failed to create temp directory \"" + directoryName + "\": " + ex, ex);
								}
							}

							FileInfo fi = new FileInfo(pathname);
							try
							{
								FileStream file = new FileStream(fi.FullName, FileMode.OpenOrCreate, FileAccess.Write);
								file.Write(ba, 0, ba.Length);
								file.Flush();
								file.Close();
							}
							catch(Exception ex)
							{
								throw new ApplicationException("Failed to write DcomPerm.dll to \"" + fi.FullName + "\": " + ex, ex);
							}
						}

						try
						{
							_lib = DcomPermissionsManagedWrapper.LoadLibrary(pathname);
							error = Marshal.GetLastWin32Error();
						}
						catch(Exception ex)
						{
							throw new ApplicationException("Failed to load DcomPerm.dll from \"" + pathname + "\": " + ex, ex);
						}
					}
				}

				if(_lib == IntPtr.Zero)
				{
					throw new ApplicationException("Failed to load DcomPerm.dll: " + error);
				}
			}
		}

		public static void Terminate()
		{
			lock(typeof(DcomPermissionsManagedWrapper))
			{
				if(_lib != IntPtr.Zero)
				{
					FreeLibrary(_lib);
					_lib = IntPtr.Zero;
				}
			}
		}
	}
}
