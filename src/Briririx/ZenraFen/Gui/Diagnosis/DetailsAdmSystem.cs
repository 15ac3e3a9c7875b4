/*
 * Builds a diagnosis page out of six sections stacked top to bottom. A block-information section
 * holds four labels, all hidden at design time, bound to BLOCK_TAG, ST_REV and
 * MODE_BLK.TARGET/ACTUAL. A device section's diagnosis area reads XD_STATUS.SYSTEM_STATUS. Four
 * segment sections bind to Segment[0] through Segment[3], so the "Segment N" caption uses index N
 * minus 1; "Segment 4" reads Segment[3]. Each child's DataPath resolves against its
 * RootPathProvider: labels and diagnosis areas use their enclosing section, and the sections use
 * this control. With Dock Top, the section added last (block information) lands at the top, at
 * Location 0,0, so the add order runs opposite to the display order.
 */
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls;
using Briririx.Adm.Controls;
using Briririx.ZenraFen.Controls;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
	/// <summary>
	/// Dieses Control stellt die Block-Informationen sowie die Diagnosemeldungen des Geräts und der Segmente dar.
	/// </summary>
	public class DetailsAdmSystem : ManagedControlContainerBase
	{
		#region Variables
		/// <summary>
		/// Zeigt den Block-Mode und Block-Tag an
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionBlockInfo;
		/// <summary>
		/// Zeigt Block-Mode Actual
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelModeBlockActual;
		/// <summary>
		/// Zeigt Block-Mode Target  
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelModeBlockTarget;
		/// <summary>
		/// Zeigt Block-Tag
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelBlockTag;
		/// <summary>
		/// Zeigt die Geräteübersicht
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionExpertOverview;
		/// <summary>
		/// Aktive und inaktive Diagnosemeldungen der Geräteübersicht
		/// </summary>
		private DgwSegmentDiagnosisArea dgwSegmentDiagnosisArea1;
		/// <summary>
		/// Zeigt Segment 4
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionExpertSystem4;
		/// <summary>
		/// Aktive und inaktive Diagnosemeldungen für Segment 4
		/// </summary>
		private DgwSegmentDiagnosisArea dgwSegmentDiagnosisArea5;
		/// <summary>
		/// Zeigt Segment 3
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionExpertSystem3;
		/// <summary>
		/// Aktive und inaktive Diagnosemeldungen für Segment 3
		/// </summary>
		private DgwSegmentDiagnosisArea dgwSegmentDiagnosisArea4;
		/// <summary>
		/// Zeigt Segment 2
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionExpertSystem2;
		/// <summary>
		/// Aktive und inaktive Diagnosemeldungen für Segment 2
		/// </summary>
		private DgwSegmentDiagnosisArea dgwSegmentDiagnosisArea3;
		/// <summary>
		/// Zeigt Segment 1
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionExpertSystem1;
		/// <summary>
		/// Aktive und inaktive Diagnosemeldungen für Segment 1
		/// </summary>
		private DgwSegmentDiagnosisArea dgwSegmentDiagnosisArea2; 
		/// <summary>
		/// Zeigt die Static Revision
		/// </summary>
		private UniversalLabel labelStRev;  
        /// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// Konstruktor
		/// </summary>
		public DetailsAdmSystem()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only when disposing is true, that is, on an explicit
			// Dispose call and not from a finalizer.
			if( disposing )
			{
				// Nothing in InitializeComponent assigns components, so it stays null unless other
				// code sets it; the check keeps Dispose from throwing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// This runs whether or not disposing is true, so the base class always gets to release
			// its own resources, including the sections added to Controls.
			base.Dispose( disposing );
		}
		#endregion
		#region Form Designer
		#region Component Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.sectionExpertSystem4 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosisArea5 = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.sectionExpertSystem3 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosisArea4 = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.sectionExpertSystem2 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosisArea3 = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.sectionExpertSystem1 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosisArea2 = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.sectionExpertOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosisArea1 = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.parameterSectionBlockInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelModeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelModeBlockTarget = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem4)).BeginInit();
            this.sectionExpertSystem4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem3)).BeginInit();
            this.sectionExpertSystem3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem2)).BeginInit();
            this.sectionExpertSystem2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem1)).BeginInit();
            this.sectionExpertSystem1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertOverview)).BeginInit();
            this.sectionExpertOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).BeginInit();
            this.parameterSectionBlockInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionExpertSystem4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionExpertSystem4, true);
            this.sectionExpertSystem4.AutoSize = true;
            this.sectionExpertSystem4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionExpertSystem4.Controls.Add(this.dgwSegmentDiagnosisArea5);
            this.sectionExpertSystem4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3]");
            this.sectionExpertSystem4.DataPathValid = true;
            this.sectionExpertSystem4.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionExpertSystem4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionExpertSystem4.HeaderCaption.Text = "Segment 4 Overview";
            this.sectionExpertSystem4.Location = new System.Drawing.Point(0, 249);
            this.sectionExpertSystem4.Name = "sectionExpertSystem4";
            this.sectionExpertSystem4.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionExpertSystem4.RootPathProvider = this;
            this.sectionExpertSystem4.Size = new System.Drawing.Size(656, 29);
            this.sectionExpertSystem4.TabIndex = 5;
            // 
            // dgwSegmentDiagnosisArea5
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisArea5, true);
            this.dgwSegmentDiagnosisArea5.AutoSize = true;
            this.dgwSegmentDiagnosisArea5.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosisArea5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
            this.dgwSegmentDiagnosisArea5.DataPathValid = true;
            this.dgwSegmentDiagnosisArea5.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosisArea5.Location = new System.Drawing.Point(16, 22);
            this.dgwSegmentDiagnosisArea5.Name = "dgwSegmentDiagnosisArea5";
            this.dgwSegmentDiagnosisArea5.RootPathProvider = this.sectionExpertSystem4;
            this.dgwSegmentDiagnosisArea5.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosisArea5.ShowBaseLineInactive = false;
            this.dgwSegmentDiagnosisArea5.Size = new System.Drawing.Size(576, 0);
            this.dgwSegmentDiagnosisArea5.TabIndex = 0;
            // 
            // sectionExpertSystem3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionExpertSystem3, true);
            this.sectionExpertSystem3.AutoSize = true;
            this.sectionExpertSystem3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionExpertSystem3.Controls.Add(this.dgwSegmentDiagnosisArea4);
            this.sectionExpertSystem3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2]");
            this.sectionExpertSystem3.DataPathValid = true;
            this.sectionExpertSystem3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionExpertSystem3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionExpertSystem3.HeaderCaption.Text = "Segment 3 Overview";
            this.sectionExpertSystem3.Location = new System.Drawing.Point(0, 220);
            this.sectionExpertSystem3.Name = "sectionExpertSystem3";
            this.sectionExpertSystem3.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionExpertSystem3.RootPathProvider = this;
            this.sectionExpertSystem3.Size = new System.Drawing.Size(656, 29);
            this.sectionExpertSystem3.TabIndex = 4;
            // 
            // dgwSegmentDiagnosisArea4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisArea4, true);
            this.dgwSegmentDiagnosisArea4.AutoSize = true;
            this.dgwSegmentDiagnosisArea4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosisArea4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
            this.dgwSegmentDiagnosisArea4.DataPathValid = true;
            this.dgwSegmentDiagnosisArea4.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosisArea4.Location = new System.Drawing.Point(16, 22);
            this.dgwSegmentDiagnosisArea4.Name = "dgwSegmentDiagnosisArea4";
            this.dgwSegmentDiagnosisArea4.RootPathProvider = this.sectionExpertSystem3;
            this.dgwSegmentDiagnosisArea4.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosisArea4.ShowBaseLineInactive = false;
            this.dgwSegmentDiagnosisArea4.Size = new System.Drawing.Size(576, 0);
            this.dgwSegmentDiagnosisArea4.TabIndex = 0;
            // 
            // sectionExpertSystem2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionExpertSystem2, true);
            this.sectionExpertSystem2.AutoSize = true;
            this.sectionExpertSystem2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionExpertSystem2.Controls.Add(this.dgwSegmentDiagnosisArea3);
            this.sectionExpertSystem2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1]");
            this.sectionExpertSystem2.DataPathValid = true;
            this.sectionExpertSystem2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionExpertSystem2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionExpertSystem2.HeaderCaption.Text = "Segment 2 Overview";
            this.sectionExpertSystem2.Location = new System.Drawing.Point(0, 191);
            this.sectionExpertSystem2.Name = "sectionExpertSystem2";
            this.sectionExpertSystem2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionExpertSystem2.RootPathProvider = this;
            this.sectionExpertSystem2.Size = new System.Drawing.Size(656, 29);
            this.sectionExpertSystem2.TabIndex = 3;
            // 
            // dgwSegmentDiagnosisArea3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisArea3, true);
            this.dgwSegmentDiagnosisArea3.AutoSize = true;
            this.dgwSegmentDiagnosisArea3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosisArea3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
            this.dgwSegmentDiagnosisArea3.DataPathValid = true;
            this.dgwSegmentDiagnosisArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosisArea3.Location = new System.Drawing.Point(16, 22);
            this.dgwSegmentDiagnosisArea3.Name = "dgwSegmentDiagnosisArea3";
            this.dgwSegmentDiagnosisArea3.RootPathProvider = this.sectionExpertSystem2;
            this.dgwSegmentDiagnosisArea3.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosisArea3.ShowBaseLineInactive = false;
            this.dgwSegmentDiagnosisArea3.Size = new System.Drawing.Size(576, 0);
            this.dgwSegmentDiagnosisArea3.TabIndex = 0;
            // 
            // sectionExpertSystem1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionExpertSystem1, true);
            this.sectionExpertSystem1.AutoSize = true;
            this.sectionExpertSystem1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionExpertSystem1.Controls.Add(this.dgwSegmentDiagnosisArea2);
            this.sectionExpertSystem1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.sectionExpertSystem1.DataPathValid = true;
            this.sectionExpertSystem1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionExpertSystem1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionExpertSystem1.HeaderCaption.Text = "Segment 1 Overview";
            this.sectionExpertSystem1.Location = new System.Drawing.Point(0, 162);
            this.sectionExpertSystem1.Name = "sectionExpertSystem1";
            this.sectionExpertSystem1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionExpertSystem1.RootPathProvider = this;
            this.sectionExpertSystem1.Size = new System.Drawing.Size(656, 29);
            this.sectionExpertSystem1.TabIndex = 2;
            // 
            // dgwSegmentDiagnosisArea2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisArea2, true);
            this.dgwSegmentDiagnosisArea2.AutoSize = true;
            this.dgwSegmentDiagnosisArea2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosisArea2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
            this.dgwSegmentDiagnosisArea2.DataPathValid = true;
            this.dgwSegmentDiagnosisArea2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosisArea2.Location = new System.Drawing.Point(16, 22);
            this.dgwSegmentDiagnosisArea2.Name = "dgwSegmentDiagnosisArea2";
            this.dgwSegmentDiagnosisArea2.RootPathProvider = this.sectionExpertSystem1;
            this.dgwSegmentDiagnosisArea2.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosisArea2.ShowBaseLineInactive = false;
            this.dgwSegmentDiagnosisArea2.Size = new System.Drawing.Size(576, 0);
            this.dgwSegmentDiagnosisArea2.TabIndex = 0;
            // 
            // sectionExpertOverview
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionExpertOverview, true);
            this.sectionExpertOverview.AutoSize = true;
            this.sectionExpertOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionExpertOverview.Controls.Add(this.dgwSegmentDiagnosisArea1);
            this.sectionExpertOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
            this.sectionExpertOverview.DataPathValid = true;
            this.sectionExpertOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionExpertOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionExpertOverview.HeaderCaption.Text = "Device Overview";
            this.sectionExpertOverview.Location = new System.Drawing.Point(0, 133);
            this.sectionExpertOverview.Name = "sectionExpertOverview";
            this.sectionExpertOverview.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionExpertOverview.RootPathProvider = this;
            this.sectionExpertOverview.Size = new System.Drawing.Size(656, 29);
            this.sectionExpertOverview.TabIndex = 1;
            // 
            // dgwSegmentDiagnosisArea1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisArea1, true);
            this.dgwSegmentDiagnosisArea1.AutoSize = true;
            this.dgwSegmentDiagnosisArea1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosisArea1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SYSTEM_STATUS");
            this.dgwSegmentDiagnosisArea1.DataPathValid = true;
            this.dgwSegmentDiagnosisArea1.DeviceLevel = Briririx.Adm.Controls.SegmentDiagnosisArea.DevicePart.Device;
            this.dgwSegmentDiagnosisArea1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosisArea1.Location = new System.Drawing.Point(16, 22);
            this.dgwSegmentDiagnosisArea1.Name = "dgwSegmentDiagnosisArea1";
            this.dgwSegmentDiagnosisArea1.RootPathProvider = this.sectionExpertOverview;
            this.dgwSegmentDiagnosisArea1.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosisArea1.Size = new System.Drawing.Size(576, 0);
            this.dgwSegmentDiagnosisArea1.TabIndex = 0;
            // 
            // parameterSectionBlockInfo
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockInfo, true);
            this.parameterSectionBlockInfo.AutoSize = true;
            this.parameterSectionBlockInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockActual);
            this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockTarget);
            this.parameterSectionBlockInfo.Controls.Add(this.labelStRev);
            this.parameterSectionBlockInfo.Controls.Add(this.labelBlockTag);
            this.parameterSectionBlockInfo.DataPathValid = true;
            this.parameterSectionBlockInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionBlockInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionBlockInfo.HeaderCaption.Text = "Block Information";
            this.parameterSectionBlockInfo.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionBlockInfo.Name = "parameterSectionBlockInfo";
            this.parameterSectionBlockInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionBlockInfo.RootPathProvider = this;
            this.parameterSectionBlockInfo.Size = new System.Drawing.Size(656, 133);
            this.parameterSectionBlockInfo.TabIndex = 0;
            // 
            // labelModeBlockActual
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockActual, true);
            this.labelModeBlockActual.AutoSize = true;
            this.labelModeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
            this.labelModeBlockActual.DataPathValid = true;
            this.labelModeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DS_69_BlockMode;
            this.labelModeBlockActual.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelModeBlockActual.LabelOptions.Size = new System.Drawing.Size(442, 13);
            this.labelModeBlockActual.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelModeBlockActual.Location = new System.Drawing.Point(16, 93);
            this.labelModeBlockActual.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelModeBlockActual.Name = "labelModeBlockActual";
            this.labelModeBlockActual.RootPathProvider = this.parameterSectionBlockInfo;
            this.labelModeBlockActual.Size = new System.Drawing.Size(624, 16);
            this.labelModeBlockActual.TabIndex = 3;
            this.labelModeBlockActual.Visible = false;
            // 
            // labelModeBlockTarget
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockTarget, true);
            this.labelModeBlockTarget.AutoSize = true;
            this.labelModeBlockTarget.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
            this.labelModeBlockTarget.DataPathValid = true;
            this.labelModeBlockTarget.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DS_69_BlockMode;
            this.labelModeBlockTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelModeBlockTarget.LabelOptions.Size = new System.Drawing.Size(442, 13);
            this.labelModeBlockTarget.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelModeBlockTarget.Location = new System.Drawing.Point(16, 69);
            this.labelModeBlockTarget.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelModeBlockTarget.Name = "labelModeBlockTarget";
            this.labelModeBlockTarget.RootPathProvider = this.parameterSectionBlockInfo;
            this.labelModeBlockTarget.Size = new System.Drawing.Size(624, 16);
            this.labelModeBlockTarget.TabIndex = 2;
            this.labelModeBlockTarget.Visible = false;
            // 
            // labelStRev
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
            this.labelStRev.AutoSize = true;
            this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
            this.labelStRev.DataPathValid = true;
            this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DS_66_Address;
            this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStRev.LabelOptions.Size = new System.Drawing.Size(442, 13);
            this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelStRev.Location = new System.Drawing.Point(16, 45);
            this.labelStRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelStRev.Name = "labelStRev";
            this.labelStRev.RootPathProvider = this.parameterSectionBlockInfo;
            this.labelStRev.Size = new System.Drawing.Size(624, 16);
            this.labelStRev.TabIndex = 1;
            this.labelStRev.Visible = false;
            // 
            // labelBlockTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockTag, true);
            this.labelBlockTag.AutoSize = true;
            this.labelBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
            this.labelBlockTag.DataPathValid = true;
            this.labelBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBlockTag.LabelOptions.Size = new System.Drawing.Size(442, 13);
            this.labelBlockTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelBlockTag.Location = new System.Drawing.Point(16, 21);
            this.labelBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelBlockTag.Name = "labelBlockTag";
            this.labelBlockTag.RootPathProvider = this.parameterSectionBlockInfo;
            this.labelBlockTag.Size = new System.Drawing.Size(624, 16);
            this.labelBlockTag.TabIndex = 0;
            this.labelBlockTag.Visible = false;
            // 
            // DetailsAdmSystem
            // 
            this.Controls.Add(this.sectionExpertSystem4);
            this.Controls.Add(this.sectionExpertSystem3);
            this.Controls.Add(this.sectionExpertSystem2);
            this.Controls.Add(this.sectionExpertSystem1);
            this.Controls.Add(this.sectionExpertOverview);
            this.Controls.Add(this.parameterSectionBlockInfo);
            this.Name = "DetailsAdmSystem";
            this.Size = new System.Drawing.Size(656, 352);
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem4)).EndInit();
            this.sectionExpertSystem4.ResumeLayout(false);
            this.sectionExpertSystem4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem3)).EndInit();
            this.sectionExpertSystem3.ResumeLayout(false);
            this.sectionExpertSystem3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem2)).EndInit();
            this.sectionExpertSystem2.ResumeLayout(false);
            this.sectionExpertSystem2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertSystem1)).EndInit();
            this.sectionExpertSystem1.ResumeLayout(false);
            this.sectionExpertSystem1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionExpertOverview)).EndInit();
            this.sectionExpertOverview.ResumeLayout(false);
            this.sectionExpertOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).EndInit();
            this.parameterSectionBlockInfo.ResumeLayout(false);
            this.parameterSectionBlockInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
