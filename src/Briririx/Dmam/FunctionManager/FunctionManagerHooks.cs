/*
 * Defines the functions and menus that a device application module offers to a function manager,
 * and a static main port that hands them over. The hooks constructor builds each function
 * descriptor once, wraps most of them in a menu entry, and puts those same entry instances into
 * three menus. GetFunctions and GetMenus then return these objects. FunctionStarted and
 * FunctionTerminated react only to the firmware-update function: while it runs, every listed
 * online function is disabled, and all of them are enabled again when it ends. This enabled state
 * is kept on the shared descriptor objects, and the change event keeps no subscribers.
 */
namespace Briririx.Dmam.FunctionManager
{
  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
  using BrinoLin.Services.Application.UserInteraction.MessagingService;

  using PrireLin;
  using PrireLin.DataTypes;
  using PrireLin.Frameworks.FunctionManager;

  /// <summary>
  /// Every descriptor, menu entry and the menu array is readonly and filled only in the
  /// constructor. After construction, the only changes are the enabled-state calls made on the
  /// descriptors in FunctionStarted and FunctionTerminated.
  /// </summary>
  public class FunctionManagerHooks : IFunctionManagerHooks
  {
    /// <summary>
    /// Within this file this alias appears only in a DynamicRequiredService attribute on
    /// StaticMainPort; no descriptor here refers to it.
    /// </summary>
    public const string OfflinePrintPortAlias = "OfflinePrint";
    /// <summary>
    /// The same string is passed to the communication-info descriptor and named in StaticMainPort's
    /// DynamicRequiredService attribute, so changing it renames both at once.
    /// </summary>
    public const string CommDebugPortAlias = "CommDebugSupportPort";

    #region private fields

    // Define all the relevant functions
    private readonly PrireLinFunctionDescriptor _onlineGuiFunction;
    private readonly PrireLinFunctionDescriptor _fwdlGuiFunction;
    private readonly PrireLinFunctionDescriptor _historyExportGuiFunction;
    /// <summary>
    /// This is the only non-GUI descriptor, and the only one with unlocalized name and help texts.
    /// </summary>
    private readonly PrireLinFunctionDescriptor _deviceModelCommInfoFunction;
    private readonly PrireLinFunctionDescriptor _oscilloscopeGuiFunction;
    private readonly PrireLinFunctionDescriptor _commissioningGuiFunction;
    private readonly PrireLinFunctionDescriptor _snapshotExplorerGuiFunction;
    private readonly PrireLinFunctionDescriptor _oemGuiFunction;

    // Toggle Functions are top level functions always available
    private readonly PrireLinFunctionDescriptor _toggleServiceMode;

    // Define all the menu entries
    private readonly FunctionReferenceMenuEntry _onlineGuiMenuEntry;
    /// <summary>
    /// Each entry is created once and added to several menus, so one instance appears in more than
    /// one menu at the same time.
    /// </summary>
    private readonly FunctionReferenceMenuEntry _fwdlGuiMenuEntry;
    private readonly FunctionReferenceMenuEntry _historyExportGuiMenuEntry;
    private readonly FunctionReferenceMenuEntry _deviceModelCommInfoMenuEntry;
    private readonly FunctionReferenceMenuEntry _oscilloscopeGuiMenuEntry;
    private readonly FunctionReferenceMenuEntry _commissioningGuiMenuEntry;
    private readonly FunctionReferenceMenuEntry _snapshotExplorerGuiMenuEntry;
    private readonly FunctionReferenceMenuEntry _oemGuiMenuEntry;

    // Define the menus we need
    private readonly MenuDescriptor[] _menus;

    #endregion

    #region implement IFunctionManagerHooks

    /// <summary>
    /// Both accessors are empty, so any handler added is dropped and never called. The function set
    /// is fixed once the constructor has run, so nothing here announces changes.
    /// </summary>
    event OnFunctionsChangedDelegate IFunctionManagerHooks.OnFunctionsChanged
    {
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Order matters in this constructor. A descriptor must exist before the
    /// FunctionReferenceMenuEntry that wraps it, and every entry must exist before the menus that
    /// use it are assembled; reordering these would pass null into a menu entry or a menu.
    /// </summary>
    public FunctionManagerHooks()
    {
      // This is the only descriptor created with EApplicationId.Dmam; all the others here use
      // EApplicationId.Adm.
      this._onlineGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("OnlineGui",
                                                                                            new LocalizedString("DmamFunctionManager.Strings", "OnlineGUI",
                                                                                                               "d71fa319-d1da-4caf-b7ff-5a3932ffaf53",
                                                                                                               "Online Parameterization", "Function Name"),
                                                                                            new LocalizedString("DmamFunctionManager.Strings",
                                                                                                               "OnlineGUI.Help",
                                                                                                               "4b500b21-96be-4bda-8394-bc2b6507140f",
                                                                                                               "Change configuration directly in the device", "Function Help text"), 0,
                                                                                            FunctionDescriptor.EApplicationId.Dmam, "Briririx.Dmam.Gui.Online");
      this._onlineGuiMenuEntry = new FunctionReferenceMenuEntry(this._onlineGuiFunction);

      this._fwdlGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("FirmwareUpdate",
                                                                                          new LocalizedString("DmamFunctionManager.Strings",
                                                                                                              "FirmwareUpdate",
                                                                                                              "2a9546ee-a00d-47cf-a23c-14fff434e6bb",
                                                                                                              "Firmware Update", "Function Name"),
                                                                                          new LocalizedString("DmamFunctionManager.Strings",
                                                                                                              "FirmwareUpdate.Help",
                                                                                                              "e251a34b-c1f0-4788-ae36-eae7dbe59ff1",
                                                                                                              "Perform a firmware update of the device", "Function Help text"), 1, FunctionDescriptor.EApplicationId.Adm,
                                                          "Briririx.Adm.Gui.FirmwareUpdate");
      // The capability requirement is set on the descriptor itself. The communication-info and OEM
      // functions instead pass their capabilities to the menu entry constructor.
      this._fwdlGuiFunction.RequiredUserCapabilities = EUserCapabilities.EngineeringRequired;
      this._fwdlGuiMenuEntry = new FunctionReferenceMenuEntry(this._fwdlGuiFunction);

      // This descriptor is created with the CommDebugPortAlias port alias as its last argument,
      // where the GUI descriptors pass a dotted type-like name.
      this._deviceModelCommInfoFunction = PrireLinFunctionDescriptor.CreateOfflineNonGuiFunctionDescriptor("DumpMonitoredParameters",
                                                                                                          new UnlocalizedString("Communication Info"),
                                                                                                          new UnlocalizedString("Communication Info Help"), 2, FunctionDescriptor.EApplicationId.Adm, CommDebugPortAlias);
      // The two capability flags are combined with bitwise OR into one value and attached to this
      // menu entry, not to the descriptor.
      this._deviceModelCommInfoMenuEntry = new FunctionReferenceMenuEntry(this._deviceModelCommInfoFunction, EUserCapabilities.OperationRequired | EUserCapabilities.EngineeringRequired);

      this._historyExportGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("HistoryExport",
                                                                                                   new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                      "HistoryExport",
                                                                                                                      "3cadca92-2b11-4a41-82b1-96ba8eba63e8",
                                                                                                                      "History Export", "Function Name"),
                                                                                                   new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                      "HistoryExport.Help",
                                                                                                                      "87c19d5f-c2b3-40ce-8913-2062c9192c2a",
                                                                                                                      "Export recorded history from ADM to Excel or text file", "Function Help text"), 3, FunctionDescriptor.EApplicationId.Adm,
                                                                   "Briririx.Adm.Gui.HistoryExport");
      // As with firmware update, the engineering requirement is set on the descriptor after
      // creation. The same pattern is repeated for oscilloscope and commissioning.
      this._historyExportGuiFunction.RequiredUserCapabilities = EUserCapabilities.EngineeringRequired;
      this._historyExportGuiMenuEntry = new FunctionReferenceMenuEntry(this._historyExportGuiFunction);

      this._oscilloscopeGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("Oscilloscope",
                                                                                                  new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                     "Oscilloscope",
                                                                                                                     "7c20eb2d-b49d-47ce-b3aa-fdc46166771d",
                                                                                                                     "Oscilloscope", "Function Name"),
                                                                                                  new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                     "Oscilloscope.Help",
                                                                                                                     "89c9a3e8-387f-42b7-b4b7-724f13266616",
                                                                                                                     "Take a oscillogram of the physical fieldbus layer", "Function Help text"), 4, FunctionDescriptor.EApplicationId.Adm, "Briririx.Adm.Gui.Oscilloscope");
      this._oscilloscopeGuiFunction.RequiredUserCapabilities = EUserCapabilities.EngineeringRequired;
      this._oscilloscopeGuiMenuEntry = new FunctionReferenceMenuEntry(this._oscilloscopeGuiFunction);

      this._commissioningGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("CommissioningGui",
                                                                                                   new LocalizedString("DmamFunctionManager.Strings", "CommissioningGUI", "00275e9d-922f-4f93-947d-c2612e9aac16",
                                                                                                                      "Commissioning Wizard", "Function Name"),
                                                                                                   new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                      "CommissioningGUI.Help",
                                                                                                                      "5d967a14-e3f4-479d-8da7-71434211f227",
                                                                                                                      "Commissioning of the connected fieldbus infrastucture", "Function Help text"), 5, FunctionDescriptor.EApplicationId.Adm,
                                                                    "Briririx.Adm.Gui.Commissioning");
      this._commissioningGuiFunction.RequiredUserCapabilities = EUserCapabilities.EngineeringRequired;
      this._commissioningGuiMenuEntry = new FunctionReferenceMenuEntry(this._commissioningGuiFunction);

      // This is the only offline GUI descriptor, and no capability requirement is set on it or on
      // its menu entry.
      this._snapshotExplorerGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor("SnapshotExplorerGui",
                                                                                                       new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                          "SnapshotExplorerGUI",
                                                                                                                          "41ecd32e-c38a-4fc8-b255-2185b952056d",
                                                                                                                          "Snapshot Explorer", "Function Name"),
                                                                                                       new LocalizedString("DmamFunctionManager.Strings",
                                                                                                                          "SnapshotExplorerGUI.Help",
                                                                                                                          "f9deea83-01b1-4776-ac98-ed1fed1a587e",
                                                                                                                          "Explore and export fieldbus snapshots", "Function Help text"), 6, FunctionDescriptor.EApplicationId.Adm, "Briririx.Adm.Gui.SnapshotExplorer");
      this._snapshotExplorerGuiMenuEntry = new FunctionReferenceMenuEntry(this._snapshotExplorerGuiFunction);

      this._oemGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor("OEM",
                                                                                        new LocalizedString("DmamFunctionManager.Strings", "OemGUI", "6a3aca93-7d33-4a42-9237-caa5e1cf0e53",
                                                                                                            "Oem Access", "Function Name"),
                                                                                        new LocalizedString("DmamFunctionManager.Strings", "oemGUI.Help", "0427315f-fb80-4730-8172-f65581d35525",
                                                                                                            "Show OEM parameters", "Function Help text"), 8, FunctionDescriptor.EApplicationId.Adm, "Briririx.Adm.Gui.Oem");
      // Like the communication-info entry, the OEM function carries its capability flags on the
      // menu entry; its descriptor keeps whatever default the factory method gives.
      this._oemGuiMenuEntry = new FunctionReferenceMenuEntry(this._oemGuiFunction, EUserCapabilities.OperationRequired | EUserCapabilities.EngineeringRequired);
      
      // Create the general functions that are offered independently of the device connection state
      this._toggleServiceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(9);
      
      // The three slots hold, in order, the standalone main menu, the FDT root menu and the
      // standalone toolbar. GetMenus returns this array as it is.
      this._menus = new MenuDescriptor[3];

      // In the main menu, snapshot explorer comes first and is set apart by a separator. The
      // device tools follow, and a second separator sets communication info apart at the end.
      var pcToolMenu = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
      pcToolMenu.AddEntry(this._snapshotExplorerGuiMenuEntry);
      pcToolMenu.AddEntry(new SeparatorMenuEntry());
      pcToolMenu.AddEntry(this._onlineGuiMenuEntry);
      pcToolMenu.AddEntry(this._fwdlGuiMenuEntry);
      pcToolMenu.AddEntry(this._historyExportGuiMenuEntry);
      pcToolMenu.AddEntry(this._oscilloscopeGuiMenuEntry);
      pcToolMenu.AddEntry(this._commissioningGuiMenuEntry);
      pcToolMenu.AddEntry(this._oemGuiMenuEntry);
      pcToolMenu.AddEntry(new SeparatorMenuEntry());
      pcToolMenu.AddEntry(this._deviceModelCommInfoMenuEntry);
      this._menus[0] = pcToolMenu;

      // The FDT root menu holds the same eight entries, in a different order and with no
      // separators.
      MenuDescriptor fdtRootMenu = MenuDescriptor.CreateFdtRootMenuDescriptor();
      fdtRootMenu.AddEntry(this._onlineGuiMenuEntry);
      fdtRootMenu.AddEntry(this._commissioningGuiMenuEntry);
      fdtRootMenu.AddEntry(this._snapshotExplorerGuiMenuEntry);
      fdtRootMenu.AddEntry(this._historyExportGuiMenuEntry);
      fdtRootMenu.AddEntry(this._oscilloscopeGuiMenuEntry);
      fdtRootMenu.AddEntry(this._fwdlGuiMenuEntry);
      fdtRootMenu.AddEntry(this._oemGuiMenuEntry);
      fdtRootMenu.AddEntry(this._deviceModelCommInfoMenuEntry);
      this._menus[1] = fdtRootMenu;

      // The toolbar repeats the main menu layout but leaves out the trailing separator and the
      // communication-info entry.
      var pcToolbar = MenuDescriptor.CreateStandaloneToolbarDescriptor();
      pcToolbar.AddEntry(this._snapshotExplorerGuiMenuEntry);
      pcToolbar.AddEntry(new SeparatorMenuEntry());
      pcToolbar.AddEntry(this._onlineGuiMenuEntry);
      pcToolbar.AddEntry(this._fwdlGuiMenuEntry);
      pcToolbar.AddEntry(this._historyExportGuiMenuEntry);
      pcToolbar.AddEntry(this._oscilloscopeGuiMenuEntry);
      pcToolbar.AddEntry(this._commissioningGuiMenuEntry);
      pcToolbar.AddEntry(this._oemGuiMenuEntry);
      this._menus[2] = pcToolbar;
    }

    /// <summary>
    /// A new array is built on every call, but its nine elements are the same descriptor instances
    /// held in the fields. The list also includes the toggle-service-mode descriptor, which has no
    /// menu entry. Enabled-state changes made through these elements are therefore kept between
    /// calls.
    /// </summary>
    public PrireLinFunctionDescriptor[] GetFunctions()
    {
      return new[]
               {
                 this._onlineGuiFunction, this._fwdlGuiFunction, this._historyExportGuiFunction, this._oscilloscopeGuiFunction,
                 this._commissioningGuiFunction, this._snapshotExplorerGuiFunction, this._oemGuiFunction, this._deviceModelCommInfoFunction,
                 this._toggleServiceMode
               };
    }

    /// <summary>
    /// The field array itself is returned, so a caller that writes into it changes what every later
    /// call sees.
    /// </summary>
    public MenuDescriptor[] GetMenus()
    {
      return this._menus;
    }

    /// <summary>
    /// Changes to whether going online is allowed are ignored; descriptor states change only
    /// through the firmware-update start and end handlers below.
    /// </summary>
    public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
    {
    }

    /// <summary>
    /// The match is made on InternalName, not on object identity, so any descriptor named
    /// "FirmwareUpdate" triggers the lockout. Each descriptor from GetFunctions whose
    /// IsOnlineFunction is true is disabled with an empty reason string; this includes the
    /// firmware-update descriptor itself if it reports as online. Offline functions such as
    /// snapshot explorer and communication info are left as they are.
    /// </summary>
    public void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
    {
      if (descriptor.InternalName == this._fwdlGuiFunction.InternalName)
      {
        foreach (var functionDescriptor in this.GetFunctions())
        {
          if (functionDescriptor.IsOnlineFunction)
          {
            functionDescriptor.SetEnabledState(FunctionState.Disabled, BrinoLin.Infrastructure.Localization.LocalizedString.Empty);
          }
        }
      }
    }

    /// <summary>
    /// This mirrors FunctionStarted. Every online descriptor is set to Enabled outright, not
    /// returned to its earlier state, so a descriptor that was disabled before the update started
    /// also ends up enabled.
    /// </summary>
    public void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
    {
      if (descriptor.InternalName == this._fwdlGuiFunction.InternalName)
      {
        foreach (var functionDescriptor in this.GetFunctions())
        {
          if (functionDescriptor.IsOnlineFunction)
          {
            functionDescriptor.SetEnabledState(FunctionState.Enabled);
          }
        }
      }
    }

    #endregion
  }

  /// <summary>
  /// Each attribute pairs a service alias with the interface type it must provide. The two dynamic
  /// entries take their aliases from the FunctionManagerHooks constants, so the communication-info
  /// descriptor's port alias matches a declared service.
  /// </summary>
  [RequiredService("Messaging", typeof(IMessagingServer))]
  [DynamicRequiredService(FunctionManagerHooks.CommDebugPortAlias, typeof(IFunctionExecutionServer))]
  [DynamicRequiredService(FunctionManagerHooks.OfflinePrintPortAlias, typeof(IFunctionExecutionServer))]
  [RequiredService("HostFunctionExecution", typeof(IFunctionExecutionServer))]
  [RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
  [RequiredService("HostProgress", typeof(BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer))]
  public class StaticMainPort : FunctionManagerStaticMainPortBase
  {
    #region implement abstract members

    /// <summary>
    /// Each call builds a new hooks instance with its own descriptors and menus; the function
    /// manager base asks once, so the lockdown holds on the descriptors it lists.
    /// </summary>
    protected override IFunctionManagerHooks GetHooks()
    {
      // The hooks constructor takes no arguments, so building the hooks uses none of the services
      // declared on this port.
      return new FunctionManagerHooks();
    }

    #endregion
  }
}
