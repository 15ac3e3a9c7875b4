/*
 * Shows one integer parameter in an IntegerTextbox whose data path defaults to "Value" and is
 * resolved against this control, while the control's own status comes from "Status". The textbox
 * hides its own label, so the control's label mirrors the textbox caption instead. The constructor
 * builds the child controls first, then hooks CaptionChanged and runs the handler once.
 * ValueDataPath lets a designer or caller repoint the textbox to another path given as a string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls.Parameterization
{
    /// <summary>
    /// behandelt einen DSParameterInteger
    /// </summary>
    public class DSParameterIntegerControl : FFParameterControlBase
    {
        /// <summary>
        /// behandelt einen Integer-Wert
        /// </summary>
        protected IntegerTextbox integerValue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DSParameterIntegerControl"/> class.
        /// </summary>
        public DSParameterIntegerControl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // Subscribe only after InitializeComponent, because integerValue is null until it has
            // run.
            this.integerValue.CaptionChanged += new EventHandler(this.integerValue_CaptionChanged);
            // Run the handler once by hand so the label starts with the caption the textbox
            // already has, rather than staying empty until the first change.
            this.integerValue_CaptionChanged(this, EventArgs.Empty);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on explicit disposal, not on the finalizer path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets or sets the datapath to the caption
        /// </summary>
        [Category("Codia Data")]
        [DefaultValue("")]
        public string ValueDataPath
        {
            get
            {
                // Returns the textbox's current path as a string, which is "Value" until the
                // setter is used.
                return this.integerValue.DataPath.ToString();
            }
            set
            {
                // Wraps the string in a new DataPath; the textbox resolves it relative to this
                // control because its RootPathProvider is this.
                this.integerValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(value);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.integerValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.panelValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boolPicture)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.integerValue);
            this.panelValue.Location = new System.Drawing.Point(0, 0);
            this.panelValue.Size = new System.Drawing.Size(50, 20);
            // 
            // boolPicture
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolPicture, true);
            this.boolPicture.LabelSettings.Visible = false;
            this.boolPicture.Location = new System.Drawing.Point(354, 2);
            this.boolPicture.RootPathProvider = this;
            this.boolPicture.StateSummarizer = this;
            // 
            // integerValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerValue, true);
            this.integerValue.AutoSize = true;
            this.integerValue.DataPath = new DataPath("Value");
            this.integerValue.DataPathValid = true;
            this.integerValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerValue.KeepSizeWhenNotSubscribed = true;
            this.integerValue.LabelSettings.Visible = false;
            this.integerValue.Location = new System.Drawing.Point(0, 0);
            this.integerValue.Name = "integerValue";
            this.integerValue.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.HideWhenStateInvalid;
            this.integerValue.RootPathProvider = this;
            this.integerValue.Size = new System.Drawing.Size(50, 20);
            this.integerValue.StateSummarizer = this;
            this.integerValue.TabIndex = 0;
            this.integerValue.TextboxOptions.Size = new System.Drawing.Size(50, 20);
            // 
            // DSParameterIntegerControl
            // 
            this.Name = "DSParameterIntegerControl";
            this.StatusDataPath = "Status";
            this.StatusDataPathValid = true;
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boolPicture)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void integerValue_CaptionChanged(object sender, EventArgs e)
        {
            // Copies the caption into the fixed label text, since
            // integerValue.LabelSettings.Visible is false and its own caption is never shown.
            this.LabelSettings.FixedText = this.integerValue.Caption;
        }
    }
}
