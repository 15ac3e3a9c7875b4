using System;

using PrireLin.Frameworks.GUIBase;
using System.Collections.Specialized;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
    /// <summary>
    /// Implementation for nodes referencing Adm Root of a ZenraFen.
    /// </summary>
    public class ZenraFenNavigationAdmNode : ZenraFenNavigationNode
    {
        #region Private members
        /// <summary>
        /// Modbus Address of Adm Root node
        /// </summary>
        private Int32 admAddress;
        #endregion

        #region Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public ZenraFenNavigationAdmNode()
        {
        }
        /// <summary>
        /// template constructor
        /// </summary>
        public ZenraFenNavigationAdmNode(VirtualTreeNodeTemplate template) : base(template)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The Modbus Address of Adm Root node
        /// </summary>
        public Int32 AdmAddress
        {
            get
            {
                return this.admAddress;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Initializes the navigation node by evaluating the XML attributes and mapping the references to provided resources
        /// </summary>
        public override void Initialize(HybridDictionary statusImages)
        {
            // Base runs first so the data path and level are set even for this subtype.
            base.Initialize(statusImages);
            // idx is used as given, without offset. A missing idx converts to 0, and a non-numeric
            // idx throws FormatException.
            this.admAddress = Convert.ToInt32(this.Properties["idx"]);
        }
        #endregion
    }
}
