/*
 * Builds the commissioning form's main page: a General section with the fieldbus type combobox, a
 * System Commissioning row, and rows for segments 1 to 3, plus a mobile main page, an
 * init-monitoring progress page and the first system wizard page. Each commissioning row pairs a
 * plain button wired to a click handler with data-bound controls for the commissioned flag, the
 * commissioning date and a disable command. Data-bound controls get a DataPath string and a
 * RootPathProvider naming their enclosing section or panel, and sections in turn name a data-path
 * panel. Sizes chain: a child's width plus its container's padding gives the container's width,
 * and each stacked child starts where the one above ends.
 */
using System;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xceed.Grid;

namespace Briririx.Adm.Gui.Commissioning
{
    public partial class CommissioningGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
    {
        #region Private methods

        /// <summary>
        /// Segment buttons share one click handler and carry one-based Tags "1"–"3"; their data
        /// paths index Segment[0]–[2].
        /// </summary>
        private void InitializeMainPageLayout()
        {
            // 
            // universalLabelSegment3CommissioningDate
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegment3CommissioningDate,
                                                         true);
            // Segment 3 row, date column. Every date label in this method uses the same settings,
            // the same 308 by 13 size and the same x of 344; only the Segment index in its
            // DataPath and its Name differ, so a layout change has to be repeated on the segment
            // 1, segment 2 and system rows.
            universalLabelSegment3CommissioningDate.AutoSize = true;
            // The index is zero-based while the button Tag for this row is "3"; the suffix
            // General.RAW_DATA.COMMISSIONING_DATE is shared with the other segments and with the
            // system row, which drops the Segment prefix.
            universalLabelSegment3CommissioningDate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[2].General.RAW_DATA.COMMISSIONING_DATE");
            universalLabelSegment3CommissioningDate.DataPathValid = true;
            // DateTime tells the label to treat the bound value as a date. The same type is set on
            // every commissioning date label here.
            universalLabelSegment3CommissioningDate.DataType =
                PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
            universalLabelSegment3CommissioningDate.Dock = DockStyle.Top;
            // The label's drawn area is set to the full control size, 308 by 13, so the label text
            // takes the whole control.
            universalLabelSegment3CommissioningDate.LabelOptions.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment3CommissioningDate.LabelSettings.Visible = false;
            // Column layout of a row, traced left to right: command button 0 to 144, disable
            // button 160 to 304, status picture 320 to 336, date label 344 to 652. The 652 end
            // matches the row panel's width, so widening any column means shifting every later x
            // and resizing the panel.
            universalLabelSegment3CommissioningDate.Location = new System.Drawing.Point(344, 0);
            // Only controls with a DataPath are registered here. The plain segment and system
            // buttons and the advanced panels are not registered.
            guiManager.SetManagedByGuiFramework(universalLabelSegment3CommissioningDate, true);
            universalLabelSegment3CommissioningDate.Margin = new Padding(344, 0, 0, 0);
            universalLabelSegment3CommissioningDate.Name = "universalLabelSegment3CommissioningDate";
            // The same ParameterStateVisibility value is set on the date label, disable button and
            // status picture of every commissioning row, but not on the fieldbus comboboxes or the
            // mobile textbox.
            universalLabelSegment3CommissioningDate.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            // All three segment rows share this one section as their root, which is why each
            // DataPath carries an explicit Segment index instead of relying on the root.
            universalLabelSegment3CommissioningDate.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            universalLabelSegment3CommissioningDate.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment3CommissioningDate.TabIndex = 0;
            // 
            // commandButtonDisableSegment3
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(commandButtonDisableSegment3, true);
            commandButtonDisableSegment3.AutoSize = true;
            commandButtonDisableSegment3.ButtonOptions.Size = new System.Drawing.Size(144, 23);
            // Binds the disable command to Segment[2].General.DisableSegment. Segments 1 and 2 use
            // the same path with indexes 0 and 1.
            commandButtonDisableSegment3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[2].General.DisableSegment");
            commandButtonDisableSegment3.DataPathValid = true;
            commandButtonDisableSegment3.LabelSettings.Visible = false;
            // x 160 leaves a 16 pixel gap after the 144-wide commissioning button at x 0. The
            // button's ButtonOptions size matches the control size, 144 by 23.
            commandButtonDisableSegment3.Location = new System.Drawing.Point(160, 0);
            guiManager.SetManagedByGuiFramework(commandButtonDisableSegment3, true);
            commandButtonDisableSegment3.Name = "commandButtonDisableSegment3";
            commandButtonDisableSegment3.ParameterStateVisibility =
                                                    ControlVisibility.VisibleInReadWrite;
            commandButtonDisableSegment3.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            commandButtonDisableSegment3.Size = new System.Drawing.Size(144, 23);
            commandButtonDisableSegment3.TabIndex = 2;
            // 
            // booleanPictureboxSegment3CommissioningSuccessful
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanPictureboxSegment3CommissioningSuccessful,
                                                         true);
            booleanPictureboxSegment3CommissioningSuccessful.AutoSize = true;
            // Boolean status picture for the segment's IsCommissioned value, drawn as a 16 by 16
            // picture with no label.
            booleanPictureboxSegment3CommissioningSuccessful.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[2].General.IsCommissioned");
            booleanPictureboxSegment3CommissioningSuccessful.DataPathValid = true;
            booleanPictureboxSegment3CommissioningSuccessful.LabelSettings.Visible = false;
            // x 320 leaves 16 pixels after the disable button, which ends at 304; the 16-wide
            // picture ends at 336, which leaves 8 pixels before the date label at 344.
            booleanPictureboxSegment3CommissioningSuccessful.Location = new System.Drawing.Point(320, 0);
            guiManager.SetManagedByGuiFramework(booleanPictureboxSegment3CommissioningSuccessful, true);
            booleanPictureboxSegment3CommissioningSuccessful.Name = "booleanPictureboxSegment3CommissioningSuccessful";
            booleanPictureboxSegment3CommissioningSuccessful.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            booleanPictureboxSegment3CommissioningSuccessful.RootPathProvider =
                parameterSectionMainPageSegmentCommissioning;
            booleanPictureboxSegment3CommissioningSuccessful.Size = new System.Drawing.Size(16, 16);
            booleanPictureboxSegment3CommissioningSuccessful.TabIndex = 1;
            // 
            // buttonSegment3Commissioning
            // 
            buttonSegment3Commissioning.AutoSize = true;
            buttonSegment3Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            buttonSegment3Commissioning.Location = new System.Drawing.Point(0, 0);
            buttonSegment3Commissioning.Name = "buttonSegment3Commissioning";
            buttonSegment3Commissioning.Size = new System.Drawing.Size(144, 23);
            buttonSegment3Commissioning.TabIndex = 0;
            // The shared click handler receives this Tag; the row text and Tag must agree, or a
            // click acts on a different segment than the caption names.
            buttonSegment3Commissioning.Tag = "3";
            buttonSegment3Commissioning.Text = "Segment 3 Commissioning";
            // All three segment buttons subscribe the same handler, so commissioning behavior
            // differs per segment only through the Tag value above.
            buttonSegment3Commissioning.Click += new EventHandler(ButtonSegmentCommissioning_Click);
            // 
            // advancedPanelMainPageSegment2Commissioning
            // 
            advancedPanelMainPageSegment2Commissioning.AutoSize = true;
            advancedPanelMainPageSegment2Commissioning.AutoSizeDirection =
                                    PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            // Children are added in reverse of their vertical order: the reset link is added
            // first, yet the recorded Locations put the date label at y 0 and the link at y 13.
            // Changing the Add order of the docked children can swap them.
            advancedPanelMainPageSegment2Commissioning.Controls.Add(linklabelResetBaselineSegment2);
            advancedPanelMainPageSegment2Commissioning.Controls.Add(universalLabelSegment2CommissioningDate);
            advancedPanelMainPageSegment2Commissioning.Controls.Add(commandButtonDisableSegment2);
            advancedPanelMainPageSegment2Commissioning.Controls.Add(
                booleanPictureboxSegment2CommissioningSuccessful);
            advancedPanelMainPageSegment2Commissioning.Controls.Add(buttonSegment2Commissioning);
            advancedPanelMainPageSegment2Commissioning.Dock = DockStyle.Top;
            // Segment rows stack by height plus bottom margin: segment 1 starts at y 21, is 26
            // high and has a 24 pixel bottom margin, so segment 2 starts at 21 + 26 + 24 = 71.
            advancedPanelMainPageSegment2Commissioning.Location = new System.Drawing.Point(16, 71);
            advancedPanelMainPageSegment2Commissioning.Margin = new Padding(0, 0, 0, 24);
            advancedPanelMainPageSegment2Commissioning.Name = "advancedPanelMainPageSegment2Commissioning";
            // Height 26 is two 13 pixel lines in the right-hand column, the date label at y 0 and
            // the reset link at y 13; the 23 pixel buttons fit inside it.
            advancedPanelMainPageSegment2Commissioning.Size = new System.Drawing.Size(652, 26);
            advancedPanelMainPageSegment2Commissioning.TabIndex = 3;
            // 
            // linklabelResetBaselineSegment2
            // 
            codiaTooltip.SetAdvancedTooltipClientDetected(linklabelResetBaselineSegment2, true);
            // Reset links are registered with SetAdvancedTooltipClientDetected, whereas the
            // data-bound controls use SetAdvancedTooltipProxyDetected.
            linklabelResetBaselineSegment2.AutoSize = true;
            linklabelResetBaselineSegment2.AutoSizeDirection = AutoSizeDirection.Width;
            linklabelResetBaselineSegment2.Dock = DockStyle.Top;
            linklabelResetBaselineSegment2.FontStyle = System.Drawing.FontStyle.Regular;
            // Shares the date column: the same x of 344, width 308 and left margin as the date
            // label, placed directly beneath it at y 13.
            linklabelResetBaselineSegment2.Location = new System.Drawing.Point(344, 13);
            linklabelResetBaselineSegment2.Margin = new Padding(344, 0, 0, 0);
            linklabelResetBaselineSegment2.Name = "linklabelResetBaselineSegment2";
            linklabelResetBaselineSegment2.Padding = new Padding(0);
            linklabelResetBaselineSegment2.Size = new System.Drawing.Size(308, 13);
            linklabelResetBaselineSegment2.TabIndex = 1;
            linklabelResetBaselineSegment2.TabStop = true;
            linklabelResetBaselineSegment2.Text = "Reset Baseline";
            // Starts hidden and has no DataPath and no guiManager registration; nothing in this
            // method makes it visible.
            linklabelResetBaselineSegment2.Visible = false;
            // Segment 1 and 2 reset links share this handler and carry no Tag, unlike the segment
            // buttons.
            linklabelResetBaselineSegment2.Click += new EventHandler(LinkLabelResetBaseline_Click);
            // 
            // universalLabelSegment2CommissioningDate
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegment2CommissioningDate,
                                                         true);
            universalLabelSegment2CommissioningDate.AutoSize = true;
            // Same as the segment 3 date label, with Segment[1] for the second row.
            universalLabelSegment2CommissioningDate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[1].General.RAW_DATA.COMMISSIONING_DATE");
            universalLabelSegment2CommissioningDate.DataPathValid = true;
            universalLabelSegment2CommissioningDate.DataType =
                PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
            universalLabelSegment2CommissioningDate.Dock = DockStyle.Top;
            universalLabelSegment2CommissioningDate.LabelOptions.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment2CommissioningDate.LabelSettings.Visible = false;
            universalLabelSegment2CommissioningDate.Location = new System.Drawing.Point(344, 0);
            guiManager.SetManagedByGuiFramework(universalLabelSegment2CommissioningDate, true);
            universalLabelSegment2CommissioningDate.Margin = new Padding(344, 0, 0, 0);
            universalLabelSegment2CommissioningDate.Name = "universalLabelSegment2CommissioningDate";
            universalLabelSegment2CommissioningDate.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            universalLabelSegment2CommissioningDate.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            universalLabelSegment2CommissioningDate.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment2CommissioningDate.TabIndex = 0;
            // 
            // booleanPictureboxSegment2CommissioningSuccessful
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanPictureboxSegment2CommissioningSuccessful,
                                                         true);
            booleanPictureboxSegment2CommissioningSuccessful.AutoSize = true;
            // Segment 2's IsCommissioned flag, at the same x, size and TabIndex as in the other
            // rows.
            booleanPictureboxSegment2CommissioningSuccessful.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[1].General.IsCommissioned");
            booleanPictureboxSegment2CommissioningSuccessful.DataPathValid = true;
            booleanPictureboxSegment2CommissioningSuccessful.LabelSettings.Visible = false;
            booleanPictureboxSegment2CommissioningSuccessful.Location = new System.Drawing.Point(320, 0);
            guiManager.SetManagedByGuiFramework(booleanPictureboxSegment2CommissioningSuccessful, true);
            booleanPictureboxSegment2CommissioningSuccessful.Name = "booleanPictureboxSegment2CommissioningSuccessful";
            booleanPictureboxSegment2CommissioningSuccessful.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            booleanPictureboxSegment2CommissioningSuccessful.RootPathProvider =
                parameterSectionMainPageSegmentCommissioning;
            booleanPictureboxSegment2CommissioningSuccessful.Size = new System.Drawing.Size(16, 16);
            booleanPictureboxSegment2CommissioningSuccessful.TabIndex = 1;
            // 
            // buttonSegment2Commissioning
            // 
            buttonSegment2Commissioning.AutoSize = true;
            buttonSegment2Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            buttonSegment2Commissioning.Location = new System.Drawing.Point(0, 0);
            buttonSegment2Commissioning.Name = "buttonSegment2Commissioning";
            buttonSegment2Commissioning.Size = new System.Drawing.Size(144, 23);
            buttonSegment2Commissioning.TabIndex = 0;
            // Tag "2" selects Segment[1] in the shared handler.
            buttonSegment2Commissioning.Tag = "2";
            buttonSegment2Commissioning.Text = "Segment 2 Commissioning";
            buttonSegment2Commissioning.Click += new EventHandler(ButtonSegmentCommissioning_Click);
            // 
            // commandButtonDisableSegment2
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(commandButtonDisableSegment2, true);
            commandButtonDisableSegment2.AutoSize = true;
            commandButtonDisableSegment2.ButtonOptions.Size = new System.Drawing.Size(144, 23);
            // Segment 2's DisableSegment path, index 1.
            commandButtonDisableSegment2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[1].General.DisableSegment");
            commandButtonDisableSegment2.DataPathValid = true;
            commandButtonDisableSegment2.LabelSettings.Visible = false;
            commandButtonDisableSegment2.Location = new System.Drawing.Point(160, 0);
            guiManager.SetManagedByGuiFramework(commandButtonDisableSegment2, true);
            commandButtonDisableSegment2.Name = "commandButtonDisableSegment2";
            commandButtonDisableSegment2.ParameterStateVisibility =
                                                    ControlVisibility.VisibleInReadWrite;
            commandButtonDisableSegment2.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            commandButtonDisableSegment2.Size = new System.Drawing.Size(144, 23);
            commandButtonDisableSegment2.TabIndex = 2;
            // 
            // advancedPanelMainPageSegment1Commissioning
            // 
            advancedPanelMainPageSegment1Commissioning.AutoSize = true;
            // Segment 1 row. Its five children, sizes and margins match segment 2's; only the
            // names, paths and Tag differ.
            advancedPanelMainPageSegment1Commissioning.AutoSizeDirection =
                                    PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            advancedPanelMainPageSegment1Commissioning.Controls.Add(linklabelResetBaselineSegment1);
            advancedPanelMainPageSegment1Commissioning.Controls.Add(universalLabelSegment1CommissioningDate);
            advancedPanelMainPageSegment1Commissioning.Controls.Add(commandButtonDisableSegment1);
            advancedPanelMainPageSegment1Commissioning.Controls.Add(
                booleanPictureboxSegment1CommissioningSuccessful);
            advancedPanelMainPageSegment1Commissioning.Controls.Add(buttonSegment1Commissioning);
            advancedPanelMainPageSegment1Commissioning.Dock = DockStyle.Top;
            // y 21 places the first row directly under the section header area; the same 21 is
            // used for the first panel in every section in this method.
            advancedPanelMainPageSegment1Commissioning.Location = new System.Drawing.Point(16, 21);
            advancedPanelMainPageSegment1Commissioning.Margin = new Padding(0, 0, 0, 24);
            advancedPanelMainPageSegment1Commissioning.Name = "advancedPanelMainPageSegment1Commissioning";
            advancedPanelMainPageSegment1Commissioning.Size = new System.Drawing.Size(652, 26);
            advancedPanelMainPageSegment1Commissioning.TabIndex = 1;
            // 
            // linklabelResetBaselineSegment1
            // 
            codiaTooltip.SetAdvancedTooltipClientDetected(linklabelResetBaselineSegment1, true);
            linklabelResetBaselineSegment1.AutoSize = true;
            linklabelResetBaselineSegment1.AutoSizeDirection = AutoSizeDirection.Width;
            linklabelResetBaselineSegment1.Dock = DockStyle.Top;
            linklabelResetBaselineSegment1.FontStyle = System.Drawing.FontStyle.Regular;
            linklabelResetBaselineSegment1.Location = new System.Drawing.Point(344, 13);
            linklabelResetBaselineSegment1.Margin = new Padding(344, 0, 0, 0);
            linklabelResetBaselineSegment1.Name = "linklabelResetBaselineSegment1";
            linklabelResetBaselineSegment1.Padding = new Padding(0);
            linklabelResetBaselineSegment1.Size = new System.Drawing.Size(308, 13);
            linklabelResetBaselineSegment1.TabIndex = 1;
            linklabelResetBaselineSegment1.TabStop = true;
            linklabelResetBaselineSegment1.Text = "Reset Baseline";
            linklabelResetBaselineSegment1.Visible = false;
            linklabelResetBaselineSegment1.Click += new EventHandler(LinkLabelResetBaseline_Click);
            // 
            // universalLabelSegment1CommissioningDate
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegment1CommissioningDate,
                                                         true);
            universalLabelSegment1CommissioningDate.AutoSize = true;
            // Segment[0] is the first segment, matching the row's Tag of "1".
            universalLabelSegment1CommissioningDate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[0].General.RAW_DATA.COMMISSIONING_DATE");
            universalLabelSegment1CommissioningDate.DataPathValid = true;
            universalLabelSegment1CommissioningDate.DataType =
                PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
            universalLabelSegment1CommissioningDate.Dock = DockStyle.Top;
            universalLabelSegment1CommissioningDate.LabelOptions.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment1CommissioningDate.LabelSettings.Visible = false;
            universalLabelSegment1CommissioningDate.Location = new System.Drawing.Point(344, 0);
            guiManager.SetManagedByGuiFramework(universalLabelSegment1CommissioningDate, true);
            universalLabelSegment1CommissioningDate.Margin = new Padding(344, 0, 0, 0);
            universalLabelSegment1CommissioningDate.Name = "universalLabelSegment1CommissioningDate";
            universalLabelSegment1CommissioningDate.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            universalLabelSegment1CommissioningDate.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            universalLabelSegment1CommissioningDate.Size = new System.Drawing.Size(308, 13);
            universalLabelSegment1CommissioningDate.TabIndex = 0;
            // 
            // commandButtonDisableSegment1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(commandButtonDisableSegment1, true);
            commandButtonDisableSegment1.AutoSize = true;
            commandButtonDisableSegment1.ButtonOptions.Size = new System.Drawing.Size(144, 23);
            // Segment 1's DisableSegment path, index 0.
            commandButtonDisableSegment1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[0].General.DisableSegment");
            commandButtonDisableSegment1.DataPathValid = true;
            commandButtonDisableSegment1.LabelSettings.Visible = false;
            commandButtonDisableSegment1.Location = new System.Drawing.Point(160, 0);
            guiManager.SetManagedByGuiFramework(commandButtonDisableSegment1, true);
            commandButtonDisableSegment1.Name = "commandButtonDisableSegment1";
            commandButtonDisableSegment1.ParameterStateVisibility =
                                                    ControlVisibility.VisibleInReadWrite;
            commandButtonDisableSegment1.RootPathProvider = parameterSectionMainPageSegmentCommissioning;
            commandButtonDisableSegment1.Size = new System.Drawing.Size(144, 23);
            commandButtonDisableSegment1.TabIndex = 2;
            // 
            // booleanPictureboxSegment1CommissioningSuccessful
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanPictureboxSegment1CommissioningSuccessful,
                                                         true);
            booleanPictureboxSegment1CommissioningSuccessful.AutoSize = true;
            // Segment 1's IsCommissioned flag, index 0.
            booleanPictureboxSegment1CommissioningSuccessful.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[0].General.IsCommissioned");
            booleanPictureboxSegment1CommissioningSuccessful.DataPathValid = true;
            booleanPictureboxSegment1CommissioningSuccessful.LabelSettings.Visible = false;
            booleanPictureboxSegment1CommissioningSuccessful.Location = new System.Drawing.Point(320, 0);
            guiManager.SetManagedByGuiFramework(booleanPictureboxSegment1CommissioningSuccessful, true);
            booleanPictureboxSegment1CommissioningSuccessful.Name = "booleanPictureboxSegment1CommissioningSuccessful";
            booleanPictureboxSegment1CommissioningSuccessful.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            booleanPictureboxSegment1CommissioningSuccessful.RootPathProvider =
                parameterSectionMainPageSegmentCommissioning;
            booleanPictureboxSegment1CommissioningSuccessful.Size = new System.Drawing.Size(16, 16);
            booleanPictureboxSegment1CommissioningSuccessful.TabIndex = 1;
            // 
            // buttonSegment1Commissioning
            // 
            buttonSegment1Commissioning.AutoSize = true;
            buttonSegment1Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            buttonSegment1Commissioning.Location = new System.Drawing.Point(0, 0);
            buttonSegment1Commissioning.Name = "buttonSegment1Commissioning";
            buttonSegment1Commissioning.Size = new System.Drawing.Size(144, 23);
            buttonSegment1Commissioning.TabIndex = 0;
            // Tag "1", the lowest value the shared handler gets from this method.
            buttonSegment1Commissioning.Tag = "1";
            buttonSegment1Commissioning.Text = "Segment 1 Commissioning";
            buttonSegment1Commissioning.Click += new EventHandler(ButtonSegmentCommissioning_Click);
            // 
            // parameterSectionMainPageSystemCommissioning
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionMainPageSystemCommissioning, true);
            parameterSectionMainPageSystemCommissioning.AutoSize = true;
            parameterSectionMainPageSystemCommissioning.AutoSizeDirection = AutoSizeDirection.Width;
            // The system section holds a single row panel, unlike the segment section, which has
            // one panel per segment.
            parameterSectionMainPageSystemCommissioning.Controls.Add(advancedPanelMainPageSystemCommissioning);
            parameterSectionMainPageSystemCommissioning.DataPathValid = true;
            parameterSectionMainPageSystemCommissioning.Dock = DockStyle.Top;
            parameterSectionMainPageSystemCommissioning.HeaderCaption.FontStyle =
                System.Drawing.FontStyle.Bold;
            parameterSectionMainPageSystemCommissioning.HeaderCaption.Text = "System Commissioning";
            // y 82 follows the General section: it starts at y 8 and is 74 high, so 8 + 74 = 82.
            parameterSectionMainPageSystemCommissioning.Location = new System.Drawing.Point(8, 82);
            parameterSectionMainPageSystemCommissioning.Name = "parameterSectionMainPageSystemCommissioning";
            // Inner padding of 16 on each side turns the 652-wide row into the 684-wide section;
            // height 76 traces as 21 for the row's start, 23 for the row, and 32 bottom padding.
            parameterSectionMainPageSystemCommissioning.PaddingInner = new Padding(16, 8, 16, 32);
            // The system rows bind to paths starting at General with no Segment index, resolved
            // through this section and dataPathPanelMainPage.
            parameterSectionMainPageSystemCommissioning.RootPathProvider = dataPathPanelMainPage;
            parameterSectionMainPageSystemCommissioning.Size = new System.Drawing.Size(684, 76);
            parameterSectionMainPageSystemCommissioning.TabIndex = 1;
            // 
            // advancedPanelMainPageSystemCommissioning
            // 
            advancedPanelMainPageSystemCommissioning.AutoSize = true;
            advancedPanelMainPageSystemCommissioning.AutoSizeDirection =
                                    PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            // Only three children: the system row has no disable button and no reset link, so the
            // right-hand column holds just the date label.
            advancedPanelMainPageSystemCommissioning.Controls.Add(universalLabelSystemCommissioningDate);
            advancedPanelMainPageSystemCommissioning.Controls.Add(
                booleanPictureboxSystemCommissioningSuccessful);
            advancedPanelMainPageSystemCommissioning.Controls.Add(buttonSystemCommissioning);
            advancedPanelMainPageSystemCommissioning.Dock = DockStyle.Top;
            advancedPanelMainPageSystemCommissioning.Location = new System.Drawing.Point(16, 21);
            advancedPanelMainPageSystemCommissioning.Name = "advancedPanelMainPageSystemCommissioning";
            // Height 23 equals the command button's height; the 13 pixel date label and the 16
            // pixel picture fit within it.
            advancedPanelMainPageSystemCommissioning.Size = new System.Drawing.Size(652, 23);
            advancedPanelMainPageSystemCommissioning.TabIndex = 1;
            // 
            // universalLabelSystemCommissioningDate
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSystemCommissioningDate,
                                                         true);
            universalLabelSystemCommissioningDate.AutoSize = true;
            // Same suffix as the segment date paths, without a Segment[] prefix.
            universalLabelSystemCommissioningDate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "General.RAW_DATA.COMMISSIONING_DATE");
            universalLabelSystemCommissioningDate.DataPathValid = true;
            universalLabelSystemCommissioningDate.DataType =
                PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
            universalLabelSystemCommissioningDate.Dock = DockStyle.Top;
            universalLabelSystemCommissioningDate.LabelOptions.Size = new System.Drawing.Size(308, 13);
            universalLabelSystemCommissioningDate.LabelSettings.Visible = false;
            universalLabelSystemCommissioningDate.Location = new System.Drawing.Point(344, 0);
            guiManager.SetManagedByGuiFramework(universalLabelSystemCommissioningDate, true);
            universalLabelSystemCommissioningDate.Margin = new Padding(344, 0, 0, 0);
            universalLabelSystemCommissioningDate.Name = "universalLabelSystemCommissioningDate";
            universalLabelSystemCommissioningDate.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            // Root is the system section, not the shared segment section used by the segment rows.
            universalLabelSystemCommissioningDate.RootPathProvider = parameterSectionMainPageSystemCommissioning;
            universalLabelSystemCommissioningDate.Size = new System.Drawing.Size(308, 13);
            // TabIndex 2 here, while the segment date labels use 0.
            universalLabelSystemCommissioningDate.TabIndex = 2;
            // 
            // booleanPictureboxSystemCommissioningSuccessful
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanPictureboxSystemCommissioningSuccessful,
                                                         true);
            booleanPictureboxSystemCommissioningSuccessful.AutoSize = true;
            booleanPictureboxSystemCommissioningSuccessful.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "General.IsCommissioned");
            booleanPictureboxSystemCommissioningSuccessful.DataPathValid = true;
            booleanPictureboxSystemCommissioningSuccessful.LabelSettings.Visible = false;
            booleanPictureboxSystemCommissioningSuccessful.Location = new System.Drawing.Point(320, 0);
            guiManager.SetManagedByGuiFramework(booleanPictureboxSystemCommissioningSuccessful, true);
            booleanPictureboxSystemCommissioningSuccessful.Name = "booleanPictureboxSystemCommissioningSuccessful";
            booleanPictureboxSystemCommissioningSuccessful.ParameterStateVisibility =
                ControlVisibility.VisibleInReadWrite;
            booleanPictureboxSystemCommissioningSuccessful.RootPathProvider =
                parameterSectionMainPageSystemCommissioning;
            booleanPictureboxSystemCommissioningSuccessful.Size = new System.Drawing.Size(16, 16);
            booleanPictureboxSystemCommissioningSuccessful.TabIndex = 1;
            // 
            // buttonSystemCommissioning
            // 
            buttonSystemCommissioning.AutoSize = true;
            buttonSystemCommissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            buttonSystemCommissioning.Location = new System.Drawing.Point(0, 0);
            buttonSystemCommissioning.Name = "buttonSystemCommissioning";
            buttonSystemCommissioning.Size = new System.Drawing.Size(144, 23);
            buttonSystemCommissioning.TabIndex = 0;
            // No Tag is set, since this button has its own handler rather than the shared segment
            // one.
            buttonSystemCommissioning.Text = "System Commissioning";
            // Separate handler from ButtonSegmentCommissioning_Click.
            buttonSystemCommissioning.Click += new EventHandler(ButtonSystemCommissioning_Click);
            // 
            // parameterSectionMainPageGeneral
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionMainPageGeneral, true);
            parameterSectionMainPageGeneral.AutoSize = true;
            parameterSectionMainPageGeneral.AutoSizeDirection = AutoSizeDirection.Width;
            // The General section contains only the fieldbus type panel.
            parameterSectionMainPageGeneral.Controls.Add(advancedPanelMainPageFieldbusType);
            parameterSectionMainPageGeneral.DataPathValid = true;
            parameterSectionMainPageGeneral.Dock = DockStyle.Top;
            parameterSectionMainPageGeneral.HeaderCaption.FontStyle =
                System.Drawing.FontStyle.Bold;
            parameterSectionMainPageGeneral.HeaderCaption.Text = "General";
            parameterSectionMainPageGeneral.Location = new System.Drawing.Point(8, 8);
            parameterSectionMainPageGeneral.Name = "parameterSectionMainPageGeneral";
            parameterSectionMainPageGeneral.PaddingInner = new Padding(16, 8, 16, 32);
            parameterSectionMainPageGeneral.RootPathProvider = dataPathPanelMainPage;
            // Height 74 traces as 21 for the panel's start, 21 for the combobox row, and 32 bottom
            // padding.
            parameterSectionMainPageGeneral.Size = new System.Drawing.Size(684, 74);
            parameterSectionMainPageGeneral.TabIndex = 0;
            // 
            // advancedPanelMainPageFieldbusType
            // 
            advancedPanelMainPageFieldbusType.AutoSize = true;
            advancedPanelMainPageFieldbusType.AutoSizeDirection = AutoSizeDirection.Width;
            advancedPanelMainPageFieldbusType.Controls.Add(enumComboboxMainPageFieldbusType);
            advancedPanelMainPageFieldbusType.Dock = DockStyle.Top;
            advancedPanelMainPageFieldbusType.Location = new System.Drawing.Point(16, 21);
            advancedPanelMainPageFieldbusType.Name = "advancedPanelMainPageFieldbusType";
            // Height 21 matches the combobox's height, so the panel fits exactly one combobox row.
            advancedPanelMainPageFieldbusType.Size = new System.Drawing.Size(652, 21);
            advancedPanelMainPageFieldbusType.TabIndex = 1;
            // 
            // enumComboboxMainPageFieldbusType
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(enumComboboxMainPageFieldbusType, true);
            enumComboboxMainPageFieldbusType.AutoSize = true;
            enumComboboxMainPageFieldbusType.ComboboxOptions.Size = new System.Drawing.Size(153, 21);
            enumComboboxMainPageFieldbusType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Management.C_FIELDBUS_TYPE");
            enumComboboxMainPageFieldbusType.DataPathValid = true;
            // Label width 135 plus the 153-wide combobox gives 288 of the control's 320 width.
            enumComboboxMainPageFieldbusType.LabelSettings.Width = 135;
            enumComboboxMainPageFieldbusType.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(enumComboboxMainPageFieldbusType, true);
            enumComboboxMainPageFieldbusType.Name = "enumComboboxMainPageFieldbusType";
            enumComboboxMainPageFieldbusType.RootPathProvider = parameterSectionMainPageGeneral;
            enumComboboxMainPageFieldbusType.Size = new System.Drawing.Size(320, 21);
            enumComboboxMainPageFieldbusType.TabIndex = 0;
            // 
            // defaultWizardMainPageMobile
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardMainPageMobile, true);
            // Mobile variant of the main page. It uses the same 798 by 506 size as the other
            // wizard pages set up here.
            defaultWizardMainPageMobile.Location = new System.Drawing.Point(0, 0);
            defaultWizardMainPageMobile.Name = "defaultWizardMainPageMobile";
            // AutoScroll lets the content panel scroll when its 405 pixel content does not fit the
            // visible area.
            defaultWizardMainPageMobile.PanelContent.AutoScroll = true;
            defaultWizardMainPageMobile.PanelContent.Controls.Add(dataPathPanelMainPageMobile);
            defaultWizardMainPageMobile.Size = new System.Drawing.Size(798, 506);
            defaultWizardMainPageMobile.TabIndex = 1;
            // 
            // dataPathPanelMainPageMobile
            // 
            dataPathPanelMainPageMobile.AutoSize = true;
            dataPathPanelMainPageMobile.AutoSizeDirection = AutoSizeDirection.Width;
            // Added in reverse of vertical order: the topology view is added first yet sits at y
            // 94, and the General section added second sits at y 8.
            dataPathPanelMainPageMobile.Controls.Add(expertTopologyMainPageMobile);
            dataPathPanelMainPageMobile.Controls.Add(parameterSectionMainPageMobileGeneral);
            dataPathPanelMainPageMobile.Location = new System.Drawing.Point(0, 0);
            dataPathPanelMainPageMobile.Name = "dataPathPanelMainPageMobile";
            // Padding of 8 on each side gives 684 + 16 = 700 width for the panel around its
            // 684-wide children.
            dataPathPanelMainPageMobile.Padding = new Padding(8);
            dataPathPanelMainPageMobile.Size = new System.Drawing.Size(700, 405);
            dataPathPanelMainPageMobile.TabIndex = 0;
            // 
            // expertTopologyMainPageMobile
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(expertTopologyMainPageMobile, true);
            expertTopologyMainPageMobile.AutoSize = true;
            expertTopologyMainPageMobile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[0].General.RAW_DATA");
            expertTopologyMainPageMobile.DataPathValid = true;
            expertTopologyMainPageMobile.Dock = DockStyle.Top;
            // y 94 = 8 + 86, directly below the mobile General section; its 303 height ends at
            // 397, plus 8 padding gives the panel's 405 height.
            expertTopologyMainPageMobile.Location = new System.Drawing.Point(8, 94);
            guiManager.SetManagedByGuiFramework(expertTopologyMainPageMobile, true);
            expertTopologyMainPageMobile.Name = "expertTopologyMainPageMobile";
            expertTopologyMainPageMobile.RootPathProvider = dataPathPanelMainPageMobile;
            expertTopologyMainPageMobile.Size = new System.Drawing.Size(684, 303);
            expertTopologyMainPageMobile.TabIndex = 1;
            // 
            // parameterSectionMainPageMobileGeneral
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionMainPageMobileGeneral, true);
            parameterSectionMainPageMobileGeneral.AutoSize = true;
            parameterSectionMainPageMobileGeneral.AutoSizeDirection = AutoSizeDirection.Width;
            parameterSectionMainPageMobileGeneral.Controls.Add(stringTextboxMainPageMobileSegmentTag);
            parameterSectionMainPageMobileGeneral.Controls.Add(enumComboboxMainPageMobileFieldbusType);
            parameterSectionMainPageMobileGeneral.DataPathValid = true;
            parameterSectionMainPageMobileGeneral.Dock = DockStyle.Top;
            parameterSectionMainPageMobileGeneral.HeaderCaption.FontStyle =
                System.Drawing.FontStyle.Bold;
            parameterSectionMainPageMobileGeneral.HeaderCaption.Text = "General";
            parameterSectionMainPageMobileGeneral.Location = new System.Drawing.Point(8, 8);
            parameterSectionMainPageMobileGeneral.Name = "parameterSectionMainPageMobileGeneral";
            // Bottom inner padding here is 16, not the 32 used on the main page sections.
            parameterSectionMainPageMobileGeneral.PaddingInner = new Padding(16, 8, 16, 16);
            parameterSectionMainPageMobileGeneral.RootPathProvider = dataPathPanelMainPageMobile;
            parameterSectionMainPageMobileGeneral.Size = new System.Drawing.Size(684, 86);
            // Height 86 traces as the combobox at y 21 with height 29, the textbox from y 50 to
            // 70, and 16 bottom padding.
            parameterSectionMainPageMobileGeneral.TabIndex = 0;
            // 
            // stringTextboxMainPageMobileSegmentTag
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(stringTextboxMainPageMobileSegmentTag, true);
            stringTextboxMainPageMobileSegmentTag.AutoSize = true;
            stringTextboxMainPageMobileSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Segment[0].General.Tag");
            stringTextboxMainPageMobileSegmentTag.DataPathValid = true;
            // The only control here with an explicit DataSourcePreset; it is set to Default.
            stringTextboxMainPageMobileSegmentTag.DataSourcePreset =
                PrireLin.Frameworks.GUIBase.DataSourcePreset.Default;
            stringTextboxMainPageMobileSegmentTag.Dock = DockStyle.Top;
            stringTextboxMainPageMobileSegmentTag.Location = new System.Drawing.Point(16, 50);
            guiManager.SetManagedByGuiFramework(stringTextboxMainPageMobileSegmentTag, true);
            stringTextboxMainPageMobileSegmentTag.Name = "stringTextboxMainPageMobileSegmentTag";
            stringTextboxMainPageMobileSegmentTag.RootPathProvider = parameterSectionMainPageMobileGeneral;
            stringTextboxMainPageMobileSegmentTag.Size = new System.Drawing.Size(652, 20);
            stringTextboxMainPageMobileSegmentTag.TabIndex = 2;
            // The input box is 470 wide, the same as the mobile combobox's input, so both inputs
            // line up in one column within the 652-wide controls.
            stringTextboxMainPageMobileSegmentTag.TextboxOptions.Size = new System.Drawing.Size(470, 20);
            // 
            // enumComboboxMainPageMobileFieldbusType
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(enumComboboxMainPageMobileFieldbusType, true);
            enumComboboxMainPageMobileFieldbusType.AutoSize = true;
            enumComboboxMainPageMobileFieldbusType.ComboboxOptions.Size = new System.Drawing.Size(470, 21);
            enumComboboxMainPageMobileFieldbusType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(
                "Management.C_FIELDBUS_TYPE");
            enumComboboxMainPageMobileFieldbusType.DataPathValid = true;
            enumComboboxMainPageMobileFieldbusType.Dock = DockStyle.Top;
            enumComboboxMainPageMobileFieldbusType.Location = new System.Drawing.Point(16, 21);
            guiManager.SetManagedByGuiFramework(enumComboboxMainPageMobileFieldbusType, true);
            enumComboboxMainPageMobileFieldbusType.Name = "enumComboboxMainPageMobileFieldbusType";
            // An 8 pixel bottom boundary makes the control 21 + 8 = 29 high, which puts the
            // textbox below it at y 21 + 29 = 50.
            enumComboboxMainPageMobileFieldbusType.Padding =
                new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            enumComboboxMainPageMobileFieldbusType.RootPathProvider = parameterSectionMainPageMobileGeneral;
            enumComboboxMainPageMobileFieldbusType.Size = new System.Drawing.Size(652, 29);
            enumComboboxMainPageMobileFieldbusType.TabIndex = 1;
            // 
            // progressWizardSystemPageInitMonitoring
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardSystemPageInitMonitoring, true);
            // Both Back and Next are set to enabled, and no content is added to this page in this
            // method.
            progressWizardSystemPageInitMonitoring.BackAction.Enabled = BooleanSetting.True;
            progressWizardSystemPageInitMonitoring.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(progressWizardSystemPageInitMonitoring, true);
            progressWizardSystemPageInitMonitoring.Name = "progressWizardSystemPageInitMonitoring";
            progressWizardSystemPageInitMonitoring.NextAction.Enabled = BooleanSetting.True;
            progressWizardSystemPageInitMonitoring.Size = new System.Drawing.Size(798, 506);
            progressWizardSystemPageInitMonitoring.TabIndex = 2;
            // 
            // defaultWizardSystemPage1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardSystemPage1, true);
            // First system wizard page. Its content panel scrolls the same way as the mobile
            // page's.
            defaultWizardSystemPage1.Location = new System.Drawing.Point(0, 0);
            defaultWizardSystemPage1.Name = "defaultWizardSystemPage1";
            defaultWizardSystemPage1.PanelContent.AutoScroll = true;
            defaultWizardSystemPage1.PanelContent.Controls.Add(dataPathPanelSystemWizardPage1);
            defaultWizardSystemPage1.Size = new System.Drawing.Size(798, 506);
            defaultWizardSystemPage1.TabIndex = 3;
            // 
            // dataPathPanelSystemWizardPage1
            // 
            dataPathPanelSystemWizardPage1.AutoSize = true;
            dataPathPanelSystemWizardPage1.AutoSizeDirection = AutoSizeDirection.Width;
            // Added in reverse of vertical order: the measurements control sits at y 61 and the
            // motherboard section, added second, sits at y 8.
            dataPathPanelSystemWizardPage1.Controls.Add(segmentMeasurementsSystemCommissioning);
            dataPathPanelSystemWizardPage1.Controls.Add(parameterSectionSystemPage1MotherboardConfiguration);
            dataPathPanelSystemWizardPage1.Location = new System.Drawing.Point(0, 0);
            dataPathPanelSystemWizardPage1.Name = "dataPathPanelSystemWizardPage1";
            dataPathPanelSystemWizardPage1.Padding = new Padding(8);
            dataPathPanelSystemWizardPage1.Size = new System.Drawing.Size(700, 139);
            dataPathPanelSystemWizardPage1.TabIndex = 0;
            // 
            // segmentMeasurementsSystemCommissioning
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(segmentMeasurementsSystemCommissioning, true);
            segmentMeasurementsSystemCommissioning.AutoSize = true;
            segmentMeasurementsSystemCommissioning.DataPathValid = true;
            // Runs in the MotherboardConfiguration display mode. It has DataPathValid and a root
            // provider but no DataPath of its own.
            segmentMeasurementsSystemCommissioning.DisplayMode = Briririx.Adm.Controls.Monitoring.SegmentMeasurements.Mode.MotherboardConfiguration;
            segmentMeasurementsSystemCommissioning.Dock = DockStyle.Top;
            // y 61 = 8 + 53, directly below the motherboard section.
            segmentMeasurementsSystemCommissioning.Location = new System.Drawing.Point(8, 61);
            guiManager.SetManagedByGuiFramework(segmentMeasurementsSystemCommissioning, true);
            segmentMeasurementsSystemCommissioning.Name = "segmentMeasurementsSystemCommissioning";
            segmentMeasurementsSystemCommissioning.RootPathProvider = dataPathPanelSystemWizardPage1;
            // Its 70 height ends at 131, and the 8 pixel padding brings the panel to the 139
            // height set above.
            segmentMeasurementsSystemCommissioning.Size = new System.Drawing.Size(684, 70);
            segmentMeasurementsSystemCommissioning.TabIndex = 1;
            // 
            // parameterSectionSystemPage1MotherboardConfiguration
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(
                parameterSectionSystemPage1MotherboardConfiguration,
                true);
            parameterSectionSystemPage1MotherboardConfiguration.AutoSize = true;
            parameterSectionSystemPage1MotherboardConfiguration.AutoSizeDirection = AutoSizeDirection.Width;
            // The section contains one control, the motherboard type label.
            parameterSectionSystemPage1MotherboardConfiguration.Controls.Add(
                universalLabelSystemPage1MotherboardType);
            parameterSectionSystemPage1MotherboardConfiguration.DataPathValid = true;
            parameterSectionSystemPage1MotherboardConfiguration.Dock = DockStyle.Top;
            parameterSectionSystemPage1MotherboardConfiguration.HeaderCaption.FontStyle =
                System.Drawing.FontStyle.Bold;
            parameterSectionSystemPage1MotherboardConfiguration.HeaderCaption.Text =
                "Motherboard Measurement";
            parameterSectionSystemPage1MotherboardConfiguration.Location = new System.Drawing.Point(8, 8);
            parameterSectionSystemPage1MotherboardConfiguration.Name = "parameterSectionSystemPage1MotherboardConfiguration";
            // Bottom inner padding of 16, as on the mobile General section.
            parameterSectionSystemPage1MotherboardConfiguration.PaddingInner = new Padding(16, 8, 16, 16);
            parameterSectionSystemPage1MotherboardConfiguration.RootPathProvider = dataPathPanelSystemWizardPage1;
            // Height 53 is what the 61 start of the measurements control below is based on;
            // changing it means moving that control as well.
            parameterSectionSystemPage1MotherboardConfiguration.Size = new System.Drawing.Size(684, 53);
            parameterSectionSystemPage1MotherboardConfiguration.TabIndex = 0;
        }
        #endregion

    }
}
