/*
 * Sets up a fixed set of function descriptors (offline GUI, online GUI, toggle service mode,
 * upload, download) in the constructor and hands them to the host through GetFunctions and
 * GetMenus. The menu entries wrap those same descriptor objects, so a state change on a descriptor
 * shows up wherever its entry or the function list is used. SetPortType parses a port string and
 * disables both GUI functions for a serial port, or enables them for any other port type. It then
 * raises OnFunctionsChanged so listeners can read the new state.
 */
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;


namespace Briririx.AlvatecPort.FunctionManager
{
    public class FunctionManagerHooks : IFunctionManagerHooks
    {
        /// <summary>
        /// Raised only at the end of SetPortType; it stays null while nobody subscribes, which is
        /// why it is checked before being invoked.
        /// </summary>
        public event OnFunctionsChangedDelegate OnFunctionsChanged;

        /// <summary>
        /// Created once in the constructor and never replaced, so every caller of GetFunctions or
        /// GetMenus works on these same instances and sees enabled-state changes made by
        /// SetPortType.
        /// </summary>
        private PrireLinFunctionDescriptor _offlineGuiFunction;
        private PrireLinFunctionDescriptor _onlineGuiFunction;
        private PrireLinFunctionDescriptor _toggleServiceMode;
        private PrireLinFunctionDescriptor _uploadFunction;
        private PrireLinFunctionDescriptor _downloadFunction;

        /// <summary>
        /// Each entry wraps one of the descriptors above, and GetMenus adds the same entry object
        /// to several menus; the toggle-service-mode function has no entry, so it appears only in
        /// GetFunctions.
        /// </summary>
        private FunctionReferenceMenuEntry _offlineGuiMenuEntry;
        private FunctionReferenceMenuEntry _onlineGuiMenuEntry;
        private FunctionReferenceMenuEntry _uploadMenuEntry;
        private FunctionReferenceMenuEntry _downloadMenuEntry;

        public FunctionManagerHooks()
        {
            // The five descriptors get distinct numeric arguments (0, 1, 2, 1001, 1002); keep them
            // distinct when adding a function.
            _offlineGuiFunction =
                PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                    "OfflineGui",
                    new LocalizedString("Briririx.AlvatecPort.FunctionManager.Strings",
                        "OfflineGui",
                        "bfb57450-b323-4e11-96d7-76507ad2a86e",
                        "Offline Parameterization",
                        "Function Name"),
                    new LocalizedString("Briririx.AlvatecPort.FunctionManager.Strings",
                        "OfflineGui.Help",
                        "aaee820e-a99c-4079-bd37-679e2b23a725",
                        "Change communication settings",
                        "Function Help text"),
                    0,
                    FunctionDescriptor.EApplicationId.OfflineParameterization,
                    "Briririx.AlvatecPort.Gui.Offline");
            _offlineGuiMenuEntry = new FunctionReferenceMenuEntry(_offlineGuiFunction);

            _onlineGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                    "AlvatecPortOnlineGui",
                    new LocalizedString("Briririx.AlvatecPort.FunctionManager.Strings",
                        "OnlineGui",
                        "e31d8d32-d618-4cf3-aed3-926a4352d684",
                        "Online Parameterization",
                        "Function Name"),
                    new LocalizedString("Briririx.AlvatecPort.FunctionManager.Strings",
                        "OnlineGui.Help",
                        "2c52f594-e917-4dd5-b3cf-b8fbf3e104a2",
                        "Change configuration settings",
                        "Function Help text"),
                    1,
                    FunctionDescriptor.EApplicationId.OnlineFdtHost,
                    "Briririx.AlvatecPort.Gui.Online");
            _onlineGuiMenuEntry = new FunctionReferenceMenuEntry(_onlineGuiFunction);

            _toggleServiceMode =
                PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(
                    2);

            _uploadFunction =
                PrireLinFunctionDescriptor.CreateUploadDescriptor("Upload",
                1001);
            _uploadMenuEntry = new FunctionReferenceMenuEntry(_uploadFunction);

            _downloadFunction =
                PrireLinFunctionDescriptor.CreateDownloadDescriptor(
                    "Download",
                    1002);
            _downloadMenuEntry = new FunctionReferenceMenuEntry(_downloadFunction);
        }

        /// <summary>
        /// Builds a new array on each call, but it holds the shared descriptor instances in a fixed
        /// order: offline GUI, online GUI, toggle service mode, upload, download.
        /// </summary>
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            return new PrireLinFunctionDescriptor[]
            {
                _offlineGuiFunction,
                _onlineGuiFunction,
                _toggleServiceMode,
                _uploadFunction,
                _downloadFunction
            };
        }

        /// <summary>
        /// Builds three new menus on each call, at index 0 the standalone main menu, at 1 the FDT
        /// root menu and at 2 the standalone toolbar; only the main menu carries upload and
        /// download.
        /// </summary>
        public MenuDescriptor[] GetMenus()
        {
            MenuDescriptor[] returnValue = new MenuDescriptor[3];
            //Standalone menu for start
            MenuDescriptor standaloneContext = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
            standaloneContext.AddEntry(_offlineGuiMenuEntry);
            standaloneContext.AddEntry(_onlineGuiMenuEntry);
            // The separator is created fresh per call, unlike the shared function entries, and
            // divides the two GUI functions from upload and download.
            standaloneContext.AddEntry(new SeparatorMenuEntry());
            standaloneContext.AddEntry(_uploadMenuEntry);
            standaloneContext.AddEntry(_downloadMenuEntry);

            returnValue[0] = standaloneContext;

            //Standalone menu for FDT root
            MenuDescriptor fdtContext = MenuDescriptor.CreateFdtRootMenuDescriptor();
            fdtContext.AddEntry(_offlineGuiMenuEntry);
            fdtContext.AddEntry(_onlineGuiMenuEntry);

            returnValue[1] = fdtContext;

            // Standalone menu for toolbar
            MenuDescriptor standaloneToolbar = MenuDescriptor.CreateStandaloneToolbarDescriptor();
            standaloneToolbar.AddEntry(_offlineGuiMenuEntry);
            standaloneToolbar.AddEntry(_onlineGuiMenuEntry);

            returnValue[2] = standaloneToolbar;

            return returnValue;
        }

        //---------------------------------
        // Timebase application calls
        public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        public void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
            //Not used at the moment
        }

        public void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
            //Not used at the moment
        }
        //----------------------

        public void SetPortType(string comPort)
        {
            // Only a port that parses as SerialPort disables the GUI functions; every other port
            // type enables them, so calling this again with a different port reverses an earlier
            // change.
            PortAddress portAddress = new PortAddress(comPort);
            if (portAddress.PortType == PortAddress.EnumPortType.SerialPort)
            {
                _onlineGuiFunction.SetEnabledState(FunctionState.Disabled, LocalizedString.Empty);
                _offlineGuiFunction.SetEnabledState(FunctionState.Disabled, LocalizedString.Empty);
            }
            else
            {
                _onlineGuiFunction.SetEnabledState(FunctionState.Enabled);
                _offlineGuiFunction.SetEnabledState(FunctionState.Enabled);
            }

            //if configured scenario has been changed -> inform Timebase
            if (OnFunctionsChanged != null)
            {
                // Raised after both states are set, so a listener never sees one GUI function
                // changed and the other not; it fires even when the states did not actually
                // change.
                OnFunctionsChanged();
            }
        }
    }
}
