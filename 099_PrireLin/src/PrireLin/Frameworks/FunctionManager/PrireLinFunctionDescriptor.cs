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
        /// The GUI module a GUI function opens, or the alias of the port that executes a print function.
        /// </summary>
        public readonly string ModuleName;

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
        /// The print function of a function, executed by the port bound under printPortAlias.
        /// </summary>
        public static PrireLinFunctionDescriptor CreatePrintFunctionDescriptor(PrireLinFunctionDescriptor printedFunction, string printPortAlias, int id)
        {
            return new PrireLinFunctionDescriptor(printedFunction.InternalName + PrintFunctionSuffix, printedFunction.Name, printedFunction.Help,
                id, printedFunction.ApplicationId, false, false, printPortAlias);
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
