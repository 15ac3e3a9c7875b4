/*
 * Shows the address filter for a single segment as two stacked sections of node editors, with a
 * Close button in a bar docked at the bottom. The constructor builds the controls through
 * InitializeComponent. OnInitialize then replaces the section captions and the title with
 * localized text. The configured-nodes section sits above the detected-nodes section because of
 * the order in which the sections are added to Controls.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using Briririx.Services;
using Briririx;

namespace Briririx.Adm.Controls
{
  /// <summary>
  /// Dialog that enables PROFIBUS-Address-Filter Configuration
  /// </summary>
  public class AddressFilterConfigurationDialog : PrireLin.Frameworks.GUIBase.BaseControls.CustomManagedDialogTemplate
  {

    private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonClose;
    /// <summary>
    /// Docked to the bottom, it hosts the Close button with 8 pixels of padding on each side.
    /// </summary>
    private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
    /// <summary>
    /// Shares the data path "Segment[0].Nodes" with configuredNodesEditor, so both editors read the
    /// same node list.
    /// </summary>
    private Briririx.Adm.Controls.NodeEditors.UnconfiguredNodesEditor unconfiguredNodesEditor;
    private Briririx.Adm.Controls.NodeEditors.ConfiguredNodesEditor configuredNodesEditor;
    /// <summary>
    /// Hosts unconfiguredNodesEditor; it is docked below sectionIncludedDevices.
    /// </summary>
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDetectedDevices;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionIncludedDevices;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Releases designer components only on an explicit dispose, never from the finalizer.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // Runs whether or not disposing is set, so the base class always releases its own
        // resources.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both node editors bind to "Segment[0].Nodes", so they always show the first segment only;
    /// only the configured editor is marked for online operation.
    /// </summary>
    private void InitializeComponent()
    {
        buttonClose = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
        seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
        sectionDetectedDevices = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
        unconfiguredNodesEditor = new Briririx.Adm.Controls.NodeEditors.UnconfiguredNodesEditor();
        sectionIncludedDevices = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
        configuredNodesEditor = new Briririx.Adm.Controls.NodeEditors.ConfiguredNodesEditor();
        seperatorActionArea.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)sectionDetectedDevices).BeginInit();
        sectionDetectedDevices.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)unconfiguredNodesEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sectionIncludedDevices).BeginInit();
        sectionIncludedDevices.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)configuredNodesEditor).BeginInit();
        this.SuspendLayout();
        buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonClose.AutoSize = true;
        buttonClose.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        buttonClose.Location = new System.Drawing.Point(400, 8);
        buttonClose.Name = "buttonClose";
        buttonClose.Size = new System.Drawing.Size(136, 22);
        buttonClose.TabIndex = 0;
        buttonClose.Text = "Close";
        buttonClose.Click += new System.EventHandler(buttonClose_Click);
        seperatorActionArea.AutoSize = true;
        seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        seperatorActionArea.Controls.Add(buttonClose);
        seperatorActionArea.Dock = DockStyle.Bottom;
        seperatorActionArea.Location = new System.Drawing.Point(0, 536);
        seperatorActionArea.Name = "seperatorActionArea";
        seperatorActionArea.Size = new System.Drawing.Size(544, 38);
        seperatorActionArea.Padding = new System.Windows.Forms.Padding(8);
        seperatorActionArea.TabIndex = 1;
        tooltipProxy.SetAdvancedTooltipProxyDetected(sectionDetectedDevices, true);
        sectionDetectedDevices.AutoSize = true;
        sectionDetectedDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        sectionDetectedDevices.Controls.Add(unconfiguredNodesEditor);
        sectionDetectedDevices.Dock = DockStyle.Top;
        sectionDetectedDevices.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
        sectionDetectedDevices.Location = new System.Drawing.Point(8, 234);
        sectionDetectedDevices.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
        sectionDetectedDevices.Name = "sectionDetectedDevices";
        sectionDetectedDevices.PaddingInner = new System.Windows.Forms.Padding(4, 8, 16, 16);
        sectionDetectedDevices.Size = new System.Drawing.Size(528, 263);
        sectionDetectedDevices.TabIndex = 1;
        tooltipProxy.SetAdvancedTooltipProxyDetected(unconfiguredNodesEditor, true);
        unconfiguredNodesEditor.DataPath = new DataPath("Segment[0].Nodes");
        unconfiguredNodesEditor.DataPathValid = true;
        unconfiguredNodesEditor.Dock = DockStyle.Top;
        unconfiguredNodesEditor.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
        unconfiguredNodesEditor.Location = new System.Drawing.Point(4, 10);
        unconfiguredNodesEditor.Name = "unconfiguredNodesEditor";
        unconfiguredNodesEditor.Size = new System.Drawing.Size(508, 237);
        unconfiguredNodesEditor.TabIndex = 1;
        tooltipProxy.SetAdvancedTooltipProxyDetected(sectionIncludedDevices, true);
        sectionIncludedDevices.AutoSize = true;
        sectionIncludedDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        sectionIncludedDevices.Controls.Add(configuredNodesEditor);
        sectionIncludedDevices.Dock = DockStyle.Top;
        sectionIncludedDevices.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
        sectionIncludedDevices.Location = new System.Drawing.Point(8, 8);
        sectionIncludedDevices.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
        sectionIncludedDevices.Name = "sectionIncludedDevices";
        sectionIncludedDevices.PaddingInner = new System.Windows.Forms.Padding(4, 8, 16, 16);
        sectionIncludedDevices.Size = new System.Drawing.Size(528, 226);
        sectionIncludedDevices.TabIndex = 0;
        tooltipProxy.SetAdvancedTooltipProxyDetected(configuredNodesEditor, true);
        configuredNodesEditor.DataPath = new DataPath("Segment[0].Nodes");
        configuredNodesEditor.DataPathValid = true;
        configuredNodesEditor.Dock = DockStyle.Top;
        configuredNodesEditor.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
        configuredNodesEditor.Location = new System.Drawing.Point(4, 10);
        configuredNodesEditor.Name = "configuredNodesEditor";
        configuredNodesEditor.OnlineOperation = true;
        configuredNodesEditor.Size = new System.Drawing.Size(508, 200);
        configuredNodesEditor.TabIndex = 1;
        base.AcceptButton = buttonClose;
        this.Controls.Add(seperatorActionArea);
        this.Controls.Add(sectionDetectedDevices);
        this.Controls.Add(sectionIncludedDevices);
        this.Name = "AddressFilterConfigurationDialog";
        this.Size = new System.Drawing.Size(544, 574);
        seperatorActionArea.ResumeLayout(false);
        seperatorActionArea.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)sectionDetectedDevices).EndInit();
        sectionDetectedDevices.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)unconfiguredNodesEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)sectionIncludedDevices).EndInit();
        sectionIncludedDevices.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)configuredNodesEditor).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public AddressFilterConfigurationDialog()
    {
      // Only lays out the controls; their captions are still the designer values until
      // OnInitialize runs.
      InitializeComponent();

    }

    /// <summary>
    /// Captions are set here rather than in InitializeComponent so they come from the string
    /// resources instead of designer literals.
    /// </summary>
    protected override void OnInitialize()
    {
      // The base initialization runs before the captions are set.
      base.OnInitialize();

      // Each lookup passes a table name, a key, a GUID and a fallback text, so the fallback
      // caption still appears when the key has no translation.
      Title = ResourceManager.GetString("Adm2Controls.Strings", "AddressFilterDilaog.Caption", "b14b08ac-7fd9-4f7b-a222-75a5365873fd", "Profibus Address Filter Configuration", "Title of the address filter configuration dialog.");
      // This section is the upper one and lists the configured devices.
      sectionIncludedDevices.HeaderCaption.Text = ResourceManager.GetString("Adm2Controls.Strings", "AddressFilterDilaog.SectionIncludedDevices.Caption", "3e62d2dd-a65b-4e31-b685-e6cc57e1519e", "Segment Field Devices (devices that are NOT filtered)", "Caption of the parametersection that shows the NOT filtered pb devices.");
      sectionDetectedDevices.HeaderCaption.Text = ResourceManager.GetString("Adm2Controls.Strings", "AddressFilterDilaog.SectionDetectedDevices.Caption", "081f8729-42c2-446c-b6ed-97227186f0ec", "Detected Field Devices", "Caption of the Section that lists all detected PB Field Devices on segment.");



    }

    /// <summary>
    /// Closing always reports OK because the dialog has no cancel path; the editors bind directly
    /// to the segment data.
    /// </summary>
    private void buttonClose_Click(object sender, EventArgs e)
    {
      // No data is copied back here, so closing has no further work to do.
      DialogResult = DialogResult.OK;
    }



  }
}
