/*
 * Builds the settings panel for a relay output from library controls. The tag textbox and the
 * option-flags group resolve their paths through settingsDataPathProvider. The status combobox and
 * value textbox resolve theirs through panelOnlineContent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Briririx.Adm.Controls;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    #region Relay Output Settings Container

    /// <summary>
    /// Panel for a relay output: the tag and option flags bind through settingsDataPathProvider,
    /// while the live status and value bind to panelOnlineContent.
    /// </summary>
    public class RelayOutputSettingsContainer : InputSettingsContainerBase
    {
        /// <summary>
        /// Edits the TAG path.
        /// </summary>
        private StringTextbox stringTextbox1;
        /// <summary>
        /// Bound to the OPTIONS path with a mask of 15, so only the four lowest flag bits are
        /// edited.
        /// </summary>
        private FlagsCheckboxGroup flagsOptions;
        /// <summary>
        /// Shows the "Status" path under panelOnlineContent, with its label hidden.
        /// </summary>
        private EnumCombobox enumBinaryStatus;
        /// <summary>
        /// Shows the "Value" path under panelOnlineContent.
        /// </summary>
        private IntegerTextbox integerBinaryValue;
        private System.ComponentModel.Container components = null;

        #region RelayOutputSettingsContainer

        public RelayOutputSettingsContainer()
        {
            InitializeComponent();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the designer container so base-owned components are released last.
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated Code

        /// <summary>
        /// Pairs every BeginInit or SuspendLayout with a matching EndInit or ResumeLayout, so
        /// bindings and layout apply once. The three SetChildIndex calls leave panelOnlineContent
        /// at index 0, flags at 1 and tag at 2. With top docking, this puts the tag above the
        /// flags.
        /// </summary>
        private void InitializeComponent()
        {
            this.flagsOptions = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.stringTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.enumBinaryStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.integerBinaryValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumBinaryStatus);
            this.panelOnlineContent.Controls.Add(this.integerBinaryValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 57);
            this.panelOnlineContent.TabIndex = 2;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsOptions, true);
            // 
            // flagsOptions
            // 
            this.flagsOptions.AutoSize = true;
            this.flagsOptions.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OPTIONS");
            this.flagsOptions.DataPathValid = true;
            this.flagsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.flagsOptions.GroupOptions)).Size = new System.Drawing.Size(234, 0);
            this.flagsOptions.KeepSizeWhenNotSubscribed = true;
            this.flagsOptions.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.flagsOptions.Location = new System.Drawing.Point(0, 28);
            this.flagsOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsOptions.Mask = ((long)(15));
            this.flagsOptions.Name = "flagsOptions";
            this.flagsOptions.RootPathProvider = this.settingsDataPathProvider;
            this.flagsOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsOptions.TabIndex = 1;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextbox1, true);
            // 
            // stringTextbox1
            // 
            this.stringTextbox1.AutoSize = true;
            this.stringTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TAG");
            this.stringTextbox1.DataPathValid = true;
            this.stringTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextbox1.KeepSizeWhenNotSubscribed = true;
            this.stringTextbox1.Location = new System.Drawing.Point(0, 0);
            this.stringTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextbox1.Name = "stringTextbox1";
            this.stringTextbox1.RootPathProvider = this.settingsDataPathProvider;
            this.stringTextbox1.Size = new System.Drawing.Size(416, 20);
            this.stringTextbox1.TabIndex = 0;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.stringTextbox1.TextboxOptions)).Size = new System.Drawing.Size(234, 20);
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryStatus, true);
            // 
            // enumBinaryStatus
            // 
            this.enumBinaryStatus.AutoSize = true;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.enumBinaryStatus.ComboboxOptions)).Size = new System.Drawing.Size(224, 21);
            this.enumBinaryStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Status");
            this.enumBinaryStatus.DataPathValid = true;
            this.enumBinaryStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBinaryStatus.KeepSizeWhenNotSubscribed = true;
            ((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.enumBinaryStatus.LabelSettings)).Visible = false;
            this.enumBinaryStatus.Location = new System.Drawing.Point(8, 28);
            this.enumBinaryStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumBinaryStatus.Name = "enumBinaryStatus";
            this.enumBinaryStatus.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryStatus.Size = new System.Drawing.Size(248, 21);
            this.enumBinaryStatus.TabIndex = 1;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerBinaryValue, true);
            // 
            // integerBinaryValue
            // 
            this.integerBinaryValue.AutoSize = true;
            this.integerBinaryValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
            this.integerBinaryValue.DataPathValid = true;
            this.integerBinaryValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerBinaryValue.KeepSizeWhenNotSubscribed = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlLabelOptions)(this.integerBinaryValue.LabelSettings)).Width = 130;
            this.integerBinaryValue.Location = new System.Drawing.Point(8, 0);
            this.integerBinaryValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerBinaryValue.Name = "integerBinaryValue";
            this.integerBinaryValue.RootPathProvider = this.panelOnlineContent;
            this.integerBinaryValue.Size = new System.Drawing.Size(248, 20);
            this.integerBinaryValue.TabIndex = 0;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.integerBinaryValue.TextboxOptions)).Size = new System.Drawing.Size(86, 20);
            // 
            // RelayOutputSettingsContainer
            // 
            this.Controls.Add(this.flagsOptions);
            this.Controls.Add(this.stringTextbox1);
            this.Name = "RelayOutputSettingsContainer";
            this.Controls.SetChildIndex(this.stringTextbox1, 0);
            this.Controls.SetChildIndex(this.flagsOptions, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated Code

    }

    #endregion

}
