using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Controls
{
  public partial class AlarmEditorControl : ManagedStandardControlContainerBase
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gel?scht werden sollen; andernfalls false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode f?r die Designerunterst?tzung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge?ndert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.checkboxConfig = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.imageState = new Briririx.Adm.Controls.AlarmViewerControl();
      this.panelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxConfig)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageState)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControl
      // 
      this.panelControl.Controls.Add(this.imageState);
      this.panelControl.Controls.Add(this.checkboxConfig);
      this.panelControl.Location = new System.Drawing.Point(182, 0);
      this.panelControl.Name = "panelControl";
      this.panelControl.Size = new System.Drawing.Size(370, 16);
      // 
      // checkboxConfig
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxConfig, true);
      this.checkboxConfig.AutoSize = true;
      this.checkboxConfig.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal));
      this.checkboxConfig.CheckboxOptions.Size = new System.Drawing.Size(100, 13);
      this.checkboxConfig.LabelSettings.Visible = false;
      this.checkboxConfig.Location = new System.Drawing.Point(176, 0);
      this.checkboxConfig.Name = "checkboxConfig";
      this.checkboxConfig.ParameterStateVisibility = ((PrireLin.Frameworks.GUIBase.ControlVisibility)(PrireLin.Frameworks.GUIBase.ControlVisibility.Readonly));
      this.checkboxConfig.Size = new System.Drawing.Size(100, 13);
      this.checkboxConfig.TabIndex = 1;
      // 
      // imageState
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.imageState, true);
      this.imageState.AlarmWarningType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
      this.imageState.AutoSize = true;
      this.imageState.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal));
      this.imageState.LabelSettings.Visible = false;
      this.imageState.Location = new System.Drawing.Point(32, 0);
      this.imageState.Name = "imageState";
      this.imageState.ParameterStateVisibility = ((PrireLin.Frameworks.GUIBase.ControlVisibility)(PrireLin.Frameworks.GUIBase.ControlVisibility.Readonly));
      this.imageState.PictureboxOptions.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.imageState.Size = new System.Drawing.Size(104, 16);
      this.imageState.TabIndex = 0;
      // 
      // AlarmEditorControl
      // 
      this.Name = "AlarmEditorControl";
      this.panelControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkboxConfig)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageState)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private AlarmViewerControl imageState;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxConfig;
  }
}
