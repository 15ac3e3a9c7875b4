using System.Collections.Generic;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase.StandardControls;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using System.Drawing;
using BrinoLin.BasicDataTypes;
using System.DotNetClassExtensions;

namespace Briririx.Adm.Controls.IdentificationArea
{
    public class IdentificationAreaSegmentStateControl : PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlContainerBase
    {
        IContainer components = null;

        private EnumPicturebox pictureboxSegment1State;
        private EnumPicturebox pictureboxSegment2State;
        private EnumPicturebox pictureboxSegment4State;
        private EnumPicturebox pictureboxSegment3State;

        public IdentificationAreaSegmentStateControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.pictureboxSegment1State = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.pictureboxSegment2State = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.pictureboxSegment4State = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.pictureboxSegment3State = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment1State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment2State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment4State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment3State)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.pictureboxSegment3State);
            this.panelControl.Controls.Add(this.pictureboxSegment4State);
            this.panelControl.Controls.Add(this.pictureboxSegment2State);
            this.panelControl.Controls.Add(this.pictureboxSegment1State);
            this.panelControl.Location = new System.Drawing.Point(182, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(370, 16);
            // 
            // pictureboxSegment1State
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxSegment1State, true);
            this.pictureboxSegment1State.AutoSize = true;
            this.pictureboxSegment1State.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.pictureboxSegment1State.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.DiagnosticState");
            this.pictureboxSegment1State.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DuringInitialization;
            this.pictureboxSegment1State.LabelSettings.Visible = false;
            this.pictureboxSegment1State.Location = new System.Drawing.Point(0, 0);
            this.pictureboxSegment1State.Name = "pictureboxSegment1State";
            this.pictureboxSegment1State.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
            this.pictureboxSegment1State.Size = new System.Drawing.Size(20, 16);
            this.pictureboxSegment1State.TabIndex = 0;
            // 
            // pictureboxSegment2State
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxSegment2State, true);
            this.pictureboxSegment2State.AutoSize = true;
            this.pictureboxSegment2State.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.pictureboxSegment2State.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1].General.DiagnosticState");
            this.pictureboxSegment2State.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DuringInitialization;
            this.pictureboxSegment2State.LabelSettings.Visible = false;
            this.pictureboxSegment2State.Location = new System.Drawing.Point(20, 0);
            this.pictureboxSegment2State.Name = "pictureboxSegment2State";
            this.pictureboxSegment2State.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
            this.pictureboxSegment2State.Size = new System.Drawing.Size(20, 16);
            this.pictureboxSegment2State.TabIndex = 1;
            // 
            // pictureboxSegment4State
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxSegment4State, true);
            this.pictureboxSegment4State.AutoSize = true;
            this.pictureboxSegment4State.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.pictureboxSegment4State.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.DiagnosticState");
            this.pictureboxSegment4State.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DuringInitialization;
            this.pictureboxSegment4State.LabelSettings.Visible = false;
            this.pictureboxSegment4State.Location = new System.Drawing.Point(60, 0);
            this.pictureboxSegment4State.Name = "pictureboxSegment4State";
            this.pictureboxSegment4State.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
            this.pictureboxSegment4State.Size = new System.Drawing.Size(20, 16);
            this.pictureboxSegment4State.TabIndex = 3;
            // 
            // pictureboxSegment3State
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureboxSegment3State, true);
            this.pictureboxSegment3State.AutoSize = true;
            this.pictureboxSegment3State.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.pictureboxSegment3State.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2].General.DiagnosticState");
            this.pictureboxSegment3State.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DuringInitialization;
            this.pictureboxSegment3State.LabelSettings.Visible = false;
            this.pictureboxSegment3State.Location = new System.Drawing.Point(40, 0);
            this.pictureboxSegment3State.Name = "pictureboxSegment3State";
            this.pictureboxSegment3State.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
            this.pictureboxSegment3State.Size = new System.Drawing.Size(20, 16);
            this.pictureboxSegment3State.TabIndex = 2;
            // 
            // IdentificationAreaSegmentStateControl
            // 
            this.Name = "IdentificationAreaSegmentStateControl";
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment1State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment2State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment4State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSegment3State)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();

            BooleanValue servicePhaseACTIVE = this.InformationManager.ObservedAttributes.GetValueOrDefault(8193, (CoDIAValue)null) as BooleanValue;
            I8Value serviceModeACTIVE = this.InformationManager.ObservedAttributes.GetValueOrDefault(8194, (CoDIAValue)null) as I8Value;

            if ((servicePhaseACTIVE == null) || !servicePhaseACTIVE.Value) {
                if ((serviceModeACTIVE == null) || (serviceModeACTIVE.Value < 0)) {
                    pictureboxSegment1State.DataPathValid = true;
                    pictureboxSegment2State.DataPathValid = true;
                    pictureboxSegment3State.DataPathValid = true;
                    pictureboxSegment4State.DataPathValid = true;
                }
            }
        }
    }
}
