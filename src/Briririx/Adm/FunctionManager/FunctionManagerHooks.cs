/*
 * Defines the functions this module exposes to its host and arranges them into three menus: GUI
 * launches, a print function, upload, download, a communication-info dump and a service-mode
 * toggle. FunctionManagerHooks builds every descriptor and menu entry once, in its constructor.
 * GetFunctions and GetMenus then hand them to the framework. The framework's start and terminate
 * callbacks walk the same descriptor list to disable online functions while the firmware update
 * GUI runs, and to enable them again when it ends. StaticMainPort is what the framework
 * instantiates: GetHooks creates a fresh hooks object, and the class attributes declare the host
 * services it needs, including the aliases named by the print and comm-info descriptors.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.FunctionManager
{
    /// <summary>
    /// implements IFunctionManagerHooks which will be called either by PrireLinFunction static framework function manager boilerplate code.
    /// </summary>
    public class FunctionManagerHooks : IFunctionManagerHooks
    {
        /// <summary>
        /// Port alias passed to the print descriptor. The same text appears as a
        /// DynamicRequiredService name on StaticMainPort, so changing it here means changing that
        /// attribute string too.
        /// </summary>
        public const string OfflinePrintPortAlias = "OfflinePrint";
        /// <summary>
        /// Port alias passed to the communication-info descriptor. It must stay equal to the
        /// "CommDebugSupportPort" DynamicRequiredService name on StaticMainPort.
        /// </summary>
        public const string CommDebugPortAlias = "CommDebugSupportPort";

        #region function descriptors / menu entries

        /// <summary>
        /// Descriptors are assigned only in the constructor. GetFunctions lists all of them, and
        /// FunctionStarted and FunctionTerminated change the enabled state of the online ones.
        /// _offlinePrintFunction and _toggleServiceMode get no menu entry, so the framework learns
        /// of them only through GetFunctions.
        /// </summary>
        private readonly PrireLinFunctionDescriptor _onlineGuiFunction;
        private readonly PrireLinFunctionDescriptor _offlineGuiFunction;

        private readonly PrireLinFunctionDescriptor _slimOnlineGuiFunction;

        private readonly PrireLinFunctionDescriptor _offlinePrintFunction;
        private readonly PrireLinFunctionDescriptor _commissioningGuiFunction;
        private readonly PrireLinFunctionDescriptor _snapshotExplorerGuiFunction;
        private readonly PrireLinFunctionDescriptor _fwdlGuiFunction;
        private readonly PrireLinFunctionDescriptor _monitoringGuiFunction;
        private readonly PrireLinFunctionDescriptor _historyExportGuiFunction;
        private readonly PrireLinFunctionDescriptor _uploadFunction;
        private readonly PrireLinFunctionDescriptor _downloadFunction;
        private readonly PrireLinFunctionDescriptor _deviceModelCommInfoFunction;
        private readonly PrireLinFunctionDescriptor _diagnosticsGuiFunction;
        private readonly PrireLinFunctionDescriptor _oscilloscopeGuiFunction;
        private readonly PrireLinFunctionDescriptor _oemGuiFunction;
        private readonly PrireLinFunctionDescriptor _toggleServiceMode;


        /// <summary>
        /// Menu entries wrap the descriptors above. The constructor adds the same entry instance to
        /// more than one menu, so one entry object backs, for example, the offline GUI item in all
        /// three menus.
        /// </summary>
        private readonly FunctionReferenceMenuEntry _onlineGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _offlineGuiMenuEntry;

        private readonly FunctionReferenceMenuEntry _slimOnlineGuiMenuEntry;

        private readonly FunctionReferenceMenuEntry _commissioningGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _snapshotExplorerGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _fwdlGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _monitoringGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _historyExportGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _uploadMenuEntry;
        private readonly FunctionReferenceMenuEntry _downloadMenuEntry;
        private readonly FunctionReferenceMenuEntry _diagnosticsGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _oscilloscopeGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _oemGuiMenuEntry;
        private readonly FunctionReferenceMenuEntry _deviceModelCommInfoMenuEntry;

        /// <summary>
        /// Fixed set of three menus filled in the constructor: index 0 is the standalone main menu,
        /// index 1 the root menu from CreateFdtRootMenuDescriptor, and index 2 the standalone
        /// toolbar.
        /// </summary>
        private readonly MenuDescriptor[] _menus;

        #endregion

        /// <summary>
        /// Builds all descriptors first and then the menus. The menus reference the entry fields,
        /// so every entry must be assigned before the menu section near the end runs.
        /// </summary>
        public FunctionManagerHooks()
        {
            // Each GUI descriptor gets an internal name, a localized name and help text, an
            // integer, an application id and a "Briririx.Adm.Gui.*" string. The internal name is
            // the value the start and terminate hooks compare against.
            _onlineGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "OnlineGui",
                new LocalizedString("AdmFunctionManager.Strings", "AdvancedOnlineGUI", "b30e7f95-e2e3-4edd-a51b-dd1a79136f59", "Advanced Parameterization", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "AdvancedOnlineGUI.Help", "4c9b1a9f-8d4d-48b4-ad96-75bf8e05ca59", "Change configuration directly in the device", "Function Help text"),
                0,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.Online");
            _onlineGuiMenuEntry = new FunctionReferenceMenuEntry(_onlineGuiFunction);

            // FunctionStarted and FunctionTerminated read the internal name back from this
            // descriptor, so renaming "FirmwareUpdate" here keeps them working. However, any other
            // descriptor that is given the same internal name would also trigger their disable and
            // enable loops.
            _fwdlGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "FirmwareUpdate", 
                new LocalizedString("AdmFunctionManager.Strings", "FirmwareUpdate", "6f284109-8866-4830-8ba2-4d76231af1af", "Firmware Update", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "FirmwareUpdate.Help", "28317ffc-df5f-43e4-83ee-89e3912da736", "Perform a firmware update of the device", "Function Help text"),
                1,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.FirmwareUpdate");
            // Sets the Maintenance requirement on the descriptor itself. Commissioning, history
            // export and oscilloscope do the same further down.
            _fwdlGuiFunction.RequiredUserCapabilities = EUserCapabilities.Maintenance;
            _fwdlGuiMenuEntry = new FunctionReferenceMenuEntry(_fwdlGuiFunction);

            _offlineGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                "OfflineGui",
                new LocalizedString("AdmFunctionManager.Strings", "OfflineGUI", "44c305f8-ea2b-4cc3-acf8-d825bdb162f1", "Offline Parameterization", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "OfflineGUI.Help", "8dfb4ea6-15f2-4129-bbcb-bcdf02b8b292", "Work on DTM dataset and download configuration later to device", "Function Help text"),
                2,
                FunctionDescriptor.EApplicationId.G2_0_Classic_UI,
                "Briririx.Adm.Gui.Offline");
            // Marks the offline GUI as printable before the print descriptor below is derived from
            // it.
            _offlineGuiFunction.Printable = true;
            _offlineGuiMenuEntry = new FunctionReferenceMenuEntry(_offlineGuiFunction);

            // Builds the print function from the offline GUI descriptor and the OfflinePrint
            // alias. This must follow the offline descriptor's creation because it takes that
            // descriptor as its first argument.
            _offlinePrintFunction = PrireLinFunctionDescriptor.CreatePrintFunctionDescriptor(_offlineGuiFunction, OfflinePrintPortAlias, 2000);
            
            _commissioningGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "CommissioningGui",
                new LocalizedString("AdmFunctionManager.Strings", "CommissioningGUI", "3b6b525a-4154-412f-a18f-5a5ef6e8f69b", "Commissioning Wizard", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "CommissioningGUI.Help", "b6a68fa8-39df-4c81-81b1-ee4165d02486", "Commissioning of the connected fieldbus infrastucture", "Function Help text"),
                3,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.Commissioning");
            _commissioningGuiFunction.RequiredUserCapabilities = EUserCapabilities.Maintenance;
            _commissioningGuiMenuEntry = new FunctionReferenceMenuEntry(_commissioningGuiFunction);

            _snapshotExplorerGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
                "SnapshotExplorerGui",
                new LocalizedString("AdmFunctionManager.Strings", "SnapshotExplorerGUI", "8058ae29-786d-46ee-9e8e-4d07af367d4c", "Snapshot Explorer", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "SnapshotExplorerGUI.Help", "e6995b83-cc30-44d9-998f-a2a84057924b", "Explore and export fieldbus snapshots", "Function Help text"),
                4,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.SnapshotExplorer");
            _snapshotExplorerGuiMenuEntry = new FunctionReferenceMenuEntry(_snapshotExplorerGuiFunction);

            _monitoringGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "Monitoring",
                new LocalizedString("AdmFunctionManager.Strings", "Monitoring", "4e205842-d3f7-4c22-8b58-bcd67f5b37fb", "Segment Monitoring", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "Monitoring.Help", "d2ef7057-658e-41d8-889d-2d0287376e5a", "Diagnosis and commissioning of a fieldbus segment", "Function Help text"),
                6,
                FunctionDescriptor.EApplicationId.DeviceFunction_PROFIBUS,
                "Briririx.Adm.Gui.Monitoring");
            _monitoringGuiMenuEntry = new FunctionReferenceMenuEntry(_monitoringGuiFunction);

            _historyExportGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "HistoryExport",
                new LocalizedString("AdmFunctionManager.Strings", "HistoryExport", "6f9286da-93d9-45c0-85ca-4fa18b344dd0", "History Export", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "HistoryExport.Help", "52e31ade-2906-433f-9c0b-ace2e4a4ba08", "Export recorded history from ADM to Excel or text file", "Function Help text"),                
                7,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.HistoryExport");
            _historyExportGuiFunction.RequiredUserCapabilities = EUserCapabilities.Maintenance;
            _historyExportGuiMenuEntry = new FunctionReferenceMenuEntry(_historyExportGuiFunction);

            _diagnosticsGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "Diagnostics",
                new LocalizedString("AdmFunctionManager.Strings", "Diagnostics", "a930d0d2-5c2c-43a6-b888-b37700bb59e3", "Diagnostics", "Function Name"),
 				new LocalizedString("AdmFunctionManager.Strings", "Diagnostics.Help", "3781581d-88bc-490f-8e5c-bed527b92356", "Show overview about all currently active alarms and warnings", "Function Help text"),
                8,
                FunctionDescriptor.EApplicationId.DeviceFunction_FF_H1,
                "Briririx.Adm.Gui.Diagnostics");
            _diagnosticsGuiMenuEntry = new FunctionReferenceMenuEntry(_diagnosticsGuiFunction);

            _oscilloscopeGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "Oscilloscope",
                new LocalizedString("AdmFunctionManager.Strings", "Oscilloscope", "6a6653be-834d-4dc3-8eaa-e366fc957303", "Oscilloscope", "Function Name"),
 				new LocalizedString("AdmFunctionManager.Strings", "Oscilloscope.Help", "e8654b5d-fa31-4ffa-8599-2a5d6a6a8e9b", "Take a oscillogram of the physical fieldbus layer", "Function Help text"),
                9,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.Oscilloscope");
            _oscilloscopeGuiFunction.RequiredUserCapabilities = EUserCapabilities.Maintenance;
            _oscilloscopeGuiMenuEntry = new FunctionReferenceMenuEntry(_oscilloscopeGuiFunction);


            // Upload and download get only an internal name and an integer. Their names "Upload"
            // and "Download" match the DynamicRequiredService names on StaticMainPort.
            _uploadFunction = PrireLinFunctionDescriptor.CreateUploadDescriptor(
                "Upload",
                1001);
            _uploadMenuEntry = new FunctionReferenceMenuEntry(_uploadFunction);

            _downloadFunction = PrireLinFunctionDescriptor.CreateDownloadDescriptor(
                "Download",
                1002);
            _downloadMenuEntry = new FunctionReferenceMenuEntry(_downloadFunction);

            // A non-GUI offline descriptor. Its texts are UnlocalizedString rather than
            // LocalizedString, and its last argument is CommDebugPortAlias in place of a GUI
            // namespace string.
            _deviceModelCommInfoFunction = PrireLinFunctionDescriptor.CreateOfflineNonGuiFunctionDescriptor(
                "DumpMonitoredParameters",
                new UnlocalizedString("Communication Info"),
                new UnlocalizedString("Communication Info Help"),
                10,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                CommDebugPortAlias);

            // Unlike the Maintenance requirement set on several descriptors, this capability mask
            // is given to the menu entry. It combines NoRestriction and ApplicationDeveloper with
            // a bitwise OR.
            _deviceModelCommInfoMenuEntry = new FunctionReferenceMenuEntry(_deviceModelCommInfoFunction, EUserCapabilities.NoRestriction | EUserCapabilities.ApplicationDeveloper);

            // Gets only the integer argument, receives no menu entry, and is exposed solely
            // through the GetFunctions list.
            _toggleServiceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(13);

            // Uses the resource key "OnlineGUI", while the full online function above uses
            // "AdvancedOnlineGUI". Both carry the same default help text, so only the name text
            // tells them apart.
            _slimOnlineGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "SlimOnline",
                new LocalizedString("AdmFunctionManager.Strings", "OnlineGUI", "a9e3b367-77d8-495c-b315-39338cfd2028", "Online Parameterization","Function Name"),
                new LocalizedString("AdmFunctionManager.Strings", "OnlineGUI.Help", "1e3e66e8-9ce9-41e8-8b89-f9290704a20b", "Change configuration directly in the device", "Function Help text"),                
                11,
                FunctionDescriptor.EApplicationId.Technical_Report,
                "Briririx.Adm.Gui.SlimOnline");
            _slimOnlineGuiMenuEntry = new FunctionReferenceMenuEntry(_slimOnlineGuiFunction);

            _oemGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                "OEM",
                new LocalizedString("AdmFunctionManager.Strings", "OemGUI", "323e37e2-6cd1-4396-8744-02b438cd820b", "Oem Access", "Function Name"),
                new LocalizedString("AdmFunctionManager.Strings","oemGUI.Help", "ce285153-6fb7-42a4-bb29-901b794799af", "Show OEM parameters", "Function Help text"),
                12,
                FunctionDescriptor.EApplicationId.G3_0_Generic_UI,
                "Briririx.Adm.Gui.Oem");
            // Same capability mask as the communication-info entry, placed on the menu entry
            // rather than on the descriptor.
            _oemGuiMenuEntry = new FunctionReferenceMenuEntry(_oemGuiFunction, EUserCapabilities.NoRestriction | EUserCapabilities.ApplicationDeveloper);

            // The array length is fixed at three, so adding a fourth menu means enlarging this
            // allocation as well as filling the new slot.
            _menus = new MenuDescriptor[3];
            // Main menu layout: offline and snapshot entries, a separator, the online group,
            // another separator, then upload, download and communication info.
            _menus[0] = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
            _menus[0].AddEntry(_offlineGuiMenuEntry);
            _menus[0].AddEntry(_snapshotExplorerGuiMenuEntry);
            _menus[0].AddEntry(new SeparatorMenuEntry());
            _menus[0].AddEntry(_slimOnlineGuiMenuEntry);
            _menus[0].AddEntry(_onlineGuiMenuEntry);
            _menus[0].AddEntry(_fwdlGuiMenuEntry);
            _menus[0].AddEntry(_monitoringGuiMenuEntry);
            _menus[0].AddEntry(_historyExportGuiMenuEntry);
            _menus[0].AddEntry(_diagnosticsGuiMenuEntry);
            _menus[0].AddEntry(_commissioningGuiMenuEntry);
            _menus[0].AddEntry(_oscilloscopeGuiMenuEntry);
            _menus[0].AddEntry(_oemGuiMenuEntry);
            _menus[0].AddEntry(new SeparatorMenuEntry());
            _menus[0].AddEntry(_uploadMenuEntry);
            _menus[0].AddEntry(_downloadMenuEntry);
            _menus[0].AddEntry(_deviceModelCommInfoMenuEntry);

            // The root menu has no separators and no upload or download entries, and it lists the
            // shared entries in its own order.
            _menus[1] = MenuDescriptor.CreateFdtRootMenuDescriptor();
            _menus[1].AddEntry(_slimOnlineGuiMenuEntry);
            _menus[1].AddEntry(_offlineGuiMenuEntry);
            _menus[1].AddEntry(_monitoringGuiMenuEntry);
            _menus[1].AddEntry(_diagnosticsGuiMenuEntry);
            _menus[1].AddEntry(_onlineGuiMenuEntry);
            _menus[1].AddEntry(_commissioningGuiMenuEntry);
            _menus[1].AddEntry(_snapshotExplorerGuiMenuEntry);
            _menus[1].AddEntry(_historyExportGuiMenuEntry);
            _menus[1].AddEntry(_oscilloscopeGuiMenuEntry);
            _menus[1].AddEntry(_fwdlGuiMenuEntry);
            _menus[1].AddEntry(_oemGuiMenuEntry);
            _menus[1].AddEntry(_deviceModelCommInfoMenuEntry);

            // The toolbar repeats the main menu's first two groups in the same order. It stops
            // after the OEM entry, leaving out the final separator, upload, download and
            // communication info.
            _menus[2] = MenuDescriptor.CreateStandaloneToolbarDescriptor();
            _menus[2].AddEntry(_offlineGuiMenuEntry);
            _menus[2].AddEntry(_snapshotExplorerGuiMenuEntry);
            _menus[2].AddEntry(new SeparatorMenuEntry());
            _menus[2].AddEntry(_slimOnlineGuiMenuEntry);
            _menus[2].AddEntry(_onlineGuiMenuEntry);
            _menus[2].AddEntry(_fwdlGuiMenuEntry);
            _menus[2].AddEntry(_monitoringGuiMenuEntry);
            _menus[2].AddEntry(_historyExportGuiMenuEntry);
            _menus[2].AddEntry(_diagnosticsGuiMenuEntry);
            _menus[2].AddEntry(_commissioningGuiMenuEntry);
            _menus[2].AddEntry(_oscilloscopeGuiMenuEntry);
            _menus[2].AddEntry(_oemGuiMenuEntry);
        }
       
        /// <summary>
        /// returns an array of all descriptors available for this port implementation.
        /// </summary>
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            // Builds a new array on every call holding all sixteen descriptor fields, including
            // the print and toggle functions that no menu shows. A new descriptor field that is
            // not listed here is invisible to the framework and is skipped by the enable and
            // disable loops below, which iterate this list.
            var functions = new[]
                                {
                                    _onlineGuiFunction,
                                    _offlineGuiFunction,
                                    _offlinePrintFunction,
                                    _slimOnlineGuiFunction,
                                    _commissioningGuiFunction,
                                    _snapshotExplorerGuiFunction,
                                    _fwdlGuiFunction,
                                    _monitoringGuiFunction,
                                    _historyExportGuiFunction,
                                    _diagnosticsGuiFunction,
                                    _oscilloscopeGuiFunction,
                                    _oemGuiFunction,
                                    _uploadFunction,
                                    _downloadFunction,
                                    _deviceModelCommInfoFunction,
                                    _toggleServiceMode
                                };
            return functions;
        }

        /// <summary>
        /// returns an array of all menu descriptors this port supports
        /// </summary>
        public MenuDescriptor[] GetMenus()
        {
            // Returns the array built in the constructor itself, not a copy, so every caller
            // receives the same instance.
            return _menus;
        }

        /// <summary>
        /// Called when the tool is getting online / offline. 
        /// </summary>
        public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
        {
            
        }

        /// <summary>
        /// called when a function has been executed.
        /// </summary>
        public void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
            // Matches by InternalName string rather than by object identity, so only a descriptor
            // named "FirmwareUpdate" triggers the loop.
            if (descriptor.InternalName == _fwdlGuiFunction.InternalName)
            {
                //  FWDL GUI started: Disable all other online functions to prevent simultaneous FWDL start from host UI or start of other online functions
                foreach (PrireLinFunctionDescriptor desc in GetFunctions())
                {
                    // Only descriptors reporting IsOnlineFunction are touched. The rest keep
                    // whatever enabled state they had.
                    if (desc.IsOnlineFunction)
                    {
                        // Applies FunctionState.DisabledMask with LocalizedString.Empty as the
                        // second argument.
                        desc.SetEnabledState(FunctionState.DisabledMask, LocalizedString.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// called when a function execution will terminate.
        /// </summary>
        public void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
            // Same InternalName match as FunctionStarted, so the re-enable loop runs exactly when
            // a function with the firmware update's internal name terminates.
            if (descriptor.InternalName == _fwdlGuiFunction.InternalName)
            {
                //  FWDL GUI terminated: Enable all other online functions
                foreach (PrireLinFunctionDescriptor desc in GetFunctions())
                {
                    if (desc.IsOnlineFunction)
                    {
                        // The loop does not remember the states that FunctionStarted replaced. It
                        // sets each online descriptor to FunctionState.None using the one-argument
                        // overload.
                        desc.SetEnabledState(FunctionState.None);
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation with empty add and remove accessors. Handlers attached
        /// through IFunctionManagerHooks are not stored, and this class never raises the event.
        /// </summary>
        event OnFunctionsChangedDelegate IFunctionManagerHooks.OnFunctionsChanged { add { } remove { } }
    }

    /// <summary>
    /// Static framework port class. To be used by PrireLinFunction static framework function manager boilerplate code.
    /// </summary>
    /// <remarks>This attribute section is required to associate all required services to this Function Manager.
    /// Please fill in each service your port actually requires.</remarks>
    [RequiredService("HostFunctionExecution", typeof(IFunctionExecutionServer))]
    [DynamicRequiredService("Download", typeof(IFunctionExecutionServer))]
    [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
    [DynamicRequiredService("CommDebugSupportPort", typeof(IFunctionExecutionServer))]
    [DynamicRequiredService("OfflinePrint", typeof(IFunctionExecutionServer))]
    [RequiredService("HostProgress", typeof(IProgressInformationServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [DynamicRequiredService("Upload", typeof(IFunctionExecutionServer))]
    public class StaticMainPort : FunctionManagerStaticMainPortBase
    {
        /// <summary>
        /// Each call constructs a new FunctionManagerHooks, so every call rebuilds the full
        /// descriptor set and the three menus, and separate calls share no descriptor or menu
        /// instances.
        /// </summary>
        protected override IFunctionManagerHooks GetHooks()
        {
            return new FunctionManagerHooks();
        }
    }


}
