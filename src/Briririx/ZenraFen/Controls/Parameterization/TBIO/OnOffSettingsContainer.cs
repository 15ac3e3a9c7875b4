/*
 * Builds a settings panel in which the input selector, on and off levels and option flags each
 * bind to a named data path under settingsDataPathProvider, while panelOnlineContent holds status
 * and value readouts resolved against that panel. All setup runs once from the constructor.
 * Controls are created, wrapped in BeginInit and SuspendLayout, configured, then finished with
 * EndInit and resumed layout.
 */
using Briririx.Adm.Controls.Parameterization;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using System.Windows.Forms;
using System.Drawing;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    /// <summary>
    /// Container for all controls for OnOff Input Settings
    /// </summary>
    public class OnOffSettingsContainer : InputSettingsContainerBase
    {
        /// <summary>
        /// Bound to "OPTIONS", the option flags.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup m_flagsCheckboxGroup20;

        /// <summary>
        /// Bound to "OFF_LEVEL", the switch-off level.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox m_floatTextbox2;

        /// <summary>
        /// Bound to "ON_LEVEL", the switch-on level.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox m_floatTextbox1;

        /// <summary>
        /// Bound to "INPUT", the selected input source.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox m_enumCombobox3;

        /// <summary>
        /// Shows the channel's live "Status", resolved against panelOnlineContent rather than the
        /// settings provider, so it only carries data while online.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox m_enumCombobox21;

        /// <summary>
        /// Shows the live "Value", also resolved against panelOnlineContent.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox m_integerTextbox9;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor initializes components
        /// </summary>
        public OnOffSettingsContainer() {
            // Each control docks to Top. The SetChildIndex calls give the input selector the
            // highest index of these five, so it docks first at y=0. The on level follows at 29,
            // the off level at 57, the flags at 85, and the online panel sits below them.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is never assigned here, so this branch is skipped unless a designer adds
            // components.
            if (disposing && (components != null))            {
                components.Dispose();
            }
            // Runs whether or not components exists, so base-class cleanup always happens.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize all controls
        /// </summary>
        private void InitializeComponent() {
            this.m_flagsCheckboxGroup20 = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.m_floatTextbox2 = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.m_floatTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.m_enumCombobox3 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.m_enumCombobox21 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.m_integerTextbox9 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_flagsCheckboxGroup20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_floatTextbox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_floatTextbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_enumCombobox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_enumCombobox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_integerTextbox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.m_enumCombobox21);
            this.panelOnlineContent.Controls.Add(this.m_integerTextbox9);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 57);
            this.panelOnlineContent.TabIndex = 4;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_flagsCheckboxGroup20, true);
            // 
            // m_flagsCheckboxGroup20
            // 
            this.m_flagsCheckboxGroup20.AutoSize = true;
            this.m_flagsCheckboxGroup20.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OPTIONS");
            this.m_flagsCheckboxGroup20.DataPathValid = true;
            this.m_flagsCheckboxGroup20.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_flagsCheckboxGroup20.GroupOptions.Size = new System.Drawing.Size(234, 0);
            this.m_flagsCheckboxGroup20.KeepSizeWhenNotSubscribed = true;
            this.m_flagsCheckboxGroup20.Location = new System.Drawing.Point(0, 85);
            this.m_flagsCheckboxGroup20.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_flagsCheckboxGroup20.Name = "flagsCheckboxGroup20";
            this.m_flagsCheckboxGroup20.RootPathProvider = this.settingsDataPathProvider;
            this.m_flagsCheckboxGroup20.Size = new System.Drawing.Size(416, 16);
            this.m_flagsCheckboxGroup20.TabIndex = 3;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_floatTextbox2, true);
            // 
            // m_floatTextbox2
            // 
            this.m_floatTextbox2.AutoSize = true;
            this.m_floatTextbox2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OFF_LEVEL");
            this.m_floatTextbox2.DataPathValid = true;
            this.m_floatTextbox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_floatTextbox2.KeepSizeWhenNotSubscribed = true;
            this.m_floatTextbox2.Location = new System.Drawing.Point(0, 57);
            this.m_floatTextbox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_floatTextbox2.Name = "floatTextbox2";
            this.m_floatTextbox2.RootPathProvider = this.settingsDataPathProvider;
            this.m_floatTextbox2.Size = new System.Drawing.Size(416, 20);
            this.m_floatTextbox2.TabIndex = 2;
            this.m_floatTextbox2.TextboxOptions.Size = new System.Drawing.Size(234, 20);
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_floatTextbox1, true);
            // 
            // m_floatTextbox1
            // 
            this.m_floatTextbox1.AutoSize = true;
            this.m_floatTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_LEVEL");
            this.m_floatTextbox1.DataPathValid = true;
            this.m_floatTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_floatTextbox1.KeepSizeWhenNotSubscribed = true;
            this.m_floatTextbox1.Location = new System.Drawing.Point(0, 29);
            this.m_floatTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_floatTextbox1.Name = "floatTextbox1";
            this.m_floatTextbox1.RootPathProvider = this.settingsDataPathProvider;
            this.m_floatTextbox1.Size = new System.Drawing.Size(416, 20);
            this.m_floatTextbox1.TabIndex = 1;
            this.m_floatTextbox1.TextboxOptions.Size = new System.Drawing.Size(234, 20);
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_enumCombobox3, true);
            // 
            // m_enumCombobox3
            // 
            this.m_enumCombobox3.AutoSize = true;
            this.m_enumCombobox3.ComboboxOptions.Size = new System.Drawing.Size(234, 21);
            this.m_enumCombobox3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("INPUT");
            this.m_enumCombobox3.DataPathValid = true;
            this.m_enumCombobox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_enumCombobox3.KeepSizeWhenNotSubscribed = true;
            this.m_enumCombobox3.Location = new System.Drawing.Point(0, 0);
            this.m_enumCombobox3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_enumCombobox3.Name = "enumCombobox3";
            this.m_enumCombobox3.RootPathProvider = this.settingsDataPathProvider;
            this.m_enumCombobox3.Size = new System.Drawing.Size(416, 21);
            this.m_enumCombobox3.TabIndex = 0;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_enumCombobox21, true);
            // 
            // m_enumCombobox21
            // 
            this.m_enumCombobox21.AutoSize = true;
            this.m_enumCombobox21.ComboboxOptions.Size = new System.Drawing.Size(224, 21);
            this.m_enumCombobox21.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Status");
            this.m_enumCombobox21.DataPathValid = true;
            this.m_enumCombobox21.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_enumCombobox21.KeepSizeWhenNotSubscribed = true;
            this.m_enumCombobox21.LabelSettings.Visible = false;
            this.m_enumCombobox21.Location = new System.Drawing.Point(8, 28);
            this.m_enumCombobox21.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_enumCombobox21.Name = "enumCombobox21";
            this.m_enumCombobox21.RootPathProvider = this.panelOnlineContent;
            this.m_enumCombobox21.Size = new System.Drawing.Size(248, 21);
            this.m_enumCombobox21.TabIndex = 1;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.m_integerTextbox9, true);
            // 
            // m_integerTextbox9
            // 
            this.m_integerTextbox9.AutoSize = true;
            this.m_integerTextbox9.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
            this.m_integerTextbox9.DataPathValid = true;
            this.m_integerTextbox9.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_integerTextbox9.KeepSizeWhenNotSubscribed = true;
            this.m_integerTextbox9.LabelSettings.Visible = false;
            this.m_integerTextbox9.Location = new System.Drawing.Point(8, 0);
            this.m_integerTextbox9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_integerTextbox9.Name = "integerTextbox9";
            this.m_integerTextbox9.RootPathProvider = this.panelOnlineContent;
            this.m_integerTextbox9.Size = new System.Drawing.Size(248, 20);
            this.m_integerTextbox9.TabIndex = 0;
            this.m_integerTextbox9.TextboxOptions.Size = new System.Drawing.Size(224, 20);
            // 
            // OnOffSettingsContainer
            // 
            this.Controls.Add(this.m_flagsCheckboxGroup20);
            this.Controls.Add(this.m_floatTextbox2);
            this.Controls.Add(this.m_floatTextbox1);
            this.Controls.Add(this.m_enumCombobox3);
            this.Name = "OnOffSettingsContainer";
            this.Controls.SetChildIndex(this.m_enumCombobox3, 0);
            this.Controls.SetChildIndex(this.m_floatTextbox1, 0);
            this.Controls.SetChildIndex(this.m_floatTextbox2, 0);
            this.Controls.SetChildIndex(this.m_flagsCheckboxGroup20, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_flagsCheckboxGroup20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_floatTextbox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_floatTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_enumCombobox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_enumCombobox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_integerTextbox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
