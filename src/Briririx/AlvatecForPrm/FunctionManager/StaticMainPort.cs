/*
 * Registers a fixed set of functions and one root menu with the function manager framework.
 * StaticMainPort declares the host services it needs through attributes and gives the framework a
 * FunctionManagerHooks instance through GetHooks. The hooks constructor builds all seven function
 * descriptors and the menu; GetFunctions and GetMenus then only hand them out. The three online
 * helper functions and the print function are bound to port aliases that must match the dynamic
 * service names in the attributes. The notification callbacks are empty, so the hooks keep no
 * state beyond what the constructor builds.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.FunctionManager;

namespace Briririx.AlvatecForPrm.FunctionManager
{
	/// <summary>
	/// The names "OnlineHelperFunctionPort" and "OfflinePrint" in the two DynamicRequiredService
	/// entries must match the constants in FunctionManagerHooks, since the descriptors use those
	/// constants as their port aliases.
	/// </summary>
	[RequiredService("HostFunctionExecution", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer)), // required for function execution
	DynamicRequiredService("OnlineHelperFunctionPort",typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer)),
	DynamicRequiredService("OfflinePrint",typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer)),
	RequiredService("HostProgress", typeof(BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer)), // maybe used
	RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer)), // maybe used
	RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))] // maybe used
	public class StaticMainPort : FunctionManagerStaticMainPortBase
	{
		/// <summary>
		/// Each call returns a new hooks object, so each call also builds a new set of descriptors
		/// and menus.
		/// </summary>
		protected override IFunctionManagerHooks GetHooks()
		{
			return new FunctionManagerHooks();
		}
	}


	/// <summary>
	/// Holds every function descriptor and menu in fields set once in the constructor, so repeated
	/// queries see the same descriptor objects.
	/// </summary>
	public class FunctionManagerHooks : IFunctionManagerHooks
	{
		#region Constants
		/// <summary>
		/// Port alias shared by SetTopology, FindNeighbours and LocateDiagGateways; it must equal
		/// the DynamicRequiredService name on StaticMainPort.
		/// </summary>
		public const string OnlineHelperFunctionPort = "OnlineHelperFunctionPort";
		/// <summary>
		/// Alias passed to the print descriptor; it must equal the "OfflinePrint" service name on
		/// StaticMainPort.
		/// </summary>
		public const string OfflinePrintPortAlias = "OfflinePrint";
		#endregion
		#region Private members
		private PrireLinFunctionDescriptor _offlineGuiFunction;

		private PrireLinFunctionDescriptor _reportsGuiFunction;

		private PrireLinFunctionDescriptor _offlinePrintFunction;

		private PrireLinFunctionDescriptor _setTopologyFunction;

		private PrireLinFunctionDescriptor _toggleServiceMode;

		private PrireLinFunctionDescriptor _findNeighboursFunction;

		private PrireLinFunctionDescriptor _locateDiagGatewaysFunction;

		private PrireLin.DataTypes.FunctionReferenceMenuEntry _offlineGuiMenuEntry;

		private PrireLin.DataTypes.FunctionReferenceMenuEntry _reportsGuiMenuEntry;

		private PrireLin.DataTypes.MenuDescriptor[] _menus;
		#endregion
		#region IFunctionManagerHooks Members
		/// <summary>
		/// Adding and removing handlers does nothing, and nothing here raises the event, because
		/// the function list is fixed after construction.
		/// </summary>
		event OnFunctionsChangedDelegate IFunctionManagerHooks.OnFunctionsChanged
		{
			add {}
			remove {}
		}
		#endregion
		#region Constructor
		public FunctionManagerHooks()
		{
			//AlvatecForPRM Offline GUI
			_offlineGuiFunction =  PrireLinFunctionDescriptor.CreateOfflineGuiFunctionDescriptor(
				"OfflineGui", 
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "OfflineGui", "884e1d08-aa5c-40ad-8d29-0f5b13315d77", "Offline Parameterization", "Function Name"),
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "OfflineGui.Help", "a31e03ab-2c85-4571-a31b-465ff4a17fd9", "Change communication settings", "Function Help text"),
				1, 
				PrireLin.DataTypes.FunctionDescriptor.EApplicationId.FDT, 
				"Briririx.AlvatecForPrm.OfflineGui");

			// The print descriptor is derived from the offline GUI descriptor, so it must be
			// created after _offlineGuiFunction is assigned or it would receive null.
			_offlinePrintFunction = PrireLinFunctionDescriptor.CreatePrintFunctionDescriptor(_offlineGuiFunction, 
				OfflinePrintPortAlias, 
				2000);

			// The menu entry refers to the descriptor object, so it is created only after the
			// descriptor exists.
			_offlineGuiMenuEntry = new PrireLin.DataTypes.FunctionReferenceMenuEntry(_offlineGuiFunction);

			// Unlike the offline GUI, which uses the FDT application id, this online GUI
			// descriptor uses NotDefined and targets its own named component rather than the
			// helper port.
			_reportsGuiFunction = PrireLinFunctionDescriptor.CreateOnlineGuiFunctionDescriptor(
				"Reports", 
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "ReportsGUI", "6797c19e-2026-4ea1-bffc-f930ee3211c2", "Reports", "Function Name"),
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "ReportsGUI.Help", "8a68de7d-4f4b-4873-a4d6-0926d6bb1f07", "Open Reports GUI", "Function Help text"),
				6, 
				PrireLin.DataTypes.FunctionDescriptor.EApplicationId.NotDefined, 
				"Briririx.Alvatec.ReportsGui");

			_reportsGuiMenuEntry = new PrireLin.DataTypes.FunctionReferenceMenuEntry(_reportsGuiFunction);

			//set topology
			_setTopologyFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
				"SetTopology", 
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "SetTopology", "756acb17-af3c-41ec-96e4-b07eaf962041", "Set ALVATEC Topology", "Function Name"),
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "SetTopology.Help", "4bdd2745-39b4-4eeb-8a79-a651bbb858c2", "Write Topology into ALVATEC server", "Function Help text"),
				2, 
				PrireLin.DataTypes.FunctionDescriptor.EApplicationId.NotDefined, 
				OnlineHelperFunctionPort);

			// Built by a dedicated factory that takes only the number, with no name, help text or
			// port.
			_toggleServiceMode = PrireLinFunctionDescriptor.CreateToggleServiceModeFunctionDescriptor(3);

			// The help text repeats the function name, so the tooltip adds no further detail.
			_findNeighboursFunction =  PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
				"FindNeighbours", 
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "FindNeighbours", "ad1f9a4a-cad9-4ae8-9b17-16077c711fd7", "Find DiagGateway neighbours", "Function Name"),
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "FindNeighbours.Help", "e3efaf33-1a92-450f-8aa6-5db9102231d9", "Find DiagGateway neighbours", "Function Help text"),
				4, 
				PrireLin.DataTypes.FunctionDescriptor.EApplicationId.NotDefined, 
				OnlineHelperFunctionPort);

			_locateDiagGatewaysFunction = PrireLinFunctionDescriptor.CreateOnlineNonGuiFunctionDescriptor(
				"LocateDiagGateways", 
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "LocateDiagGateways", "9b93e526-c627-488d-9184-4363fc33961e", "Locate DiagGateways", "Function Name"),
				new BrinoLin.Infrastructure.Localization.LocalizedString("AlvatecForPrm.FunctionManager.Strings", "LocateDiagGateways.Help", "a05f8852-067b-4121-b5ad-b48ec9450277", "Locate DiagGateways", "Function Help text"),
				5, 
				PrireLin.DataTypes.FunctionDescriptor.EApplicationId.NotDefined, 
				OnlineHelperFunctionPort);

			//MenuStructure
			_menus = new PrireLin.DataTypes.MenuDescriptor[1];
			// Only the offline GUI and reports entries go into the single root menu; the other
			// five functions are registered through GetFunctions but get no menu entry here.
			PrireLin.DataTypes.MenuDescriptor menu = PrireLin.DataTypes.MenuDescriptor.CreateFdtRootMenuDescriptor();
			menu.AddEntry(_offlineGuiMenuEntry);
			menu.AddEntry(_reportsGuiMenuEntry);
			_menus[0] = menu;
		}
		#endregion
		#region IFunctionManagerHooks Members
		/// <summary>
		/// Builds a new array on every call in a fixed order of seven entries. ArrayList.ToArray
		/// with a type argument returns a typed PrireLinFunctionDescriptor[], so the as cast yields
		/// the array rather than null.
		/// </summary>
		public PrireLinFunctionDescriptor[] GetFunctions()
		{
			System.Collections.ArrayList funcs = new System.Collections.ArrayList();
			funcs.Add(_offlineGuiFunction);
			funcs.Add(_offlinePrintFunction);
			funcs.Add(_reportsGuiFunction);
			funcs.Add(_setTopologyFunction);
			funcs.Add(_findNeighboursFunction);
			funcs.Add(_locateDiagGatewaysFunction);
			funcs.Add(_toggleServiceMode);
			return funcs.ToArray(typeof(PrireLinFunctionDescriptor)) as PrireLinFunctionDescriptor[];
		}

		/// <summary>
		/// Returns the same one-element array on every call, so callers share it and any change
		/// they make to it is seen by later callers.
		/// </summary>
		public PrireLin.DataTypes.MenuDescriptor[] GetMenus()
		{
			return _menus;
		}

		/// <summary>
		/// Empty on purpose: the function set does not depend on the online state, so the change is
		/// ignored.
		/// </summary>
		public void OnlineAllowedStateChangedEvent(bool isOnline, RunningFunctionDescriptor[] runningFunctions)
		{
		}

		/// <summary>
		/// No per-instance tracking is kept, so a started function needs no bookkeeping here.
		/// </summary>
		public void FunctionStarted(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
		{
		}

		/// <summary>
		/// Matches FunctionStarted; since nothing was recorded at start, there is nothing to
		/// release on termination.
		/// </summary>
		public void FunctionTerminated(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
		{
		}
		#endregion
	}
}
