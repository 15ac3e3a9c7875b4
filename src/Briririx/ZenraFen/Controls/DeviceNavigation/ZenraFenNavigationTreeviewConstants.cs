using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;

using PrireLin;
using PrireLin.Services;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using CodiaDataTypes = BrinoLin.BasicDataTypes;
using PrireLin.Components.GUI.NativeControls;
using System.Xml.Schema;
using Briririx.DataTypes;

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
