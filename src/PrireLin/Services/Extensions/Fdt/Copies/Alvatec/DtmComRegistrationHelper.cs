/*
 * Writes and removes COM registry entries under HKEY_CLASSES_ROOT\CLSID for a type's GUID. Each
 * method builds the key path from t.GUID. The Register methods add implemented-category subkeys
 * and then remove the ThreadingModel value under InprocServer32. The Unregister methods delete the
 * whole CLSID subtree. RegisterCommDtm and RegisterWrappedGui call RegisterDtm and RegisterGui
 * first and then add their own entries on top.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace PrireLin.Services.Extensions.Fdt
{
    public class DtmComRegistrationHelper
    {
        private const string ImplementedCategoriesKey = "Implemented Categories";
        private const string ControlKey = "Control";
        private const string MiscStatusKey = "MiscStatus";
        private const string ThreadingModelKey = "ThreadingModel";
        private const string InprocServer32Key = "InprocServer32";

        public static void RegisterDtm(Type t)
        {
            // Guid.ToString() gives the hyphenated form without braces, so the braces are added
            // around it here.
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            RegistryKey localKey = Registry.ClassesRoot.CreateSubKey(classidClassroot + ImplementedCategoriesKey);
            localKey.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();  //Make and close entry of implemented category
            localKey.Close();

            // The key is opened writable because DeleteValue needs write access. OpenSubKey
            // returns null for a missing key and DeleteValue throws for a missing value, so
            // InprocServer32 and its ThreadingModel value must already exist.
            localKey = Registry.ClassesRoot.OpenSubKey(classidClassroot + InprocServer32Key, true);
            localKey.DeleteValue(ThreadingModelKey);
            localKey.Close();
        }

        public static void RegisterCommDtm(Type t)
        {
            // After the plain DTM registration, a second category is added beside the first.
            // CreateSubKey reopens the existing key rather than failing.
            RegisterDtm(t);
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            RegistryKey localKey = Registry.ClassesRoot.CreateSubKey(classidClassroot + ImplementedCategoriesKey);
            localKey.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();   //Make and close entry of implemented category
            localKey.Close();
        }

        public static void UnregisterDtm(Type t)
        {
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            // The key is opened only to test that it exists. The handle is closed before
            // DeleteSubKeyTree removes the key with all its subkeys.
            RegistryKey localKey = Registry.ClassesRoot.OpenSubKey(classidClassroot);
            if (localKey != null)
            {
                localKey.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(classidClassroot);
            }
        }

        public static void RegisterGui(Type t)
        {
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            RegistryKey localKey = Registry.ClassesRoot.CreateSubKey(classidClassroot);
            localKey.CreateSubKey(ImplementedCategoriesKey).CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();
            localKey.CreateSubKey(ControlKey).Close();
            RegistryKey miscStatus = localKey.CreateSubKey(MiscStatusKey);
            // The empty value name addresses the key's default value.
            miscStatus.SetValue("", "131457");
            miscStatus.Close();
            localKey.Close();


            localKey = Registry.ClassesRoot.OpenSubKey(classidClassroot + InprocServer32Key, true);
            localKey.DeleteValue(ThreadingModelKey);
            localKey.Close();
        }


        public static void RegisterWrappedGui(Type t)
        {
            RegisterGui(t);
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            RegistryKey localKey = Registry.ClassesRoot.OpenSubKey(classidClassroot + InprocServer32Key, true);
            // Overwrites InprocServer32's default value, which names the server file, with the
            // wrapper file. The wrapper is expected in the directory of the assembly that contains
            // this helper.
            localKey.SetValue("", Path.Combine(assemblyDir, "CPPWrapper.ocx"));
            localKey.Close();
        }

        public static void UnregisterGui(Type t)
        {
            string classidClassroot = @"\CLSID\{" + t.GUID.ToString() + @"}\";
            RegistryKey localKey = Registry.ClassesRoot.OpenSubKey(classidClassroot, true);
            if (localKey != null)
            {
                localKey.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(classidClassroot);
            }
        }


    }
}
