using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.OutlookBar;
using Xceed.SmartUI.Controls.ShellStyle;
using Xceed.Shared.Win32;

using PrireLin;
using PrireLin.Services;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypes;
using PrireLin.Frameworks.GUIBase.OperatingInterfaces;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.Security;
using PrireLin.Frameworks.ModuleCommunication;
using PrireLin.DataTypes;
using PrireLin.DataTypes.Topology;
using PrireLin.Services.Navigation;
using PrireLin.Services.TextResources;
using PrireLin.Services.ResourceImages;
using PrireLin.Services.DependencyResolution;
using PrireLin.Services.SessionManager;
using PrireLin.Services.Security;
using CoDIA.CommonServices.Setup.Descriptions;
using CoDIA.CommonServices.Setup.Collections;
using BrinoLin.Services.UserManagement;
using BrinoLin.Services.RemoteSessionManagement.ClientServices;
using CoDIA.GlobalDataTypes;
using BrinoLin.Infrastructure.Setup.Descriptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.ComplexDataTypeInfo;
using BrinoLin.Services.DependencyResolution;
using BrinoLin.Services.ActionDispatching;
using CodiaDataTypes = BrinoLin.BasicDataTypes;
using PrireLin.Services.CoDIAObjectIdentification;
using PrireLin.Services.FactoryAutomation;
using PrireLin.Services.DDServices;
using PrireLin.Services.MessageBoxService;
using PrireLin.Services.FrameworkCommunication;
using BrinoLin.Services.CoDIALibraryInfo;
using CoDIA.LegacyAdapter.Setup;
using CoDIA.LegacyAdapter;
using BrinoLin.Services.FactoryAutomation;
using CoDIA.GenericDeviceServices.Setup;
using CoDIA.GenericDeviceServices.Setup.Descriptions;
using CoDIA.PhysicalLayerServices.PhysicalLayerManagement;
using CoDIA.Foundation.Operation.Sessions;
using CoDIA.FoundationDevices.FieldbusFoundation.Setup;
using CoDIA.FoundationDevices.FieldbusFoundation.Setup.Descriptions;
using CoDIA.FoundationDevices.FieldbusFoundation.Foundation;
using CoDIA.Programming;
using PrireLin.Frameworks.ProgrammingInterface;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.CommonDialogs;
using PrireLin.Components.GUI.AdvancedControls;
using PrireLin.Components.GUI.ShellControls.Session;
using PrireLin.Components.GUI.ShellControls.Navigation;
using PrireLin.Services.Setup.TypedMappingPreset;
using CoDIA.Foundation.Setup.Descriptions;
using CoDIA.FoundationDevices.FieldbusFoundation.Setup.ControlApi;
using CoDIA.PhysicalLayerServices.Physical.Setup.ControlApi;
using CoDIA.PhysicalLayerServices.Physical.Setup.Descriptions;
using PrireLin.DataTypes.Topology.Structures;
using CoDIA.Network.ComplexDataTypes;
using PrireLin.Frameworks.GUIBase.Interrelation;
using PrireLin.Frameworks.GUIBase.AggregationClasses.GuiManagerQuery;
using PrireLin.Frameworks.GUIBase.AggregationClasses.Observers;
using PrireLin.Frameworks.GUIBase.AggregationClasses.Observers.Update;
using Briririx.Services.ActionDispatching.Implementation;
using System.Xml.Schema;
using Briririx.DataTypes;
using Briririx.DataTypes.Dispatches;
using Briririx.GUIBase;
using Briririx.GUIBase.FactoryObjects;
using Briririx.Applications.DeviceConfiguration.ApplicationModule;
using Briririx.PeckCommunication.DataTypes;
using Briririx.PeckInterfaces.OperationalServices;
using Briririx.Services.PeckServices.OperationalServices;
using CoDIA.BasicComparationServices;
using PrireLin.Services.Setup;
using PrireLin.Services.ApplicationSetupApi;
using BrinoLin.Infrastructure.Setup.Dynamic.Infrastructure;
using BrinoLin.Infrastructure.Setup.OperatingInterfaces.Navigation;
using PrireLin.Services.ApplicationSetupApi.Dispatches;
using Briririx.GUIBase.Annotations;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	/// <summary>
	/// Key names used for navigation node data and levels. The string values are the keys
	/// themselves, so renaming one breaks every lookup that uses that key.
	/// </summary>
	public abstract class ZenraFenNavigationTreeviewConstants
    {
        #region constant members...
        // string that contains the tag of the block offline
        public const string BlockTagOffline = "BlockTagOffline";

        // string that contains the tag of the block online
        public const string BlockTagOnline = "BlockTagOnline";

        // Navigation level
        public const string NavigationLevel = "NavigationLevel";

        // Datapath Name.
        public const string DataPath = "DataPath";

        // datapath of the xd-status-parameters to initialize the propertie-dialog
        public const string XdStatusPath = "XdStatusPath";

        // datapath of the xd-status-parameters to initialize the propertie-dialog
        public const string DirectCommXdStatusPath = "DirectCommXdStatusPath";

        // datapath of the error-parameter to initialize the propertie-dialog
        public const string XdErrorPath = "XdErrorPath";

        // datapath of the error-parameter to initialize the propertie-dialog
        public const string BlockErrorPath = "BlockErrorPath";

        // datapath of the error-parameter to initialize the propertie-dialog
        public const string ResourceBlockErrorPath = "ResourceBlockErrorPath";

        // name of the parameter index
        public const string Index = "idx";
        #endregion

        #region nested types ...
		/// <summary>
		/// Names of navigation nodes that are treated specially, such as the transducer root, the
		/// IO transducer and the function block root.
		/// </summary>
		public abstract class SpecialNodes
		{
            #region constant members...
            // string that represents the root of the Transducer blocks
            public const string AdmTransducerRoot = "AdmTransducerRoot";

            // string that contains the IOTransducer block
            public const string IOTransducer = "IOTransducer";

            // string that represents the root node of the function-blocks
            public const string FunctionBlockRoot = "FunctionBlockRoot";
            #endregion
        }
        #endregion
    }
}
