using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace PrireLin.Services.Extensions.Fdt
{

    /// <summary>
    /// A helper class that handles the registeration needed for a FDT 1.2 compliant DTM/GUI.
    /// </summary>
    public class DtmComRegistrationHelper
    {
        /// <summary>
        /// Registers the FDT 1.2 dtm, which allows the DTM to be found by the FDT 1.2 frameworks.
        /// </summary>
        public static void RegisterDtm(Type t)
        {
            // Get our registry type info
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";

            //Now inform the FDT frame application that we implement a FDT 1.2 compliant DTM
            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(sFDTRegistryKey + ImplementedCategoriesKey);
            // This category marks the class as an FDT 1.2 DTM to frame applications that enumerate
            // COM categories.
            rk.CreateSubKey("{036D1490-387B-11D4-86E1-00E0987270B9}").Close();
            rk.Close();
            // OpenSubKey returns null if InprocServer32 is missing, so this step relies on regasm
            // having written that key before the register function runs.
            rk = Registry.ClassesRoot.OpenSubKey(sFDTRegistryKey + InprocServer32Key, true);
            // With ThreadingModel removed, COM treats the in-process server as single-threaded.
            // DeleteValue throws if the value is already gone, so running this twice on the same
            // key fails.
            rk.DeleteValue(ThreadingModelKey);
            rk.Close();
        }

        /// <summary>
        /// Registers the FDT 1.2 communication dtm, which allows the DTM to be found by the FDT 1.2 frameworks.
        /// </summary>
        public static void RegisterCommDtm(Type t)
        {
            // Register as a FDT 1.2 compliant DTM
            RegisterDtm(t);

            // Get our registry type info
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";

            //Now inform the FDT frame application that we implement a FDT 1.2 compliant Communication DTM
            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(sFDTRegistryKey + ImplementedCategoriesKey);
            // A communication DTM carries both the plain DTM category, added by RegisterDtm above,
            // and this one.
            rk.CreateSubKey("{036D1494-387B-11D4-86E1-00E0987270B9}").Close();
            rk.Close();
        }

        /// <summary>
        /// Unregisters the FDT 1.2 dtm, which removes all keys.
        /// </summary>
        public static void UnregisterDtm(Type t)
        {
            // Get our registry type info
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";

            // Without the existence check, DeleteSubKeyTree would throw on an already unregistered
            // class.
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sFDTRegistryKey);
            if (rk != null)
            {
                rk.Close();
                // The whole CLSID tree is removed, including the entries that regasm itself wrote.
                Registry.ClassesRoot.DeleteSubKeyTree(sFDTRegistryKey);
            }
        }

        /// <summary>
        /// Registers the GUI making it known to the FDT 1.2 frame application.
        /// </summary>
        public static void RegisterGui(Type t)
        {
            // Guid.ToString gives the "D" format without braces, so the braces are added here to
            // form the usual CLSID key name.
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";

            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(sFDTRegistryKey);
            RegistryKey subkey = rk.CreateSubKey(ImplementedCategoriesKey);

            // This category marks the class as an FDT 1.2 DTM user interface.
            subkey.CreateSubKey("{036D1495-387B-11D4-86E1-00E0987270B9}").Close();
            // The Control key together with MiscStatus lets hosts treat the class as an ActiveX
            // control.
            rk.CreateSubKey(ControlKey).Close();

            subkey = rk.CreateSubKey(MiscStatusKey);
            // MiscStatus flags for the control, stored as a decimal string in the default value.
            subkey.SetValue("", "131457");
            subkey.Close();
            rk.Close();

            // Disable apartment threading
            rk = Registry.ClassesRoot.OpenSubKey(sFDTRegistryKey + InprocServer32Key, true);
            rk.DeleteValue(ThreadingModelKey);
            rk.Close();
        }

        /// <summary>
        /// Registers a managed GUI through the CPP wrapper making it known to the FDT 1.2 frame application.
        /// </summary>
        public static void RegisterWrappedGui(Type t)
        {
            // First register as a normal GUI
            RegisterGui(t);

            // Then change the InprocServer to point to the cppwrapper file.
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";
            // The wrapper file must be deployed in the same directory as this assembly.
            string binaryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sFDTRegistryKey + InprocServer32Key, true);
            // Only the server path is replaced, so the categories written by RegisterGui stay in
            // place.
            rk.SetValue("", Path.Combine(binaryPath, "CPPWrapper.ocx"));
            rk.Close();
        }

        /// <summary>
        /// Unregisters the FDT 1.2 GUI, which removes all keys used to register it.
        /// </summary>
        public static void UnregisterGui(Type t)
        {
            // Get our registry type info
            string sFDTRegistryKey = "\\CLSID\\{" + t.GUID + "}\\";

            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sFDTRegistryKey, true);
            if (rk != null)
            {
                rk.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(sFDTRegistryKey);
            }
        }

        private const string ImplementedCategoriesKey = "Implemented Categories";
        private const string ControlKey = "Control";
        private const string MiscStatusKey = "MiscStatus";
        private const string ThreadingModelKey = "ThreadingModel";
        private const string InprocServer32Key = "InprocServer32";

    }

}
