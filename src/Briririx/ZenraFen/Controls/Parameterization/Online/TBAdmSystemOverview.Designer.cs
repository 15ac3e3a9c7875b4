using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
	/// <summary>
	/// Büroklammerfunktion AdmSystemOverview.
	/// 
	/// Enthält alle übergeordneten Parameter der ADM.
	/// </summary>
	public class TBAdmSystemOverview : ManagedControlContainerBase
	{
		private StandardControlTemplate controlUPwrSec;
		private AdvancedPanel panelUPwrSec;
		private UniversalLabel labelUPwrSec;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumUPwrSec;
		private StandardControlTemplate controlUPwrPri;
		private AdvancedPanel panelUPwrPri;
		private UniversalLabel labelUPwrPri;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumUPwrPri;
		private BooleanCheckbox checkboxSystemInfoFlashLed;
		private ParameterSection sectionSystemPowerSupplies;
		private UniversalLabel labelSystemInfoSoftwareRev;
		private UniversalLabel labelSystemInfoSerialNo;
		private EnumPicturebox enumXDStatusSystem;
		private BlockErrorControl labelBlockError;
		private UniversalLabel universalLabel1;
		private StringTextbox stringInformationTag;
		private ParameterSection sectionSystemIdentification;
		private ParameterSection sectionSystemOverview;
		private NormalNotActualControl normalNotActualControl;
		private EnumPicturebox enumPicturebox5;
		private EnumPicturebox enumPicturebox4;
		private EnumPicturebox enumPicturebox3;
		private EnumPicturebox enumPicturebox2;
		private UniversalLabel universalLabel6;
		private ParameterSection sectionSystemGeneral;
		private System.ComponentModel.Container components;

		public TBAdmSystemOverview()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			this.panelUPwrSec.AutoHideStaticControls.Add(this.enumUPwrSec);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		public BooleanCheckbox InfoFlashButton
		{
			get
			{
				return this.checkboxSystemInfoFlashLed;
			}
		}

		public EnumPicturebox XDStatusPictureBox
		{
			get
			{
				return this.enumXDStatusSystem;
			}
		}

		private void InitializeComponent()
		{
      this.sectionSystemGeneral = new ParameterSection();
      this.normalNotActualControl = new NormalNotActualControl();
      this.enumPicturebox5 = new EnumPicturebox();
      this.enumPicturebox4 = new EnumPicturebox();
      this.enumPicturebox3 = new EnumPicturebox();
      this.enumPicturebox2 = new EnumPicturebox();
      this.enumXDStatusSystem = new EnumPicturebox();
      this.labelBlockError = new BlockErrorControl();
      this.universalLabel1 = new UniversalLabel();
      this.stringInformationTag = new StringTextbox();
      this.sectionSystemPowerSupplies = new ParameterSection();
      this.controlUPwrSec = new StandardControlTemplate();
      this.panelUPwrSec = new AdvancedPanel();
      this.labelUPwrSec = new UniversalLabel();
      this.enumUPwrSec = new EnumPicturebox();
      this.controlUPwrPri = new StandardControlTemplate();
      this.panelUPwrPri = new AdvancedPanel();
      this.labelUPwrPri = new UniversalLabel();
      this.enumUPwrPri = new EnumPicturebox();
      this.sectionSystemIdentification = new ParameterSection();
      this.checkboxSystemInfoFlashLed = new BooleanCheckbox();
      this.sectionSystemOverview = new ParameterSection();
      this.universalLabel6 = new UniversalLabel();
      this.labelSystemInfoSoftwareRev = new UniversalLabel();
      this.labelSystemInfoSerialNo = new UniversalLabel();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemGeneral)).BeginInit();
      this.sectionSystemGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumXDStatusSystem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemPowerSupplies)).BeginInit();
      this.sectionSystemPowerSupplies.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.controlUPwrSec)).BeginInit();
      this.controlUPwrSec.SuspendLayout();
      this.panelUPwrSec.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelUPwrSec)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumUPwrSec)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.controlUPwrPri)).BeginInit();
      this.controlUPwrPri.SuspendLayout();
      this.panelUPwrPri.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelUPwrPri)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumUPwrPri)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemIdentification)).BeginInit();
      this.sectionSystemIdentification.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemInfoFlashLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverview)).BeginInit();
      this.sectionSystemOverview.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabel6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSoftwareRev)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSerialNo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sectionSystemGeneral
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemGeneral, true);
      this.sectionSystemGeneral.AutoSize = true;
      this.sectionSystemGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.sectionSystemGeneral.Controls.Add(this.normalNotActualControl);
      this.sectionSystemGeneral.Controls.Add(this.enumPicturebox5);
      this.sectionSystemGeneral.Controls.Add(this.enumPicturebox4);
      this.sectionSystemGeneral.Controls.Add(this.enumPicturebox3);
      this.sectionSystemGeneral.Controls.Add(this.enumPicturebox2);
      this.sectionSystemGeneral.Controls.Add(this.enumXDStatusSystem);
      this.sectionSystemGeneral.Controls.Add(this.labelBlockError);
      this.sectionSystemGeneral.Controls.Add(this.universalLabel1);
      this.sectionSystemGeneral.Controls.Add(this.stringInformationTag);
      this.sectionSystemGeneral.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
      this.sectionSystemGeneral.DataPathValid = true;
      this.sectionSystemGeneral.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSystemGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSystemGeneral.Location = new System.Drawing.Point(0, 0);
      this.sectionSystemGeneral.Name = "sectionSystemGeneral";
      this.sectionSystemGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSystemGeneral.RootPathProvider = this;
      this.sectionSystemGeneral.Size = new System.Drawing.Size(808, 235);
      this.sectionSystemGeneral.TabIndex = 0;
      // 
      // normalNotActualControl
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.normalNotActualControl, true);
      this.normalNotActualControl.AutoSize = true;
      this.normalNotActualControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RB_MODE_BLK.NormalNotActual");
      this.normalNotActualControl.DataPathValid = true;
      this.normalNotActualControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.normalNotActualControl.LabelSettings.Width = 200;
      this.normalNotActualControl.Location = new System.Drawing.Point(16, 206);
      this.normalNotActualControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.normalNotActualControl.Name = "normalNotActualControl";
      this.normalNotActualControl.RootPathProvider = this;
      this.normalNotActualControl.Size = new System.Drawing.Size(776, 5);
      this.normalNotActualControl.TabIndex = 8;
      // 
      // enumPicturebox5
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPicturebox5, true);
      this.enumPicturebox5.AutoSize = true;
      this.enumPicturebox5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SEGMENT_4_STATUS");
      this.enumPicturebox5.DataPathValid = true;
      this.enumPicturebox5.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPicturebox5.LabelOptions.Visible = true;
      this.enumPicturebox5.LabelSettings.Width = 200;
      this.enumPicturebox5.Location = new System.Drawing.Point(16, 182);
      this.enumPicturebox5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumPicturebox5.Name = "enumPicturebox5";
      this.enumPicturebox5.RootPathProvider = this.sectionSystemGeneral;
      this.enumPicturebox5.Size = new System.Drawing.Size(776, 16);
      this.enumPicturebox5.TabIndex = 7;
      // 
      // enumPicturebox4
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPicturebox4, true);
      this.enumPicturebox4.AutoSize = true;
      this.enumPicturebox4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SEGMENT_3_STATUS");
      this.enumPicturebox4.DataPathValid = true;
      this.enumPicturebox4.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPicturebox4.LabelOptions.Visible = true;
      this.enumPicturebox4.LabelSettings.Width = 200;
      this.enumPicturebox4.Location = new System.Drawing.Point(16, 158);
      this.enumPicturebox4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumPicturebox4.Name = "enumPicturebox4";
      this.enumPicturebox4.RootPathProvider = this.sectionSystemGeneral;
      this.enumPicturebox4.Size = new System.Drawing.Size(776, 16);
      this.enumPicturebox4.TabIndex = 6;
      // 
      // enumPicturebox3
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPicturebox3, true);
      this.enumPicturebox3.AutoSize = true;
      this.enumPicturebox3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SEGMENT_2_STATUS");
      this.enumPicturebox3.DataPathValid = true;
      this.enumPicturebox3.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPicturebox3.LabelOptions.Visible = true;
      this.enumPicturebox3.LabelSettings.Width = 200;
      this.enumPicturebox3.Location = new System.Drawing.Point(16, 134);
      this.enumPicturebox3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumPicturebox3.Name = "enumPicturebox3";
      this.enumPicturebox3.RootPathProvider = this.sectionSystemGeneral;
      this.enumPicturebox3.Size = new System.Drawing.Size(776, 16);
      this.enumPicturebox3.TabIndex = 5;
      // 
      // enumPicturebox2
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPicturebox2, true);
      this.enumPicturebox2.AutoSize = true;
      this.enumPicturebox2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SEGMENT_1_STATUS");
      this.enumPicturebox2.DataPathValid = true;
      this.enumPicturebox2.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPicturebox2.LabelOptions.Visible = true;
      this.enumPicturebox2.LabelSettings.Width = 200;
      this.enumPicturebox2.Location = new System.Drawing.Point(16, 110);
      this.enumPicturebox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumPicturebox2.Name = "enumPicturebox2";
      this.enumPicturebox2.RootPathProvider = this.sectionSystemGeneral;
      this.enumPicturebox2.Size = new System.Drawing.Size(776, 16);
      this.enumPicturebox2.TabIndex = 4;
      // 
      // enumXDStatusSystem
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumXDStatusSystem, true);
      this.enumXDStatusSystem.AutoSize = true;
      this.enumXDStatusSystem.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SYSTEM_STATUS");
      this.enumXDStatusSystem.DataPathValid = true;
      this.enumXDStatusSystem.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumXDStatusSystem.LabelOptions.Visible = true;
      this.enumXDStatusSystem.LabelSettings.Width = 200;
      this.enumXDStatusSystem.Location = new System.Drawing.Point(16, 86);
      this.enumXDStatusSystem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumXDStatusSystem.Name = "enumXDStatusSystem";
      this.enumXDStatusSystem.RootPathProvider = this.sectionSystemGeneral;
      this.enumXDStatusSystem.Size = new System.Drawing.Size(776, 16);
      this.enumXDStatusSystem.TabIndex = 3;
      this.enumXDStatusSystem.ValueChanged += new System.EventHandler(this.enumPicturebox1_ValueChanged);
      // 
      // labelBlockError
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
      this.labelBlockError.AutoSize = true;
      this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR");
      this.labelBlockError.DataPathValid = true;
      this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelBlockError.LabelSettings.Width = 200;
      this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      this.labelBlockError.Location = new System.Drawing.Point(16, 62);
      this.labelBlockError.Name = "labelBlockError";
      this.labelBlockError.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.labelBlockError.RootPathProvider = this;
      this.labelBlockError.Size = new System.Drawing.Size(776, 24);
      this.labelBlockError.TabIndex = 2;
      // 
      // universalLabel1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
      this.universalLabel1.AutoSize = true;
      this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
      this.universalLabel1.DataPathValid = true;
      this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Default;
      this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(544, 13);
      this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
      this.universalLabel1.LabelSettings.Width = 200;
      this.universalLabel1.Location = new System.Drawing.Point(16, 38);
      this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.universalLabel1.Name = "universalLabel1";
      this.universalLabel1.RootPathProvider = this;
      this.universalLabel1.Size = new System.Drawing.Size(776, 16);
      this.universalLabel1.TabIndex = 1;
      // 
      // stringInformationTag
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringInformationTag, true);
      this.stringInformationTag.AutoSize = true;
      this.stringInformationTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
      this.stringInformationTag.DataPathValid = true;
      this.stringInformationTag.Dock = System.Windows.Forms.DockStyle.Top;
      this.stringInformationTag.LabelSettings.Width = 200;
      this.stringInformationTag.Location = new System.Drawing.Point(16, 10);
      this.stringInformationTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.stringInformationTag.Name = "stringInformationTag";
      this.stringInformationTag.RootPathProvider = this;
      this.stringInformationTag.Size = new System.Drawing.Size(776, 20);
      this.stringInformationTag.TabIndex = 0;
      this.stringInformationTag.TextboxOptions.Size = new System.Drawing.Size(544, 20);
      this.stringInformationTag.Visible = false;
      // 
      // sectionSystemPowerSupplies
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemPowerSupplies, true);
      this.sectionSystemPowerSupplies.AutoSize = true;
      this.sectionSystemPowerSupplies.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.sectionSystemPowerSupplies.Controls.Add(this.controlUPwrSec);
      this.sectionSystemPowerSupplies.Controls.Add(this.controlUPwrPri);
      this.sectionSystemPowerSupplies.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
      this.sectionSystemPowerSupplies.DataPathValid = true;
      this.sectionSystemPowerSupplies.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSystemPowerSupplies.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSystemPowerSupplies.Location = new System.Drawing.Point(0, 390);
      this.sectionSystemPowerSupplies.Name = "sectionSystemPowerSupplies";
      this.sectionSystemPowerSupplies.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSystemPowerSupplies.RootPathProvider = this;
      this.sectionSystemPowerSupplies.Size = new System.Drawing.Size(808, 74);
      this.sectionSystemPowerSupplies.TabIndex = 3;
      // 
      // controlUPwrSec
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.controlUPwrSec, true);
      this.controlUPwrSec.AutoHide = true;
      this.controlUPwrSec.AutoSize = true;
      this.controlUPwrSec.Controls.Add(this.panelUPwrSec);
      this.controlUPwrSec.DataPathValid = true;
      this.controlUPwrSec.Dock = System.Windows.Forms.DockStyle.Top;
      this.controlUPwrSec.LabelSettings.FixedText = "U_PWR_SEC";
      this.controlUPwrSec.LabelSettings.Width = 200;
      this.controlUPwrSec.Location = new System.Drawing.Point(16, 34);
      this.controlUPwrSec.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.controlUPwrSec.Name = "controlUPwrSec";
      this.controlUPwrSec.RootPathProvider = this.sectionSystemPowerSupplies;
      this.controlUPwrSec.Size = new System.Drawing.Size(776, 16);
      this.controlUPwrSec.TabIndex = 1;
      // 
      // panelUPwrSec
      // 
      this.panelUPwrSec.AutoHide = true;
      this.panelUPwrSec.AutoSize = true;
      this.panelUPwrSec.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.panelUPwrSec.Controls.Add(this.labelUPwrSec);
      this.panelUPwrSec.Controls.Add(this.enumUPwrSec);
      this.panelUPwrSec.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelUPwrSec.Location = new System.Drawing.Point(232, 0);
      this.panelUPwrSec.Name = "panelUPwrSec";
      this.panelUPwrSec.Size = new System.Drawing.Size(544, 16);
      this.panelUPwrSec.TabIndex = 0;
      // 
      // labelUPwrSec
      // 
      this.labelUPwrSec.AddUnitToValue = true;
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUPwrSec, true);
      this.labelUPwrSec.AutoSize = true;
      this.labelUPwrSec.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("U_PWR_SEC.Actual");
      this.labelUPwrSec.DataPathValid = true;
      this.labelUPwrSec.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.RealDynamicUnit;
      this.labelUPwrSec.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelUPwrSec.LabelOptions.Size = new System.Drawing.Size(504, 13);
      this.labelUPwrSec.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
      this.labelUPwrSec.LabelSettings.Visible = false;
      this.labelUPwrSec.Location = new System.Drawing.Point(40, 0);
      this.labelUPwrSec.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
      this.labelUPwrSec.Name = "labelUPwrSec";
      this.labelUPwrSec.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Present;
      this.labelUPwrSec.RootPathProvider = this.controlUPwrSec;
      this.labelUPwrSec.Size = new System.Drawing.Size(504, 13);
      this.labelUPwrSec.StateSummarizer = this.controlUPwrSec;
      this.labelUPwrSec.TabIndex = 1;
      this.labelUPwrSec.CaptionChanged += new System.EventHandler(this.labelUPwrSec_CaptionChanged);
      // 
      // enumUPwrSec
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumUPwrSec, true);
      this.enumUPwrSec.AutoSize = true;
      this.enumUPwrSec.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SYSTEM_ALARMS.U_PWR_SEC");
      this.enumUPwrSec.DataPathValid = true;
      this.enumUPwrSec.LabelSettings.Visible = false;
      this.enumUPwrSec.Location = new System.Drawing.Point(0, 0);
      this.enumUPwrSec.Name = "enumUPwrSec";
      this.enumUPwrSec.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Present;
      this.enumUPwrSec.RootPathProvider = this.controlUPwrSec;
      this.enumUPwrSec.Size = new System.Drawing.Size(40, 16);
      this.enumUPwrSec.StateSummarizer = this.controlUPwrSec;
      this.enumUPwrSec.TabIndex = 0;
      // 
      // controlUPwrPri
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.controlUPwrPri, true);
      this.controlUPwrPri.AutoSize = true;
      this.controlUPwrPri.Controls.Add(this.panelUPwrPri);
      this.controlUPwrPri.DataPathValid = true;
      this.controlUPwrPri.Dock = System.Windows.Forms.DockStyle.Top;
      this.controlUPwrPri.LabelSettings.FixedText = "U_PWR_PRI";
      this.controlUPwrPri.LabelSettings.Width = 200;
      this.controlUPwrPri.Location = new System.Drawing.Point(16, 10);
      this.controlUPwrPri.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.controlUPwrPri.Name = "controlUPwrPri";
      this.controlUPwrPri.RootPathProvider = this.sectionSystemPowerSupplies;
      this.controlUPwrPri.Size = new System.Drawing.Size(776, 16);
      this.controlUPwrPri.TabIndex = 0;
      // 
      // panelUPwrPri
      // 
      this.panelUPwrPri.AutoSize = true;
      this.panelUPwrPri.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.panelUPwrPri.Controls.Add(this.labelUPwrPri);
      this.panelUPwrPri.Controls.Add(this.enumUPwrPri);
      this.panelUPwrPri.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelUPwrPri.Location = new System.Drawing.Point(232, 0);
      this.panelUPwrPri.Name = "panelUPwrPri";
      this.panelUPwrPri.Size = new System.Drawing.Size(544, 16);
      this.panelUPwrPri.TabIndex = 0;
      // 
      // labelUPwrPri
      // 
      this.labelUPwrPri.AddUnitToValue = true;
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUPwrPri, true);
      this.labelUPwrPri.AutoSize = true;
      this.labelUPwrPri.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("U_PWR_PRI.Actual");
      this.labelUPwrPri.DataPathValid = true;
      this.labelUPwrPri.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.RealDynamicUnit;
      this.labelUPwrPri.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelUPwrPri.LabelOptions.Size = new System.Drawing.Size(504, 13);
      this.labelUPwrPri.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
      this.labelUPwrPri.LabelSettings.Visible = false;
      this.labelUPwrPri.Location = new System.Drawing.Point(40, 0);
      this.labelUPwrPri.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
      this.labelUPwrPri.Name = "labelUPwrPri";
      this.labelUPwrPri.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Present;
      this.labelUPwrPri.RootPathProvider = this.controlUPwrPri;
      this.labelUPwrPri.Size = new System.Drawing.Size(504, 13);
      this.labelUPwrPri.StateSummarizer = this.controlUPwrPri;
      this.labelUPwrPri.TabIndex = 1;
      this.labelUPwrPri.CaptionChanged += new System.EventHandler(this.labelUPwrPri_CaptionChanged);
      // 
      // enumUPwrPri
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumUPwrPri, true);
      this.enumUPwrPri.AutoSize = true;
      this.enumUPwrPri.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SYSTEM_ALARMS.U_PWR_PRI");
      this.enumUPwrPri.DataPathValid = true;
      this.enumUPwrPri.LabelSettings.Visible = false;
      this.enumUPwrPri.Location = new System.Drawing.Point(0, 0);
      this.enumUPwrPri.Name = "enumUPwrPri";
      this.enumUPwrPri.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Present;
      this.enumUPwrPri.RootPathProvider = this.controlUPwrPri;
      this.enumUPwrPri.Size = new System.Drawing.Size(40, 16);
      this.enumUPwrPri.StateSummarizer = this.controlUPwrPri;
      this.enumUPwrPri.TabIndex = 0;
      // 
      // sectionSystemIdentification
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemIdentification, true);
      this.sectionSystemIdentification.AutoHide = true;
      this.sectionSystemIdentification.AutoSize = true;
      this.sectionSystemIdentification.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.sectionSystemIdentification.Controls.Add(this.checkboxSystemInfoFlashLed);
      this.sectionSystemIdentification.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
      this.sectionSystemIdentification.DataPathValid = true;
      this.sectionSystemIdentification.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSystemIdentification.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSystemIdentification.Location = new System.Drawing.Point(0, 333);
      this.sectionSystemIdentification.Name = "sectionSystemIdentification";
      this.sectionSystemIdentification.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSystemIdentification.RootPathProvider = this;
      this.sectionSystemIdentification.Size = new System.Drawing.Size(808, 57);
      this.sectionSystemIdentification.TabIndex = 2;
      // 
      // checkboxSystemInfoFlashLed
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxSystemInfoFlashLed, true);
      this.checkboxSystemInfoFlashLed.AutoSize = true;
      this.checkboxSystemInfoFlashLed.CheckboxOptions.Appearance = System.Windows.Forms.Appearance.Button;
      this.checkboxSystemInfoFlashLed.CheckboxOptions.Size = new System.Drawing.Size(776, 23);
      this.checkboxSystemInfoFlashLed.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.ValueLabel;
      this.checkboxSystemInfoFlashLed.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FLASH_LEDS");
      this.checkboxSystemInfoFlashLed.DataPathValid = true;
      this.checkboxSystemInfoFlashLed.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxSystemInfoFlashLed.LabelSettings.ShowColon = false;
      this.checkboxSystemInfoFlashLed.LabelSettings.Visible = false;
      this.checkboxSystemInfoFlashLed.Location = new System.Drawing.Point(16, 10);
      this.checkboxSystemInfoFlashLed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxSystemInfoFlashLed.Name = "checkboxSystemInfoFlashLed";
      this.checkboxSystemInfoFlashLed.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Present;
      this.checkboxSystemInfoFlashLed.RootPathProvider = this.sectionSystemIdentification;
      this.checkboxSystemInfoFlashLed.Size = new System.Drawing.Size(776, 23);
      this.checkboxSystemInfoFlashLed.TabIndex = 0;
      // 
      // sectionSystemOverview
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemOverview, true);
      this.sectionSystemOverview.AutoSize = true;
      this.sectionSystemOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
      this.sectionSystemOverview.Controls.Add(this.universalLabel6);
      this.sectionSystemOverview.Controls.Add(this.labelSystemInfoSoftwareRev);
      this.sectionSystemOverview.Controls.Add(this.labelSystemInfoSerialNo);
      this.sectionSystemOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
      this.sectionSystemOverview.DataPathValid = true;
      this.sectionSystemOverview.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSystemOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSystemOverview.Location = new System.Drawing.Point(0, 235);
      this.sectionSystemOverview.Name = "sectionSystemOverview";
      this.sectionSystemOverview.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSystemOverview.RootPathProvider = this;
      this.sectionSystemOverview.Size = new System.Drawing.Size(808, 98);
      this.sectionSystemOverview.TabIndex = 1;
      // 
      // universalLabel6
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel6, true);
      this.universalLabel6.AutoSize = true;
      this.universalLabel6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BOARD_TYPE");
      this.universalLabel6.DataPathValid = true;
      this.universalLabel6.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.WordValueWithMappedText;
      this.universalLabel6.Dock = System.Windows.Forms.DockStyle.Top;
      this.universalLabel6.LabelOptions.Size = new System.Drawing.Size(544, 13);
      this.universalLabel6.LabelSettings.Width = 200;
      this.universalLabel6.Location = new System.Drawing.Point(16, 58);
      this.universalLabel6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.universalLabel6.Name = "universalLabel6";
      this.universalLabel6.RootPathProvider = this.sectionSystemOverview;
      this.universalLabel6.Size = new System.Drawing.Size(776, 16);
      this.universalLabel6.TabIndex = 2;
      // 
      // labelSystemInfoSoftwareRev
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemInfoSoftwareRev, true);
      this.labelSystemInfoSoftwareRev.AutoSize = true;
      this.labelSystemInfoSoftwareRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ADM_SOFTWARE_REVISION");
      this.labelSystemInfoSoftwareRev.DataPathValid = true;
      this.labelSystemInfoSoftwareRev.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSystemInfoSoftwareRev.LabelOptions.Size = new System.Drawing.Size(544, 13);
      this.labelSystemInfoSoftwareRev.LabelSettings.Width = 200;
      this.labelSystemInfoSoftwareRev.Location = new System.Drawing.Point(16, 34);
      this.labelSystemInfoSoftwareRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.labelSystemInfoSoftwareRev.Name = "labelSystemInfoSoftwareRev";
      this.labelSystemInfoSoftwareRev.RootPathProvider = this.sectionSystemOverview;
      this.labelSystemInfoSoftwareRev.Size = new System.Drawing.Size(776, 16);
      this.labelSystemInfoSoftwareRev.TabIndex = 1;
      // 
      // labelSystemInfoSerialNo
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemInfoSerialNo, true);
      this.labelSystemInfoSerialNo.AutoSize = true;
      this.labelSystemInfoSerialNo.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ADM_SERIAL_NUMBER");
      this.labelSystemInfoSerialNo.DataPathValid = true;
      this.labelSystemInfoSerialNo.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSystemInfoSerialNo.LabelOptions.Size = new System.Drawing.Size(544, 13);
      this.labelSystemInfoSerialNo.LabelSettings.Width = 200;
      this.labelSystemInfoSerialNo.Location = new System.Drawing.Point(16, 10);
      this.labelSystemInfoSerialNo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.labelSystemInfoSerialNo.Name = "labelSystemInfoSerialNo";
      this.labelSystemInfoSerialNo.RootPathProvider = this.sectionSystemOverview;
      this.labelSystemInfoSerialNo.Size = new System.Drawing.Size(776, 16);
      this.labelSystemInfoSerialNo.TabIndex = 0;
      // 
      // TBAdmSystemOverview
      // 
      this.Controls.Add(this.sectionSystemPowerSupplies);
      this.Controls.Add(this.sectionSystemIdentification);
      this.Controls.Add(this.sectionSystemOverview);
      this.Controls.Add(this.sectionSystemGeneral);
      this.Name = "TBAdmSystemOverview";
      this.Size = new System.Drawing.Size(808, 608);
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemGeneral)).EndInit();
      this.sectionSystemGeneral.ResumeLayout(false);
      this.sectionSystemGeneral.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumXDStatusSystem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemPowerSupplies)).EndInit();
      this.sectionSystemPowerSupplies.ResumeLayout(false);
      this.sectionSystemPowerSupplies.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.controlUPwrSec)).EndInit();
      this.controlUPwrSec.ResumeLayout(false);
      this.controlUPwrSec.PerformLayout();
      this.panelUPwrSec.ResumeLayout(false);
      this.panelUPwrSec.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelUPwrSec)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumUPwrSec)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.controlUPwrPri)).EndInit();
      this.controlUPwrPri.ResumeLayout(false);
      this.controlUPwrPri.PerformLayout();
      this.panelUPwrPri.ResumeLayout(false);
      this.panelUPwrPri.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelUPwrPri)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumUPwrPri)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemIdentification)).EndInit();
      this.sectionSystemIdentification.ResumeLayout(false);
      this.sectionSystemIdentification.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemInfoFlashLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverview)).EndInit();
      this.sectionSystemOverview.ResumeLayout(false);
      this.sectionSystemOverview.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabel6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSoftwareRev)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSerialNo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

		/// <summary>
		/// Es wird das IResourceManager-Objekt direkt an der Basisklasse abgefragt
		/// CoDIA.Infrastructure.Localization.IResourceManager und jede Widget an den entsprechenden Key gebunden.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			IResourceManager resourceManager = this.ResourceManager;
			this.sectionSystemGeneral.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.General", "945a3b62-d464-412c-bde4-3e93c1bf01ca", "General", "Section header ADM General");
			this.sectionSystemPowerSupplies.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.PowerSupplies", "d3f203da-ea73-4ecd-8fb3-a8873c8828a7", "Motherboard Bulk Supply Input Voltages", "Section header ADM Power Supplies");
			this.sectionSystemIdentification.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Identification", "6727359b-595d-4c39-835e-57cfd751541c", "Device Identification", "Section header ADM Identification");
			this.sectionSystemOverview.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Overview", "2b2abba9-a6b7-440b-92cf-ec0e38c0355f", "Device Overview", "Section header ADM Overview");
		}

		private void labelUPwrPri_CaptionChanged(object sender, System.EventArgs e)
		{
			this.controlUPwrPri.LabelSettings.FixedText = this.labelUPwrPri.Caption;
		}

		private void labelUPwrSec_CaptionChanged(object sender, System.EventArgs e)
		{
			this.controlUPwrSec.LabelSettings.FixedText = this.labelUPwrSec.Caption;
		}

		private void enumPicturebox1_ValueChanged(object sender, EventArgs e)
		{
			Boolean newDataPathValid = !((int)this.XDStatusPictureBox.Value == 34);

			this.sectionSystemIdentification.DataPathValid = newDataPathValid;
			this.sectionSystemIdentification.Visible = newDataPathValid;
			this.sectionSystemOverview.DataPathValid = newDataPathValid;
			this.sectionSystemOverview.Visible = newDataPathValid;
			this.sectionSystemPowerSupplies.DataPathValid = newDataPathValid;
			this.sectionSystemPowerSupplies.Visible = newDataPathValid;
		}
	}
}
