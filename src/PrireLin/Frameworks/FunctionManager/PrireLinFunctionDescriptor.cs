using System;
using System.Collections;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// A function of a device application as its function manager runs it: a GUI function opens
    /// the GUI module it names; a print function is executed by the port bound under the alias it
    /// names; the service mode function switches the function manager's service mode.
    /// </summary>
    [Serializable]
    public class PrireLinFunctionDescriptor : FunctionDescriptor
    {
        /// <summary>
        /// Groups of functions (the id the hooks give a function).
        /// </summary>
        public enum Category
        {
            General,
            Presentation,
            Settings
        }

        /// <summary>
        /// Internal name of the service mode function.
        /// </summary>
        public const string ToggleServiceModeFunctionName = "ToggleServiceMode";

        /// <summary>
        /// Internal name of the function that crashes the DTM (the name the host checks for).
        /// </summary>
        public const string CrashDtmFunctionName = "CrashDTM";

        /// <summary>
        /// Internal names of the upload and download functions (as the executing port offers them).
        /// </summary>
        public const string UploadFunctionName = "Upload";
        public const string DownloadFunctionName = "Download";

        /// <summary>
        /// The GUI module a GUI function opens, or the alias of the port that executes a print function.
        /// </summary>
        public readonly string ModuleName;

        /// <summary>
        /// What the user must be allowed to run the function.
        /// </summary>
        public EUserCapabilities RequiredUserCapabilities { get; set; }

        public PrireLinFunctionDescriptor(string internalName, LocalizedString name, LocalizedString help, int id, EApplicationId appId,
            bool isGuiFunction, bool isOnlineFunction, string moduleName)
            : base(internalName, name, help, id, appId, isGuiFunction, isOnlineFunction)
        {
            ModuleName = moduleName;
        }

        /// <summary>
        /// A function with a user interface that works on the dataset (no device needed).
        /// </summary>
        public static PrireLinFunctionDescriptor CreateOfflineGuiFunctionDescriptor(string internalName, LocalizedString name, LocalizedString help,
            int id, EApplicationId appId, string guiModuleName)
        {
            return new PrireLinFunctionDescriptor(internalName, name, help, id, appId, true, false, guiModuleName);
        }

        /// <summary>
        /// A function with a user interface that works with the device (communication needed).
        /// </summary>
        public static PrireLinFunctionDescriptor CreateOnlineGuiFunctionDescriptor(string internalName, LocalizedString name, LocalizedString help,
            int id, EApplicationId appId, string guiModuleName)
        {
            return new PrireLinFunctionDescriptor(internalName, name, help, id, appId, true, true, guiModuleName);
        }

        /// <summary>
        /// A function without a user interface that works with the device, executed by the port
        /// bound under executingPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreateOnlineNonGuiFunctionDescriptor(string internalName, LocalizedString name, LocalizedString help,
            int id, EApplicationId appId, string executingPortAlias)
        {
            return new PrireLinFunctionDescriptor(internalName, name, help, id, appId, false, true, executingPortAlias);
        }

        /// <summary>
        /// A function without a user interface that works without the device, executed by the port
        /// bound under executingPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreateOfflineNonGuiFunctionDescriptor(string internalName, LocalizedString name, LocalizedString help,
            int id, EApplicationId appId, string executingPortAlias)
        {
            return new PrireLinFunctionDescriptor(internalName, name, help, id, appId, false, false, executingPortAlias);
        }

        /// <summary>
        /// The upload (device to dataset), executed by the port bound under uploadPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreateUploadDescriptor(string uploadPortAlias, int id)
        {
            return new PrireLinFunctionDescriptor(UploadFunctionName,
                new LocalizedString("PrireLin.FunctionManager.Strings", "Upload", "0f3b6c2e-8a41-4d7b-b5e9-6a2c1d9e4f70", "Upload", "Function Name"),
                new LocalizedString("PrireLin.FunctionManager.Strings", "Upload_Help", "5c8e2a17-3f64-4b0d-9e1a-7d4b6f2c8a93", "Read the parameters from the device into the dataset", "Function Help text"),
                id, EApplicationId.None, false, true, uploadPortAlias);
        }

        /// <summary>
        /// The download (dataset to device), executed by the port bound under downloadPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreateDownloadDescriptor(string downloadPortAlias, int id)
        {
            return new PrireLinFunctionDescriptor(DownloadFunctionName,
                new LocalizedString("PrireLin.FunctionManager.Strings", "Download", "9a1d4e7b-2c58-4f3a-8b6d-1e9c5a7f3b24", "Download", "Function Name"),
                new LocalizedString("PrireLin.FunctionManager.Strings", "Download_Help", "e4b7a2d9-6f13-4c8e-a05b-3d8f1c6e9a42", "Write the parameters of the dataset to the device", "Function Help text"),
                id, EApplicationId.None, false, true, downloadPortAlias);
        }

        /// <summary>
        /// The print function of a function, executed by the port bound under printPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreatePrintFunctionDescriptor(PrireLinFunctionDescriptor printedFunction, string printPortAlias, int id)
        {
            return new PrireLinFunctionDescriptor(printedFunction.InternalName + PrintFunctionSuffix, printedFunction.Name, printedFunction.Help,
                id, printedFunction.ApplicationId, false, false, printPortAlias);
        }

        /// <summary>
        /// The developers' function that crashes the DTM, executed by the host (its function execution
        /// bound under HostFunctionExecution).
        /// </summary>
        public static PrireLinFunctionDescriptor CreateCrashDtmFunctionDescriptor(int id)
        {
            return new PrireLinFunctionDescriptor(CrashDtmFunctionName, new UnlocalizedString("Crash DTM"),
                new UnlocalizedString("Debug function"), id, EApplicationId.None, false, false, FunctionManagerStaticMainPortBase.HostFunctionExecutionAlias);
        }

        /// <summary>
        /// The function that switches the service mode on and off.
        /// </summary>
        public static PrireLinFunctionDescriptor CreateToggleServiceModeFunctionDescriptor(int id)
        {
            return new PrireLinFunctionDescriptor(ToggleServiceModeFunctionName,
                new LocalizedString("PrireLin.FunctionManager.Strings", "ToggleServiceMode", "6d1c9f0e-2b4a-4f3e-9a57-0c8e2f1b7d31", "Service Mode", "Function Name"),
                new LocalizedString("PrireLin.FunctionManager.Strings", "ToggleServiceMode_Help", "b3e4a1c2-5d6f-4e7a-8b9c-0d1e2f3a4b5c", "Switch the service mode on or off", "Function Help text"),
                id, EApplicationId.None, false, false, null);
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(ModuleName);
        }
    }
}
