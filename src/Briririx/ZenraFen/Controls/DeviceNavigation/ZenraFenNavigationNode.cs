using System;
using System.Collections.Specialized;

using PrireLin.Frameworks.GUIBase;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
    /// <summary>
    /// Base implementation for nodes within the ZenraFen navigation tree.
    /// </summary>
    public class ZenraFenNavigationNode : VirtualTreeNode
    {
        #region Private members

        /// <summary>hierarchy level</summary>
        private ZenraFenNavigationLevel navigationLevel;
        /// <summary>reference to the FF segment/node</summary>
        private DataPath dataPath;
        /// <summary>mapping of status value to node icons</summary>
        private HybridDictionary statusImages = null;
        #endregion

        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public ZenraFenNavigationNode()
        {
        }
        /// <summary>
        /// template constructor
        /// </summary>
        public ZenraFenNavigationNode(VirtualTreeNodeTemplate template) : base(template)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// the current hierarchy level
        /// </summary>
        public ZenraFenNavigationLevel NavigationLevel
        {
            get { return this.navigationLevel; }
        }
        /// <summary>
        /// the referenced datasource
        /// </summary>
        public DataPath DataPath
        {
            get { return this.dataPath; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the current text of the node
        /// </summary>
        /// <param name="resourceManager"></param>
        /// <returns></returns>
        public virtual string GetNodeText(IResourceManager resourceManager)
        {
            // All resource lookup keys come from the XML properties; "idx" is passed as the last
            // argument. A null resourceManager throws here.
            return resourceManager.GetString
                (
                    this.Properties[XmlResourceAttributes.Namespace],
                    this.Properties[XmlResourceAttributes.Id],
                    this.Properties[XmlResourceAttributes.Uuid],
                    this.Properties[XmlResourceAttributes.DefaultText],
                    this.Properties[XmlResourceAttributes.MetaInfo],
                    this.Properties["idx"]
                );
        }
        /// <summary>
        /// initializes the navigation node by evaluating the XML attributes and mapping the references to provided resources
        /// </summary>
        public virtual void Initialize(HybridDictionary statusImages)
        {
            // Stored before parsing so the icon map is kept even if the level parse below throws.
            this.statusImages = statusImages;

            // DataPath is optional; without the property the node keeps a null DataPath.
            if (this.Properties.Contains("DataPath"))
            {
                this.dataPath = new DataPath(this.Properties["DataPath"]);
            }

            // NavigationLevel is required. A missing value makes Enum.Parse throw
            // ArgumentNullException, and a name that is not a level throws ArgumentException.
            // Matching is case-sensitive.
            this.navigationLevel = (ZenraFenNavigationLevel)Enum.Parse(typeof(ZenraFenNavigationLevel), this.Properties["NavigationLevel"]);
        }
        /// <summary>
        /// Updates the node icon accordingly to the given status.
        /// </summary>
        /// <param name="status"></param>
        public void UpdateNodeIcon(object status)
        {
            // The icon is shown only when a map exists, the status is non-null and the status is a
            // key in the map.
            if (this.statusImages != null && status != null && this.statusImages.Contains(status))
            {
                this.Image = (System.Drawing.Image)this.statusImages[status];
                return;
            }

            // Any other status clears the icon rather than leaving the previous one in place.
            this.Image = null;
        }
        #endregion
    }
}
