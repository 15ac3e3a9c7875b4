/*
 * Shows a read-only grid of device entries with subnet, IP address, serial number and tag, kept in
 * step with the list values that arrive through the parameter observer, plus buttons to connect a
 * subnet and locate a device. Each incoming list is merged into the grid by the Id stored in each
 * row's Tag: matching rows are updated, new ones are appended, and rows absent from the list are
 * removed. The buttons and a select-device command adapter are registered with the control manager
 * in Initialize. Row Ids are the shared key: the locate button and a double-click on a row both
 * pass the chosen row's Tag as the command argument.
 */
namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;

  using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
  using PrireLin.Components.GUI.Xceed;
  using PrireLin.Components.GUI.Xceed.Grid;
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.BaseControls;
  using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
  using PrireLin.Frameworks.GUIBase.StandardControls;

  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Services.Application.DataAccess;
  using Xceed.Grid;

  using Briririx.DataTypes;
  using System.Collections.Generic;
  using BrinoLin.Infrastructure.Logging;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.BasicDataTypes;

  public partial class DgwListControl : ParameterControlBase, IManagedControlContainer
  {

    #region ctor/dtor...
    public DgwListControl()
    {
      // The grid licence is set before InitializeComponent, which is where the grid is built.
      Xceed.Grid.Licenser.LicenseKey = Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

      this.InitializeComponent();
      
      //Specify how additional width of grid should be used
      this.gridDgwList.AutoSizeColumn = this.columnTag;
      // The tag column takes up any extra width but never shrinks below 100 pixels.
      this.gridDgwList.AutoSizeColumnMinWidth = 100;
      this.gridDgwList.AutoSizeColumnMode = ColumnAutoSizeMode.LastVisibleColumn;
      
      //Allow triggering double-click row action
      foreach (Xceed.Grid.Cell cell in this.dataRowTemplate1.Cells)
      {
        // The handler is attached to the row template's cells, from which AddNew builds every row
        // later added in ObserverValueChanged.
        cell.DoubleClick += new EventHandler(this.currentRow_DoubleClick);
      }

      // This adapter has no button of its own; it is registered in Initialize and run only from a
      // row double-click.
      this.selectDeviceCommandObject = new CommandAdapter(new DataPath("^.SelectDevice"), this);

      this.gridDgwList.CurrentRowChanged += new EventHandler(this.gridDgwList_CurrentRowChanged);
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion


    #region IManagedControlContainer
    /// <summary>
    /// Performs two-phase initializations after all controls have been constructed 
    /// and all values initialized.
    /// </summary>
    /// <param name="controlManager">The control manager for this container.</param>
    /// <param name="interact">The interaction manager for this container.</param>
    /// <param name="info">The empty information manager for this container.</param>
    public void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
    {
      // Registration lets the control manager drive the state of both buttons and the adapter;
      // IsEnabled on the adapter is checked before a double-click runs it.
      controlManager.RegisterManageableControl(this.commandbuttonConnectSubnet);
      controlManager.RegisterManageableControl(this.commandbuttonLocateDevice);
      controlManager.RegisterManageableControl(this.selectDeviceCommandObject);
    }


    /// <summary>
    /// Called when all controls have been disposed. This method is not
    /// called on every GUI mode change (otherwise it wouldn't be required
    /// by the interface).
    /// </summary>
    /// <param name="reason">The reason why this method is called.</param>
    void IManagedControlContainer.Release(ReleaseReason reason) { }
    #endregion

    /// <summary>
    /// Loads control data not coming from device model, such as local strings or other resources.
    /// </summary>
    /// <param name="resman">Resource manager for loading resources.</param>
    protected override void InitializeResourceManager(IResourceManager resman)
    {
      base.InitializeResourceManager(resman);

      this.columnIpAddress.Title = resman.GetString("ZenraFenComm.OfflineGui.Strings", "ZenraFenList.ColumnIPAddress.Title", "2a4a276f-0e0c-4b10-b42e-a923d3f9f5fd", "IP Address", "None");
      this.columnSerialNumber.Title = resman.GetString("ZenraFenComm.OfflineGui.Strings", "ZenraFenList.ColumnSerialNumber.Title", "0f9193b7-38f3-4043-a468-589f2a51ef78", "Serial Number", "None");
      this.columnTag.Title = resman.GetString("ZenraFenComm.OfflineGui.Strings", "ZenraFenList.ColumnTag.Title", "cb5ac0f0-429f-4b67-9f6c-41ab42352a24", "Tag", "None");
      this.rowInitialScan.Text = resman.GetString("ZenraFenComm.OfflineGui.Strings", "ZenraFenList.InitialScanText", "b4f8c5ee-8278-47ef-a022-be2bff4117df", "Performing initial scan...", "Text that is shown in grid only at startup, while the first scan is done in device model and no devices are shown. As soon as the scan is completed, the row disappears (forever).");
    }
    
    protected override CaptionLabelOptions DefaultLabelSettings
    {
      get
      {
        CaptionLabelOptions labelSettings = base.DefaultLabelSettings;
        // The caption label is hidden, so the grid has no label beside it.
        labelSettings.Visible = false;
        return labelSettings;
      }
    }

    protected override ControlVisibility DefaultParameterStateVisibility
    {
      get
      {
        return ControlVisibility.READ_ONLY;
      }
    }


    #region Method Overrides...

    public override object Value
    {
      // The grid content comes only from the observer, so this control has no single value to
      // read, and setting one is rejected.
      get { return null; }
      set { throw new InvalidOperationException("Setting value is not allowed!"); }
    }


    protected override Control GetEditControl()
    {
      return this.gridDgwList;
    }

    protected override PrireLin.Frameworks.GUIBase.AggregationClasses.ParameterControlType GetEditControlType()
    {
      return PrireLin.Frameworks.GUIBase.AggregationClasses.ParameterControlType.GRID;
    }

    protected override void ResetControl()
    {
      // Only data rows are cleared; the header rows and the initial scan footer row stay.
      this.gridDgwList.DataRows.Clear();
    }
    #endregion


    #region Event Overrides...

    protected override void ControlStateChanged(bool enabled, bool readOnly)
    {
      this.gridDgwList.Enabled = enabled;
      this.gridDgwList.ReadOnly = readOnly;
      // The initial scan footer is removed the first time the control becomes enabled; once
      // Visible is false, this block never runs again.
      if (enabled && this.rowInitialScan.Visible)
      {
        this.rowInitialScan.Visible = false;
        this.rowInitialScan.Remove();
      }
    }

    protected override void AddObserver(Observer paramObserver)
    {
      base.AddObserver(paramObserver);

      // Two of the subscriptions added by the base class are dropped here, leaving the list update
      // handled in ObserverValueChanged.
      paramObserver.RemoveSubscription(-2147483645);
      paramObserver.RemoveSubscription(-2147483643);
    }

    protected override void ObserverValueChanged(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
    {
      validationParamaterChanged = false; //no validation parameter changed, because it should always be valid

      // Only updates with this client reference carry the device list; all other updates are
      // ignored.
      if (updateEvent.ClientReference == -2147483647)
      {
        DbC.Assert(this, updateEvent.Value is GenericListValue<DgwData>, "updateEvent has wrong datatype!");
        Log.Debug(this, "New DGW list received");
        DgwData[] dgwData = (updateEvent.Value as GenericListValue<DgwData>).Value;

        // Update data in all rows, append new rows where data is not yet present
        this.gridDgwList.BeginInit();
        // Collects every row touched in this pass, so that the second loop can remove the rest.
        ArrayList updatedRowList = new ArrayList();
        for (int i = 0; i < dgwData.Length; i++)
        {
          DataRow dataRow = null;
          // Linear search by Id, which relies on every data row's Tag holding the int Id set when
          // the row was added.
          foreach (DataRow row in this.gridDgwList.DataRows)
          {
            if ((int)row.Tag == dgwData[i].Id)
            {
              dataRow = row;
              break;
            }
          }
          if (dataRow == null)
          {
            dataRow = this.gridDgwList.DataRows.AddNew();
            dataRow.Tag = dgwData[i].Id;
          }
          else
          {
            // Only existing rows need BeginEdit; a row from AddNew is already open for editing
            // until the EndEdit below.
            dataRow.BeginEdit();
          }

          dataRow.Cells[this.columnSubnet.Index].Value = dgwData[i].Subnet;
          dataRow.Cells[this.columnIpAddress.Index].Value = dgwData[i].IpAddress;
          dataRow.Cells[this.columnSerialNumber.Index].Value = dgwData[i].SerialNumber;
          dataRow.Cells[this.columnTag.Index].Value = dgwData[i].Tag;
          dataRow.EndEdit();
          updatedRowList.Add(dataRow);
        }

        // Remove every row that wasn't updated above
        for (int i = this.gridDgwList.DataRows.Count - 1; i >= 0; i--)
        {
          if (!updatedRowList.Contains(this.gridDgwList.DataRows[i]))
          {
            this.gridDgwList.DataRows[i].Remove();
          }
        }
        // BeginInit and EndInit wrap the whole merge, so the grid updates once rather than once
        // per row.
        this.gridDgwList.EndInit();
      }
    }

    #endregion


    #region Functions...

    private void commandbuttonConnectSubnet_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
    {
      // The button works in two passes. With no stored address, the command is cancelled and the
      // dialog is shown. On OK, the address is stored and the button clicked again, and this
      // second query passes it on and clears it, so the next click asks again.
      if (this.commandbuttonConnectSubnet.Tag == null)
      {
        e.Cancel = true;

        this.interactionManager.ShowCustomDialog(
          new ConnectSubnetDialog(),
          new CustomDialogClosedEventHandler(this.ConnectSubnetDialog_Closed));
      }
      else
      {
        e.CommandArgs = this.commandbuttonConnectSubnet.Tag as string;
        this.commandbuttonConnectSubnet.Tag = null;
      }
    }

    private void ConnectSubnetDialog_Closed(object sender, CustomDialogClosedEventArgs e)
    {
      if (e.DialogResult == DialogResult.OK)
      {
        // The dialog's IP address becomes the command argument on the repeated click.
        this.commandbuttonConnectSubnet.Tag = (e.Dialog as ConnectSubnetDialog).IpAddress;
        this.commandbuttonConnectSubnet.PerformClick();
      }
    }


    private void gridDgwList_CurrentRowChanged(object sender, EventArgs e)
    {
      // Only a data row with an Id enables the locate button; group headers, the footer or no
      // current row leave it disabled.
      if (this.gridDgwList.CurrentRow is DataRow && this.gridDgwList.CurrentRow.Tag != null)
      {
        this.commandbuttonLocateDevice.EnabledPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.UNDEFINED;
      }
      else
      {
        this.commandbuttonLocateDevice.EnabledPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.DISABLED;
      }
    }

    private void commandbuttonLocateDevice_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
    {
      if (this.gridDgwList.CurrentRow is DataRow && this.gridDgwList.CurrentRow.Tag != null)
      {
        // The row's Id is sent as text, as in currentRow_DoubleClick.
        e.CommandArgs = this.gridDgwList.CurrentRow.Tag.ToString();
      }
      else
      {
        // The same check as in gridDgwList_CurrentRowChanged cancels the command if no data row is
        // current.
        e.Cancel = true;
      }
    }

    private void commandbuttonLocateDevice_ButtonClick(object sender, EventArgs e)
    {
      // The dialog gets this control and shows with no close handler.
      this.interactionManager.ShowCustomDialog(
        new LocateDialog(this), null);
    }

    protected override void OnAutoSizeChanged(EventArgs e)
    {
      base.OnAutoSizeChanged(e);

      // When auto-sizing, the grid and both panels dock to the top and grow with their content.
      // Otherwise they fill the control and keep a fixed height.
      if (this.AutoSize)
      {
        this.gridDgwList.Dock = DockStyle.Top;
        this.gridDgwList.AutoHeight = true;
        this.panelGridBorder.Dock = DockStyle.Top;
        this.panelGridBorder.AutoSize = true;
        this.panelControl.Dock = DockStyle.Top;
        this.panelControl.AutoSize = true;
      }
      else
      {
        this.gridDgwList.AutoHeight = false;
        this.gridDgwList.Dock = DockStyle.Fill;
        this.panelGridBorder.Dock = DockStyle.Fill;
        this.panelGridBorder.AutoSize = false;
        this.panelControl.Dock = DockStyle.Fill;
        this.panelControl.AutoSize = false;
      }
    }

    private void currentRow_DoubleClick(object sender, EventArgs e)
    {
      // Selection mode allows one row, and the command runs only if the adapter is enabled, with
      // the selected row's Id as its only argument.
      if (this.gridDgwList.SelectedRows.Count == 1 && this.selectDeviceCommandObject.IsEnabled)
      {
        this.selectDeviceCommandObject.ExecuteCommand(new string[] { this.gridDgwList.SelectedRows[0].Tag.ToString() });
      }
    }
    #endregion
  }
}
