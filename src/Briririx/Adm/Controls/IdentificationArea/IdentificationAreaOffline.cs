/*
 * Extends the one-column area with a right-hand second column that holds a fieldbus-type label and
 * a segment-tag label, which starts hidden. When observed attribute 8193 is true, OnInitialize
 * shows the segment tag in place of the fieldbus type; otherwise the inherited logic shows the
 * device tag, so each case shows a different label.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.DotNetClassExtensions;
using System.Drawing;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;


namespace Briririx.Adm.Controls.IdentificationArea
{
   public class IdentificationAreaOffline : IdentificationAreaFW
   {
      #region Controls
      protected PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSecondColumn;
      protected UniversalLabel labelSegmentTagMobile;
      protected UniversalLabel labelFieldbusType;
      private IContainer components;
      #endregion

     
      #region Public Methods


      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #endregion

      #region Private Methods

      #region InitializeComponent

      /// <summary>
      /// Runs after the base constructor's InitializeComponent, so panelFirstColumn and
      /// panelContent already exist here and are only resized and extended.
      /// </summary>
      private void InitializeComponent()
      {
         this.panelSecondColumn = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.labelSegmentTagMobile = new UniversalLabel();
         this.labelFieldbusType = new UniversalLabel();
         this.panelFirstColumn.SuspendLayout();
         this.panelContent.SuspendLayout();
         this.panelSecondColumn.SuspendLayout();
         ((ISupportInitialize)(this.labelSegmentTagMobile)).BeginInit();
         ((ISupportInitialize)(this.labelFieldbusType)).BeginInit();
         this.SuspendLayout();
         // 
         // panelFirstColumn
         // 
         this.panelFirstColumn.Margin = new System.Windows.Forms.Padding(0, 0, 400, 0);
         this.panelFirstColumn.Size = new System.Drawing.Size(384, 47);
         // 
         // panelContent
         // 
         this.panelContent.Controls.Add(this.panelSecondColumn);
         this.panelContent.MaximumSize = new System.Drawing.Size(800, 0);
         this.panelContent.MinimumSize = new System.Drawing.Size(560, 0);
         this.panelContent.Size = new System.Drawing.Size(784, 47);
         this.panelContent.Controls.SetChildIndex(this.panelFirstColumn, 0);
         this.panelContent.Controls.SetChildIndex(this.panelSecondColumn, 0);
         // 
         // panelSecondColumn
         // 
         this.panelSecondColumn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
         this.panelSecondColumn.AutoSize = true;
         this.panelSecondColumn.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.panelSecondColumn.Controls.Add(this.labelSegmentTagMobile);
         this.panelSecondColumn.Controls.Add(this.labelFieldbusType);
         this.panelSecondColumn.Location = new System.Drawing.Point(416, 0);
         this.panelSecondColumn.Name = "panelSecondColumn";
         this.panelSecondColumn.Size = new System.Drawing.Size(368, 34);
         this.panelSecondColumn.TabIndex = 2;
         // 
         // labelSegmentTagMobile
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSegmentTagMobile, true);
         this.labelSegmentTagMobile.AutoSize = true;
         this.labelSegmentTagMobile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.Tag");
         this.labelSegmentTagMobile.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelSegmentTagMobile.LabelOptions.Size = new System.Drawing.Size(249, 13);
         this.labelSegmentTagMobile.LabelSettings.Width = 111;
         this.labelSegmentTagMobile.Location = new System.Drawing.Point(0, 17);
         this.labelSegmentTagMobile.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.labelSegmentTagMobile.Name = "labelSegmentTagMobile";
         this.labelSegmentTagMobile.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ExcludeParameters;
         this.labelSegmentTagMobile.Size = new System.Drawing.Size(368, 13);
         this.labelSegmentTagMobile.TabIndex = 1;
         this.labelSegmentTagMobile.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
         // 
         // labelFieldbusType
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFieldbusType, true);
         this.labelFieldbusType.AutoSize = true;
         this.labelFieldbusType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Management.D_FIELDBUS_TYPE");
         this.labelFieldbusType.DataPathValid = true;
         this.labelFieldbusType.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.NotApplicable;
         this.labelFieldbusType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.CoDIANumericType;
         this.labelFieldbusType.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelFieldbusType.LabelOptions.Size = new System.Drawing.Size(249, 13);
         this.labelFieldbusType.LabelSettings.Width = 111;
         this.labelFieldbusType.Location = new System.Drawing.Point(0, 0);
         this.labelFieldbusType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.labelFieldbusType.Name = "labelFieldbusType";
         this.labelFieldbusType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ExcludeParameters;
         this.labelFieldbusType.Size = new System.Drawing.Size(368, 13);
         this.labelFieldbusType.TabIndex = 0;
         // 
         // IdentificationAreaOffline
         // 
         this.Name = "IdentificationAreaOffline";
         this.Size = new System.Drawing.Size(1000, 74);
         this.panelFirstColumn.ResumeLayout(false);
         this.panelFirstColumn.PerformLayout();
         this.panelContent.ResumeLayout(false);
         this.panelContent.PerformLayout();
         this.panelSecondColumn.ResumeLayout(false);
         this.panelSecondColumn.PerformLayout();
         ((ISupportInitialize)(this.labelSegmentTagMobile)).EndInit();
         ((ISupportInitialize)(this.labelFieldbusType)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      #endregion
     
      #region Constructor

      public IdentificationAreaOffline()
      {
        InitializeComponent();
      }

      #endregion

      #region Overrides of IdentificationAreaFW

      protected override void OnInitialize()
      {
          // Called first so that this override's choice of labels comes after the base class's tag
          // decision.
          base.OnInitialize();

      BooleanValue placeholder = informationManager.ObservedAttributes.GetValueOrDefault(8193, null) as BooleanValue;

         if (placeholder!= null && placeholder.Value)
         {
             labelSegmentTagMobile.DataPathValid = true;
       labelSegmentTagMobile.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
             labelFieldbusType.DataPathValid = false;
       labelFieldbusType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
         }
      }

      #endregion
   }
}
