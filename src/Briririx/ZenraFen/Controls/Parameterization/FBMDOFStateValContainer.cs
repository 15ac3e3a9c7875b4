        /*
         * Lays out a parameter section holding a value checkbox and, below it, a restart checkbox,
         * each bound by a data path given as a string. An integer textbox sits in the same row as
         * the value checkbox, but it starts hidden and is given no data path here. All three inner
         * controls use sectionValue as their root path provider, and the section uses the
         * container, so the paths passed in resolve under the section. The public properties only
         * forward strings to the child controls or to the header caption. They therefore rely on
         * InitializeComponent, which the constructor runs first.
         */
        using System.ComponentModel;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.Parameterization
{
    /// <summary>
    /// FBM DOF State Val Container
    /// </summary>
    /// <remarks>
    /// Container showing a value checkbox together with a restart flag within a parameter section.
    /// </remarks>
    public class FBMDOFStateValContainer : ManagedControlContainerBase
    {
        /// <summary>
        /// the section holding the controls
        /// </summary>
        public PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionValue;
        /// <summary>
        /// Docked at the top of the section after advancedPanel1, with 8 pixels of space below it.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxRestart;
        /// <summary>
        /// Holds the value checkbox and the integer textbox in one row.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
        /// <summary>
        /// Starts hidden with a left margin of 216, the width of checkboxValue, so it would line up
        /// right after the checkbox.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox integerValue;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxValue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates an instance of FBM DOF State Val Container
        /// </summary>
        public FBMDOFStateValContainer()
        {
            // This call is required by the Windows Form designer.
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on explicit disposal.
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets or sets the DataPath to a boolean to be controlled. (NOTE: this value is used to display the checkbox)
        /// </summary>
        [CategoryAttribute("Codia Data")]
        public string DataPathMoOptsValue
        {
            get
            {
                // Returns the value checkbox's current path as a string.
                return checkboxValue.DataPath.ToString();
            }
            set
            {
                // Builds a new DataPath from the string; it resolves under sectionValue because
                // that is the checkbox's RootPathProvider.
                checkboxValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(value);
            }
        }

        /// <summary>
        /// Gets or sets the DataPath to a boolean to be controlled. (NOTE: this value is used to display the checkbox)
        /// </summary>
        [CategoryAttribute("Codia Data")]
        public string DataPathMoOptsRestart
        {
            get
            {
                return checkboxRestart.DataPath.ToString();
            }
            set
            {
                // Builds a new DataPath from the string for the restart checkbox, which also
                // resolves under sectionValue.
                checkboxRestart.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(value);
            }
        }

        /// <summary>
        /// Gets access to the configured header of the underlying GroupingSection
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(null)]
        public string SectionHeader
        {
            // Reads the header text straight from the section's HeaderCaption; no copy is kept in
            // this class.
            get { return this.sectionValue.HeaderCaption.Text; }
            // Changes only the text; the bold font set in InitializeComponent stays as it is.
            set { this.sectionValue.HeaderCaption.Text = value; }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionValue = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxRestart = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.integerValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.checkboxValue = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.sectionValue)).BeginInit();
            this.sectionValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxRestart)).BeginInit();
            this.advancedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionValue, true);
            this.sectionValue.AutoSize = true;
            this.sectionValue.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionValue.Controls.Add(this.checkboxRestart);
            this.sectionValue.Controls.Add(this.advancedPanel1);
            this.sectionValue.DataPathValid = true;
            this.sectionValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionValue.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionValue.Location = new System.Drawing.Point(0, 0);
            this.sectionValue.Name = "sectionValue";
            this.sectionValue.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionValue.RootPathProvider = this;
            this.sectionValue.Size = new System.Drawing.Size(648, 70);
            this.sectionValue.TabIndex = 0;
            // 
            // checkboxRestart
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxRestart, true);
            this.checkboxRestart.AutoSize = true;
            this.checkboxRestart.CheckboxOptions.Size = new System.Drawing.Size(434, 14);
            this.checkboxRestart.DataPathValid = true;
            this.checkboxRestart.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxRestart.Location = new System.Drawing.Point(16, 38);
            this.checkboxRestart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxRestart.Name = "checkboxRestart";
            this.checkboxRestart.RootPathProvider = this.sectionValue;
            this.checkboxRestart.Size = new System.Drawing.Size(616, 16);
            this.checkboxRestart.TabIndex = 1;
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.AutoSize = true;
            this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedPanel1.Controls.Add(this.integerValue);
            this.advancedPanel1.Controls.Add(this.checkboxValue);
            this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanel1.Location = new System.Drawing.Point(16, 10);
            this.advancedPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Size = new System.Drawing.Size(616, 20);
            this.advancedPanel1.TabIndex = 0;
            // 
            // integerValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerValue, true);
            this.integerValue.AutoSize = true;
            this.integerValue.DataPathValid = true;
            this.integerValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerValue.Location = new System.Drawing.Point(216, 0);
            this.integerValue.Margin = new System.Windows.Forms.Padding(216, 0, 0, 0);
            this.integerValue.Name = "integerValue";
            this.integerValue.RootPathProvider = this.sectionValue;
            this.integerValue.Size = new System.Drawing.Size(400, 20);
            this.integerValue.TabIndex = 1;
            this.integerValue.TextboxOptions.Size = new System.Drawing.Size(218, 20);
            this.integerValue.Visible = false;
            // 
            // checkboxValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxValue, true);
            this.checkboxValue.AutoSize = true;
            this.checkboxValue.CheckboxOptions.Size = new System.Drawing.Size(34, 14);
            this.checkboxValue.DataPathValid = true;
            this.checkboxValue.Location = new System.Drawing.Point(0, 0);
            this.checkboxValue.Name = "checkboxValue";
            this.checkboxValue.RootPathProvider = this.sectionValue;
            this.checkboxValue.Size = new System.Drawing.Size(216, 16);
            this.checkboxValue.TabIndex = 0;
            // 
            // FBMDOFStateValContainer
            // 
            this.Controls.Add(this.sectionValue);
            this.Name = "FBMDOFStateValContainer";
            this.Size = new System.Drawing.Size(648, 82);
            ((System.ComponentModel.ISupportInitialize)(this.sectionValue)).EndInit();
            this.sectionValue.ResumeLayout(false);
            this.sectionValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxRestart)).EndInit();
            this.advancedPanel1.ResumeLayout(false);
            this.advancedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
