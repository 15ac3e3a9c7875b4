/*
 * Shows licensing data in a form: a grid lists each license's serial, tag and key, and labels and
 * command buttons are bound to data paths for adding licenses, associating or deassociating the
 * current device, counting free licenses and showing a super-license end time. The constructor
 * builds the controls, hooks the guiManager events and creates an observer subscribed to
 * "LicensingInfo". That observer is attached to dataAccessManager only when guiManager raises
 * Initialized, and released on Release. Each changed update replaces the cached list and rebuilds
 * every grid row. Section headers and column titles are replaced with localized strings once the
 * resource manager is available.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Briririx.DataTypes.Fdh1;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Gui.Licensing
{
	#region GUI Declaration
    public class LicensingGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
    {
#endregion

        #region Initialization
        /// <summary>
        /// Cors initialization method
        /// </summary>
        private void InitializeComponent()
        {
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.panelHorizonalSize = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.parameterSectionDeviceList = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.advancedPanelGrid = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.extendedGridControlLicenses = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
            this.columnKey = new Xceed.Grid.Column();
            this.columnSerial = new Xceed.Grid.Column();
            this.columnTag = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
            this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column11 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column12 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.parameterSectionLicenses = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.commandButtonDeassociateLicense = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.commandButtonAssociateLicense = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.universalLabelFreeLic = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.parameterSectionAddLicense = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.commandButtonAddLicense = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.parameterSectionSuperLicense = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.universalLabelSuperLicenseEndTime = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            this.panelHorizonalSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionDeviceList)).BeginInit();
            this.parameterSectionDeviceList.SuspendLayout();
            this.advancedPanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedGridControlLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionLicenses)).BeginInit();
            this.parameterSectionLicenses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonDeassociateLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAssociateLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelFreeLic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAddLicense)).BeginInit();
            this.parameterSectionAddLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSuperLicense)).BeginInit();
            this.parameterSectionSuperLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelSuperLicenseEndTime)).BeginInit();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.HelpFile = "";
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(673, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(673, 60);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(935, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.panelHorizonalSize);
            this.panelContent.Location = new System.Drawing.Point(0, 69);
            this.panelContent.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.panelContent.Size = new System.Drawing.Size(673, 340);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 409);
            this.panelActionArea.Size = new System.Drawing.Size(673, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = ((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet)((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Help | PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Close)));
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(673, 45);
            this.actionArea.TabIndex = 0;
            // 
            // panelHorizonalSize
            // 
            this.panelHorizonalSize.AutoSize = true;
            this.panelHorizonalSize.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelHorizonalSize.Controls.Add(this.parameterSectionDeviceList);
            this.panelHorizonalSize.Controls.Add(this.parameterSectionLicenses);
            this.panelHorizonalSize.Controls.Add(this.parameterSectionAddLicense);
            this.panelHorizonalSize.Controls.Add(this.parameterSectionSuperLicense);
            this.panelHorizonalSize.Location = new System.Drawing.Point(4, 4);
            this.panelHorizonalSize.Name = "panelHorizonalSize";
            this.panelHorizonalSize.Padding = new System.Windows.Forms.Padding(8);
            this.panelHorizonalSize.Size = new System.Drawing.Size(665, 321);
            this.panelHorizonalSize.TabIndex = 0;
            // 
            // parameterSectionDeviceList
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionDeviceList, true);
            this.parameterSectionDeviceList.AutoSize = true;
            this.parameterSectionDeviceList.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionDeviceList.Controls.Add(this.advancedPanelGrid);
            this.parameterSectionDeviceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionDeviceList.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionDeviceList.HeaderCaption.Text = " ";
            this.parameterSectionDeviceList.Location = new System.Drawing.Point(8, 252);
            this.parameterSectionDeviceList.Name = "parameterSectionDeviceList";
            this.parameterSectionDeviceList.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionDeviceList.Size = new System.Drawing.Size(649, 61);
            this.parameterSectionDeviceList.TabIndex = 5;
            // 
            // advancedPanelGrid
            // 
            this.advancedPanelGrid.AutoSize = true;
            this.advancedPanelGrid.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedPanelGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.advancedPanelGrid.Controls.Add(this.extendedGridControlLicenses);
            this.advancedPanelGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanelGrid.Location = new System.Drawing.Point(16, 21);
            this.advancedPanelGrid.Name = "advancedPanelGrid";
            this.advancedPanelGrid.Size = new System.Drawing.Size(617, 24);
            this.advancedPanelGrid.TabIndex = 7;
            // 
            // extendedGridControlLicenses
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.extendedGridControlLicenses, true);
            this.extendedGridControlLicenses.AutoHeight = true;
            this.extendedGridControlLicenses.AutoSizeColumn = this.columnKey;
            this.extendedGridControlLicenses.AutoSizeColumnMinWidth = 40;
            this.extendedGridControlLicenses.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.ColumnFirstFill;
            this.extendedGridControlLicenses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.extendedGridControlLicenses.Columns.Add(this.columnSerial);
            this.extendedGridControlLicenses.Columns.Add(this.columnTag);
            this.extendedGridControlLicenses.Columns.Add(this.columnKey);
            this.extendedGridControlLicenses.DataRowTemplate = this.dataRowTemplate1;
            this.extendedGridControlLicenses.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedGridControlLicenses.FixedColumnSplitter.Visible = false;
            this.extendedGridControlLicenses.FixedHeaderRows.Add(this.columnManagerRow1);
            this.extendedGridControlLicenses.Location = new System.Drawing.Point(0, 0);
            this.extendedGridControlLicenses.Name = "extendedGridControlLicenses";
            this.extendedGridControlLicenses.RowSelectorPane.Visible = false;
            this.extendedGridControlLicenses.SelectionMode = ((System.Windows.Forms.SelectionMode)(System.Windows.Forms.SelectionMode.None));
            this.extendedGridControlLicenses.Size = new System.Drawing.Size(615, 22);
            this.extendedGridControlLicenses.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.columnSerial});
            this.extendedGridControlLicenses.TabIndex = 2;
            // 
            // column1
            // 
            this.columnKey.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnKey.Title = "Title";
            this.columnKey.VisibleIndex = 2;
            this.columnKey.Initialize("column1", typeof(string));
            // 
            // columnSerial
            // 
            this.columnSerial.Fixed = false;
            this.columnSerial.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.columnSerial.Title = "Serial";
            this.columnSerial.VisibleIndex = 0;
            this.columnSerial.Width = 190;
            this.columnSerial.Initialize("columnSerial", typeof(string));
            // 
            // columnTag
            // 
            this.columnTag.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnTag.Title = "Tag";
            this.columnTag.VisibleIndex = 1;
            this.columnTag.Width = 190;
            this.columnTag.Initialize("columnTag", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("columnSerial");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("columnTag");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("column1");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.WhenRowsFixed;
            this.columnManagerRow1.Visible = true;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("columnSerial");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("columnTag");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("column1");
            // 
            // parameterSectionLicenses
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionLicenses, true);
            this.parameterSectionLicenses.AutoSize = true;
            this.parameterSectionLicenses.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionLicenses.Controls.Add(this.commandButtonDeassociateLicense);
            this.parameterSectionLicenses.Controls.Add(this.commandButtonAssociateLicense);
            this.parameterSectionLicenses.Controls.Add(this.universalLabelFreeLic);
            this.parameterSectionLicenses.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionLicenses.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionLicenses.HeaderCaption.Text = " ";
            this.parameterSectionLicenses.Location = new System.Drawing.Point(8, 129);
            this.parameterSectionLicenses.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.parameterSectionLicenses.Name = "parameterSectionLicenses";
            this.parameterSectionLicenses.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionLicenses.Size = new System.Drawing.Size(649, 123);
            this.parameterSectionLicenses.TabIndex = 3;
            // 
            // commandButtonDeassociateLicense
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonDeassociateLicense, true);
            this.commandButtonDeassociateLicense.AutoSize = true;
            this.commandButtonDeassociateLicense.ButtonOptions.Size = new System.Drawing.Size(617, 23);
            this.commandButtonDeassociateLicense.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeassociateCurrentDevice");
            this.commandButtonDeassociateLicense.DataPathValid = true;
            this.commandButtonDeassociateLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonDeassociateLicense.LabelSettings.Visible = false;
            this.commandButtonDeassociateLicense.Location = new System.Drawing.Point(16, 76);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonDeassociateLicense, true);
            this.commandButtonDeassociateLicense.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonDeassociateLicense.Name = "commandButtonDeassociateLicense";
            this.commandButtonDeassociateLicense.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Normal;
            this.commandButtonDeassociateLicense.Size = new System.Drawing.Size(617, 23);
            this.commandButtonDeassociateLicense.TabIndex = 8;
            // 
            // commandButtonAssociateLicense
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonAssociateLicense, true);
            this.commandButtonAssociateLicense.AutoSize = true;
            this.commandButtonAssociateLicense.ButtonOptions.Size = new System.Drawing.Size(617, 23);
            this.commandButtonAssociateLicense.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AssociateCurrentDevice");
            this.commandButtonAssociateLicense.DataPathValid = true;
            this.commandButtonAssociateLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonAssociateLicense.LabelSettings.Visible = false;
            this.commandButtonAssociateLicense.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonAssociateLicense, true);
            this.commandButtonAssociateLicense.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonAssociateLicense.Name = "commandButtonAssociateLicense";
            this.commandButtonAssociateLicense.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Normal;
            this.commandButtonAssociateLicense.Size = new System.Drawing.Size(617, 23);
            this.commandButtonAssociateLicense.TabIndex = 6;
            // 
            // universalLabelFreeLic
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelFreeLic, true);
            this.universalLabelFreeLic.AutoSize = true;
            this.universalLabelFreeLic.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NumFreeLicenses");
            this.universalLabelFreeLic.DataPathValid = true;
            this.universalLabelFreeLic.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
            this.universalLabelFreeLic.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelFreeLic.LabelOptions.Size = new System.Drawing.Size(285, 13);
            this.universalLabelFreeLic.LabelSettings.Width = 300;
            this.universalLabelFreeLic.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelFreeLic, true);
            this.universalLabelFreeLic.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabelFreeLic.Name = "universalLabelFreeLic";
            this.universalLabelFreeLic.Size = new System.Drawing.Size(617, 16);
            this.universalLabelFreeLic.TabIndex = 3;
            // 
            // parameterSectionAddLicense
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionAddLicense, true);
            this.parameterSectionAddLicense.AutoSize = true;
            this.parameterSectionAddLicense.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionAddLicense.Controls.Add(this.commandButtonAddLicense);
            this.parameterSectionAddLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionAddLicense.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionAddLicense.HeaderCaption.Text = " ";
            this.parameterSectionAddLicense.Location = new System.Drawing.Point(8, 61);
            this.parameterSectionAddLicense.Name = "parameterSectionAddLicense";
            this.parameterSectionAddLicense.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionAddLicense.Size = new System.Drawing.Size(649, 60);
            this.parameterSectionAddLicense.TabIndex = 4;
            // 
            // commandButtonAddLicense
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonAddLicense, true);
            this.commandButtonAddLicense.AutoSize = true;
            this.commandButtonAddLicense.ButtonOptions.Size = new System.Drawing.Size(617, 23);
            this.commandButtonAddLicense.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ActivationTool");
            this.commandButtonAddLicense.DataPathValid = true;
            this.commandButtonAddLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonAddLicense.LabelSettings.Visible = false;
            this.commandButtonAddLicense.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonAddLicense, true);
            this.commandButtonAddLicense.Name = "commandButtonAddLicense";
            this.commandButtonAddLicense.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Normal;
            this.commandButtonAddLicense.Size = new System.Drawing.Size(617, 23);
            this.commandButtonAddLicense.TabIndex = 1;
            // 
            // parameterSectionSuperLicense
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSuperLicense, true);
            this.parameterSectionSuperLicense.AutoHide = true;
            this.parameterSectionSuperLicense.AutoSize = true;
            this.parameterSectionSuperLicense.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionSuperLicense.Controls.Add(this.universalLabelSuperLicenseEndTime);
            this.parameterSectionSuperLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSuperLicense.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSuperLicense.HeaderCaption.Text = " ";
            this.parameterSectionSuperLicense.Location = new System.Drawing.Point(8, 8);
            this.parameterSectionSuperLicense.Name = "parameterSectionSuperLicense";
            this.parameterSectionSuperLicense.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionSuperLicense.Size = new System.Drawing.Size(649, 53);
            this.parameterSectionSuperLicense.TabIndex = 6;
            // 
            // universalLabelSuperLicenseEndTime
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelSuperLicenseEndTime, true);
            this.universalLabelSuperLicenseEndTime.AutoSize = true;
            this.universalLabelSuperLicenseEndTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SuperLicenseEndTime");
            this.universalLabelSuperLicenseEndTime.DataPathValid = true;
            this.universalLabelSuperLicenseEndTime.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
            this.universalLabelSuperLicenseEndTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelSuperLicenseEndTime.LabelOptions.Size = new System.Drawing.Size(285, 13);
            this.universalLabelSuperLicenseEndTime.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Default;
            this.universalLabelSuperLicenseEndTime.LabelSettings.Width = 300;
            this.universalLabelSuperLicenseEndTime.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelSuperLicenseEndTime, true);
            this.universalLabelSuperLicenseEndTime.Name = "universalLabelSuperLicenseEndTime";
            this.universalLabelSuperLicenseEndTime.Size = new System.Drawing.Size(617, 16);
            this.universalLabelSuperLicenseEndTime.TabIndex = 3;
            // 
            // LicensingGui
            // 
            this.Name = "LicensingGui";
            this.Size = new System.Drawing.Size(673, 477);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            this.panelHorizonalSize.ResumeLayout(false);
            this.panelHorizonalSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionDeviceList)).EndInit();
            this.parameterSectionDeviceList.ResumeLayout(false);
            this.parameterSectionDeviceList.PerformLayout();
            this.advancedPanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendedGridControlLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionLicenses)).EndInit();
            this.parameterSectionLicenses.ResumeLayout(false);
            this.parameterSectionLicenses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonDeassociateLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAssociateLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelFreeLic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAddLicense)).EndInit();
            this.parameterSectionAddLicense.ResumeLayout(false);
            this.parameterSectionAddLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSuperLicense)).EndInit();
            this.parameterSectionSuperLicense.ResumeLayout(false);
            this.parameterSectionSuperLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelSuperLicenseEndTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#region Cors private declarations
		/// <summary>
		/// Required designer variable.
		/// </summary>
	    private System.ComponentModel.IContainer components;

		// Mandatory to have for CORS!
		private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelHorizonalSize;
	    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonAddLicense;
	    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionLicenses;
	    private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl extendedGridControlLicenses;
	    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
	    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
	    private Xceed.Grid.Column columnSerial;
	    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
	    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
	    private Xceed.Grid.Column columnTag;
	    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column11;
	    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
	    private Xceed.Grid.Column columnKey;
	    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column12;
	    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
	    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFreeLic;
	    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonAssociateLicense;
	    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelGrid;
	    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonDeassociateLicense;
	    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionAddLicense;
	    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionDeviceList;
	    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSuperLicense;
	    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelSuperLicenseEndTime;

	    /// <summary>
	    /// Created in the constructor, added to dataAccessManager in guiManager_Initialized and
	    /// released in guiManager_Release; its Update event drives every grid refresh.
	    /// </summary>
	    private readonly Observer _licenseObserver;
	    /// <summary>
	    /// Holds the last license list received; the readonly reference means the same instance is
	    /// cleared and refilled on each update, and UpdateGrid reads only from it.
	    /// </summary>
	    private readonly List<Fdh1LicensingInfo> _licensingInfos = new List<Fdh1LicensingInfo>();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion

		#region Methods
		#region constructor
        /// <summary>
        /// InitializeComponent must run before the lines below, because they use controls it
        /// creates, such as dataRowTemplate1 and commandButtonDeassociateLicense.
        /// </summary>
        public LicensingGui()
        {
		    // Side initialization of referenced components 
			PrireLin.Frameworks.GUIBaseModule.GuiBaseControlPort.ForceRealReference();
			
			// Required designer initialization method
			InitializeComponent();
		    
			// Enable UIManager
			guiManager.Initialized += guiManager_Initialized;
			guiManager.Release += guiManager_Release;

            this.IdentificationAreaAvailable = false;
            this.ToolbarsVisible = false;
            this.StatusBarVisible = false;
            
            // The subscription key is the enum value 0, which LicenseObserverOnUpdate matches
            // against each update's ClientReference to filter updates.
            _licenseObserver = new Observer(this);
			_licenseObserver.AddSubscription((int)SubscriptionId.LicenseData,
				new DataPath("LicensingInfo"));
			_licenseObserver.Update += LicenseObserverOnUpdate;
		    // Enabling it here does not attach it to data access; that happens only in
		    // guiManager_Initialized.
		    _licenseObserver.Enabled = true;
            // Set on the row template so the rows UpdateGrid creates through AddNew are based on
            // it.
            this.dataRowTemplate1.AutoHeightMode = Xceed.Grid.AutoHeightMode.CurrentOnly;

            // The deassociate button starts hidden, and the handler below shows it only when the
            // capabilities equal AdvancedMaintenance exactly; any other value hides it again.
            this.commandButtonDeassociateLicense.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            guiManager.UserCapabilitiesChanged += (sender, args) =>
            {
                if (args.UserCapabilities == PrireLin.DataTypes.EUserCapabilities.AdvancedMaintenance)
                {
                    this.commandButtonDeassociateLicense.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
                }
                else
                {
                    this.commandButtonDeassociateLicense.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
                }
            };
		}

        private void guiManager_Initialized(object sender, EventArgs e)
        {
            // Registration waits for guiManager initialization, so the observer is not added to
            // dataAccessManager during construction.
            dataAccessManager.AddObserver(_licenseObserver);
        }

        private void guiManager_Release(object sender, EventArgs e)
        {
            _licenseObserver.Release();
        }

        #endregion
        #region resourceManagerProvider

        /// <summary>
        /// Gets invoked when resource manager is available. Use this event for
        /// initialization that depends on the resource manager.
        /// </summary>
        protected override void
            OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base initialization runs first, before the captions are set from
            // resourceManagerProvider.ResourceManager.
            base.OnResourceManagerProviderInitialization(sender, e);

            var rm = resourceManagerProvider.ResourceManager;

            // Each header caption starts as a single space set in InitializeComponent and is
            // replaced here with a string looked up in the Fdh1.Gui.Licensing.Strings table.
            parameterSectionLicenses.HeaderCaption.Text = rm.GetString("Fdh1.Gui.Licensing.Strings",
               "ParameterSectionLicenses.Label",
               "462107dd-c927-4eb4-8bc4-b93fa3fed45b",
               @"Licensing",
               "Parameter Section Label"
               );

            parameterSectionAddLicense.HeaderCaption.Text = rm.GetString("Fdh1.Gui.Licensing.Strings",
               "ParameterSectionAddLicense.Label",
               "7d91ce51-7a07-4606-bca0-1c872172feba",
               @"Enter new license keys",
               "Parameter Section Label"
               );

            parameterSectionDeviceList.HeaderCaption.Text = rm.GetString("Fdh1.Gui.Licensing.Strings",
               "ParameterSectionDeviceList.Label",
               "f709e5a2-045a-4bfd-bf07-a482df0687ec",
               @"List of licensed devices",
               "Parameter Section Label"
               );

            parameterSectionSuperLicense.HeaderCaption.Text = rm.GetString("Fdh1.Gui.Licensing.Strings",
                "ParameterSectionSuperLicense.Label",
                "a328f061-84ad-4dde-b888-d4897b49783c",
                @"Time-limited evaluation license",
                "Parameter Section Label (only visible when a super license is available)"
                );

            // columnKey was initialized with the field name "column1" and the placeholder title
            // "Title"; only its visible title changes here.
            columnKey.Title = rm.GetString("Fdh1.Gui.Licensing.Strings",
                "LicensingGrid.ColKey.Label",
                "093798d8-11df-4a98-9dc4-94a696ea6e5a",
                @"License Key",
                "Licensing Grid Column Label"
                );

            columnTag.Title = rm.GetString("Fdh1.Gui.Licensing.Strings",
                "LicensingGrid.ColTag.Label",
                "600e4b71-6bef-4c0f-bdee-f52ae81bcc21",
                @"Tag",
                "Licensing Grid Column Label"
                );

            columnSerial.Title = rm.GetString("Fdh1.Gui.Licensing.Strings",
                "LicensingGrid.ColSerial.Label",
                "630df05b-ec04-4cfc-80ec-1c2567499917",
                @"Serial Number",
                "Licensing Grid Column Label"
                );

        }
        #endregion
        #region SubscriptionIds
	    private enum SubscriptionId
	    {
	        LicenseData = 0,
	    }
        #endregion

#region License
        /// <summary>
        /// Handles every update in the batch but skips any that belong to another subscription or
        /// whose value did not change.
        /// </summary>
        private void LicenseObserverOnUpdate(object sender, ObserverUpdateEventArgs observerUpdateEventArgs)
	    {
	        foreach (var update in observerUpdateEventArgs.Updates)
	        {
	            if (update.ClientReference != (int) SubscriptionId.LicenseData || !update.ValueChanged)
	            {
	                continue;
	            }

	            // The as cast gives null for any other value type, and DbC.Assert states that this
	            // is not expected before list.Value is read.
	            var list = update.Value as GenericListValue<Fdh1LicensingInfo>;
	            DbC.Assert(this, list != null, "Unexpected value type received in update!");
	            // The cache is replaced rather than merged, so a shorter incoming list removes the
	            // rows of licenses that are no longer present.
	            _licensingInfos.Clear();
	            _licensingInfos.AddRange(list.Value);
	            UpdateGrid();
	        }
	    }

	    /// <summary>
	    /// Rebuilds the whole grid from _licensingInfos, clearing every existing row inside a
	    /// BeginInit/EndInit pair and then adding one row per entry.
	    /// </summary>
	    private void UpdateGrid()
	    {
	        extendedGridControlLicenses.BeginInit();
	        extendedGridControlLicenses.DataRows.Clear();

	        foreach (var test in _licensingInfos)
	        {
	            var row = extendedGridControlLicenses.DataRows.AddNew();
	            // The row's Tag keeps the source Fdh1LicensingInfo object alongside the displayed
	            // text.
	            row.Tag = test;
	            // Cells are addressed by each column's Index, so the display order set by
	            // VisibleIndex (Serial, Tag, Key) does not affect which value goes into which
	            // column.
	            row.Cells[columnSerial.Index].Value = test.Serial;
	            row.Cells[columnTag.Index].Value = test.Tag;
	            row.Cells[columnKey.Index].Value =
	                PrintLicenseKey(test.LicenseKey);
	            // EndEdit commits the row after its three cell values are written.
	            row.EndEdit();
	        }

	        extendedGridControlLicenses.EndInit();
	    }

        /// <summary>
        /// Splits the key into blocks of four characters joined by hyphens; "ABCDEFGHIJ" becomes
        /// "ABCD-EFGH-IJ", and an empty key gives an empty string.
        /// </summary>
        private string PrintLicenseKey(string key)
        {
            var ret = new StringBuilder();
            var chars = key.ToCharArray();

            for (int i = 0; i< chars.Length;i+=4)
            {
                // The second condition shortens the last block when the length is not a multiple
                // of four; for ten characters the third pass copies only indexes 8 and 9.
                for (int ii = 0; ii < 4 && i + ii < chars.Length; ii++ )
                {
                    ret.Append(chars[i+ii]);
                }
                ret.Append('-');
            }

            // A hyphen is appended after every block, so "ABCDEFGH" first builds "ABCD-EFGH-", and
            // TrimEnd removes that trailing hyphen along with any hyphens the key itself ends
            // with.
            return ret.ToString().TrimEnd('-');
        }

#endregion
        #endregion
	}
}
