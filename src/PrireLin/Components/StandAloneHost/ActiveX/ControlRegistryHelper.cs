using System;
using Microsoft.Win32;
using System.Reflection;

namespace PrireLin.Components.StandAloneHost.ActiveX
{
	/// <summary>
	/// Summary description for ControlRegistryHelper.
	/// </summary>
	public class ControlRegistryHelper
	{
		/// <summary>
		/// Static members only.
		/// </summary>
		private ControlRegistryHelper()
		{
		}
		// Function:	RegisterControlClass
		// Purpose:		registers the classID of the given type as .net control
		// Parameters:	key: (IN) base portion of the key, e.g. HKCR\\CLSID\\{535786f0-24da-11d5-a687-000102029cb6}
		//				type: (IN) the type of the .net object
		public static void RegisterControlClass( string key, Type type )
		{
			RegisterControlClass( key, type.Assembly );
		}
		// Function:	RegisterControlClass
		// Purpose:		registers the classID of the given type as .net control
		// Parameters:	key: (IN) base portion of the key, e.g. HKCR\\CLSID\\{535786f0-24da-11d5-a687-000102029cb6}
		//				assembly: (IN) the assembly containing the .net object
		public static void RegisterControlClass( string key, Assembly assembly )
		{
			// Only the long HKEY_CLASSES_ROOT\ prefix is stripped, because the path is opened
			// relative to Registry.ClassesRoot.
			string subKeyPath = key.Replace( @"HKEY_CLASSES_ROOT\", "" );
			// The key must already exist; OpenSubKey returns null otherwise.
			RegistryKey basekey = Registry.ClassesRoot.OpenSubKey( subKeyPath, true );
			// Creates an empty Control subkey and closes it at once.
			RegistryKey controlkey = basekey.CreateSubKey( "Control" );
			controlkey.Close();
			// moniker to .net assembly
			string codeBase = assembly.CodeBase;
			AssemblyName assemblyName = AssemblyName.GetAssemblyName( codeBase.Replace( @"file:///", "" ) );
			string version = assemblyName.Version.ToString();
			// The InprocServer32 key and its subkey named after the assembly version must already
			// exist.
			RegistryKey codebasekey = basekey.OpenSubKey(@"InprocServer32", true);
			codebasekey.SetValue(@"CodeBase", codeBase);
			RegistryKey versionkey = codebasekey.OpenSubKey( version, true );
			versionkey.SetValue( @"CodeBase", codeBase );
			versionkey.Close();
			codebasekey.Close();
			basekey.Close();
		}

		// Function:	UnregisterControlClass
		// Purpose:		unregisters the classID of the given type as .net control
		// Parameters:	key: (IN) base portion of the key, e.g. HKCR\\CLSID\\{535786f0-24da-11d5-a687-000102029cb6}
		public static void UnregisterControlClass( string key )
		{
			string subKeyPath = key.Replace( @"HKEY_CLASSES_ROOT\", "" );
			RegistryKey basekey = Registry.ClassesRoot.OpenSubKey( subKeyPath, true );
			if ( basekey != null )
			{
				// With false, a missing subkey is not an error.
				basekey.DeleteSubKey( @"Control", false );
				RegistryKey codebasekey = basekey.OpenSubKey(@"InprocServer32", true);
				if ( codebasekey != null )
				{
					codebasekey.DeleteSubKey( @"CodeBase", false );
					codebasekey.Close();
				}
				basekey.Close();
			}
		}
	}
}
