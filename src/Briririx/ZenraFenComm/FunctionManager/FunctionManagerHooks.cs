/*
 * Builds a fixed set of three function descriptors and three menu descriptors for a function
 * manager, and returns them on request. The constructor creates the offline GUI function first,
 * because the print function and the one menu entry shared by all three menus are built from it.
 * GetFunctions and GetMenus only read what the constructor stored, so the set never changes after
 * construction. Subscriptions to change notifications are discarded, and the online-state and
 * start/termination callbacks do nothing.
 */
namespace Briririx.ZenraFenComm.FunctionManager
{
    //using block.
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.FunctionManager;
    using BrinoLin.Infrastructure.Localization;
    
    /// <summary>
    /// Specifies all hooks for the function manager.
    /// </summary>
    public class FunctionManagerHooks : IFunctionManagerHooks
    {
        /// <summary>
        /// A constant for the name of the ZenraFenComm device model DAM.
        /// </summary>
        public const string ZenraFenCommDeviceModelDamName = "Briririx.ZenraFenComm.DeviceModel";

        /// <summary>
        /// A constant for the dynamic required service alias that references the OfflinePrint function.
        /// </summary>
        public const string ZenraFenCommOfflinePrintPortAlias = "OfflinePrint";

        private PrireLinFunctionDescriptor _offlineGuiFunction;
        private PrireLinFunctionDescriptor _offlinePrint;
        private PrireLinFunctionDescriptor _serviceMode;
        private FunctionReferenceMenuEntry _offlineGuiMenuEntry;
        private MenuDescriptor[] _menus;

        ///<inheritdoc />
        event OnFunctionsChangedDelegate IFunctionManagerHooks.OnFunctionsChanged
        {
            // Handlers are dropped instead of stored, so no subscriber is ever called.
            add { }
            remove { }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionManagerHooks" /> class.
        /// </summary>
        public FunctionManagerHooks()
        {
            // This must be created before the print descriptor and the menu entry, which both take
            // it as input.
            _offlineGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                "OfflineGui",
                new LocalizedString("ZenraFenComm.FunctionManager.Strings", "OfflineGui", "a8c787ac-4b5c-4b63-b597-689689176789", "Offline Parameterization", "Function Name"),
                new LocalizedString("ZenraFenComm.FunctionManager.Strings", "OfflineGui_Help", "344f4fdb-1fbc-4735-9106-4b8167bc0dd2", "Work on DTM dataset and download later", "Function Help text"),
                (int)PrireLinFunctionDescriptor.Category.General,
                FunctionDescriptor.EApplicationId.OfflineOfflineApplication,
                "Briririx.ZenraFenComm.Gui.OfflineGui");

            // This single entry object is added to every menu below, so all three menus refer to
            // the same instance.
            _offlineGuiMenuEntry = new FunctionReferenceMenuEntry(_offlineGuiFunction);

            // The port alias is the same constant that StaticMainPort names in its
            // DynamicRequiredService attribute, so the two stay matched.
            _offlinePrint = PrireLinFunctionDescriptor.CreatePrintFunctionDescriptor(
                _offlineGuiFunction,
                ZenraFenCommOfflinePrintPortAlias,
                (int)PrireLinFunctionDescriptor.Category.Presentation);

            _serviceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(
                (int)PrireLinFunctionDescriptor.Category.Settings);

            // The size must match the three assignments below. Index 0 is the standalone main
            // menu, 1 is the FDT root menu and 2 is the standalone toolbar.
            _menus = new MenuDescriptor[3];

            MenuDescriptor standaloneMainMenu = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
            standaloneMainMenu.AddEntry(_offlineGuiMenuEntry);
            _menus[0] = standaloneMainMenu;

            MenuDescriptor fdtRootMenu = MenuDescriptor.CreateFdtRootMenuDescriptor();
            fdtRootMenu.AddEntry(_offlineGuiMenuEntry);
            _menus[1] = fdtRootMenu;
            
            MenuDescriptor standaloneToolbar = MenuDescriptor.CreateStandaloneToolbarDescriptor();
            standaloneToolbar.AddEntry(_offlineGuiMenuEntry);
            // Only the toolbar gets a separator, placed after the offline GUI entry.
            standaloneToolbar.AddEntry(new SeparatorMenuEntry());
            _menus[2] = standaloneToolbar;
        }

        ///<inheritdoc />
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            // A new array is built on each call, so a caller can replace its elements without
            // affecting later calls. The descriptor objects inside are still the shared instances.
            PrireLinFunctionDescriptor[] functions = new PrireLinFunctionDescriptor[3];
            functions[0] = _offlineGuiFunction;
            functions[1] = _offlinePrint;
            functions[2] = _serviceMode;
            return functions;
        }

        ///<inheritdoc />
        public MenuDescriptor[] GetMenus()
        {
            // This returns the stored array itself, not a copy. A caller that replaces an element
            // changes what every later call returns.
            return _menus;
        }

        ///<inheritdoc />
        public void OnlineAllowedStateChangedEvent(bool isOnlineAllowed, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        ///<inheritdoc />
        public void FunctionStarted(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        ///<inheritdoc />
        public void FunctionTerminated(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle,
            PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }
    }
}
