/*
 * Describes, for the function manager, which device functions exist and which menus and toolbar
 * show them. The constructor does all the work once: it creates each function descriptor through a
 * PrireLinFunctionDescriptor factory, wraps most descriptors in a FunctionReferenceMenuEntry, and
 * then adds those entry objects to three MenuDescriptor instances kept in _menus. The same entry
 * objects are shared between menus, not copied. GetFunctions and GetMenus only hand back what the
 * constructor built, so each descriptor must be assigned before any code that wraps or references
 * it. StaticMainPort creates one instance and returns it as its hooks.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Localization;

using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;

namespace Briririx.ZenraFen.FunctionManager
{
  /// <summary>
  /// Every field is assigned only in the constructor. The two overrides read those fields and never
  /// change them, so the results stay the same for the life of the instance.
  /// </summary>
  public class FunctionManagerHooks : FunctionManagerHooksBase
  {
    #region custom ports
    // this ports will be added dynamically -->
    // every DAM (e.g. DamPcm or DamZenraFen) must implement it's own port,
    // because the port also contains device specific settings
    public const string ZenraFenUploadPortAlias = "ZenraFenUploadPortAlias";
    /// <summary>
    /// StaticMainPort's DynamicRequiredService attributes repeat this value and the upload alias as
    /// string literals, not through these constants, so renaming one alias means changing both
    /// places.
    /// </summary>
    public const string ZenraFenDownloadPortAlias = "ZenraFenDownloadPortAlias";
    public const string ZenraFenDeviceModelDamName = "Briririx.ZenraFen.DeviceModel";
    #endregion
    #region custom ports added dynamically

    /// <summary>
    /// This alias is passed to CreatePrintFunctionDescriptor in the constructor. The same text
    /// appears as a literal in a DynamicRequiredService attribute on StaticMainPort.
    /// </summary>
    public const string ZenraFenOfflinePrintPortAlias = "OfflinePrint";
    #endregion

    //this attributes are used for array initialization within the constructor
    #region functions
    PrireLinFunctionDescriptor _onlineGuiFunction;
    PrireLinFunctionDescriptor _offlineGuiFunction;
    PrireLinFunctionDescriptor _offlinePrint;
    
    PrireLinFunctionDescriptor _uploadFunction;
    PrireLinFunctionDescriptor _downloadFunction;
    PrireLinFunctionDescriptor _oscilloscopeGuiFunction;
    PrireLinFunctionDescriptor _historyExportGuiFunction;
    PrireLinFunctionDescriptor _measurementsGuiFunction;
    PrireLinFunctionDescriptor _diagnosisGuiFunction;
    PrireLinFunctionDescriptor _tagImportGuiFunction;
    PrireLinFunctionDescriptor _commissioningWizardGuiFunction;
    PrireLinFunctionDescriptor _snapshotExplorerFunction;

    PrireLinFunctionDescriptor _reportsFunction;
    PrireLinFunctionDescriptor _crashDtmFunction;
    PrireLinFunctionDescriptor _serviceMode;
    #endregion
    #region FunctionReferenceMenuEntries
    //used to solve cross references within arrays
    FunctionReferenceMenuEntry _onlineGuiMenuEntry;
    FunctionReferenceMenuEntry _offlineGuiMenuEntry;
    FunctionReferenceMenuEntry _uploadMenuEntry;
    FunctionReferenceMenuEntry _downloadMenuEntry;
    FunctionReferenceMenuEntry _oscilloscopeGuiMenuEntry;
    FunctionReferenceMenuEntry _historyExportGuiMenuEntry;
    FunctionReferenceMenuEntry _measurementsGuiMenuEntry;
    FunctionReferenceMenuEntry _diagnosisGuiMenuEntry;
    FunctionReferenceMenuEntry _tagImportGuiMenuEntry;
    FunctionReferenceMenuEntry _commissioningWizardGuiMenuEntry;
    FunctionReferenceMenuEntry _snapshotExplorerMenuEntry;

    FunctionReferenceMenuEntry _reportsMenuEntry;
    FunctionReferenceMenuEntry _crashDtmMenuEntry;
    #endregion

    /// <summary>
    /// Declared outside the regions above, but handled like the others: the constructor assigns
    /// both, the entry is added to two menus, and the descriptor is listed in GetFunctions.
    /// </summary>
    PrireLinFunctionDescriptor _dumpMonitoredParams;
    FunctionReferenceMenuEntry _dumpMonitoredParamsMenuEntry;

    #region menus
    //this attributes are used for array initialization within the constructor
    //typically the _menus array points to this attributes
    MenuDescriptor[] _menus;
    #endregion


    /// <summary>
    /// The order of steps matters. Each menu entry is created right after its descriptor, because
    /// an entry built earlier would capture a field that is still null. _offlinePrint needs
    /// _offlineGuiFunction to exist first. The menus come last, because they only add entry objects
    /// that must already be assigned.
    /// </summary>
    public FunctionManagerHooks()
    {
      #region define functions
      // function set descriptions ...
      _onlineGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "OnlineGui",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "OnlineGui", "4a2b4e5f-0d77-42a5-bf59-6cf20c568c06", "Online Parameterization", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "OnlineGui_Help", "dfc73c12-8fac-4d12-a5ea-9427761bf96e", "Online Parameterization - work directly on device", "Function Help text"), 
          0,
          FunctionDescriptor.EApplicationId.CP_PARAMETERIZATION | FunctionDescriptor.EApplicationId.CP_MANUFACTURER_SPECIFIC_APPLICATION,
          "Briririx.ZenraFen.Gui.OnlineGui");
      // Every localized string in this constructor uses the same resource table. The first
      // argument of each factory call and the resource key are separate values and do not always
      // match; for example, "Monitoring" is used with the key "Measurements", and
      // "TagImportWizard" with "TaggingWizard".
      _onlineGuiMenuEntry = new FunctionReferenceMenuEntry(_onlineGuiFunction);

      // The offline editor uses the offline GUI factory and DTM_PARAMETERIZATION, where the online
      // editor uses CP_PARAMETERIZATION. Both add CP_MANUFACTURER_SPECIFIC_APPLICATION through a
      // bitwise OR. _offlinePrint further down is built from this descriptor.
      _offlineGuiFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
          "OfflineGui",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "OfflineGui", "f0030313-dc15-4e97-b0ae-bea2dae3ef12", "Offline Parameterization", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "OfflineGui_Help", "b9c55413-96ab-4291-8817-01cdf97d5a1f", "Work on DTM dataset and download later", "Function Help text"), 
          1,
          FunctionDescriptor.EApplicationId.DTM_PARAMETERIZATION | FunctionDescriptor.EApplicationId.CP_MANUFACTURER_SPECIFIC_APPLICATION,
          "Briririx.ZenraFen.Gui.OfflineGui");
      _offlineGuiMenuEntry = new FunctionReferenceMenuEntry(_offlineGuiFunction);
      
      // Only the online editor, offline editor, measurements and diagnosis functions pass an
      // application id other than NONE. The oscilloscope, history export, tag import,
      // commissioning wizard, snapshot explorer and reports functions all pass NONE.
      _oscilloscopeGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "Oscilloscope", 
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Oscilloscope", "9a272935-15f3-4c3a-bbf8-1775e8d5672c", "Fieldbus Oscilloscope", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Oscilloscope.Help", "ea2656b5-3902-4029-a6a0-86decc4b67ca", "Take a oscillogram of the physical fieldbus layer", "Function Help text"),
          2,
          FunctionDescriptor.EApplicationId.NONE,
          "Briririx.ZenraFen.Gui.OscilloscopeGui");
      // Of the GUI functions, only the oscilloscope, history export, tag import and commissioning
      // wizard set RequiredUserCapabilities. The others keep whatever value their factory gives
      // them.
      _oscilloscopeGuiFunction.RequiredUserCapabilities = EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES;
      _oscilloscopeGuiMenuEntry = new FunctionReferenceMenuEntry(_oscilloscopeGuiFunction);

      _historyExportGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "HistoryExport",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "HistoryExport", "b2b20ad5-af2d-47c1-b8e0-52aa82d9afd6", "History Export", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "HistoryExport.Help", "debbbc6f-71ad-413d-817a-7a3ad2a230b9", "Export recorded history from ADM to Excel or text file", "Function Help text"),
          3,
          FunctionDescriptor.EApplicationId.NONE,
          "Briririx.ZenraFen.Gui.HistoryExport");
      _historyExportGuiFunction.RequiredUserCapabilities = EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES;
      _historyExportGuiMenuEntry = new FunctionReferenceMenuEntry(_historyExportGuiFunction);

      // The help key uses a dot, like most keys here. OnlineGui_Help, OfflineGui_Help and
      // SnapshotExplorer_Help use an underscore, so a new string must match the key exactly as
      // written.
      _measurementsGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
         "Monitoring",
         new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Measurements", "1f8510ce-e83e-4176-b448-c7c14eb3ccda", "Measurement", "Function Name"),
         new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Measurements.Help", "63de0d28-66c2-4038-a571-26a205aac680", "Measurement Gui", "Function Help text"), 
         4,
         FunctionDescriptor.EApplicationId.CP_MEASUREMENT,
         "Briririx.ZenraFen.Gui.Measurements");
      _measurementsGuiMenuEntry = new FunctionReferenceMenuEntry(_measurementsGuiFunction);

      _tagImportGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "TagImportWizard",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "TaggingWizard", "acc91895-7238-46ee-b845-7806e1b10aea", "Tag Import", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "TaggingWizard.Help", "b7fd5f35-416a-4d20-bb74-2691b0f28bc7", "Tag Import Wizard", "Function Help text"), 
          5,
          FunctionDescriptor.EApplicationId.NONE,
          "Briririx.ZenraFen.Gui.TaggingWizard");
      _tagImportGuiFunction.RequiredUserCapabilities = EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES;
      _tagImportGuiMenuEntry = new FunctionReferenceMenuEntry(_tagImportGuiFunction);
      
      _commissioningWizardGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "CommissioningWizard",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "CommissioningWizard", "5a5d03d2-f05a-43dc-a23e-91e929ee07dd", "Commissioning Wizard", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "CommissioningWizard.Help", "a3d91c0b-5d4b-4c44-bc88-59ec31f832a3", "Commissioning of the connected fieldbus infrastucture", "Function Help text"), 
          6, 
          FunctionDescriptor.EApplicationId.NONE,
          "Briririx.ZenraFen.Gui.CommissioningWizard");
      _commissioningWizardGuiFunction.RequiredUserCapabilities = EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES;
      _commissioningWizardGuiMenuEntry = new FunctionReferenceMenuEntry(_commissioningWizardGuiFunction);

      _diagnosisGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
         "Diagnosis", 
         new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Diagnosis", "b02f7ba6-c029-4e43-a574-54b297ea2548", "Diagnosis", "Function Name"),
         new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "Diagnosis.Help", "dc4d4eda-945c-40c9-a42b-2bcc4da63d06", "Device Diagnosis", "Function Help text"),
         7,
         FunctionDescriptor.EApplicationId.CP_DIAGNOSTIC,
         "Briririx.ZenraFen.Gui.Diagnosis");
      _diagnosisGuiMenuEntry = new FunctionReferenceMenuEntry(_diagnosisGuiFunction);

      // Like the offline editor, the snapshot explorer is built with the offline GUI factory, not
      // the online one.
      _snapshotExplorerFunction = PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
          "SnapshotExplorer",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "SnapshotExplorer", "3957031e-b9ea-4641-85e1-aabfce683988", "Snapshot Explorer", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "SnapshotExplorer_Help", "642e000f-4b9e-44a1-83e6-d4db0586145e", "Organize recorded Snapshots", "Function Help text"),
          8,
          FunctionDescriptor.EApplicationId.NONE, 
          "Briririx.ZenraFen.Gui.SnapshotExplorer");
      _snapshotExplorerMenuEntry = new FunctionReferenceMenuEntry(_snapshotExplorerFunction);

      _reportsFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
          "ReportsWizard",
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "ReportsWizard", "63696bf3-8678-47e7-85c7-ecbdd331b334", "Reports Wizard", "Function Name"),
          new LocalizedString("Briririx.ZenraFen.FunctionManager.Strings", "ReportsWizard.Help", "9b503d02-4857-4c32-8fc7-002547936ee7", "Creates system-wide reports", "Function Help text"),
          11,
          FunctionDescriptor.EApplicationId.NONE, //especially never start with commissioning wizard
          "Briririx.ZenraFen.Gui.Reports");
      _reportsMenuEntry = new FunctionReferenceMenuEntry(_reportsFunction);

      //this functions are global and not bound to a device manager
      _crashDtmFunction = PrireLinFunctionDescriptor.CreateCrashDtmFunctionDescriptor(9);
      // Unlike the other entries, this one and the dump entry pass an explicit visibility. It is
      // the default visibility with CAP_CAPABILITY_EDIT_ENTRIES added by a bitwise OR.
      _crashDtmMenuEntry = new FunctionReferenceMenuEntry(
         _crashDtmFunction,
         MenuEntry.DefaultUserCapabilityVisibility | EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES);

      //the following functions are non gui functions
      _uploadFunction = PrireLinFunctionDescriptor.CreateUploadDescriptor(ZenraFenUploadPortAlias, 1000);
      // The upload and download descriptors take their port alias constants from the top of the
      // class, so the aliases and the numbers 1000 and 1001 are fixed here rather than built from
      // the other descriptors.
      _uploadMenuEntry = new FunctionReferenceMenuEntry(_uploadFunction);

      _downloadFunction = PrireLinFunctionDescriptor.CreateDownloadDescriptor(ZenraFenDownloadPortAlias, 1001);
      _downloadMenuEntry = new FunctionReferenceMenuEntry( _downloadFunction);

      // this function is generated to be referenced by dammain to start the printing process of a offline session
      _offlinePrint = PrireLinFunctionDescriptor.CreatePrintFunctionDescriptor(_offlineGuiFunction, ZenraFenOfflinePrintPortAlias, 2000);
      
      // The service mode toggle also has no menu entry, so GetFunctions is the only place it
      // appears.
      _serviceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(10);

      // The last argument is the same text as the "DumpMonitoredParams" DynamicRequiredService
      // literal on StaticMainPort. Its labels are UnlocalizedString values, so no resource lookup
      // is made for them.
      _dumpMonitoredParams = PrireLinFunctionDescriptor.CreateOfflineNonGuiFunctionDescriptor(
    		  	"DumpMonitoredParameters", new BrinoLin.Infrastructure.Localization.UnlocalizedString("Communication Info"),
    		  	new BrinoLin.Infrastructure.Localization.UnlocalizedString("Debug function"),
    		  	100,
    		  	FunctionDescriptor.EApplicationId.NONE,
    			"DumpMonitoredParams"
      );
      // This constructor call spreads its arguments over indented lines. Like the crash entry, it
      // passes the default visibility combined with CAP_CAPABILITY_EDIT_ENTRIES.
      _dumpMonitoredParamsMenuEntry = new FunctionReferenceMenuEntry(
		  _dumpMonitoredParams, 
	      MenuEntry.DefaultUserCapabilityVisibility | EUserCapabilities.CAP_CAPABILITY_EDIT_ENTRIES);
      #endregion

      
      #region define menus

      // The array has exactly three slots, filled at indices 0, 1 and 2 below. Adding a fourth
      // menu without enlarging it would throw IndexOutOfRangeException at construction.
      _menus = new MenuDescriptor[3];

      #region define main menu
      // The main menu has four groups, separated by SeparatorMenuEntry: the offline editor and
      // snapshot explorer; the online tools; upload and download; and the dump and crash debug
      // entries.
      MenuDescriptor standaloneMainMenu;
      standaloneMainMenu = MenuDescriptor.CreateStandaloneMainMenuDescriptor();
      standaloneMainMenu.AddEntry(_offlineGuiMenuEntry);
      standaloneMainMenu.AddEntry(_snapshotExplorerMenuEntry);
      standaloneMainMenu.AddEntry(new SeparatorMenuEntry());
      standaloneMainMenu.AddEntry(_onlineGuiMenuEntry);
      standaloneMainMenu.AddEntry(_measurementsGuiMenuEntry);
      standaloneMainMenu.AddEntry(_diagnosisGuiMenuEntry);
      standaloneMainMenu.AddEntry(_oscilloscopeGuiMenuEntry);
      standaloneMainMenu.AddEntry(_historyExportGuiMenuEntry);
      standaloneMainMenu.AddEntry(_tagImportGuiMenuEntry);
      standaloneMainMenu.AddEntry(_commissioningWizardGuiMenuEntry);
      standaloneMainMenu.AddEntry(_reportsMenuEntry);
      standaloneMainMenu.AddEntry(new SeparatorMenuEntry());
      standaloneMainMenu.AddEntry(_uploadMenuEntry);
      standaloneMainMenu.AddEntry(_downloadMenuEntry);
      standaloneMainMenu.AddEntry(new SeparatorMenuEntry());
      standaloneMainMenu.AddEntry(_dumpMonitoredParamsMenuEntry);
      standaloneMainMenu.AddEntry(_crashDtmMenuEntry);
      _menus[0] = standaloneMainMenu;
      #endregion

      #region define 'FDT standalone root' menu
      // The FDT root menu has a different order from the main menu. It leaves out upload and
      // download, puts the snapshot explorer after the commissioning wizard, and uses a single
      // separator before the debug entries.
      MenuDescriptor fdtStandaloneRootMenu;
      fdtStandaloneRootMenu = MenuDescriptor.CreateFdtRootMenuDescriptor();
      fdtStandaloneRootMenu.AddEntry(_offlineGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_onlineGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_measurementsGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_diagnosisGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_oscilloscopeGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_historyExportGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_tagImportGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_commissioningWizardGuiMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_snapshotExplorerMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_reportsMenuEntry);
      fdtStandaloneRootMenu.AddEntry(new SeparatorMenuEntry());
      fdtStandaloneRootMenu.AddEntry(_dumpMonitoredParamsMenuEntry);
      fdtStandaloneRootMenu.AddEntry(_crashDtmMenuEntry);
      _menus[1] = fdtStandaloneRootMenu;
      #endregion


      #region define toolbar
      // The toolbar repeats the first two groups of the main menu in the same order. It leaves out
      // upload, download, dump and crash, so only GUI functions appear here.
      MenuDescriptor standaloneToolbar;
      standaloneToolbar = MenuDescriptor.CreateStandaloneToolbarDescriptor();
      standaloneToolbar.AddEntry(_offlineGuiMenuEntry);
      standaloneToolbar.AddEntry(_snapshotExplorerMenuEntry);
      standaloneToolbar.AddEntry(new SeparatorMenuEntry());
      standaloneToolbar.AddEntry(_onlineGuiMenuEntry);
      standaloneToolbar.AddEntry(_measurementsGuiMenuEntry);
      standaloneToolbar.AddEntry(_diagnosisGuiMenuEntry);
      standaloneToolbar.AddEntry(_oscilloscopeGuiMenuEntry);
      standaloneToolbar.AddEntry(_historyExportGuiMenuEntry);
      standaloneToolbar.AddEntry(_tagImportGuiMenuEntry);
      standaloneToolbar.AddEntry(_commissioningWizardGuiMenuEntry);
      standaloneToolbar.AddEntry(_reportsMenuEntry);
      _menus[2] = standaloneToolbar;
      #endregion
      #endregion
    }
    #region  standard implementation (can be used for all gateways)
    /// <summary>
    /// A new array with 16 descriptors is built on each call. It includes _offlinePrint and
    /// _serviceMode, which no menu references. A descriptor added in the constructor is not
    /// returned unless it is also listed here.
    /// </summary>
    public override PrireLinFunctionDescriptor[] GetFunctions()
    {


      PrireLinFunctionDescriptor[] functions = new PrireLinFunctionDescriptor[] { 
        _onlineGuiFunction, 
        _offlineGuiFunction, 
        _oscilloscopeGuiFunction,
        _historyExportGuiFunction,
        _measurementsGuiFunction,
        _tagImportGuiFunction,
        _commissioningWizardGuiFunction,
        _diagnosisGuiFunction,
        _snapshotExplorerFunction,
        _reportsFunction,
        _uploadFunction,
        _downloadFunction,
        _dumpMonitoredParams,
        _offlinePrint,
        _serviceMode,
        _crashDtmFunction};

      return functions;
    }
    /// <summary>
    /// Returns all menues supported
    /// Must not necessarily contain only the functions gotten within GetFunctions
    /// </summary>
    /// <returns></returns>
    /// 
    public override MenuDescriptor[] GetMenus()
    {
      // The same array instance is returned on every call. Any change a caller makes to it or to
      // its menus also changes what later calls return.
      return _menus;
    }
    #endregion
  }

}
