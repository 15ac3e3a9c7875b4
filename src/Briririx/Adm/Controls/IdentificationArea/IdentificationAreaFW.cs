/*
 * Builds a one-column identification area of three data-bound labels for device name, description
 * and tag, then at initialization sets the two header images and decides whether the tag label
 * appears. The constructor lays out the controls, and OnInitialize later reads observed attribute
 * 8193 before handing on to the base class.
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
   public class IdentificationAreaFW : IdentificationAreaBase
   {
      #region Controls

      protected PrireLin.Components.GUI.NativeControls.AdvancedPanel panelFirstColumn;
      private UniversalLabel labelDeviceName;
      private UniversalLabel labelDeviceDescription;
      private UniversalLabel labelDeviceTag;
      private IContainer components;

      #endregion

      #region Constructor

      public IdentificationAreaFW()
      {
         InitializeComponent();
      }

      #endregion

      #region Public Methods

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Labels docked Top stack from the last one added, so adding tag, description and name puts
      /// name at y 0, description at 17 and tag at 34; the tag label stays hidden until
      /// OnInitialize.
      /// </summary>
      private void InitializeComponent()
      {
         this.labelDeviceName = new UniversalLabel();
         this.panelFirstColumn = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.labelDeviceTag = new UniversalLabel();
         this.labelDeviceDescription = new UniversalLabel();
         this.panelContent.SuspendLayout();
         ((ISupportInitialize)(this.labelDeviceName)).BeginInit();
         this.panelFirstColumn.SuspendLayout();
         ((ISupportInitialize)(this.labelDeviceTag)).BeginInit();
         ((ISupportInitialize)(this.labelDeviceDescription)).BeginInit();
         this.SuspendLayout();
         // 
         // panelContent
         // 
         this.panelContent.AutoSize = true;
         this.panelContent.Controls.Add(this.panelFirstColumn);
         this.panelContent.Location = new System.Drawing.Point(108, 11);
         this.panelContent.MinimumSize = new System.Drawing.Size(160, 0);
         this.panelContent.Size = new System.Drawing.Size(584, 51);
         // 
         // labelDeviceName
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceName, true);
         this.labelDeviceName.AutoSize = true;
         this.labelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
         this.labelDeviceName.DataPathValid = true;
         this.labelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.NotApplicable;
         this.labelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelDeviceName.LabelOptions.Size = new System.Drawing.Size(465, 13);
         this.labelDeviceName.LabelSettings.Width = 111;
         this.labelDeviceName.Location = new System.Drawing.Point(0, 0);
         this.labelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.labelDeviceName.Name = "labelDeviceName";
         this.labelDeviceName.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ExcludeParameters;
         this.labelDeviceName.Size = new System.Drawing.Size(584, 13);
         this.labelDeviceName.TabIndex = 0;
         // 
         // panelFirstColumn
         // 
         this.panelFirstColumn.AutoSize = true;
         this.panelFirstColumn.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.panelFirstColumn.Controls.Add(this.labelDeviceTag);
         this.panelFirstColumn.Controls.Add(this.labelDeviceDescription);
         this.panelFirstColumn.Controls.Add(this.labelDeviceName);
         this.panelFirstColumn.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelFirstColumn.Location = new System.Drawing.Point(0, 0);
         this.panelFirstColumn.Name = "panelFirstColumn";
         this.panelFirstColumn.Size = new System.Drawing.Size(584, 51);
         this.panelFirstColumn.TabIndex = 0;
         // 
         // labelDeviceTag
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceTag, true);
         this.labelDeviceTag.AutoSize = true;
         this.labelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
         this.labelDeviceTag.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.NotApplicable;
         this.labelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelDeviceTag.LabelOptions.Size = new System.Drawing.Size(465, 13);
         this.labelDeviceTag.LabelSettings.Width = 111;
         this.labelDeviceTag.Location = new System.Drawing.Point(0, 34);
         this.labelDeviceTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.labelDeviceTag.Name = "labelDeviceTag";
         this.labelDeviceTag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ExcludeParameters;
         this.labelDeviceTag.Size = new System.Drawing.Size(584, 13);
         this.labelDeviceTag.TabIndex = 3;
         this.labelDeviceTag.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
         // 
         // labelDeviceDescription
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceDescription, true);
         this.labelDeviceDescription.AutoSize = true;
         this.labelDeviceDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.Description");
         this.labelDeviceDescription.DataPathValid = true;
         this.labelDeviceDescription.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.NotApplicable;
         this.labelDeviceDescription.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelDeviceDescription.LabelOptions.Size = new System.Drawing.Size(465, 13);
         this.labelDeviceDescription.LabelSettings.Width = 111;
         this.labelDeviceDescription.Location = new System.Drawing.Point(0, 17);
         this.labelDeviceDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.labelDeviceDescription.Name = "labelDeviceDescription";
         this.labelDeviceDescription.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ExcludeParameters;
         this.labelDeviceDescription.Size = new System.Drawing.Size(584, 13);
         this.labelDeviceDescription.TabIndex = 1;
         // 
         // IdentificationAreaFW
         // 
         this.Name = "IdentificationAreaFW";
         this.Size = new System.Drawing.Size(800, 74);
         this.panelContent.ResumeLayout(false);
         this.panelContent.PerformLayout();
         ((ISupportInitialize)(this.labelDeviceName)).EndInit();
         this.panelFirstColumn.ResumeLayout(false);
         this.panelFirstColumn.PerformLayout();
         ((ISupportInitialize)(this.labelDeviceTag)).EndInit();
         ((ISupportInitialize)(this.labelDeviceDescription)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      protected override void OnInitialize()
      {
         //---- set images ----
         DeviceImage = (Image) resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
         CompanyImage = (Image) resourceManager.GetImage("PrireLin.CommonImages", "DordevelAndQuadalio.IdentificationAreaImage");

         //---- show the device tag unless the device must not be identified ----
         BooleanValue booleanValue = informationManager.ObservedAttributes.GetValueOrDefault(8193, null) as BooleanValue;

         // A missing attribute counts as false, so the tag shows by default and only a stored true
         // keeps it hidden.
         if (booleanValue == null || !booleanValue.Value)
         {
            labelDeviceTag.DataPathValid = true;
            labelDeviceTag.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
         }

         base.OnInitialize();
      }

      #endregion
   }
}
