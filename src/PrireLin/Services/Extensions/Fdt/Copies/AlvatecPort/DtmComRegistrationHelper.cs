/*
 * Writes and removes the HKEY_CLASSES_ROOT entries that mark a COM class as a DTM or a DTM GUI.
 * Each method builds the CLSID path from the type's GUID, and the variants call the base register
 * method before adding more.
 */
using System;
using System.Reflection;

using System.IO;

namespace PrireLin.Services.Extensions.Fdt
{
	using Microsoft.Win32;

	public class DtmComRegistrationHelper
	{
		private const string ImplementedCategoriesKey = "Implemented Categories";
		private const string ControlKey = "Control";
		private const string MiscStatusKey = "MiscStatus";
		private const string ThreadingModelKey = "ThreadingModel";
		private const string InprocServer32Key = "InprocServer32";

		static public void RegisterDtm( Type t )
		{
			// Guid.ToString gives no braces, so they are added here, and the trailing backslash
			// lets subkey names be appended.
			string RootKey = @"\CLSID\{" + t.GUID + @"}\";
            			
			// CreateSubKey opens an existing key, so registering twice adds no duplicate.
			RegistryKey key = Registry.ClassesRoot.CreateSubKey(RootKey + ImplementedCategoriesKey);
			key.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();
			key.Close();

			// This step needs write access, and it expects standard COM registration to have
			// already written InprocServer32 with its ThreadingModel value.
			key = Registry.ClassesRoot.OpenSubKey(RootKey + InprocServer32Key, true);
			key.DeleteValue(ThreadingModelKey);
			key.Close();
		}
		static public void RegisterCommDtm( Type t )
		{
			RegisterDtm(t);

			string RootKey = @"\CLSID\{" + t.GUID + @"}\";

			RegistryKey key = Registry.ClassesRoot.CreateSubKey(RootKey + ImplementedCategoriesKey);
			key.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();
			key.Close();
		}
		static public void UnregisterDtm( Type t )
		{
			string RootKey = @"\CLSID\{" + t.GUID + @"}\";

			// The existence check comes first because DeleteSubKeyTree throws on a missing key.
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(RootKey);
			if ( key != null )
			{
				key.Close();
				Registry.ClassesRoot.DeleteSubKeyTree(RootKey);
			}
		}

		static public void RegisterGui( Type t )
		{
			string RootKey = @"\CLSID\{" + t.GUID + @"}\";
			
			RegistryKey key = Registry.ClassesRoot.CreateSubKey(RootKey);
			key.CreateSubKey(ImplementedCategoriesKey).CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();
			key.CreateSubKey(ControlKey).Close();
			RegistryKey subKey = key.CreateSubKey(MiscStatusKey);
			subKey.SetValue("", "131457");
			subKey.Close();
			key.Close();

			key = Registry.ClassesRoot.OpenSubKey(RootKey + InprocServer32Key, true);
			key.DeleteValue(ThreadingModelKey);
			key.Close();
		}
		static public void RegisterWrappedGui( Type t )
		{
			RegisterGui(t);

			string RootKey = @"\CLSID\{" + t.GUID + @"}\";
			// Uses the folder of the assembly holding this helper, so CPPWrapper.ocx must sit
			// beside it. That path then replaces the server path in InprocServer32.
			string assemblyPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location);
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(RootKey + InprocServer32Key, true);
			key.SetValue("", Path.Combine(assemblyPath, "CPPWrapper.ocx"));
			key.Close();
		}
		static public void UnregisterGui( Type t )
		{
			string RootKey = @"\CLSID\{" + t.GUID + @"}\";

			RegistryKey key = Registry.ClassesRoot.OpenSubKey(RootKey, true);
			if ( key != null )
			{
				key.Close();
				Registry.ClassesRoot.DeleteSubKeyTree(RootKey);
			}
		}
	}
}
