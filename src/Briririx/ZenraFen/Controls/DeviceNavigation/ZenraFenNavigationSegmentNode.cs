using System;

using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using System.Collections.Specialized;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
    /// <summary>
    /// Implementation for nodes referencing Segments of a ZenraFen.
    /// </summary>
    public class ZenraFenNavigationSegmentNode : ZenraFenNavigationNode
    {
        #region Private members
        /// <summary>
        /// index of the referenced segment
        /// </summary>
        private Int32 segmentIndex = -1;
        #endregion

        #region Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public ZenraFenNavigationSegmentNode()
        {
        }
        /// <summary>
        /// template constructor
        /// </summary>
        public ZenraFenNavigationSegmentNode(VirtualTreeNodeTemplate template) : base(template)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// the index of the referenced segment
        /// </summary>
        public Int32 SegmentIndex
        {
            get
            {
                return this.segmentIndex;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Initializes the navigation node by evaluating the XML attributes and mapping the references to provided resources
        /// </summary>
        public override void Initialize(HybridDictionary statusImages)
        {
            base.Initialize(statusImages);
            // idx is treated as one-based and stored zero-based, so idx "3" gives 2. A missing idx
            // converts to 0, so the index becomes -1, the same as the uninitialized value.
            this.segmentIndex = Convert.ToInt32(this.Properties["idx"]) - 1;
        }
        #endregion
    }
}
