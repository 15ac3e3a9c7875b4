/*
 * Supplies a function-manager main port whose only own behaviour is handing out one lazily built
 * FunctionManagerHooks, while its attributes declare the host services it needs, one of them a
 * dynamic service under the alias "CommDebugSupportPort". The hooks build thirteen function
 * descriptors once, in their constructor: eleven GUI functions, one offline non-GUI function aimed
 * at that same alias, and one toggle-service-mode function. GetFunctions returns all thirteen in a
 * fixed array order that differs from the integers passed at creation. Four of the GUI functions
 * are restricted to the AssetManagement user capability. The menu hook returns null, the state and
 * start/terminate callbacks do nothing, and the change event keeps no subscribers, so the function
 * list stays as built.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using FunctionDescriptor = PrireLin.DataTypes.FunctionDescriptor;
using PrireLin.Frameworks.FunctionManager;

namespace Briririx.Fdh1.FunctionManager
{
    /// <summary>
    /// CoDIA main port static part
    /// </summary>
    [RequiredService("HostFunctionExecution", typeof (IFunctionExecutionServer))]   
    [RequiredService("HostData", typeof (IBaseSubscriptionServer))]
    [RequiredService("Messaging", typeof (IMessagingServer))]
    [DynamicRequiredService("CommDebugSupportPort", typeof (IFunctionExecutionServer))]
    [RequiredService("HostProgress", typeof(IProgressInformationServer))]
    public class StaticMainPort : FunctionManagerStaticMainPortBase
    {
        /// <summary>
        /// Holds the single hooks instance for this port; it stays null until GetHooks first runs,
        /// so constructing a port does not build any descriptors.
        /// </summary>
        private FunctionManagerHooks _hooks;

        /// <summary>
        /// Creates the hooks on the first call and returns that same object on every later call, so
        /// all thirteen descriptors are built once per port rather than once per call.
        /// </summary>
        protected override IFunctionManagerHooks GetHooks()
        {
            if (_hooks == null)
            {
                _hooks = new FunctionManagerHooks();
            }
            return _hooks;
        }


        /// <summary>
        /// Does no work; the hooks are created on demand in GetHooks, not here.
        /// </summary>
        public StaticMainPort()
        {
        }
    }

    /// <summary>
    /// Builds and owns the fixed set of function descriptors for this port and answers the
    /// function-manager callbacks, all of which besides GetFunctions and GetMenus are empty.
    /// </summary>
    public class FunctionManagerHooks : IFunctionManagerHooks
    {
        /// <summary>
        /// Passed as the target of the communication-info descriptor; it spells the same string as
        /// the DynamicRequiredService alias on StaticMainPort, so a change to one must be mirrored
        /// in the other for the two to keep naming the same port.
        /// </summary>
        public const string CommDebugPortAlias = "CommDebugSupportPort";

        #region Event OnFunctionsChanged
        /// <summary>
        /// Both accessors are empty, so handlers added through the interface are not stored and
        /// nothing can raise this event; callers that subscribe will never be notified.
        /// </summary>
        event OnFunctionsChangedDelegate IFunctionManagerHooks.OnFunctionsChanged
        {
            add { }
            remove { }
        }
        #endregion


        #region Static Fields

        /// <summary>
        /// Each descriptor is readonly and assigned exactly once in the constructor, so
        /// GetFunctions always hands back the same thirteen objects for the life of this hooks
        /// instance.
        /// </summary>
        private readonly PrireLinFunctionDescriptor _onlineGuiFunction;
        private readonly PrireLinFunctionDescriptor _offlineGuiFunction;
        private readonly PrireLinFunctionDescriptor _fwdlGuiFunction;
        private readonly PrireLinFunctionDescriptor _deviceModelCommInfoFunction;
        private readonly PrireLinFunctionDescriptor _toggleServiceMode;
        private readonly PrireLinFunctionDescriptor _managementGuiFunction;
        private readonly PrireLinFunctionDescriptor _scopeGuiFunction;
        private readonly PrireLinFunctionDescriptor _snapshotUploadGuiFunction;
        private readonly PrireLinFunctionDescriptor _commissioningGuiFunction;
        private readonly PrireLinFunctionDescriptor _customizedSegmentGuiFunction;
        private readonly PrireLinFunctionDescriptor _licensingGuiFunction;
        private readonly PrireLinFunctionDescriptor _checkSegmentGuiFunction;
        private readonly PrireLinFunctionDescriptor _failureMarginTestGuiFunction;

        #endregion

        /// <summary>
        /// Builds every descriptor in turn; each GUI one gets an internal name, a localized name
        /// and help text from the Fdh1FunctionManager.Strings set, a distinct integer from 0 to 12,
        /// an application id and a target string.
        /// </summary>
        public FunctionManagerHooks()
        {
            // Offline parameterization takes integer 0 and, like the online entry, a named
            // application id, and it is created through the same online-GUI factory as the rest.
            _offlineGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("OfflineGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings", "OfflineGUI",
                                                                                                "08da4ed8-3393-4421-af22-a2fd1135fd8b",
                                                                                                "Offline Parameterization", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "OfflineGUI.Help",
                                                                                                "cfbce1df-74ba-49d8-b70c-0d14684ea85c",
                                                                                                "Change configuration directly in the device", "Function Help text"),
                                                                            0, FunctionDescriptor.EApplicationId.IAM_OfflineParameterizationGui,
                                                                            "Briririx.Fdh1.Gui.Offline");

            // Online parameterization takes integer 1 and the other named application id; these
            // two entries are the only ones that do not pass default(EApplicationId), the enum's
            // zero value.
            _onlineGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("OnlineGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings", "OnlineGUI",
                                                                                                "758e8676-2edd-4dc4-813b-f97cfa624be0",
                                                                                                "Online Parameterization", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "OnlineGUI.Help",
                                                                                                "a9e11793-72ff-4175-a2c0-0ee940a6ad22",
                                                                                                "Change configuration directly in the device", "Function Help text"),
                                                                            1, FunctionDescriptor.EApplicationId.IAM_OnlineParameterizationGui,
                                                                            "Briririx.Fdh1.Gui.Online");

            // Management takes integer 2 and the default application id, and no user capability is
            // set on it afterwards.
            _managementGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("ManagementGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings", "ManagementGUI",
                                                                                                "25b6ff65-2378-46ba-b0bf-8007d6535fea",
                                                                                                "Management Gui", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "ManagementGUI.Help",
                                                                                                "dad2d936-798c-4388-bfb7-82add3c3a3b1",
                                                                                                "Change configuration directly in the device", "Function Help text"),
                                                                            2, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Fdh1.Gui.Management");

            // Firmware update takes integer 3; the next line restricts it to the AssetManagement
            // capability.
            _fwdlGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("FirmwareUpdate",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "FirmwareUpdate", "0dad591e-ab8c-4f05-a3a5-6c0483ef5a89", "Firmware Update", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "FirmwareUpdate.Help", "a61a89fe-cfda-469d-9bdb-be65fd60ac8b", "Perform a firmware update of the device", "Function Help text"),
                                                                            3, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Fdh1.Gui.FirmwareUpdate");
            // This assignment happens after creation, on the shared descriptor object, so it is
            // part of what every GetFunctions caller sees; firmware update, oscilloscope, snapshot
            // upload and commissioning are the four descriptors set this way.
            _fwdlGuiFunction.RequiredUserCapabilities = PrireLin.DataTypes.EUserCapabilities.AssetManagement;

            // Oscilloscope takes integer 4 and, unlike every other GUI entry, a target string
            // under the Adm namespace instead of Fdh1.
            _scopeGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("Oscilloscope",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "OscilloscopeGui", "8dae4223-4654-4656-9cb9-457e455c787e", "Oscilloscope", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "OscilloscopeGui.Help", "7e2279b8-da19-4978-9a5a-cee58926c869", "Take a oscillogram of the physical fieldbus layer", "Function Help text"),
                                                                            4, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Adm.Gui.Oscilloscope");
            // Restricts the oscilloscope to AssetManagement, like firmware update.
            _scopeGuiFunction.RequiredUserCapabilities = PrireLin.DataTypes.EUserCapabilities.AssetManagement;

            // Snapshot upload takes integer 5 and is restricted to AssetManagement on the
            // following line.
            _snapshotUploadGuiFunction=
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("UploadGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "UploadGui", "1f68bacf-d399-4ab3-bead-d75f39dce934", "Snapshot Upload", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "UploadGui.Help", "0f05a19c-c195-471c-ba5b-7eb3079378c0", "Upload snapshots from device", "Function Help text"),
                                                                            5, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Fdh1.Gui.Upload");
            // Same AssetManagement restriction as the other upload and update functions.
            _snapshotUploadGuiFunction.RequiredUserCapabilities = PrireLin.DataTypes.EUserCapabilities.AssetManagement;

            // The commissioning wizard takes integer 6; its internal name is CommissioningGui
            // while its string keys use CommissioningWizardGui, so the two must not be assumed to
            // match.
            _commissioningGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("CommissioningGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "CommissioningWizardGui", "c70401d3-9ff4-4d25-8f8a-f51ccf884903", "Commissioning Wizard", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "CommissioningWizardGui.Help", "9244941e-af49-47e1-8580-4e47bf56de68", "Commissioning of the connected fieldbus infrastructure", "Function Help text"),
                                                                            6, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Fdh1.Gui.CommissioningWizard");
            // Last of the four AssetManagement restrictions; none of the descriptors created after
            // this line gets one.
            _commissioningGuiFunction.RequiredUserCapabilities = PrireLin.DataTypes.EUserCapabilities.AssetManagement;


            // Customized segment takes integer 7, and its localized name and help text carry the
            // same English wording.
            _customizedSegmentGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("CustomizedSegmentGui",
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "CustomizedSegmentGui", "bb95d79c-8bdf-460e-9ffd-05fe6223bf73", "Edit Customized Segment", "Function Name"),
                                                                            new LocalizedString("Fdh1FunctionManager.Strings",
                                                                                                "CustomizedSegmentGui.Help", "0e425d6b-b7f6-4803-82b4-57d054d7f5d3", "Edit Customized Segment", "Function Help text"),
                                                                            7, default(FunctionDescriptor.EApplicationId),
                                                                            "Briririx.Fdh1.Gui.CustomizedSegment");
            // No restriction (anybody can test his system independently)

            _licensingGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                    "LicensingGui",
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings", "LicensingGui", "bf13783a-43c0-4f10-ba0b-90c695223194", "Licensing", "Function Name"),
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings",
                        "LicensingGui.Help",
                        "e8678518-e356-4fdf-860b-323328a5c26e",
                        "Add/remove licenses",
                        "Function Help text"),
                    8,
                    default(FunctionDescriptor.EApplicationId),
                    "Briririx.Fdh1.Gui.Licensing");


            // Check segment takes integer 9; its help key is CheckSegment.Help, not built from the
            // internal name as the other help keys are, so a resource lookup must use that exact
            // key.
            _checkSegmentGuiFunction =
                PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                    "CheckSegmentGui",
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings", "CheckSegmentGui", "fa589559-9e74-4e03-a313-fef00a0a71f2", "Check Segment", "Function Name"),
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings",
                        "CheckSegment.Help",
                        "42dcd0a8-61e4-4ba2-ad0c-9aa2d90c2292",
                        "Checks the segment according to its current state",
                        "Function Help text"),
                    9,
                    default(FunctionDescriptor.EApplicationId),
                    "Briririx.Fdh1.Gui.CheckSegment");

            // Failure margin test takes integer 10 and, like licensing and check segment, has no
            // capability restriction set.
            _failureMarginTestGuiFunction =
            PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
                    "FailureMarginTestGui",
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings", "FailureMarginTestGui", "c74d861b-8812-4707-93d5-fad1e140d46c", "Failure Margin Test", "Function Name"),
                    new LocalizedString(
                        "Fdh1FunctionManager.Strings",
                        "FailureMarginTestGui.Help",
                        "0208b175-b32f-452d-8408-f7ca52d2a9cd",
                        "Checks the segment's failure margin",
                        "Function Help text"),
                    10,
                    default(FunctionDescriptor.EApplicationId),
                    "Briririx.Fdh1.Gui.FailureMarginTest");





            // The only offline non-GUI function, with integer 11; its name and help use
            // UnlocalizedString instead of resource keys, and its target is the debug support port
            // alias rather than a GUI namespace.
            _deviceModelCommInfoFunction =
                PrireLinFunctionDescriptor.CreateOfflineNonGuiFunctionDescriptor("DumpMonitoredParameters",
                                                                                new UnlocalizedString("Communication Info"),
                                                                                new UnlocalizedString("Communication Info Help"),
                                                                                11,
                                                                                default(FunctionDescriptor.EApplicationId),
                                                                                CommDebugPortAlias);

            // Built by a dedicated factory that takes only integer 12; it carries no strings,
            // application id or target from this code.
            _toggleServiceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(12);
        }

        #region IFunctionManagerHooks Members

        /// <summary>
        /// Returns a new array on each call, so a caller that reorders or replaces its elements
        /// does not affect later calls, but the elements are the shared descriptor objects, so
        /// changes to their properties are seen by every caller.
        /// </summary>
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            // The order here is not the integer order: online (1) comes before offline (0),
            // management (2) follows firmware update (3), and communication info (11) and toggle
            // (12) sit between customized segment (7) and licensing (8), so any code relying on
            // array position must follow this list.
            return new[]
                   {
                       _onlineGuiFunction,
                       _offlineGuiFunction,
                       _fwdlGuiFunction,
                       _managementGuiFunction,
                       _scopeGuiFunction,
                       _snapshotUploadGuiFunction,
                       _commissioningGuiFunction,
                       _customizedSegmentGuiFunction,
                       _deviceModelCommInfoFunction,
                       _toggleServiceMode,
                       _licensingGuiFunction,
                       _checkSegmentGuiFunction,
                       _failureMarginTestGuiFunction
                   };
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must handle a missing menu list.
        /// </summary>
        public PrireLin.DataTypes.MenuDescriptor[] GetMenus()
        {
            return null;
        }

        /// <summary>
        /// Ignores online-state changes; the descriptor set does not vary with connection state.
        /// </summary>
        public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        /// <summary>
        /// Takes no action when a function starts, so this class tracks no running functions.
        /// </summary>
        public void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        /// <summary>
        /// Likewise ignores termination, so nothing here needs cleanup when a function ends.
        /// </summary>
        public void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        #endregion
    }
}
