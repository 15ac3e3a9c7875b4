/*
 * Adjusts the registry entries under HKEY_CLASSES_ROOT\CLSID\{guid} for COM classes as they are
 * registered and unregistered. The register methods add category subkeys under Implemented
 * Categories and remove the ThreadingModel value from InprocServer32. The Comm and wrapped-GUI
 * variants first call the plain method and then add to its result. The unregister methods delete
 * the class's whole CLSID tree.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace PrireLin.Services.Extensions.Fdt
{
    public class DtmComRegistrationHelper
    {
        const string ImplementedCategoriesKey = "Implemented Categories";
        const string ControlKey = "Control";
        const string MiscStatusKey = "MiscStatus";
        const string ThreadingModelKey = "ThreadingModel";
        const string InprocServer32Key = "InprocServer32";
 
        public static void RegisterDtm(Type t)
        {
            // Guid.ToString returns the digits without braces, so the braces are added here to
            // match the CLSID key name.
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            RegistryKey implCatsKey = Registry.ClassesRoot.CreateSubKey(dtmKey + ImplementedCategoriesKey);
            implCatsKey.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();
            implCatsKey.Close();             
            
            // The InprocServer32 key and its ThreadingModel value must already exist: OpenSubKey
            // returns null for a missing key, and DeleteValue throws for a missing value.
            RegistryKey inprocKey = Registry.ClassesRoot.OpenSubKey(dtmKey + InprocServer32Key, true);
            inprocKey.DeleteValue(ThreadingModelKey);
            inprocKey.Close();
        }


        public static void RegisterCommDtm(Type t)
        {
            RegisterDtm(t);
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            // CreateSubKey opens the key that RegisterDtm just made, so the second category is
            // added beside the first.
            RegistryKey implCatsKey = Registry.ClassesRoot.CreateSubKey(dtmKey + ImplementedCategoriesKey);
            implCatsKey.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();  
            implCatsKey.Close();             
        }
        

        public static void UnregisterDtm(Type t)
        {
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            // The key is opened only to test that it exists, because DeleteSubKeyTree throws when
            // the key is missing. This check lets unregistration run on a class that has already
            // been removed.
            RegistryKey dtmRootKey = Registry.ClassesRoot.OpenSubKey(dtmKey);
            if(dtmRootKey != null) {
                dtmRootKey.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(dtmKey);
            }
        }


        public static void RegisterGui(Type t)
        {
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            RegistryKey dtmRootKey = Registry.ClassesRoot.CreateSubKey(dtmKey);
            RegistryKey implCatsKey = dtmRootKey.CreateSubKey(ImplementedCategoriesKey);
            implCatsKey.CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();  
            implCatsKey.Close();
 
            RegistryKey controlKey = dtmRootKey.CreateSubKey(ControlKey);
            controlKey.Close();
 
            RegistryKey miscStatusKey = dtmRootKey.CreateSubKey(MiscStatusKey);
            miscStatusKey.SetValue("", "131457");
            miscStatusKey.Close();
            dtmRootKey.Close();
 
            RegistryKey inprocKey = Registry.ClassesRoot.OpenSubKey(dtmKey + InprocServer32Key, true);
            inprocKey.DeleteValue(ThreadingModelKey);
            inprocKey.Close();
        }
 

        public static void RegisterWrappedGui(Type t) // For wrapper components
        {
            RegisterGui(t);
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            String folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            RegistryKey inprocKey = Registry.ClassesRoot.OpenSubKey(dtmKey + InprocServer32Key, true);
            // Points the server's default value at CPPWrapper.ocx in the executing assembly's
            // folder, so COM loads that file for this class.
            inprocKey.SetValue("", Path.Combine(folder, "CPPWrapper.ocx"));
            inprocKey.Close();
        }


        public static void UnregisterGui(Type t)
        {
            String dtmKey = @"\CLSID\{" + t.GUID + @"}\";
            RegistryKey dtmRootKey = Registry.ClassesRoot.OpenSubKey(dtmKey, true);
            if(dtmRootKey != null) {
                dtmRootKey.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(dtmKey);
            }
        }
    }
}
