/*
 * A settings panel for one binary input, built from the GUIBase standard controls. The
 * configuration controls (tag textbox, two flag groups, two map checkboxes) sit directly on the
 * container. The status controls (value, status and four state pictures) sit in panelOnlineContent
 * and resolve their paths through it. InitializeComponent creates and lays out every control.
 * BinaryValueDataPath and FdEnumDataPath then set the data paths of the controls the designer left
 * without one, and OnInitialize swaps the designer's fixed label texts for strings from the
 * ResourceManager.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


using Briririx.Adm.Controls;
using Xceed.Grid;


using System.Reflection.Emit;

using PrireLin.Frameworks.GUIBase;

using Briririx.ZenraFen.Controls.Parameterization;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
#region Class BinaryInput3SettingsContainer
	/// <summary>
	/// Steuerelement für die Einstellungen eines binären Eingangs.
	/// </summary>
	public class BinaryInput3SettingsContainer : Briririx.ZenraFen.Controls.Parameterization.TBIO.InputSettingsContainerBase
	{
		/// <summary>
		/// Bound to "TAG", resolved through settingsDataPathProvider like both flag groups below.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox   stringTextbox1;

		/// <summary>
		/// Bound to "BINARYOPTIONS"; flagsOptions is bound to "OPTIONS" with Mask set to 15 in
		/// InitializeComponent.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup   flagsBinaryOptions;
		PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup   flagsOptions;


		/// <summary>
		/// Neither map checkbox gets a DataPath in the designer; the FdEnumDataPath setter assigns
		/// it, and both resolve relative to this container as RootPathProvider.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox     boolFdMrMap;
		PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox     boolFdOosMap;

		/// <summary>
		/// These pictureboxes, the status combobox and the value textbox get their paths only from
		/// the BinaryValueDataPath setter, resolved relative to panelOnlineContent.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox      enumErrorSC;
		PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox      enumErrorLB;

		PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox      enumFdMrActive;
		PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox      enumFdOosActive;

		PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox        enumBinaryStatus;
		PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox      integerBinaryValue;

		private System.ComponentModel.Container components;

		#region members
		/// <summary>
		/// Both start as DataPath.Empty, so the ShouldSerialize methods return false until a
		/// non-empty path is assigned.
		/// </summary>
		PrireLin.Frameworks.GUIBase.DataPath _fdEnumDataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		PrireLin.Frameworks.GUIBase.DataPath _binaryValueDataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		#endregion members
		#region constructor

		/// <summary>
		/// Konstruktur.
		/// </summary>
		public BinaryInput3SettingsContainer()
		{
			// Must run before either DataPath property is set, because both setters write to child
			// controls created here.
			InitializeComponent();
		}
		#endregion constructor
		#region Dispose
		/// <summary>
		/// Der Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing"><c>true</c> ist der Managed-Heap. Man sollte die Ressourcen bereinigen.</param>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases components; the finalizer path goes straight to
			// the base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// Erforderliche Methode für Designer-Unterstützung - ändern Sie den Inhalt nicht mit dem Code-Editor.
		///</summary>
		private void InitializeComponent()
		{
            flagsBinaryOptions = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            flagsOptions = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            boolFdMrMap = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            boolFdOosMap = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            stringTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            enumErrorSC = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            enumErrorLB = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            enumFdMrActive = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            enumFdOosActive = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            enumBinaryStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            integerBinaryValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();

            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.flagsBinaryOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.boolFdMrMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdOosMap)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.enumErrorSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumErrorLB)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.enumFdMrActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdOosActive)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.SuspendLayout();


            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumErrorSC);
            this.panelOnlineContent.Controls.Add(this.enumErrorLB);
            this.panelOnlineContent.Controls.Add(this.enumFdMrActive);
            this.panelOnlineContent.Controls.Add(this.enumFdOosActive);
            this.panelOnlineContent.Controls.Add(this.enumBinaryStatus);
            this.panelOnlineContent.Controls.Add(this.integerBinaryValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 153);
            this.panelOnlineContent.TabIndex = 5;

            // 
            // flagsBinaryOptions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBinaryOptions, true);
            this.flagsBinaryOptions.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsBinaryOptions)).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARYOPTIONS");
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsBinaryOptions)).DataPathValid = true;
            this.flagsBinaryOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsBinaryOptions.GroupOptions.Size = new System.Drawing.Size(234, 0);
            this.flagsBinaryOptions.KeepSizeWhenNotSubscribed = true;
            this.flagsBinaryOptions.LineAlignment = ((PrireLin.Components.GUI.NativeControls.VerticalAlignment)(0));
            this.flagsBinaryOptions.Location = new System.Drawing.Point(0, 52);
            this.flagsBinaryOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsBinaryOptions.Name = "flagsBinaryOptions";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsBinaryOptions)).RootPathProvider = this.settingsDataPathProvider;
            this.flagsBinaryOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsBinaryOptions.TabIndex = 2;

            // 
            // flagsOptions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsOptions, true);
            this.flagsOptions.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsOptions)).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OPTIONS");
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsOptions)).DataPathValid = true;
            this.flagsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsOptions.GroupOptions.Size = new System.Drawing.Size(234, 0);
            this.flagsOptions.KeepSizeWhenNotSubscribed = true;
            this.flagsOptions.LineAlignment = ((PrireLin.Components.GUI.NativeControls.VerticalAlignment)(0));
            this.flagsOptions.Location = new System.Drawing.Point(0, 28);
            this.flagsOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsOptions.Mask = 15;
            this.flagsOptions.Name = "flagsOptions";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.flagsOptions)).RootPathProvider = this.settingsDataPathProvider;
            this.flagsOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsOptions.TabIndex = 1;

            // 
            // boolFdMrMap
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolFdMrMap, true);
            this.boolFdMrMap.AutoSize = true;
            this.boolFdMrMap.CheckboxOptions.FixedText = "Enable";
            this.boolFdMrMap.CheckboxOptions.Size = new System.Drawing.Size(234, 17);
            this.boolFdMrMap.CheckboxOptions.Text = ((PrireLin.Frameworks.GUIBase.CaptionStyle)(2));
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.boolFdMrMap)).DataPathValid = true;
            this.boolFdMrMap.Dock = System.Windows.Forms.DockStyle.Top;
            this.boolFdMrMap.KeepSizeWhenNotSubscribed = true;
            this.boolFdMrMap.LabelSettings.FixedText = "FD MR Map";
            this.boolFdMrMap.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.boolFdMrMap.Location = new System.Drawing.Point(0, 101);
            this.boolFdMrMap.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.boolFdMrMap.Name = "boolFdMrMap";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.boolFdMrMap)).RootPathProvider = this;
            this.boolFdMrMap.Size = new System.Drawing.Size(416, 17);
            this.boolFdMrMap.TabIndex = 4;

            // 
            // boolFdOosMap
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolFdOosMap, true);
            this.boolFdOosMap.AutoSize = true;
            this.boolFdOosMap.CheckboxOptions.FixedText = "Enable";
            this.boolFdOosMap.CheckboxOptions.Size = new System.Drawing.Size(234, 17);
            this.boolFdOosMap.CheckboxOptions.Text = ((PrireLin.Frameworks.GUIBase.CaptionStyle)(2));
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.boolFdOosMap)).DataPathValid = true;
            this.boolFdOosMap.Dock = System.Windows.Forms.DockStyle.Top;
            this.boolFdOosMap.KeepSizeWhenNotSubscribed = true;
            this.boolFdOosMap.LabelSettings.FixedText = "FD OOS Map";
            this.boolFdOosMap.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.boolFdOosMap.Location = new System.Drawing.Point(0, 76);
            this.boolFdOosMap.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.boolFdOosMap.Name = "boolFdOosMap";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.boolFdOosMap)).RootPathProvider = this;
            this.boolFdOosMap.Size = new System.Drawing.Size(416, 17);
            this.boolFdOosMap.TabIndex = 3;

            // 
            // stringTextbox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextbox1, true);
            this.stringTextbox1.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.stringTextbox1)).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TAG");
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.stringTextbox1)).DataPathValid = true;
            this.stringTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextbox1.KeepSizeWhenNotSubscribed = true;
            this.stringTextbox1.Location = new System.Drawing.Point(0, 0);
            this.stringTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextbox1.Name = "stringTextbox1";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.stringTextbox1)).RootPathProvider = this.settingsDataPathProvider;
            this.stringTextbox1.Size = new System.Drawing.Size(416, 20);
            this.stringTextbox1.TabIndex = 0;
            this.stringTextbox1.TextboxOptions.Size = new System.Drawing.Size(234, 20);

            // 
            // enumErrorSC
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumErrorSC, true);
            this.enumErrorSC.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumErrorSC)).DataPathValid = true;
            this.enumErrorSC.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumErrorSC.KeepSizeWhenNotSubscribed = true;
            this.enumErrorSC.LabelSettings.FixedText = "SC";
            this.enumErrorSC.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.enumErrorSC.LabelSettings.Width = 180;
            this.enumErrorSC.Location = new System.Drawing.Point(8, 129);
            this.enumErrorSC.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumErrorSC.Name = "enumErrorSC";
            this.enumErrorSC.PictureboxOptions.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumErrorSC)).RootPathProvider = this.panelOnlineContent;
            this.enumErrorSC.Size = new System.Drawing.Size(248, 16);
            this.enumErrorSC.TabIndex = 5;

            // 
            // enumErrorLB
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumErrorLB, true);
            this.enumErrorLB.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumErrorLB)).DataPathValid = true;
            this.enumErrorLB.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumErrorLB.KeepSizeWhenNotSubscribed = true;
            this.enumErrorLB.LabelSettings.FixedText = "LB";
            this.enumErrorLB.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.enumErrorLB.LabelSettings.Width = 180;
            this.enumErrorLB.Location = new System.Drawing.Point(8, 105);
            this.enumErrorLB.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumErrorLB.Name = "enumErrorLB";
            this.enumErrorLB.PictureboxOptions.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumErrorLB)).RootPathProvider = this.panelOnlineContent;
            this.enumErrorLB.Size = new System.Drawing.Size(248, 16);
            this.enumErrorLB.TabIndex = 4;

            // 
            // enumFdMrActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumFdMrActive, true);
            this.enumFdMrActive.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumFdMrActive)).DataPathValid = true;
            this.enumFdMrActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumFdMrActive.KeepSizeWhenNotSubscribed = true;
            this.enumFdMrActive.LabelSettings.FixedText = "FD MR Active";
            this.enumFdMrActive.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.enumFdMrActive.LabelSettings.Width = 180;
            this.enumFdMrActive.Location = new System.Drawing.Point(8, 81);
            this.enumFdMrActive.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumFdMrActive.Name = "enumFdMrActive";
            this.enumFdMrActive.PictureboxOptions.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumFdMrActive)).RootPathProvider = this.panelOnlineContent;
            this.enumFdMrActive.Size = new System.Drawing.Size(248, 16);
            this.enumFdMrActive.TabIndex = 3;

            // 
            // enumFdOosActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumFdOosActive, true);
            this.enumFdOosActive.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumFdOosActive)).DataPathValid = true;
            this.enumFdOosActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumFdOosActive.KeepSizeWhenNotSubscribed = true;
            this.enumFdOosActive.LabelSettings.FixedText = "FD OOS Active";
            this.enumFdOosActive.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.enumFdOosActive.LabelSettings.Width = 180;
            this.enumFdOosActive.Location = new System.Drawing.Point(8, 57);
            this.enumFdOosActive.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumFdOosActive.Name = "enumFdOosActive";
            this.enumFdOosActive.PictureboxOptions.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumFdOosActive)).RootPathProvider = this.panelOnlineContent;
            this.enumFdOosActive.Size = new System.Drawing.Size(248, 16);
            this.enumFdOosActive.TabIndex = 2;

            // 
            // enumBinaryStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryStatus, true);
            this.enumBinaryStatus.AutoSize = true;
            this.enumBinaryStatus.ComboboxOptions.Size = new System.Drawing.Size(224, 21);
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumBinaryStatus)).DataPathValid = true;
            this.enumBinaryStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBinaryStatus.KeepSizeWhenNotSubscribed = true;
            this.enumBinaryStatus.LabelSettings.Visible = false;
            this.enumBinaryStatus.Location = new System.Drawing.Point(8, 28);
            this.enumBinaryStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumBinaryStatus.Name = "enumBinaryStatus";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.enumBinaryStatus)).RootPathProvider = this.panelOnlineContent;
            this.enumBinaryStatus.Size = new System.Drawing.Size(248, 21);
            this.enumBinaryStatus.TabIndex = 1;

            // 
            // integerBinaryValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerBinaryValue, true);
            this.integerBinaryValue.AutoSize = true;
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.integerBinaryValue)).DataPathValid = true;
            this.integerBinaryValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerBinaryValue.KeepSizeWhenNotSubscribed = true;
            this.integerBinaryValue.LabelSettings.Width = 130;
            this.integerBinaryValue.Location = new System.Drawing.Point(8, 0);
            this.integerBinaryValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerBinaryValue.Name = "integerBinaryValue";
            ((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)(this.integerBinaryValue)).RootPathProvider = this.panelOnlineContent;
            this.integerBinaryValue.Size = new System.Drawing.Size(248, 20);
            this.integerBinaryValue.TabIndex = 0;
            this.integerBinaryValue.TextboxOptions.Size = new System.Drawing.Size(86, 20);

            // 
            // BinaryInput3SettingsContainer
            // 
            this.Controls.Add(this.boolFdMrMap);
            this.Controls.Add(this.boolFdOosMap);
            this.Controls.Add(this.flagsBinaryOptions);
            this.Controls.Add(this.flagsOptions);
            this.Controls.Add(this.stringTextbox1);
            this.Name = "BinaryInput3SettingsContainer";
            this.Controls.SetChildIndex(this.stringTextbox1, 0);
            this.Controls.SetChildIndex(this.flagsOptions, 0);
            this.Controls.SetChildIndex(this.flagsBinaryOptions, 0);
            this.Controls.SetChildIndex(this.boolFdOosMap, 0);
            this.Controls.SetChildIndex(this.boolFdMrMap, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);

            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBinaryOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdMrMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdOosMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumErrorSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumErrorLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdMrActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdOosActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#region public properties
		/// <summary>
		/// Beeinflusst den intern verwendeten DataPathProvider. 
		/// Alle beinhalteden DataPath's laufen über diesen.
		/// Somit ist ein äußeres steuern der DataPath's nicht notwendig.
		/// </summary>
		[Category("InputSettings")]
		public PrireLin.Frameworks.GUIBase.DataPath BinaryValueDataPath
		{
			get
			{
				return _binaryValueDataPath;
			}

			set
			{
				_binaryValueDataPath = value;
				
				// Each status control gets the property as prefix plus a fixed leaf: with prefix
				// P, the textbox reads P then "Value" and the combobox P then "Status"; an empty
				// prefix leaves just the leaf names.
				this.integerBinaryValue.DataPath   = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("Value"));
				this.enumBinaryStatus.DataPath     = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("Status"));
				
				this.enumFdMrActive.DataPath       = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("MRActive"));
				this.enumFdOosActive.DataPath      = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("OOSActive"));
				
				this.enumErrorLB.DataPath          = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("LBActive"));
				this.enumErrorSC.DataPath          = _binaryValueDataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("SCActive"));
			}
		}

		/// <summary>
		/// Designer serialization finds ShouldSerializeX and ResetX by name, so this path is
		/// written to designer code only when it has at least one element.
		/// </summary>
		private bool ShouldSerializeBinaryValueDataPath()
		{
			return _binaryValueDataPath.Length > 0;
		}

		private void ResetBinaryValueDataPath()
		{
			// Resets through the property rather than the field, so the six child paths are
			// rebuilt as well.
			this.BinaryValueDataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		}

		/// <summary>
		/// Beeinflusst den intern verwendeten DataPathProvider. 
		/// Alle beinhalteden DataPath's laufen über diesen.
		/// Somit ist ein äußeres steuern der DataPath's nicht notwendig.
		/// </summary>
		[Category("InputSettings")]
		public PrireLin.Frameworks.GUIBase.DataPath FdEnumDataPath
		{
			get
			{
				return _fdEnumDataPath;
			}

			set
			{
				_fdEnumDataPath = value;
				// The order here is the reverse of BinaryValueDataPath: the fixed name comes first
				// and the property is appended, so a path X gives FD_BINARY_MR_MAP followed by X.
				this.boolFdMrMap.DataPath  = new DataPath("FD_BINARY_MR_MAP").Append(_fdEnumDataPath);
				this.boolFdOosMap.DataPath = new DataPath("FD_BINARY_OOS_MAP").Append(_fdEnumDataPath);
			}
		}

		private bool ShouldSerializeFdEnumDataPath()
		{
			// Same designer convention as ShouldSerializeBinaryValueDataPath, here for the map
			// checkboxes' path.
			return _fdEnumDataPath.Length > 0;
		}

		private void ResetFdEnumDataPath()
		{
			// Going through the setter also resets both checkbox paths to their bare fixed names.
			this.FdEnumDataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		}
		#endregion

		/// <summary>
		/// Calls the base first, then overwrites the English texts fixed in InitializeComponent
		/// with entries from the "Briririx.ZenraFen.Controls.Strings" table.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			// The FD labels, "FD MR Active" and the rest, stand only until these lookups replace
			// them.
			this.enumFdOosActive.LabelSettings.FixedText       = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.FdOosActive.Label", "6f0722ea-0e4f-4e69-b334-ca6e4216b0b9", "FD_OOS_ACTIVE", 
				"Input3SettingsContainer: Label of the status FD_MR_ACTIVE");

			this.enumFdMrActive.LabelSettings.FixedText        = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.FdMrActive.Label", "dfcb7645-ac36-4da2-ae5e-d005186cf6e7", "FD_MR_ACTIVE", 
				"Input3SettingsContainer: Label of the status FD_MR_ACTIVE");

			// FD_BINARY_OOS_MAP/Checkbox
			this.boolFdOosMap.LabelSettings.FixedText          = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.FdBinaryOosMap.Label", "5d6c2d25-4ffe-46ff-a5a7-bc34f8960ec7", "FD_BINARY_OOS_MAP", 
				"Input3SettingsContainer: Label of the checkbox FD_OOS_MAP");

			// Both checkboxes look up the same key "Checkboxtext.Enable", each with its own
			// identifier argument.
			this.boolFdOosMap.CheckboxOptions.FixedText = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"Checkboxtext.Enable", "88815d79-1e26-4425-8422-b2651c28fcb8", "Enable", 
				"Input3SettingsContainer: Checkbox text of the FD_OOS_MAP");

			// FD_BINARY_MR_MAP/Checkbox
			this.boolFdMrMap.LabelSettings.FixedText           = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.FdBinaryMrMap.Label", "035d266e-5410-4c86-ab73-2ad6d7ffb456", "FD_BINARY_MR_MAP", 
				"Input3SettingsContainer: Label of the checkbox FD_MR_ACTIVE");

			this.boolFdMrMap.CheckboxOptions.FixedText  = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"Checkboxtext.Enable", "da7414be-144f-4610-adf9-765bfd700caa", "Enable", 
				"Input3SettingsContainer: Checkbox text of the FD_MR_ACTIVE");

			// The default texts here differ from the designer's short "LB" and "SC" labels, so the
			// shown wording changes after initialization.
			this.enumErrorLB.LabelSettings.FixedText           = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.ErrorLB.Label", "98683ed4-ded3-488e-8f61-94a421fb5a90", "Lead break", 
				"Input3SettingsContainer: Label of the status ErrorLB");

			this.enumErrorSC.LabelSettings.FixedText           = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"TBIO.InputSettingsContainer.ErrorSC.Label", "7e20a710-887c-43ce-a614-f63d5038761f", "Shortcircuit", 
				"Input3SettingsContainer: Label of the status ErrorSC");
		}
	}
	#endregion Class BinaryInput3SettingsContainer
}
