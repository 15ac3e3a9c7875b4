/*
 * Lays out one parameter row inside panelControl: a value panel on the left that derived controls
 * fill, a status combo box, then a boolean icon. The constructor builds the three children,
 * registers the combo and icon as auto-hide static controls and hooks panelControl's Layout event
 * so PanelControl_Layout re-places them on each panel layout. OnLayout calls the same method when
 * ValueWidth or LineAlignment changes. The public properties pass data paths and the icon preset
 * straight to the combo and icon, which bind through this control as their root path provider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// Basic class for all FF Parameter controls
	/// </summary>
	public class FFParameterControlBase : ManagedStandardControlContainerBase
	{
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboStatus;
		/// <summary>
		/// Protected so derived controls can add their value editor here; each added control raises
		/// ControlAdded, handled by panelValue_ControlAdded.
		/// </summary>
		protected PrireLin.Components.GUI.NativeControls.AdvancedPanel panelValue;
		protected PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox boolPicture;
		#region Standard members

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.panelValue = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.boolPicture = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl
			// 
			this.panelControl.Controls.Add(this.boolPicture);
			this.panelControl.Controls.Add(this.panelValue);
			this.panelControl.Controls.Add(this.comboStatus);
			this.panelControl.Location = new System.Drawing.Point(182, 0);
			this.panelControl.Size = new System.Drawing.Size(370, 21);
			this.panelControl.TabIndex = 0;
			// 
			// comboStatus
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboStatus,true);
			this.comboStatus.AutoSize = true;
			this.comboStatus.ComboboxOptions.Size = new System.Drawing.Size(100, 21);
			this.comboStatus.KeepSizeWhenNotSubscribed = true;
			this.comboStatus.LabelSettings.Visible = false;
			this.comboStatus.Location = new System.Drawing.Point(176, 0);
			this.comboStatus.Name = "comboStatus";
			this.comboStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Never;
			this.comboStatus.RootPathProvider = this;
			this.comboStatus.Size = new System.Drawing.Size(100, 21);
			this.comboStatus.StateSummarizer = this;
			this.comboStatus.TabIndex = 1;
			// 
			// panelValue
			// 
			this.panelValue.AutoSize = true;
			this.panelValue.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelValue.Location = new System.Drawing.Point(32, 0);
			this.panelValue.Name = "panelValue";
			this.panelValue.Size = new System.Drawing.Size(104, 0);
			this.panelValue.TabIndex = 0;
			this.panelValue.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelValue_ControlAdded);
			// 
			// boolPicture
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolPicture,true);
			this.boolPicture.LabelSettings.Visible = false;
			this.boolPicture.Location = new System.Drawing.Point(320, 0);
			this.boolPicture.Name = "boolPicture";
			this.boolPicture.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Never;
			this.boolPicture.Size = new System.Drawing.Size(16, 16);
			this.boolPicture.TabIndex = 2;
			// 
			// FFParameterControlBase
			// 
			this.Name = "FFParameterControlBase";
			this.panelControl.ResumeLayout(false);
			this.panelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FFParameterControlBase()
		{
			// Must run first, because the next two lines use panelControl, comboStatus and
			// boolPicture, which it creates.
			InitializeComponent();
			this.AutoHideStaticControls.AddRange (new Control[] {this.comboStatus, this.boolPicture}); 
			// The handler is attached after InitializeComponent, so the layout passes inside that
			// method do not run PanelControl_Layout.
			this.panelControl.Layout += new LayoutEventHandler(PanelControl_Layout);	
		}
		#endregion
		#region Public properties

		/// <summary>
		/// Width forced onto panelValue on every positioning pass; 50 matches the DefaultValue
		/// attribute below.
		/// </summary>
		int valueWidth = 50;
		/// <summary>
		/// Gets or sets Valuewidth
		/// </summary>
		[DefaultValue(50)]
		[Category("Codia Appearance")]
		public int ValueWidth
		{
			get{ return valueWidth; }
			set
			{
				if(value != valueWidth)
				{
					valueWidth = value;
					// Naming "ValueWidth" as the affected property is what makes OnLayout re-run
					// the row positioning; the equality check skips the layout pass when nothing
					// changed.
					this.PerformLayout (this, "ValueWidth");
				}
			}
		}
		/// <summary>
		/// Gets or sets hte icon data path.
		/// </summary>
		[Category("Codia Data"), DefaultValue("")]
		public string IconDataPath
		{
			get{ return boolPicture.DataPath.ToString ();}
			// The string is wrapped in a new DataPath here and turned back into a string by the
			// getter.
			set{ boolPicture.DataPath = new DataPath (value);}
		}
		///<summary>
		/// Gets or sets the IconDataPath
		///</summary>
		[Category("Codia Data"), DefaultValue(false)]
		public bool IconDataPathValid
		{
			get{ return boolPicture.DataPathValid; }
			set{ boolPicture.DataPathValid = value; }
		}
		/// <summary>
		/// Gets or sets the IconVisiblePreset
		/// </summary>
		[Category("Codia Settings")]
		[DefaultValue(BooleanSetting.UseDefault)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public BooleanSetting IconVisiblePreset
		{
			get{ return boolPicture.VisiblePreset; }
			set{ boolPicture.VisiblePreset = value; }
		}
		/// <summary>
		/// Gets or sets the datapath of the Status parameter
		/// </summary>
		[Category("Codia Data"), DefaultValue("")]
		public string StatusDataPath
		{
			get{ return comboStatus.DataPath.ToString ();}
			set{ comboStatus.DataPath = new DataPath (value);}
		}
		///<summary>
		/// Gets or sets the StatusDataPathValid
		///</summary>
		[Category("Codia Data"), DefaultValue(false)]
		public bool StatusDataPathValid
		{
			get{ return comboStatus.DataPathValid; }
			set{ comboStatus.DataPathValid = value; }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Gets called during Layout processing
		/// </summary>
		/// <param name="levent"></param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			// Other layout passes reach PanelControl_Layout through panelControl's Layout event
			// instead.
			if( levent.AffectedProperty == "LineAlignment"
				|| levent.AffectedProperty == "ValueWidth")
			{
				this.PanelControl_Layout (this, levent);
			}
		}
		/// <summary>
		/// Places the children left to right: the value panel at x 0 with width valueWidth, then
		/// the combo, then the icon, each with a vertical offset chosen by LineAlignment.
		/// </summary>
		private void PanelControl_Layout(object sender, LayoutEventArgs e)
		{
			int controlTop = 0,
				comboTop = 0,
				checkTop = 0;

			// The icon's height is not part of this maximum; only the value panel and the combo
			// set the row height.
			int maxHeight = System.Math.Max (this.panelValue.Height, this.comboStatus.Height);

			// Any alignment other than Center or Bottom leaves all three offsets at 0 (top
			// aligned). Example for Center: with maxHeight 21, the value panel at 20 and the icon
			// at 16 get offsets (21-20)/2 = 0 and (21-16)/2 = 2.
			if(this.LineAlignment == PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center)
			{
				controlTop = (maxHeight - this.panelValue.Height)/2;
				comboTop = (maxHeight - comboStatus.Height)/2;
				checkTop = (maxHeight - this.boolPicture.Height) /2;
			}
			else if(this.LineAlignment == PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom)
			{
				// Example for Bottom: with maxHeight 21, a 16-high icon gets top 21-16 = 5.
				controlTop = maxHeight - panelValue.Height;
				comboTop = maxHeight - comboStatus.Height;
				checkTop = maxHeight - this.boolPicture.Height;
			}

			panelValue.Location = new Point (0, controlTop);
			panelValue.Width = this.valueWidth;
			int left = this.panelValue.Width;
			// The spacing is added only when valueWidth is above zero, so a zero value width
			// starts the combo at the panel's left edge.
			if(this.valueWidth > 0)
				left += StandardControlBase.ComponentSpacing;

			comboStatus.Location  = new Point(left, comboTop);
			// When the icon is PreventedByUser, the combo takes the rest of the panel width;
			// otherwise it leaves room for the icon width plus one spacing.
			if(this.boolPicture.VisiblePreset == BooleanSetting.PreventedByUser)
				comboStatus.Width = this.panelControl.Width - this.comboStatus.Left;
			else
				comboStatus.Width = this.panelControl.Width -this.comboStatus.Left - (this.boolPicture.Width + StandardControlBase.ComponentSpacing);
			// Placed one spacing past the combo's right edge in both cases.
			boolPicture.Location = new Point (this.comboStatus.Right + StandardControlBase.ComponentSpacing, checkTop);
		}

		/// <summary>
		/// Handles ControlAdded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panelValue_ControlAdded(object sender, ControlEventArgs e)
		{
			// Runs for each control added to panelValue, including the editor a derived control
			// adds in its own InitializeComponent.
			panelValue.AutoHide = true;		// Makes the AutoHide control visible
		}
		#endregion	// Overrides.
	}
}
