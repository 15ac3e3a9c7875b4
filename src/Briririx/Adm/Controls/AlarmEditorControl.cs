/*
 * Combines an alarm image viewer and a read-only checkbox into one container control, placed side
 * by side inside panelControl. Most settings pass straight through to the viewer or the checkbox.
 * When the full data path changes, the handler rebinds both children: the viewer only in online
 * operation, the checkbox always, at the full path with the alarm-config path appended. Positions
 * are recomputed on every panel layout and when LineAlignment or AlarmImageWidth changes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.Design;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Adm.Controls
{
  [Designer(typeof(ControlDataPathProviderDesigner))]
  public partial class AlarmEditorControl : ManagedStandardControlContainerBase
  {
    public AlarmEditorControl()
      : base()
    {
      // Dieser Aufruf ist f?r den Designer erforderlich.
      InitializeComponent();

      // Add any initialization after the InitializeComponent() call.

      this.panelControl.Layout += new LayoutEventHandler(PanelControl_Layout);

      // Rebinding of both children happens only through this handler, so the data paths set here
      // take effect once the full data path changes.
      FullDataPathChanged += new DataPathChangedEventHandler(DataPathProvider_FullDataPathChanged);
    }

    [Category("Codia Appearance")]
    [DefaultValue(50)]
    public int AlarmImageWidth
    {
      set
      {
        if (value != alarmImageWidth)
        {
          alarmImageWidth = value;
          // The property name is passed so OnLayout can recognise it and rerun the panel layout;
          // assigning the current value triggers nothing.
          PerformLayout(this, "AlarmImageWidth");
        }
      }
      get
      {
        return alarmImageWidth;
      }
    }

    private int alarmImageWidth = 50;

    [Category("Codia Settings")]
    public AlarmViewerControl.AlarmType AlarmType
    {
      set
      {
        imageState.AlarmWarningType = value;
      }
      get
      {
        return imageState.AlarmWarningType;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Codia Appearance")]
    public PrireLin.Frameworks.GUIBase.CheckboxOptions CheckboxOptions
    {
      get
      {
        return checkboxConfig.CheckboxOptions;
      }
    }

    private bool onlineOperation = false;

    [Category("Codia Settings")]
    [DefaultValue(false)]
    public bool OnlineOperation
    {
      set
      {
        // Read only in the data path handler, so a change takes effect at the next full data path
        // change.
        onlineOperation = value;
      }
      get
      {
        return onlineOperation;
      }
    }

    [Category("Codia Settings")]
    public DataPath DataPathAlarmConfig
    {
      set
      {
        imageState.DataPathAlarmConfig = value;
      }

      get
      {
        return imageState.DataPathAlarmConfig;
      }
    }

    [Category("Codia Settings")]
    public DataPath DataPathAlarmState
    {
      set
      {
        imageState.DataPathAlarmState = value;
      }

      get
      {
        return imageState.DataPathAlarmState;
      }
    }

    [Browsable(false)]
    public BooleanCheckbox CheckboxConfig
    {
      get
      {
        return checkboxConfig;
      }
    }

    [Browsable(false)]
    public AlarmViewerControl ImageState
    {
      get
      {
        return imageState;
      }
    }

    private void DataPathProvider_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
    {
      // The config path must be set first because it is appended to the full data path below.
      DbC.RequireMemberNotNull(this, imageState.DataPathAlarmConfig);

      checkboxConfig.BeginInit();
      imageState.BeginInit();

      if (onlineOperation)
      {
        imageState.DataPath = e.DataPath;
        imageState.DataPathValid = e.DataPathValid;

        imageState.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.All;
      }
      else
      {
        // Offline, the viewer keeps its previous DataPath but is marked invalid and hidden.
        imageState.DataPathValid = false;
        imageState.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.None;
      }

      // The checkbox binds to the incoming full path extended by the viewer's config path, and
      // shares its validity.
      checkboxConfig.DataPath = e.DataPath.Append(imageState.DataPathAlarmConfig);
      checkboxConfig.DataPathValid = e.DataPathValid;

      checkboxConfig.EndInit();
      imageState.EndInit();

    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
      // Only these two property names rerun the panel layout here; other changes reach it through
      // the panel's own Layout event.
      if (levent.AffectedProperty == "LineAlignment" || levent.AffectedProperty == "AlarmImageWidth")
      {
        PanelControl_Layout(this, levent);
      }
    }

    private void PanelControl_Layout(object sender, LayoutEventArgs e)
    {
      // Despite their names, these two hold vertical offsets that become the Y coordinates below.
      int warningImageLeft = 0;
      int configCheckboxLeft = 0;

      // Determine the maximum height.
      int maxContainerHeight = Math.Max(this.imageState.Height, this.checkboxConfig.Height);

      // Determine the vertical position of the control within the control
      // container.
      if (this.LineAlignment == PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center)
      {
        // Example: image height 16 and checkbox height 13 give a maximum of 16; centred, the image
        // sits at 0 and the checkbox at (16 - 13) / 2 = 1, while bottom alignment would put the
        // checkbox at 3.
        warningImageLeft = (maxContainerHeight - this.imageState.Height) / 2;
        configCheckboxLeft = (maxContainerHeight - this.checkboxConfig.Height) / 2;
      }
      else if (this.LineAlignment == PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom)
      {
        warningImageLeft = maxContainerHeight - this.imageState.Height;
        configCheckboxLeft = maxContainerHeight - this.checkboxConfig.Height;
      }
      else
      {
        // VerticalAlignment.Top.
        // Do nothing.
      }

      this.imageState.Location = new Point(0, warningImageLeft);
      this.imageState.Width = alarmImageWidth;

      int configCheckboxLeftTmp = this.imageState.Width;
      // With AlarmImageWidth 0, no spacing is added and the checkbox starts directly at the
      // image's right edge.
      if (alarmImageWidth > 0)
      {
        configCheckboxLeftTmp += StandardControlBase.ComponentSpacing;
      }
      this.checkboxConfig.Location = new Point(configCheckboxLeftTmp, configCheckboxLeft);
      // The checkbox takes the rest of the panel; with a panel width of 370 and an image width of
      // 50, it gets 370 - 50 - ComponentSpacing.
      this.checkboxConfig.Width = this.panelControl.Width - this.checkboxConfig.Left;
    }

  }
}
