/*
 * Edits the HKEY_CLASSES_ROOT\CLSID entry of a registered COM type. The register methods add
 * category subkeys under Implemented Categories and remove the ThreadingModel value that standard
 * COM registration wrote under InprocServer32. The GUI variant also writes Control and MiscStatus
 * keys, and the wrapped variant points the server at an OCX beside this assembly. Unregistration
 * deletes the whole CLSID subtree.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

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
            // Guid.ToString gives lower case without braces, so for Dmam this is
            // \CLSID\{7b97d794-88b0-474d-a1cd-cd1261925b59}\ under HKEY_CLASSES_ROOT.
            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";

            // CreateSubKey opens the key if it already exists, so registering twice does not fail
            // here.
            RegistryKey ImplementedCategories = Registry.ClassesRoot.CreateSubKey(clsidTypeKey + ImplementedCategoriesKey);
            {
                ImplementedCategories.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();
                ImplementedCategories.Close();
            }

            // The key is opened writable so the value can be deleted. This expects standard
            // registration to have created InprocServer32 with a ThreadingModel value, because
            // DeleteValue throws when the value is missing.
            RegistryKey InprocServer32 = Registry.ClassesRoot.OpenSubKey(clsidTypeKey + InprocServer32Key, true);
            {
                InprocServer32.DeleteValue(ThreadingModelKey);
                InprocServer32.Close();
            }
        }

        public static void RegisterCommDtm(Type t)
        {
            // The common registration runs first, so the ThreadingModel removal happens only once
            // and this method just adds the second category subkey.
            RegisterDtm(t);
            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";

            RegistryKey ImplementedCategories = Registry.ClassesRoot.CreateSubKey(clsidTypeKey + ImplementedCategoriesKey);
            {
                ImplementedCategories.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();
                ImplementedCategories.Close();
            }
        }

        public static void UnregisterDtm(Type t)
        {
            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(clsidTypeKey);
            // The existence check turns unregistering an absent class into a no-op, and the key is
            // closed before its tree is deleted.
            if (key != null)
            {
                key.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(clsidTypeKey);
            }
        }

        public static void RegisterGui(Type t)
        {
            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";

            RegistryKey ModuleLevelKey = Registry.ClassesRoot.CreateSubKey(clsidTypeKey);
            {
                RegistryKey ImplementedCategories = ModuleLevelKey.CreateSubKey(ImplementedCategoriesKey);
                ImplementedCategories.CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();
                // Control is created with no values; only its presence is recorded.
                ModuleLevelKey.CreateSubKey(ControlKey).Close();
                RegistryKey MiscStatus = ModuleLevelKey.CreateSubKey(MiscStatusKey);
                {
                    // The MiscStatus default value is written as a string, not as a number.
                    MiscStatus.SetValue("", "131457");
                    MiscStatus.Close();
                }
                ModuleLevelKey.Close();
            }

            RegistryKey InprocServer32 = Registry.ClassesRoot.OpenSubKey(clsidTypeKey + InprocServer32Key, true);
            {
                InprocServer32.DeleteValue(ThreadingModelKey);
                InprocServer32.Close();
            }
        }

        // Register the GUI DLL with respect to appropriate categories keys, and register
        // a wrapper DLL.
        public static void RegisterWrappedGui(Type t)
        {
            RegisterGui(t);

            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";

            // Set the CLSID Key's InprocServer32 default value to the CPPWrapper OCX.
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // RegisterGui leaves InprocServer32 in place and only removes a value, so the key
            // exists here to take the new default.
            RegistryKey InprocServer32 = Registry.ClassesRoot.OpenSubKey(clsidTypeKey + InprocServer32Key, true);
            {
                InprocServer32.SetValue("", Path.Combine(directory, "CPPWrapper.ocx"));
                InprocServer32.Close();
            }
        }

        public static void UnregisterGui(Type t)
        {
            string clsidTypeKey = @"\CLSID\{" + t.GUID + @"}\";
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(clsidTypeKey, true);
            if (key != null)
            {
                key.Close();
                // Deleting the tree removes InprocServer32, the category and the Control and
                // MiscStatus subkeys in one call.
                Registry.ClassesRoot.DeleteSubKeyTree(clsidTypeKey);
            }
        }
    }
}
