/*
 * Extends the offline identification area with live state indicators, choosing at initialization
 * which ones to bind and show. InitializeComponent builds three enum picture boxes and a
 * segment-states control, with the picture boxes set to visible preset 0 and the segment-states
 * control hidden. OnInitialize then reads observed and user attributes once to pick a layout.
 * Outside mobile mode it shows the system state plus either one segment's state or the all-segment
 * control. In mobile mode it shows the device state and a monitoring-quality indicator, but only
 * when the user attribute is missing or true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using System.DotNetClassExtensions;

using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Adm.Controls.IdentificationArea
{
    public class IdentificationAreaOnline : IdentificationAreaOffline
    {
        IdentificationAreaSegmentStateControl segmentStateControlSegmentStates;
        System.ComponentModel.IContainer components;
        PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox pictureboxSystemState;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox pictureboxDeviceState;

        #region Construction and Destruction

        /// <summary>
        /// default constructor (automatically generated).
        /// </summary>
        public IdentificationAreaOnline()
        {
            //
            //Required for Windows.Forms Component Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// releases the used resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer container; the base class is disposed
            // in both cases.
            if (disposing)
            {
                //
                //Required for Windows.Forms Class Composition Designer support
                //
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// OnInitialize may rebind this to a concrete segment path or to the snapshot quality path;
        /// otherwise the designer's path stays.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox picturboxSegmentState;

        #endregion

        #region Instance functions

        /// <summary>
        /// called when this control is initialized
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both lookups fall back to null, and the "as" casts also yield null for other value
            // types, so a missing attribute counts as not mobile with no segment.
            BooleanValue chbxMobileMode = informationManager.ObservedAttributes.GetValueOrDefault(8193, null) as BooleanValue;
            I8Value segmentId = informationManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;

            labelFieldbusType.DataPathValid = true;
            labelFieldbusType.VisiblePreset = (BooleanSetting)(-1);
            
            // A null or false mobile flag takes the non-mobile layout.
            if (chbxMobileMode == null || !chbxMobileMode.Value)
            {
                if (segmentId != null  &&  segmentId.Value >= 0)
                {
                    // The segment index is inserted into the path, e.g. segmentId 2 gives
                    // "Segment[2].General.DiagnosticState".
                    picturboxSegmentState.DataPath = new DataPath("Segment[" + segmentId.Value + "].General.DiagnosticState");
                    picturboxSegmentState.DataPathValid = true;
                    picturboxSegmentState.VisiblePreset = (BooleanSetting)(-1);
                }
                else
                {
                    // With no segment index (null or negative), the combined segment-states
                    // control replaces the single indicator and gets a localized label.
                    segmentStateControlSegmentStates.LabelSettings.FixedText = resourceManager.GetString("Adm2Controls.Strings", "IdentificationArea.SegmentStatesControl.Label", "e8e64bb8-5a95-4869-8671-cf906cd5d406", "Segment States", "Label used for the control that displays the diagnostic state of all 4 segments in IdentificationArea", new object[0]);
                    segmentStateControlSegmentStates.Visible = true;
                }
                pictureboxSystemState.DataPathValid = true;
                pictureboxSystemState.VisiblePreset = (BooleanSetting)(-1);
            }
            else
            {
                object isGatewayObject = informationManager.UserAttributes[61441];
                // A missing user attribute counts as true, so the mobile indicators are enabled
                // unless the value converts to false.
                if (isGatewayObject == null  ||  Convert.ToBoolean(isGatewayObject))
                {
                    pictureboxDeviceState.DataPathValid = true;
                    pictureboxDeviceState.VisiblePreset = (BooleanSetting)(-1);
                    // The handler is attached before the path is set so that a failing binding of
                    // the snapshot path reaches it.
                    picturboxSegmentState.ObserverError += new ObserverErrorEventHandler(picturboxSegmentState_ObserverError);
                    picturboxSegmentState.DataPath = new DataPath("Snapshot.System.MonitoringCurrentQuality");
                    picturboxSegmentState.DataPathValid = true;
                    picturboxSegmentState.VisiblePreset = (BooleanSetting)(-1);
                }
            }
        }

        /// <summary>
        /// Handles the event when the binded control is not available in the CoDIA model (useful for the MonitoringAreac)
        /// </summary>
        private void picturboxSegmentState_ObserverError(object sender, ObserverErrorEventArgs e)
        {
            // Only binding errors are absorbed; the indicator is unbound and set back to its
            // designer visibility preset 0.
            if (e.Action == ObserverAction.Binding)
            {
                e.Handled = true;
                picturboxSegmentState.DataPathValid = false;
                picturboxSegmentState.VisiblePreset = (BooleanSetting)(0);
            }
        }

        #endregion

        #region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.segmentStateControlSegmentStates = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaSegmentStateControl();
            this.pictureboxSystemState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.pictureboxDeviceState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.picturboxSegmentState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.panelSecondColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentTagMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFieldbusType)).BeginInit();
            this.panelFirstColumn.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentStateControlSegmentStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSystemState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxDeviceState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturboxSegmentState)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSecondColumn
            // 
            this.panelSecondColumn.Controls.Add(this.picturboxSegmentState);
            this.panelSecondColumn.Controls.Add(this.segmentStateControlSegmentStates);
            this.panelSecondColumn.Controls.Add(this.pictureboxSystemState);
            this.panelSecondColumn.Size = new System.Drawing.Size(368, 94);
            this.panelSecondColumn.Controls.SetChildIndex(this.labelFieldbusType, 0);
            this.panelSecondColumn.Controls.SetChildIndex(this.labelSegmentTagMobile, 0);
            this.panelSecondColumn.Controls.SetChildIndex(this.pictureboxSystemState, 0);
            this.panelSecondColumn.Controls.SetChildIndex(this.segmentStateControlSegmentStates, 0);
            this.panelSecondColumn.Controls.SetChildIndex(this.picturboxSegmentState, 0);
            // 
            // labelSegmentTagMobile
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSegmentTagMobile, true);
            this.labelSegmentTagMobile.LabelOptions.Size = new System.Drawing.Size(249, 13);
            this.labelSegmentTagMobile.LabelSettings.Width = 111;
            // 
            // labelFieldbusType
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFieldbusType, true);
            this.labelFieldbusType.LabelOptions.Size = new System.Drawing.Size(249, 13);
            this.labelFieldbusType.LabelSettings.Width = 111;
            // 
            // panelFirstColumn
            // 
            this.panelFirstColumn.Controls.Add(this.pictureboxDeviceState);
            this.panelFirstColumn.Size = new System.Drawing.Size(384, 71);
            this.panelFirstColumn.Controls.SetChildIndex(this.pictureboxDeviceState, 0);
            // 
            // panelContent
            // 
            this.panelContent.Location = new System.Drawing.Point(108, 15);
            this.panelContent.Size = new System.Drawing.Size(784, 94);
            // 
            // segmentStateControlSegmentStates
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentStateControlSegmentStates, true);
            this.segmentStateControlSegmentStates.AutoSize = true;
            this.segmentStateControlSegmentStates.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentStateControlSegmentStates.LabelSettings.FixedText = "Segment States";
            this.segmentStateControlSegmentStates.LabelSettings.Width = 111;
            this.segmentStateControlSegmentStates.Location = new System.Drawing.Point(0, 54);
            this.segmentStateControlSegmentStates.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.segmentStateControlSegmentStates.Name = "segmentStateControlSegmentStates";
            this.segmentStateControlSegmentStates.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleIfNoValue;
            this.segmentStateControlSegmentStates.Size = new System.Drawing.Size(368, 16);
            this.segmentStateControlSegmentStates.TabIndex = 3;
            this.segmentStateControlSegmentStates.Visible = false;
            // 
            // pictureboxSystemState
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxSystemState, true);
            this.pictureboxSystemState.AutoSize = true;
            this.pictureboxSystemState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.DiagnosticState");
            this.pictureboxSystemState.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureboxSystemState.LabelSettings.Width = 111;
            this.pictureboxSystemState.Location = new System.Drawing.Point(0, 34);
            this.pictureboxSystemState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.pictureboxSystemState.Name = "pictureboxSystemState";
            this.pictureboxSystemState.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleIfNoValue;
            this.pictureboxSystemState.Size = new System.Drawing.Size(368, 16);
            this.pictureboxSystemState.TabIndex = 2;
            this.pictureboxSystemState.VisiblePreset = (PrireLin.Components.GUI.NativeControls.BooleanSetting)(0);
            // 
            // pictureboxDeviceState
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxDeviceState, true);
            this.pictureboxDeviceState.AutoSize = true;
            this.pictureboxDeviceState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.DeviceState");
            this.pictureboxDeviceState.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureboxDeviceState.LabelSettings.Width = 111;
            this.pictureboxDeviceState.Location = new System.Drawing.Point(0, 51);
            this.pictureboxDeviceState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.pictureboxDeviceState.Name = "pictureboxDeviceState";
            this.pictureboxDeviceState.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleIfNoValue;
            this.pictureboxDeviceState.Size = new System.Drawing.Size(384, 16);
            this.pictureboxDeviceState.TabIndex = 3;
            this.pictureboxDeviceState.VisiblePreset = (PrireLin.Components.GUI.NativeControls.BooleanSetting)(0);
            // 
            // picturboxSegmentState
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.picturboxSegmentState, true);
            this.picturboxSegmentState.AutoSize = true;
            this.picturboxSegmentState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[X].General.DiagnosticState");
            this.picturboxSegmentState.Dock = System.Windows.Forms.DockStyle.Top;
            this.picturboxSegmentState.LabelSettings.Width = 111;
            this.picturboxSegmentState.Location = new System.Drawing.Point(0, 74);
            this.picturboxSegmentState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.picturboxSegmentState.Name = "picturboxSegmentState";
            this.picturboxSegmentState.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleIfNoValue;
            this.picturboxSegmentState.Size = new System.Drawing.Size(368, 16);
            this.picturboxSegmentState.TabIndex = 4;
            this.picturboxSegmentState.VisiblePreset = (PrireLin.Components.GUI.NativeControls.BooleanSetting)(0);
            // 
            // IdentificationAreaOnline
            // 
            this.Name = "IdentificationAreaOnline";
            this.Size = new System.Drawing.Size(1000, 124);
            this.panelSecondColumn.ResumeLayout(false);
            this.panelSecondColumn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentTagMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFieldbusType)).EndInit();
            this.panelFirstColumn.ResumeLayout(false);
            this.panelFirstColumn.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentStateControlSegmentStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSystemState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxDeviceState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturboxSegmentState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
