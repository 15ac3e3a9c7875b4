using System;

using Microsoft.Win32;

namespace PrireLin.Services.Extensions.Fdt
{
	/// <summary>
	/// Writes and removes the HKEY_CLASSES_ROOT entries a frame application reads to find DTM and
	/// GUI classes.
	/// </summary>
	public class DtmComRegistrationHelper
	{
		#region Constants
		private const string ImplementedCategoriesKey = "Implemented Categories";
		private const string ControlKey			   = "Control";
		private const string MiscStatusKey			   = "MiscStatus";
		private const string ThreadingModelKey		   = "ThreadingModel";
		private const string InprocServer32Key		   = "InprocServer32";
		#endregion

		#region Registration Methods for DTM

		/// <summary>
		/// Assumes InprocServer32 and its ThreadingModel value already exist; otherwise OpenSubKey
		/// returns null or DeleteValue throws.
		/// </summary>
		public static void RegisterDtm(Type t)
		{
			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";

			// Create the CATID key
			RegistryKey regkey = Registry.ClassesRoot.CreateSubKey(keyName + ImplementedCategoriesKey);
			regkey.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();
			regkey.Close();

			// Remove ThreadingModel from InprocServer32.  This is required for all DTMs
			regkey = Registry.ClassesRoot.OpenSubKey(keyName + InprocServer32Key, true);
			regkey.DeleteValue(ThreadingModelKey);
			regkey.Close();
		}

		/// <summary>
		/// Adds a second category on top of the plain DTM registration.
		/// </summary>
		public static void RegisterCommDtm(Type t)
		{
			RegisterDtm(t);
			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";

			// Create the CATID key
			RegistryKey regkey = Registry.ClassesRoot.CreateSubKey(keyName + ImplementedCategoriesKey);
			regkey.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();
			regkey.Close();
		}

		/// <summary>
		/// Removing the whole CLSID tree also removes the InprocServer32 entries written by COM
		/// registration.
		/// </summary>
		public static void UnregisterDtm(Type t)
		{
			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";

			// If exists, Remove it
			RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(keyName);
			// A missing key is not an error, so unregistering twice does nothing the second time.
			if (regkey != null)
			{
				regkey.Close();
				Registry.ClassesRoot.DeleteSubKeyTree(keyName);
			}
		}
		#endregion

		#region Registration Methods for GUI

		public static void RegisterGui(Type t)
		{
			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";

			// Create sub keys (categories, control, insert...)
			RegistryKey regkey = Registry.ClassesRoot.CreateSubKey(keyName);

			// CreateSubKey opens the key when it already exists, so registering again does not
			// fail here.
			RegistryKey innerRegkey = regkey.CreateSubKey(ImplementedCategoriesKey);
			innerRegkey.CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();
			innerRegkey.Close();

			innerRegkey = regkey.CreateSubKey(ControlKey);
			innerRegkey.Close();

			innerRegkey = regkey.CreateSubKey(MiscStatusKey);
			// The value is stored as a string, not a DWORD.
			innerRegkey.SetValue("","131457");
			innerRegkey.Close();

			regkey.Close();

			// Remove ThreadingModel from InprocServer32.  This is required for FDT 1.3 GUIs.
			regkey = Registry.ClassesRoot.OpenSubKey(keyName + InprocServer32Key, true);
			regkey.DeleteValue(ThreadingModelKey);
			regkey.Close();
		}

		public static void RegisterWrappedGui(Type t)
		{
			RegisterGui(t);

			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";
			// Relies on the wrapper control sitting in the same directory as this assembly.
			string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

			RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(keyName + InprocServer32Key, true);
			// Points the in-process server at the wrapper instead of the managed assembly; it must
			// run after RegisterGui, which also needs the InprocServer32 key.
			regkey.SetValue("", System.IO.Path.Combine(path, "CPPWrapper.ocx"));
			regkey.Close();
		}

		public static void UnregisterGui(Type t)
		{
			// Build the key to CATID under CLSID.
			// e.g.: CLSID\{556CAF56-6925-11D5-AD81-00D0B747C0AB}\Implemented Categories\{...}
			string keyName = @"\CLSID\{" + t.GUID + @"}\";

			// If exists, remove it
			RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(keyName, true);
			if (regkey != null)
			{
				regkey.Close();
				Registry.ClassesRoot.DeleteSubKeyTree(keyName);
			}
		}
		#endregion
	}
}
