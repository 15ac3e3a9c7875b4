/*
 * Shows topology details inside a titled parameter section, with an ExpertTopology control docked
 * at the top of that section. The constructor builds the control tree. OnInitialize later replaces
 * the header caption with a string from ResourceManager. Data paths chain from ExpertTopology to
 * the section and then to this container. The two public properties pass straight through to the
 * nested topology control.
 */
using System.ComponentModel;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Adm.Controls.Monitoring
{
    /// <summary>
    /// Provides higher level control functionality to browse information about topology information.
    /// </summary>
    public class ExpertTopologySection : ManagedControlContainerBase
    {
        private ParameterSection parameterSectionTopologyInformation;
        /// <summary>
        /// Its RootPathProvider is the parameter section, whose own provider is this container, so
        /// its data path resolves through both.
        /// </summary>
        private ExpertTopology expertTopology;
        /// <summary>
        /// Stays null until the Components getter first runs, and Dispose only disposes it if it
        /// was created.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the unmanaged resources used by the ExpertTopologySection and optionally releases the managed resources. 
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support. Do not use the code editor to modify the contents of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterSectionTopologyInformation = new ParameterSection();
            this.expertTopology = new ExpertTopology();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionTopologyInformation)).BeginInit();
            this.parameterSectionTopologyInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterSectionTopologyInformation
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionTopologyInformation, true);
            this.parameterSectionTopologyInformation.AutoHide = true;
            this.parameterSectionTopologyInformation.AutoSize = true;
            this.parameterSectionTopologyInformation.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionTopologyInformation.Controls.Add(this.expertTopology);
            this.parameterSectionTopologyInformation.DataPathValid = true;
            this.parameterSectionTopologyInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionTopologyInformation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionTopologyInformation.HeaderCaption.Text = "Topology Information";
            this.parameterSectionTopologyInformation.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionTopologyInformation.Name = "parameterSectionTopologyInformation";
            this.parameterSectionTopologyInformation.PaddingInner = new System.Windows.Forms.Padding(8, 8, 16, 16);
            this.parameterSectionTopologyInformation.RootPathProvider = this;
            this.parameterSectionTopologyInformation.Size = new System.Drawing.Size(600, 290);
            this.parameterSectionTopologyInformation.TabIndex = 0;
            // 
            // expertTopology
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new System.Drawing.Point(8, 21);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.RootPathProvider = this.parameterSectionTopologyInformation;
            this.expertTopology.Size = new System.Drawing.Size(576, 253);
            this.expertTopology.TabIndex = 1;
            // 
            // ExpertTopologySection
            // 
            this.Controls.Add(this.parameterSectionTopologyInformation);
            this.Name = "ExpertTopologySection";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionTopologyInformation)).EndInit();
            this.parameterSectionTopologyInformation.ResumeLayout(false);
            this.parameterSectionTopologyInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Initializes a new instance of the ExpertTopologySection class.
        /// </summary>
        public ExpertTopologySection()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            // The base initialization runs first, and then the caption set in InitializeComponent
            // is replaced with the ResourceManager lookup.
            base.OnInitialize();

            parameterSectionTopologyInformation.HeaderCaption.Text = ResourceManager.GetString("Monitoring.Strings", "Section.TopologyInformation.Caption", "4eca2745-714a-4aee-aafc-2ee186cec0eb", "Topology Information", "Parameter Section Title");
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ComponentCollection Components
        {
            get
            {
                // The container is created lazily on first access, so later reads return the same
                // collection.
                if (components == null)
                {
                    components = new System.ComponentModel.Container();
                }

                return components.Components;
            }
        }


        /// <summary>
        /// Gets or sets whether or not the expert topology load file button is visible.
        /// </summary>
        [DefaultValue(true)]
        public bool SegmentCheckerLoadFileButtonEnabled
        {
            // Neither property stores a value here: both read and write the nested control, which
            // the constructor creates through InitializeComponent.
            get { return expertTopology.SegmentCheckerLoadFileButtonEnabled; }
            set { expertTopology.SegmentCheckerLoadFileButtonEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether or not the expected physical device count will be displayed on the header.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowExpectedFieldDeviceCount
        {
            get { return expertTopology.ShowExpectedFieldDeviceCount; }
            set { expertTopology.ShowExpectedFieldDeviceCount = value; }
        }
    }
}
