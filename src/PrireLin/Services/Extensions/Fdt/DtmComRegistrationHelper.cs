using System;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

using PrireLin.Services.Extensions.Fdt;

namespace PrireLin.Services.Extensions.Fdt
{
    /// <summary>
    /// All methods build paths under HKEY_CLASSES_ROOT\CLSID\{guid}, so they need rights to write
    /// to that hive.
    /// </summary>
    public class DtmComRegistrationHelper
    {
        const string ImplementedCategoriesKey = "Implemented Categories";
        const string ControlKey = "Control";
        const string MiscStatusKey = "MiscStatus";
        const string ThreadingModelKey = "ThreadingModel";
        const string InprocServer32Key = "InprocServer32";

        //some register functions. They have been assembled to a static helper class to reuse them during development of DTMs 

        public static void RegisterDtm(Type t)
        {
            // Type.GUID formats without braces, so the braces are added here to match the CLSID
            // key name.
            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            RegistryKey proxyKey = Registry.ClassesRoot.CreateSubKey(keyPath + ImplementedCategoriesKey);
            RegistryKey keyGuid = proxyKey.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}");
            
            keyGuid.Close();
            proxyKey.Close();

            //Delete the 'ThreadingModel' from the key 'InProcServer32'.
            proxyKey = Registry.ClassesRoot.OpenSubKey(keyPath + InprocServer32Key, true);
            // DeleteValue throws if ThreadingModel is missing, so this must run after regasm has
            // written it.
            proxyKey.DeleteValue(ThreadingModelKey);
            proxyKey.Close();
        }
        /// <summary>
        /// This adds a second category on top of the plain DTM registration, so both category keys
        /// end up under the same CLSID.
        /// </summary>
        public static void RegisterCommDtm(Type t)
        {
            DtmComRegistrationHelper.RegisterDtm(t);

            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            RegistryKey proxyKey = Registry.ClassesRoot.CreateSubKey(keyPath + ImplementedCategoriesKey);
            RegistryKey keyGuid = proxyKey.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}");
            keyGuid.Close();
            proxyKey.Close();


        }
        public static void UnregisterDtm(Type t)
        {
            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            // The null check lets uninstall run more than once without throwing, because
            // DeleteSubKeyTree throws when the key is absent.
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyPath);
            if (key != null)
            {
                key.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(keyPath);
            }
        }

        public static void RegisterGui(Type t)
        {
            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            // CreateSubKey opens the key if it already exists, so calling this again keeps the
            // existing values.
            RegistryKey proxyKey = Registry.ClassesRoot.CreateSubKey(keyPath);
            RegistryKey implementedCategoriesKey = proxyKey.CreateSubKey(ImplementedCategoriesKey);
            //This tells the system which categories of components are implemented for this COM object.
            //create category key for graphical interfaces
            RegistryKey keyGui = implementedCategoriesKey.CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}");
            keyGui.Close();
            implementedCategoriesKey.Close();

            //Adds a key named Control to the specified key in the HKEY_CLASSES_ROOT tree.
            RegistryKey controlKey = proxyKey.CreateSubKey(ControlKey);
            controlKey.Close();

            //Object may appear on toolbar
            RegistryKey miscStatus = proxyKey.CreateSubKey(MiscStatusKey);
            // MiscStatus is stored as a string default value rather than as a DWORD.
            miscStatus.SetValue("", "131457");
            miscStatus.Close();
            proxyKey.Close();

            //Delete the 'ThreadingModel' from the key 'InProcServer32'.
            proxyKey = Registry.ClassesRoot.OpenSubKey(keyPath + InprocServer32Key, true);
            // This throws if the value is absent, so a second RegisterGui call without re-running
            // regasm fails at this point.
            proxyKey.DeleteValue(ThreadingModelKey);
            proxyKey.Close();
        }
        public static void RegisterWrappedGui(Type t)
        {
            //register not only the gui, but also the wrapper            
            RegisterGui(t);
            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // This is opened after RegisterGui has closed its handles, and it redirects the
            // in-process server path to the wrapper file beside this assembly.
            RegistryKey proxyKey = Registry.ClassesRoot.OpenSubKey(keyPath + InprocServer32Key, true);
            proxyKey.SetValue("", Path.Combine(executingPath, "CPPWrapper.ocx"));
            proxyKey.Close();

        }
        public static void UnregisterGui(Type t)
        {
            string keyPath = "\\CLSID\\{" + t.GUID + "}\\";
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyPath, true);
            if (key != null)
            {
                key.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(keyPath);
            }
        }

        

    }
}
