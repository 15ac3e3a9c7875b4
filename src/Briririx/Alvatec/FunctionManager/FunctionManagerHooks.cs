/*
 * Builds one fixed set of function descriptors and menu entries in the constructor, then hands
 * them to the function-manager framework through GetFunctions and GetMenus. GUI functions get menu
 * entries; the non-GUI online helper functions share one port alias and reach the framework only
 * through the function list. FrameName is the only state that changes after construction. GetMenus
 * and SetDmamOnlyInTopology read it at call time, so it has to be set before they run; until then
 * it is null and counts as a frame other than the two names they compare against.
 * SetDmamOnlyInTopology changes the enabled state of three GUI descriptors in place and raises
 * OnFunctionsChanged so listeners can refresh.
 */
using System.Collections;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;

namespace Briririx.Alvatec.FunctionManager
{
    /// <summary>
    /// This class contains the hooks which are used to specify the function and
    /// menu structure of the current project.
    /// </summary>
    public class FunctionManagerHooks : IFunctionManagerHooks
    {
        /// <summary>
        /// Passed as the last argument to all seven non-GUI online descriptors, from GetTopology
        /// through LocateDiagGateways, so they all share this one string.
        /// </summary>
        public const string OnlineHelperFunctionPort = "OnlineHelperFunctionPort";
        /// <summary>
        /// Alias for the print function built from the offline GUI descriptor; no menu entry wraps
        /// that print function.
        /// </summary>
        public const string OfflinePrintPortAlias = "OfflinePrint";

        /// <summary>
        /// Raised only from SetDmamOnlyInTopology, and never when FrameName is "FieldMate"; the
        /// null-conditional invoke makes having no subscribers harmless.
        /// </summary>
        public event OnFunctionsChangedDelegate OnFunctionsChanged;

        /// <summary>
        /// Creates every descriptor once, so later calls hand out these same instances. Order
        /// matters where one object is built from another: each menu entry wraps a descriptor made
        /// just before it, and the print descriptor needs _offlineGuiFunction to exist. The integer
        /// arguments are distinct per descriptor; reports gets 11 although it is created fifth.
        /// </summary>
        public FunctionManagerHooks()
        {
            _offlineGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                "OfflineGui",
                new LocalizedString("Alvatec.FunctionManager.Strings", "OfflineGui", "f18888f9-e314-4144-9d11-80b413811e73", "Offline Parameterization", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "OfflineGui.Help", "69c3adb0-2f0d-4f6f-84cd-c74c9d74007a", "Change communication settings", "Function Help text", new object[0]),
                0,
                FunctionDescriptor.EApplicationId.FDT,
                "Briririx.Alvatec.OfflineGui");
            // Only the offline GUI, topology GUI and SetTopology descriptors get
            // RequiredUserCapabilities assigned here; the others keep whatever their factory
            // method leaves.
            _offlineGuiFunction.RequiredUserCapabilities = EUserCapabilities.AllowAccess;
            _offlineGuiMenuEntry = new FunctionReferenceMenuEntry(_offlineGuiFunction);

            // Derived from _offlineGuiFunction, which is why it must follow that descriptor's
            // creation; it appears in GetFunctions but not in any menu.
            _offlinePrintFunction = PrireLinFunctionDescriptor.CreatePrintFunctionDescriptor(
                _offlineGuiFunction,
                OfflinePrintPortAlias,
                2000);

            _topologyGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                "TopologyGui",
                new LocalizedString("Alvatec.FunctionManager.Strings", "TopologyGui", "729ab4e4-9656-4069-88b6-d545aebcd51e", "Topology Import", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "TopologyGui.Help", "776f8408-fe59-42a4-9a23-a1bf26ede0c1", "Change communication settings", "Function Help text", new object[0]),
                1,
                FunctionDescriptor.EApplicationId.NotDefined,
                "Briririx.Alvatec.TopologyGui");
            _topologyGuiFunction.RequiredUserCapabilities = EUserCapabilities.AllowAccess;
            _topologyGuiMenuEntry = new FunctionReferenceMenuEntry(_topologyGuiFunction);

            // Built with the online GUI factory and the OnlineFdtHost application id, unlike the
            // two offline GUI functions above; no capability requirement is set on it.
            _diagnosticsGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "Diagnostics",
                new LocalizedString("Alvatec.FunctionManager.Strings", "DiagnosticsGui", "403c371f-97e4-45da-b48b-68196cf84289", "Diagnostics", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "DiagnosticsGui.Help", "684bdd4c-f668-4346-a7c8-4b9677821dd2", "Open diagnostics", "Function Help text", new object[0]),
                2,
                FunctionDescriptor.EApplicationId.OnlineFdtHost,
                "Briririx.Alvatec.DiagnosticsGui");
            _diagnosticsGuiMenuEntry = new FunctionReferenceMenuEntry(_diagnosticsGuiFunction);

            _reportsFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "Reports",
                new LocalizedString("Alvatec.FunctionManager.Strings", "ReportsGui", "4db28ff4-4b01-400a-918f-57f468484283", "Reports", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "ReportsGui.Help", "b15ac7a2-2e13-4eae-aef0-a7d0ceedb229", "Open Reports GUI", "Function Help text", new object[0]),
                11,
                FunctionDescriptor.EApplicationId.NotDefined,
                "Briririx.Alvatec.ReportsGui");
            _reportsMenuEntry = new FunctionReferenceMenuEntry(_reportsFunction);

            // From here on the descriptors are non-GUI helpers with no menu entries, so
            // GetFunctions is their only way to the framework.
            _getTopologyFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "GetTopology",
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetTopology", "42bd2b2f-96dd-4a72-86f7-0322f3aa9b40", "Get ALVATEC Topology", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetTopology.Help", "d794ae64-917c-473a-8ced-6d6e4352bf76", "Read Topology from ALVATEC server", "Function Help text", new object[0]),
                3,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            _setTopologyFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "SetTopology",
                new LocalizedString("Alvatec.FunctionManager.Strings", "SetTopology", "a6c38871-f678-4655-8586-58e76e6ccf01", "Set ALVATEC Topology", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "SetTopology.Help", "e57ded3b-2f15-47e9-bdfa-676843eabbb7", "Write Topology into ALVATEC server", "Function Help text", new object[0]),
                4,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            // Of the seven helper functions, SetTopology is the only one given a capability
            // requirement in this class.
            _setTopologyFunction.RequiredUserCapabilities = EUserCapabilities.AllowAccess;

            _getPortsFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "GetPorts",
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetPorts", "57f6cc4f-36bc-4a78-af0b-340ae2bc383e", "GetPorts", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetPorts.Help", "ead9c12b-68ab-4d59-8ad0-43efaf068339", "Get all available COM ports of the PC the ALVATEC server is running on", "Function Help text", new object[0]),
                5,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            _scanPortFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "ScanPort",
                new LocalizedString("Alvatec.FunctionManager.Strings", "ScanPort", "afeb313a-8e12-45e5-b7af-34b252b19068", "ScanPort", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "ScanPort.Help", "21037195-52b4-4b73-b64d-458dbca5772a", "Scan a COM port for available ADMs", "Function Help text", new object[0]),
                6,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            _getMaxRequestTimeoutFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "GetMaxRequestTimeout",
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetMaxRequestTimeout", "5caac526-47bc-4393-9e94-7455cfceebd4", "Get maximum request timeout", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "GetMaxRequestTimeout.Help", "83b1ee1e-1ea8-47ac-a44d-9d88b9542c44", "Get the maximum time a MODBUS request may need", "Function Help text", new object[0]),
                7,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            _findNeighboursFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "FindNeighbours",
                new LocalizedString("Alvatec.FunctionManager.Strings", "FindNeighbours", "2669fc1a-bf54-4936-9d82-3849d62debdf", "Find DiagGateway neighbours", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "FindNeighbours.Help", "f344d2e2-2170-4061-a2da-5d1b1ba1df8e", "Find DiagGateway neighbours", "Function Help text", new object[0]),
                8,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            _locateDiagGatewaysFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
                "LocateDiagGateways",
                new LocalizedString("Alvatec.FunctionManager.Strings", "LocateDiagGateways", "37366e2c-151e-4070-987f-c4c05c247584", "Locate DiagGateways", "Function Name", new object[0]),
                new LocalizedString("Alvatec.FunctionManager.Strings", "LocateDiagGateways.Help", "1a48adc6-5f4f-4b1a-8c10-44e080c9c750", "Locate DiagGateways", "Function Help text", new object[0]),
                9,
                FunctionDescriptor.EApplicationId.NotDefined,
                OnlineHelperFunctionPort);

            // The service-mode toggle comes from its own factory method, which takes only the
            // number argument.
            _toggleServiceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(10);
        }

        /// <summary>
        /// Gets or sets name of the frame, which is DRAVEVIO800xA or FieldMate, which determinesthe content of the main and toolbar menu
        /// </summary>
        public string FrameName { get => _frameName; set => _frameName = value; }

        /// <summary>
        /// Returns a new array on every call, holding 13 descriptors in a fixed order. The elements
        /// are the same instances each time, so enabled states set by SetDmamOnlyInTopology show up
        /// in later results.
        /// </summary>
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            ArrayList funcList = new ArrayList();

            funcList.Add(_offlineGuiFunction);
            funcList.Add(_offlinePrintFunction);
            funcList.Add(_topologyGuiFunction);
            funcList.Add(_diagnosticsGuiFunction);
            funcList.Add(_reportsFunction);
            funcList.Add(_getTopologyFunction);
            funcList.Add(_setTopologyFunction);
            funcList.Add(_getPortsFunction);
            funcList.Add(_scanPortFunction);
            funcList.Add(_getMaxRequestTimeoutFunction);
            funcList.Add(_findNeighboursFunction);
            funcList.Add(_locateDiagGatewaysFunction);
            funcList.Add(_toggleServiceMode);

            // ArrayList.ToArray(Type) creates an array whose element type is
            // PrireLinFunctionDescriptor, so the as cast matches and does not yield null.
            return funcList.ToArray(typeof(PrireLinFunctionDescriptor)) as PrireLinFunctionDescriptor[];
        }

        /// <summary>
        /// Does nothing when FrameName is "FieldMate", and raises no event then either. Otherwise
        /// true sets the offline, topology and diagnostics GUI functions to EnabledOnlyInBackground
        /// with an empty reason, and false sets them back to Enabled. Reports, print and helper
        /// functions are never touched. Example: FrameName "DRAVEVIO800xA" and value true switch
        /// the three to background-only and fire the event once.
        /// </summary>
        public void SetDmamOnlyInTopology(bool value)
        {
            if (FrameName != "FieldMate")
            {
                if (value)
                {
                    _offlineGuiFunction.SetEnabledState(FunctionState.EnabledOnlyInBackground, LocalizedString.Empty);
                    _topologyGuiFunction.SetEnabledState(FunctionState.EnabledOnlyInBackground, LocalizedString.Empty);
                    _diagnosticsGuiFunction.SetEnabledState(FunctionState.EnabledOnlyInBackground, LocalizedString.Empty);
                }
                else
                {
                    // The overload without a reason string is used when re-enabling.
                    _offlineGuiFunction.SetEnabledState(FunctionState.Enabled);
                    _topologyGuiFunction.SetEnabledState(FunctionState.Enabled);
                    _diagnosticsGuiFunction.SetEnabledState(FunctionState.Enabled);
                }

                // Raised after all three states are set, so listeners never see a partial update.
                // It fires on every call, even when the value repeats and nothing actually
                // changed.
                OnFunctionsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Builds fresh MenuDescriptor objects on every call but reuses the same entry objects, so
        /// one entry can sit in several menus at once. Index 0 is the standalone main menu, index 1
        /// the FDT root menu and index 2 the standalone toolbar. Diagnostics is missing from the
        /// standalone main menu, while the toolbar holds all four GUI entries.
        /// </summary>
        public MenuDescriptor[] GetMenus()
        {
            MenuDescriptor[] menus = new MenuDescriptor[3];

            MenuDescriptor mainSAMenu = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
            mainSAMenu.AddEntry(_offlineGuiMenuEntry);
            mainSAMenu.AddEntry(_topologyGuiMenuEntry);
            mainSAMenu.AddEntry(_reportsMenuEntry);
            menus[0] = mainSAMenu;

            MenuDescriptor mainFDTMenu = MenuDescriptor.CreateFdtRootMenuDescriptor();
            // Entry order follows the AddEntry calls. With FrameName "DRAVEVIO800xA" this menu
            // holds offline, reports and diagnostics; with any other value topology goes in
            // between, making four entries.
            mainFDTMenu.AddEntry(_offlineGuiMenuEntry);
            mainFDTMenu.AddEntry(_reportsMenuEntry);
            // Under the DRAVEVIO800xA frame the topology import is left out of the FDT root menu, so
            // there it can only be reached from the standalone menus; every other frame, including
            // a null FrameName, gets it.
            if (FrameName != "DRAVEVIO800xA") mainFDTMenu.AddEntry(_topologyGuiMenuEntry);
            mainFDTMenu.AddEntry(_diagnosticsGuiMenuEntry);
            menus[1] = mainFDTMenu;

            MenuDescriptor tlSAMenu = MenuDescriptor.CreateStandaloneToolbarDescriptor();
            tlSAMenu.AddEntry(_offlineGuiMenuEntry);
            tlSAMenu.AddEntry(_topologyGuiMenuEntry);
            tlSAMenu.AddEntry(_diagnosticsGuiMenuEntry);
            tlSAMenu.AddEntry(_reportsMenuEntry);
            menus[2] = tlSAMenu;

            return menus;
        }

        /// <summary>
        /// Left empty: this class does not react to changes in online state or to functions
        /// starting and terminating.
        /// </summary>
        public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        public void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        public void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        #region Private members

        /// <summary>
        /// Readonly fixes only the references, which are assigned once in the constructor. The
        /// descriptors themselves stay mutable through SetEnabledState and
        /// RequiredUserCapabilities.
        /// </summary>
        private readonly PrireLinFunctionDescriptor _offlineGuiFunction;
        private readonly PrireLinFunctionDescriptor _offlinePrintFunction;
        private readonly PrireLinFunctionDescriptor _topologyGuiFunction;
        private readonly PrireLinFunctionDescriptor _diagnosticsGuiFunction;
        private readonly PrireLinFunctionDescriptor _getTopologyFunction;
        private readonly PrireLinFunctionDescriptor _setTopologyFunction;
        private readonly PrireLinFunctionDescriptor _getPortsFunction;
        private readonly PrireLinFunctionDescriptor _scanPortFunction;
        private readonly PrireLinFunctionDescriptor _reportsFunction;
        private readonly PrireLinFunctionDescriptor _getMaxRequestTimeoutFunction;
        private readonly PrireLinFunctionDescriptor _findNeighboursFunction;
        private readonly PrireLinFunctionDescriptor _locateDiagGatewaysFunction;
        private readonly PrireLinFunctionDescriptor _toggleServiceMode;
        /// <summary>
        /// Each entry wraps one GUI descriptor and is shared by every menu that GetMenus returns.
        /// </summary>
        private readonly FunctionReferenceMenuEntry _offlineGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _topologyGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _diagnosticsGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _reportsMenuEntry;
        /// <summary>
        /// Backing field for FrameName, null until set. It is compared with C# string inequality,
        /// which is ordinal and case-sensitive, so "fieldmate" would not match "FieldMate".
        /// </summary>
        private string _frameName;

        #endregion
    }
}
