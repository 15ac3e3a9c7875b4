/*
 * A Windows Forms toolbar control for a report viewer: one ToolStrip whose buttons, labels and
 * settings submenus are all hidden until a host calls Initialize with a list of per-tool settings
 * keyed by ToolType. Clicks are passed on as the control's own events, with the toolbar as sender;
 * zoom and page buttons share one event each and tell themselves apart by the ToolType in the
 * event args. The host pushes viewer state back through the Update methods, which set enabled
 * flags and write the zoom and page labels from format templates that Initialize may replace. The
 * paper-size and report-template submenus are rebuilt from any enumerable. Each menu entry keeps
 * its source object in Tag, and the Current properties and change events hand that Tag back to the
 * host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.BaseControls;

namespace Briririx.Adm.Controls.Reporting
{
  /// <summary>
  /// Marked for the designer toolbox; the class implements IReportViewerToolbar so a host can drive
  /// it through that interface.
  /// </summary>
  [ToolboxItem(true)]
  public class ReportViewerToolbar : ContainerUserControl, IReportViewerToolbar
  {
    #region control designer variables
    /// <summary>
    /// Designer component container; Dispose releases it when it is not null.
    /// </summary>
    private IContainer components;
    private ToolStrip toolStrip1;
    private ToolStripButton toolbuttonOpen;
    private ToolStripButton toolbuttonSave;
    private ToolStripButton toolbuttonSaveAll;
    private ToolStripButton toolbuttonDelete;
    private ToolStripButton toolbuttonDeleteAll;
    private ToolStripSeparator toolseparator1;
    private ToolStripButton toolbuttonPrint;
    private ToolStripButton toolbuttonExportToExcel;
    private ToolStripSeparator toolseparator2;
    private ToolStripDropDownButton toolbuttonSettings;
    private ToolStripSeparator toolseparator3;
    private ToolStripLabel toollabelZoom;
    private ToolStripButton toolbuttonZoomOut;
    private ToolStripButton toolbuttonZoom100;
    private ToolStripButton toolbuttonZoomFitVert;
    private ToolStripButton toolbuttonZoomFitHorz;
    private ToolStripSeparator toolseparator4;
    private ToolStripLabel toollabelPage;
    private ToolStripButton toolbuttonPageFirst;
    private ToolStripButton toolbuttonPagePrevious;
    private ToolStripButton toolbuttonPageNext;
    private ToolStripButton toolbuttonPageLast;
    private ToolStripButton toolbuttonZoomIn;
    private ToolStripMenuItem toolmenuPaperSize;
    private ToolStripMenuItem toolmenuReportStyle;
    private ToolStripSeparator toolseparator5;
    private ToolStripButton toolbuttonCloseTab;
    private ToolStripButton toolbuttonEditDescription;
    private ToolStripButton toolbuttonExport;
    #endregion

    /// <summary>
    /// Format template for the zoom label, filled with the zoom level as a fraction: 1.25 becomes
    /// "Zoom: 125%". A non-empty ZoomText entry passed to Initialize replaces it.
    /// </summary>
    private String toolbarZoomStringTemplate = "Zoom: {0:0%}";
    /// <summary>
    /// Format template for the page label, filled with the current page and the page count: 3 and
    /// 10 become "Page: 3/10". A non-empty NavigateText entry passed to Initialize replaces it.
    /// </summary>
    private String toolbarNavigateStringTemplate = "Page: {0}/{1}";

    #region Constructor & Destructor

    public ReportViewerToolbar()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Disposes the designer container only on explicit disposal, then lets the base class dispose
    /// the child controls.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose (disposing);
    }

    #endregion

    #region IReportViewerToolbar implementation

    #region Events

    private EventHandler open;
    public event EventHandler Open
    {
      add     {	open	+= value;   }
      remove  {	open  -= value;   }  
    }

    private EventHandler save;
    public event EventHandler Save
    {
      add     {	save	+= value;   }
      remove  {	save  -= value;   }  
    }

    private EventHandler saveAll;
    public event EventHandler SaveAll
    {
      add     {	saveAll	+= value;   }
      remove  {	saveAll  -= value;   }  
    }

    private EventHandler delete;
    public event EventHandler Delete
    {
      add     {	delete	+= value;   }
      remove  {	delete  -= value;   }  
    }

    private EventHandler deleteAll;
    public event EventHandler DeleteAll
    {
      add     {	deleteAll	+= value;   }
      remove  {	deleteAll  -= value;   }  
    }

    private EventHandler print;
    public event EventHandler Print
    {
      add     {	print	+= value;   }
      remove  {	print  -= value;   }  
    }

    private EventHandler exportToExcel;
    public event EventHandler ExportToExcel
    {
      add     {	exportToExcel	+= value;   }
      remove  {	exportToExcel  -= value;   }  
    }

    private EventHandler closeTab;
    public event EventHandler CloseTab
    {
      add     {	closeTab	+= value;   }
      remove  {	closeTab  -= value;   }  
    }

    /// <summary>
    /// The Export event is stored in this field, and toolbuttonExport_Click raises it.
    /// </summary>
    private EventHandler exportRtf;
    public event EventHandler Export
    {
      add     {	exportRtf	+= value;   }
      remove  {	exportRtf  -= value;   }  
    }

    private EventHandler editDescription;
    public event EventHandler EditDescription
    {
      add     {	editDescription	+= value;   }
      remove  {	editDescription  -= value;   }  
    }

    private EventHandler<ZoomEventArgs> zoom;
    public event EventHandler<ZoomEventArgs> Zoom
    {
      add     {	zoom	+= value;   }
      remove  {	zoom  -= value;   }  
    }

    private EventHandler<NavigateEventArgs> navigate;
    public event EventHandler<NavigateEventArgs> Navigate
    {
      add     {	navigate	+= value;   }
      remove  {	navigate  -= value;   }  
    }

    private EventHandler<OptionListChangedEventArgs> paperKindChanged;
    public event EventHandler<OptionListChangedEventArgs> PaperKindChanged
    {
      add     {	paperKindChanged	+= value;   }
      remove  {	paperKindChanged  -= value;   }  
    }

    private EventHandler<OptionListChangedEventArgs> reportTemplateChanged;
    public event EventHandler<OptionListChangedEventArgs> ReportTemplateChanged
    {
      add     {	reportTemplateChanged	+= value;   }
      remove  {	reportTemplateChanged  -= value;   }  
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns the Tag of the first checked paper-size entry, or null when the menu is empty or
    /// nothing is checked.
    /// </summary>
    public Object CurrentPaperKind 
    {
      get
      {
        foreach (ToolStripMenuItem menu in this.toolmenuPaperSize.DropDownItems)
        {
          if (menu.Checked)
            return menu.Tag;
        }
        return null;
      }
    }

    /// <summary>
    /// Returns the Tag of the first checked report-template entry, or null when none is checked.
    /// </summary>
    public Object CurrentReportTemplate
    {
      get
      {
        foreach (ToolStripMenuItem menu in this.toolmenuReportStyle.DropDownItems)
        {
          if (menu.Checked)
            return menu.Tag;
        }
        return null;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Applies visibility, enabled state, tooltip, text and image to each listed tool. Tools left
    /// out of the list keep their current state; the designer starts them all hidden. Unknown tool
    /// types map to null and are skipped.
    /// </summary>
    public void Initialize(IList<ToolbuttonProperties> properties)
    {
      // Layout is suspended so that all the item changes are laid out once, at the ResumeLayout at
      // the end.
      toolStrip1.SuspendLayout();

      foreach (var p in properties)
      {
        ToolStripItem toolItem = this.GetToolstripItemFromToolType(p.Type);
        if (toolItem != null)
        {
          toolItem.Visible = p.Visible;
          toolItem.Enabled = p.Enabled;
          toolItem.ToolTipText = p.ToolTipText;

          // For the two labels, Text is not shown directly: a non-empty Text becomes the format
          // template used by later Update calls, and SetText is ignored. The template must use
          // only {0} for zoom, or {0} and {1} for pages, or String.Format will throw.
          if (toolItem == this.toollabelPage)
          {
            if (!String.IsNullOrEmpty(p.Text))
              this.toolbarNavigateStringTemplate = p.Text;

          }
          else if (toolItem == this.toollabelZoom)
          {
            if (!String.IsNullOrEmpty(p.Text))
              this.toolbarZoomStringTemplate = p.Text;
          }
          else if (p.SetText)
            toolItem.Text = p.Text;

          // The image is replaced only when SetImage is set, so a null Image with SetImage false
          // keeps the resource image.
          if (p.SetImage)
            toolItem.Image = p.Image;
        }
      }

      // The settings drop-down is shown only if one of its submenus is available. This overrides
      // any Visible value given for SettingsMenu earlier in the loop.
      toolbuttonSettings.Visible = toolmenuPaperSize.Available || toolmenuReportStyle.Available;

      // Each separator is shown only if some item since the previous separator is available. For
      // example, with only Open visible, separator1 shows and separator2 stays hidden because its
      // group is empty. The flag is reset at every separator, and the group after a separator has
      // no effect on it.
      Boolean availability = false;
      foreach (ToolStripItem item in toolStrip1.Items)
      {
        if (item is ToolStripSeparator)
        {
          item.Visible = availability;
          availability = false;
        }
        else
          availability |= item.Available;
      }

      toolStrip1.ResumeLayout();
    }

    /// <summary>
    /// Sets only the Enabled flags; visibility stays as Initialize left it.
    /// </summary>
    public void UpdateFileManagementButtons(Boolean openEnabled, Boolean saveEnabled, Boolean saveAllEnabled, Boolean deleteEnabled, Boolean deleteAllEnabled)
    {
      toolbuttonOpen.Enabled = openEnabled;
      toolbuttonSave.Enabled = saveEnabled;
      toolbuttonSaveAll.Enabled = saveAllEnabled;
      toolbuttonDelete.Enabled = deleteEnabled;
      toolbuttonDeleteAll.Enabled = deleteAllEnabled;
    }

    public void UpdateAddtionalButtons(Boolean printEnabled, Boolean exportToExcelEnabled)
    {
      toolbuttonPrint.Enabled = printEnabled;
      toolbuttonExportToExcel.Enabled = exportToExcelEnabled;
    }

    public void UpdateSettingsButtons(Boolean paperKindEnabled, Boolean reportTemplateEnabled)
    {
      toolmenuPaperSize.Enabled = paperKindEnabled;
      toolmenuReportStyle.Enabled = reportTemplateEnabled;
    }

    /// <summary>
    /// Passing Double.NaN as zoomLevel leaves the zoom label text unchanged and updates only the
    /// buttons.
    /// </summary>
    public void UpdateZoomButtons(Double zoomLevel, Boolean zoomInEnabled, Boolean zoomOutEnabled, 
                                 Boolean zoomFitVertEnabled, Boolean zoomFitHorzEnabled, Boolean zoomFit100PercEnabled)
    {
      if (!Double.IsNaN(zoomLevel))
        this.UpdateZoomButtons(zoomLevel);

      toolbuttonZoomIn.Enabled = zoomInEnabled;
      toolbuttonZoomOut.Enabled = zoomOutEnabled;
      toolbuttonZoomFitVert.Enabled = zoomFitVertEnabled;
      toolbuttonZoomFitHorz.Enabled = zoomFitHorzEnabled;
      toolbuttonZoom100.Enabled = zoomFit100PercEnabled;
    }

    public void UpdateZoomButtons(Double zoomLevel)
    {
      // With the default template, 0.5 gives "Zoom: 50%"; the level is a fraction, not a
      // percentage.
      toollabelZoom.Text = String.Format(this.toolbarZoomStringTemplate, zoomLevel);
    }

    /// <summary>
    /// backwardEnabled drives both the first-page and previous-page buttons, and forwardEnabled
    /// drives both the next-page and last-page buttons.
    /// </summary>
    public void UpdateNavigateButtons(Int32 currentPage, Int32 pageCount, Boolean backwardEnabled, Boolean forwardEnabled)
    {
      toollabelPage.Text = String.Format(this.toolbarNavigateStringTemplate, currentPage, pageCount);
      toolbuttonPageFirst.Enabled = backwardEnabled;
      toolbuttonPagePrevious.Enabled = backwardEnabled;
      toolbuttonPageNext.Enabled = forwardEnabled;
      toolbuttonPageLast.Enabled = forwardEnabled;
    }

    /// <summary>
    /// Checks only entries whose Tag is the same object as selectedMenuItem: == on Object compares
    /// references, so an equal but separately boxed value does not match. Passing null unchecks
    /// every entry that has a Tag.
    /// </summary>
    public void UpdateReportTemplateMenu(Object selectedMenuItem)
    {
      foreach (ToolStripMenuItem menu in this.toolmenuReportStyle.DropDownItems)
      {
        menu.Checked = menu.Tag == selectedMenuItem;
      }
    }

    /// <summary>
    /// Rebuilds the template submenu. Each object becomes one entry, labelled with its ToString and
    /// tagged with the object itself. A null element in menuItems throws at ToString. An empty
    /// sequence leaves the menu empty, so CurrentReportTemplate returns null.
    /// </summary>
    public void UpdateReportTemplateMenu(IEnumerable menuItems, Object selectedMenuItem)
    {
      foreach (ToolStripMenuItem menu in this.toolmenuReportStyle.DropDownItems)
      {
        // Handlers are detached before Clear so that the removed items no longer call back into
        // this toolbar.
        menu.Click -= this.toolmenuReportStyle_DropDownItem_Click;
      }

      this.toolmenuReportStyle.DropDownItems.Clear();

      ToolStripMenuItem newItem;
      // A string selection is matched by value, so a separate "A" instance still selects the entry
      // "A". Any other selection is matched by reference only.
      String selectedItemString = selectedMenuItem as String;
      foreach (Object menuItem in menuItems)
      {
        newItem = new ToolStripMenuItem(menuItem.ToString());
        newItem.Tag = menuItem;
        // CheckOnClick toggles the item on a click, and the click handler then leaves only the
        // clicked item checked.
        newItem.CheckOnClick = true;
        if (selectedItemString != null)
          newItem.Checked = selectedItemString.Equals(menuItem);
        else
          newItem.Checked = menuItem == selectedMenuItem;
        newItem.Click += this.toolmenuReportStyle_DropDownItem_Click;
        this.toolmenuReportStyle.DropDownItems.Add(newItem);
      }
    }

    /// <summary>
    /// Same reference matching as the report-template overload, applied to the paper-size entries.
    /// </summary>
    public void UpdatePaperKindMenu(Object selectedMenuItem)
    {
      foreach (ToolStripMenuItem menu in this.toolmenuPaperSize.DropDownItems)
      {
        menu.Checked = menu.Tag == selectedMenuItem;
      }
    }

    /// <summary>
    /// Mirrors the report-template rebuild for the paper-size submenu, wiring each new entry to
    /// toolmenuPaperSize_DropDownItem_Click.
    /// </summary>
    public void UpdatePaperKindMenu(IEnumerable menuItems, Object selectedMenuItem)
    {
      foreach (ToolStripMenuItem menu in this.toolmenuPaperSize.DropDownItems)
      {
        menu.Click -= this.toolmenuPaperSize_DropDownItem_Click;
      }

      this.toolmenuPaperSize.DropDownItems.Clear();

      ToolStripMenuItem newItem;
      String selectedItemString = selectedMenuItem as String;
      foreach (Object menuItem in menuItems)
      {
        newItem = new ToolStripMenuItem(menuItem.ToString());
        newItem.Tag = menuItem;
        newItem.CheckOnClick = true;
        if (selectedItemString != null)
          newItem.Checked = selectedItemString.Equals(menuItem);
        else
          newItem.Checked = menuItem == selectedMenuItem;
        newItem.Click += this.toolmenuPaperSize_DropDownItem_Click;
        this.toolmenuPaperSize.DropDownItems.Add(newItem);
      }
    }

    #endregion
    #endregion

    #region Event members
    private void toolbuttonOpen_Click(Object sender, EventArgs e)
    {
      // The delegate is copied to a local so that the null check and the call see the same
      // subscriber list. The other click handlers follow the same pattern.
      var d = open;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonSave_Click(Object sender, EventArgs e)
    {
      var d = save;
      if (d != null)
        d(this, EventArgs.Empty);
    }
    
    private void toolbuttonSaveAll_Click(Object sender, EventArgs e)
    {
      var d = saveAll;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonDelete_Click(Object sender, EventArgs e)
    {
      var d = delete;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonDeleteAll_Click(Object sender, EventArgs e)
    {
      var d = deleteAll;
      if (d != null)
        d(this, EventArgs.Empty);
    }
    
    private void toolbuttonExport_Click(Object sender, EventArgs e)
    {
      var d = exportRtf;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonEditDescription_Click(object sender, EventArgs e)
    {
      var d = editDescription;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonCloseTab_Click(Object sender, EventArgs e)
    {
      var d = closeTab;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonPrint_Click(Object sender, EventArgs e)
    {
      var d = print;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonExportToExcel_Click(Object sender, EventArgs e)
    {
      var d = exportToExcel;
      if (d != null)
        d(this, EventArgs.Empty);
    }

    private void toolbuttonZoomIn_Click(Object sender, EventArgs e)
    {
      // All five zoom buttons raise the single Zoom event, and the ToolType in the args tells
      // subscribers which button was clicked.
      var d = zoom;
      if (d != null)
        d(this, new ZoomEventArgs(ToolType.ZoomIn));
    }

    private void toolbuttonZoomOut_Click(Object sender, EventArgs e)
    {
      var d = zoom;
      if (d != null)
        d(this, new ZoomEventArgs(ToolType.ZoomOut));
    }

    private void toolbuttonZoom100_Click(Object sender, EventArgs e)
    {
      var d = zoom;
      if (d != null)
        d(this, new ZoomEventArgs(ToolType.Zoom100Percent));
    }

    private void toolbuttonZoomFitVert_Click(Object sender, EventArgs e)
    {
      var d = zoom;
      if (d != null)
        d(this, new ZoomEventArgs(ToolType.ZoomFitVert));
    }

    private void toolbuttonZoomFitHorz_Click(Object sender, EventArgs e)
    {
      var d = zoom;
      if (d != null)
        d(this, new ZoomEventArgs(ToolType.ZoomFitHorz));
    }

    private void toolbuttonPageFirst_Click(Object sender, EventArgs e)
    {
      // The four page buttons share the Navigate event in the same way, identified by their
      // NavigateXxx ToolType.
      var d = navigate;
      if (d != null)
        d(this, new NavigateEventArgs(ToolType.NavigateFirstPage));
    }

    private void toolbuttonPagePrevious_Click(Object sender, EventArgs e)
    {
      var d = navigate;
      if (d != null)
        d(this, new NavigateEventArgs(ToolType.NavigatePreviousPage));
    }

    private void toolbuttonPageNext_Click(Object sender, EventArgs e)
    {
      var d = navigate;
      if (d != null)
        d(this, new NavigateEventArgs(ToolType.NavigateNextPage));

    }

    private void toolbuttonPageLast_Click(Object sender, EventArgs e)
    {
      var d = navigate;
      if (d != null)
        d(this, new NavigateEventArgs(ToolType.NavigateLastPage));

    }
  
    /// <summary>
    /// Runs for every report-template entry created by UpdateReportTemplateMenu, then raises
    /// ReportTemplateChanged with the clicked entry's Tag.
    /// </summary>
    private void toolmenuReportStyle_DropDownItem_Click(Object sender, EventArgs e)
    {
      ToolStripMenuItem senderMenu = sender as ToolStripMenuItem;
      
      // Leaves the clicked entry as the only checked one, whatever CheckOnClick toggled, so
      // clicking the selected entry again keeps it selected. The loop casts every drop-down entry,
      // so only ToolStripMenuItem objects may be put in this menu.
      foreach (ToolStripMenuItem menuItem in this.toolmenuReportStyle.DropDownItems)
      {
        menuItem.Checked = menuItem == sender;
      }

      var d = reportTemplateChanged;
      if (d != null)
        d(this, new OptionListChangedEventArgs(senderMenu.Tag));
    }

    /// <summary>
    /// Same single-selection logic for paper sizes; raises PaperKindChanged with the clicked
    /// entry's Tag.
    /// </summary>
    private void toolmenuPaperSize_DropDownItem_Click(Object sender, EventArgs e)
    {
      ToolStripMenuItem senderMenu = sender as ToolStripMenuItem;

      foreach (ToolStripMenuItem menuItem in this.toolmenuPaperSize.DropDownItems)
      {
        menuItem.Checked = menuItem == sender;
      }

      var d = paperKindChanged;
      if (d != null)
        d(this, new OptionListChangedEventArgs(senderMenu.Tag));
    }
    #endregion

    #region Helper methods
    /// <summary>
    /// Maps each ToolType to its item, including the submenus inside the settings drop-down and
    /// both text labels. Any other value returns null, which Initialize skips.
    /// </summary>
    private ToolStripItem GetToolstripItemFromToolType(ToolType toolType)
    {
      switch (toolType)
      {
        case ToolType.Open:
          return toolbuttonOpen;
        case ToolType.Save:
          return toolbuttonSave;
        case ToolType.SaveAll:
          return toolbuttonSaveAll;
        case ToolType.Delete:
          return toolbuttonDelete;
        case ToolType.DeleteAll:
          return toolbuttonDeleteAll;
        case ToolType.Export:
          return toolbuttonExport;
        case ToolType.EditDescription:
          return toolbuttonEditDescription;
        case ToolType.CloseTab:
          return toolbuttonCloseTab;
        case ToolType.Print:
          return toolbuttonPrint;
        case ToolType.ExportToExcel:
          return toolbuttonExportToExcel;
        case ToolType.SettingsMenu:
          return toolbuttonSettings;
        case ToolType.PaperKindMenu:
          return toolmenuPaperSize;
        case ToolType.ReportTemplateMenu:
          return toolmenuReportStyle;
        case ToolType.NavigateText:
          return this.toollabelPage;
        case ToolType.NavigateFirstPage:
          return this.toolbuttonPageFirst;
        case ToolType.NavigatePreviousPage:
          return this.toolbuttonPagePrevious;
        case ToolType.NavigateNextPage:
          return this.toolbuttonPageNext;
        case ToolType.NavigateLastPage:
          return this.toolbuttonPageLast;
        case ToolType.ZoomText:
          return this.toollabelZoom;
        case ToolType.ZoomIn:
          return this.toolbuttonZoomIn;
        case ToolType.ZoomOut:
          return this.toolbuttonZoomOut;
        case ToolType.ZoomFitHorz:
          return this.toolbuttonZoomFitHorz;
        case ToolType.ZoomFitVert:
          return this.toolbuttonZoomFitVert;
        case ToolType.Zoom100Percent:
          return this.toolbuttonZoom100;

        default:
          return null;
      }
    }
    #endregion

    #region Visual Studio Designer
    /// <summary>
    /// Designer-built layout: every item starts with Visible = false, and the order passed to
    /// Items.AddRange sets the groups that the separator loop in Initialize evaluates.
    /// toolbuttonExport sits before separator1 in that order even though it is created last.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportViewerToolbar));
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolbuttonOpen = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonSave = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonSaveAll = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonDelete = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonDeleteAll = new System.Windows.Forms.ToolStripButton();
      this.toolseparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolbuttonEditDescription = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonPrint = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonExportToExcel = new System.Windows.Forms.ToolStripButton();
      this.toolseparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolbuttonSettings = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolmenuPaperSize = new System.Windows.Forms.ToolStripMenuItem();
      this.toolmenuReportStyle = new System.Windows.Forms.ToolStripMenuItem();
      this.toolseparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.toollabelZoom = new System.Windows.Forms.ToolStripLabel();
      this.toolbuttonZoomIn = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonZoomOut = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonZoom100 = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonZoomFitVert = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonZoomFitHorz = new System.Windows.Forms.ToolStripButton();
      this.toolseparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.toollabelPage = new System.Windows.Forms.ToolStripLabel();
      this.toolbuttonPageFirst = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonPagePrevious = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonPageNext = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonPageLast = new System.Windows.Forms.ToolStripButton();
      this.toolseparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.toolbuttonCloseTab = new System.Windows.Forms.ToolStripButton();
      this.toolbuttonExport = new System.Windows.Forms.ToolStripButton();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonOpen,
            this.toolbuttonSave,
            this.toolbuttonSaveAll,
            this.toolbuttonDelete,
            this.toolbuttonDeleteAll,
            this.toolbuttonExport,
            this.toolseparator1,
            this.toolbuttonEditDescription,
            this.toolbuttonPrint,
            this.toolbuttonExportToExcel,
            this.toolseparator2,
            this.toolbuttonSettings,
            this.toolseparator3,
            this.toollabelZoom,
            this.toolbuttonZoomIn,
            this.toolbuttonZoomOut,
            this.toolbuttonZoom100,
            this.toolbuttonZoomFitVert,
            this.toolbuttonZoomFitHorz,
            this.toolseparator4,
            this.toollabelPage,
            this.toolbuttonPageFirst,
            this.toolbuttonPagePrevious,
            this.toolbuttonPageNext,
            this.toolbuttonPageLast,
            this.toolseparator5,
            this.toolbuttonCloseTab});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(539, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolbuttonOpen
      // 
      this.toolbuttonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonOpen.Image")));
      this.toolbuttonOpen.Name = "toolbuttonOpen";
      this.toolbuttonOpen.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonOpen.Visible = false;
      this.toolbuttonOpen.Click += new System.EventHandler(this.toolbuttonOpen_Click);
      // 
      // toolbuttonSave
      // 
      this.toolbuttonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonSave.Image")));
      this.toolbuttonSave.Name = "toolbuttonSave";
      this.toolbuttonSave.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonSave.Visible = false;
      this.toolbuttonSave.Click += new System.EventHandler(this.toolbuttonSave_Click);
      // 
      // toolbuttonSaveAll
      // 
      this.toolbuttonSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonSaveAll.Image")));
      this.toolbuttonSaveAll.Name = "toolbuttonSaveAll";
      this.toolbuttonSaveAll.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonSaveAll.Visible = false;
      this.toolbuttonSaveAll.Click += new System.EventHandler(this.toolbuttonSaveAll_Click);
      // 
      // toolbuttonDelete
      // 
      this.toolbuttonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonDelete.Image")));
      this.toolbuttonDelete.Name = "toolbuttonDelete";
      this.toolbuttonDelete.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonDelete.Visible = false;
      this.toolbuttonDelete.Click += new System.EventHandler(this.toolbuttonDelete_Click);
      // 
      // toolbuttonDeleteAll
      // 
      this.toolbuttonDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonDeleteAll.Image")));
      this.toolbuttonDeleteAll.Name = "toolbuttonDeleteAll";
      this.toolbuttonDeleteAll.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonDeleteAll.Visible = false;
      this.toolbuttonDeleteAll.Click += new System.EventHandler(this.toolbuttonDeleteAll_Click);
      // 
      // toolseparator1
      // 
      this.toolseparator1.Name = "toolseparator1";
      this.toolseparator1.Size = new System.Drawing.Size(6, 25);
      this.toolseparator1.Visible = false;
      // 
      // toolbuttonEditDescription
      // 
      this.toolbuttonEditDescription.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonEditDescription.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonEditDescription.Image")));
      this.toolbuttonEditDescription.Name = "toolbuttonEditDescription";
      this.toolbuttonEditDescription.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonEditDescription.Visible = false;
      this.toolbuttonEditDescription.Click += new System.EventHandler(this.toolbuttonEditDescription_Click);
      // 
      // toolbuttonPrint
      // 
      this.toolbuttonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonPrint.Image")));
      this.toolbuttonPrint.Name = "toolbuttonPrint";
      this.toolbuttonPrint.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonPrint.Visible = false;
      this.toolbuttonPrint.Click += new System.EventHandler(this.toolbuttonPrint_Click);
      // 
      // toolbuttonExportToExcel
      // 
      this.toolbuttonExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonExportToExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonExportToExcel.Image")));
      this.toolbuttonExportToExcel.Name = "toolbuttonExportToExcel";
      this.toolbuttonExportToExcel.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonExportToExcel.Visible = false;
      this.toolbuttonExportToExcel.Click += new System.EventHandler(this.toolbuttonExportToExcel_Click);
      // 
      // toolseparator2
      // 
      this.toolseparator2.Name = "toolseparator2";
      this.toolseparator2.Size = new System.Drawing.Size(6, 25);
      this.toolseparator2.Visible = false;
      // 
      // toolbuttonSettings
      // 
      this.toolbuttonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolmenuPaperSize,
            this.toolmenuReportStyle});
      this.toolbuttonSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonSettings.Image")));
      this.toolbuttonSettings.Name = "toolbuttonSettings";
      this.toolbuttonSettings.Size = new System.Drawing.Size(29, 22);
      this.toolbuttonSettings.Visible = false;
      // 
      // toolmenuPaperSize
      // 
      this.toolmenuPaperSize.Name = "toolmenuPaperSize";
      this.toolmenuPaperSize.Size = new System.Drawing.Size(67, 22);
      this.toolmenuPaperSize.Visible = false;
      // 
      // toolmenuReportStyle
      // 
      this.toolmenuReportStyle.Name = "toolmenuReportStyle";
      this.toolmenuReportStyle.Size = new System.Drawing.Size(67, 22);
      this.toolmenuReportStyle.Visible = false;
      // 
      // toolseparator3
      // 
      this.toolseparator3.Name = "toolseparator3";
      this.toolseparator3.Size = new System.Drawing.Size(6, 25);
      this.toolseparator3.Visible = false;
      // 
      // toollabelZoom
      // 
      this.toollabelZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toollabelZoom.Name = "toollabelZoom";
      this.toollabelZoom.Size = new System.Drawing.Size(0, 22);
      this.toollabelZoom.Visible = false;
      // 
      // toolbuttonZoomIn
      // 
      this.toolbuttonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonZoomIn.Image")));
      this.toolbuttonZoomIn.Name = "toolbuttonZoomIn";
      this.toolbuttonZoomIn.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonZoomIn.Visible = false;
      this.toolbuttonZoomIn.Click += new System.EventHandler(this.toolbuttonZoomIn_Click);
      // 
      // toolbuttonZoomOut
      // 
      this.toolbuttonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonZoomOut.Image")));
      this.toolbuttonZoomOut.Name = "toolbuttonZoomOut";
      this.toolbuttonZoomOut.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonZoomOut.Visible = false;
      this.toolbuttonZoomOut.Click += new System.EventHandler(this.toolbuttonZoomOut_Click);
      // 
      // toolbuttonZoom100
      // 
      this.toolbuttonZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonZoom100.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonZoom100.Image")));
      this.toolbuttonZoom100.Name = "toolbuttonZoom100";
      this.toolbuttonZoom100.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonZoom100.Visible = false;
      this.toolbuttonZoom100.Click += new System.EventHandler(this.toolbuttonZoom100_Click);
      // 
      // toolbuttonZoomFitVert
      // 
      this.toolbuttonZoomFitVert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonZoomFitVert.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonZoomFitVert.Image")));
      this.toolbuttonZoomFitVert.Name = "toolbuttonZoomFitVert";
      this.toolbuttonZoomFitVert.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonZoomFitVert.Visible = false;
      this.toolbuttonZoomFitVert.Click += new System.EventHandler(this.toolbuttonZoomFitVert_Click);
      // 
      // toolbuttonZoomFitHorz
      // 
      this.toolbuttonZoomFitHorz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonZoomFitHorz.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonZoomFitHorz.Image")));
      this.toolbuttonZoomFitHorz.Name = "toolbuttonZoomFitHorz";
      this.toolbuttonZoomFitHorz.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonZoomFitHorz.Visible = false;
      this.toolbuttonZoomFitHorz.Click += new System.EventHandler(this.toolbuttonZoomFitHorz_Click);
      // 
      // toolseparator4
      // 
      this.toolseparator4.Name = "toolseparator4";
      this.toolseparator4.Size = new System.Drawing.Size(6, 25);
      this.toolseparator4.Visible = false;
      // 
      // toollabelPage
      // 
      this.toollabelPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toollabelPage.Name = "toollabelPage";
      this.toollabelPage.Size = new System.Drawing.Size(0, 22);
      this.toollabelPage.Visible = false;
      // 
      // toolbuttonPageFirst
      // 
      this.toolbuttonPageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonPageFirst.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonPageFirst.Image")));
      this.toolbuttonPageFirst.Name = "toolbuttonPageFirst";
      this.toolbuttonPageFirst.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonPageFirst.Visible = false;
      this.toolbuttonPageFirst.Click += new System.EventHandler(this.toolbuttonPageFirst_Click);
      // 
      // toolbuttonPagePrevious
      // 
      this.toolbuttonPagePrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonPagePrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonPagePrevious.Image")));
      this.toolbuttonPagePrevious.Name = "toolbuttonPagePrevious";
      this.toolbuttonPagePrevious.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonPagePrevious.Visible = false;
      this.toolbuttonPagePrevious.Click += new System.EventHandler(this.toolbuttonPagePrevious_Click);
      // 
      // toolbuttonPageNext
      // 
      this.toolbuttonPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonPageNext.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonPageNext.Image")));
      this.toolbuttonPageNext.Name = "toolbuttonPageNext";
      this.toolbuttonPageNext.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonPageNext.Visible = false;
      this.toolbuttonPageNext.Click += new System.EventHandler(this.toolbuttonPageNext_Click);
      // 
      // toolbuttonPageLast
      // 
      this.toolbuttonPageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonPageLast.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonPageLast.Image")));
      this.toolbuttonPageLast.Name = "toolbuttonPageLast";
      this.toolbuttonPageLast.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonPageLast.Visible = false;
      this.toolbuttonPageLast.Click += new System.EventHandler(this.toolbuttonPageLast_Click);
      // 
      // toolseparator5
      // 
      this.toolseparator5.Name = "toolseparator5";
      this.toolseparator5.Size = new System.Drawing.Size(6, 25);
      this.toolseparator5.Visible = false;
      // 
      // toolbuttonCloseTab
      // 
      this.toolbuttonCloseTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonCloseTab.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonCloseTab.Image")));
      this.toolbuttonCloseTab.Name = "toolbuttonCloseTab";
      this.toolbuttonCloseTab.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonCloseTab.Visible = false;
      this.toolbuttonCloseTab.Click += new System.EventHandler(this.toolbuttonCloseTab_Click);
      // 
      // toolbuttonExport
      // 
      this.toolbuttonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolbuttonExport.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonExport.Image")));
      this.toolbuttonExport.Name = "toolbuttonExport";
      this.toolbuttonExport.Size = new System.Drawing.Size(23, 22);
      this.toolbuttonExport.Visible = false;
      this.toolbuttonExport.Click += new System.EventHandler(this.toolbuttonExport_Click);
      // 
      // ReportViewerToolbar
      // 
      this.Controls.Add(this.toolStrip1);
      this.Name = "ReportViewerToolbar";
      this.Size = new System.Drawing.Size(600, 25);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
