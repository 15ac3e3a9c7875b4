/*
 * A separator control that can be bound to data by a data path: it inherits its look from
 * Seperator and forwards every data-path property, the FullDataPathChanged event and
 * ISupportInitialize to one DataPathProvider built around this control. The control holds no
 * data-path state of its own; reads, writes and handler subscriptions all reach the provider
 * object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.ZenraFen.Controls
{
    [ToolboxBitmap(typeof(Seperator))]
    [ToolboxItem(true)]
    public class DataPathSeparatorPanel : Seperator, IDataPathProvider, ISupportInitialize
    {

        /// <summary>
        /// The one provider behind every data-path member; set once in the constructor and never
        /// replaced, so all forwarding calls reach the same instance.
        /// </summary>
        private DataPathProvider dataPathProviderImpl;
        public DataPathSeparatorPanel()
        {
            // Passing this lets the provider act on behalf of this control.
            this.dataPathProviderImpl = new DataPathProvider(this);
        }


        #region dataPathProvider Members
        /// <summary>
        /// RefreshProperties.All makes the property grid re-read every property after a change, so
        /// values that depend on the path, such as FullDataPath, are shown again.
        /// </summary>
        [RefreshProperties(RefreshProperties.All), Category("Codia Data")]
        public DataPath DataPath
        {
            get
            {
                return dataPathProviderImpl.DataPath;
            }
            set
            {
                dataPathProviderImpl.DataPath = value;
            }
        }
        /// <summary>
        /// The Windows Forms designer finds ResetDataPath and ShouldSerializeDataPath by name;
        /// Reset restores DataPath.Empty.
        /// </summary>
        private void ResetDataPath()
        {
            this.DataPath = DataPath.Empty;
        }
        /// <summary>
        /// Only a path with length above zero is written into designer code, so an empty path is
        /// left out.
        /// </summary>
        private bool ShouldSerializeDataPath()
        {
            return (this.dataPathProviderImpl.DataPath.Length > 0);
        }

        [DefaultValue(false), Category("Codia Data")]
        public bool DataPathValid
        {
            get
            {
                return dataPathProviderImpl.DataPathValid;
            }
            set
            {
                dataPathProviderImpl.DataPathValid = value;
            }
        }

        [Browsable(false)]
        public bool FullDataPathValid
        {
            get
            {
                return this.dataPathProviderImpl.FullDataPathValid;
            }
        }

        [Browsable(false)]
        public DataPath FullDataPath
        {
            get
            {
                return dataPathProviderImpl.FullDataPath;
            }
        }

        [DefaultValue(null), Category("Codia Data")]
        public IDataPathProvider RootPathProvider
        {
            get
            {
                return dataPathProviderImpl.RootPathProvider;
            }
            set
            {
                dataPathProviderImpl.RootPathProvider = value;
            }
        }

        /// <summary>
        /// Handlers are added to and removed from the provider's event, so they are raised by the
        /// provider and not by this control.
        /// </summary>
        [Category("Codia Events")]
        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add
            {
                dataPathProviderImpl.FullDataPathChanged += value;
            }
            remove
            {
                dataPathProviderImpl.FullDataPathChanged -= value;
            }
        }

        #endregion dataPathProvider Members

        #region ISupportInitialize
        /// <summary>
        /// Designer code calls BeginInit and EndInit around its property settings; both pass
        /// straight to the provider.
        /// </summary>
        public void BeginInit()
        {
            this.dataPathProviderImpl.BeginInit();
        }

        public void EndInit()
        {
            this.dataPathProviderImpl.EndInit();
        }
        #endregion ISupportInitialize
    }
}
