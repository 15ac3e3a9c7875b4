/*
 * Fills the inherited value panel with a float text box bound to the relative path "Value" and
 * binds the status combo to "Status". The base constructor builds the row first; then this
 * InitializeComponent adds the text box to panelValue, which raises the base's ControlAdded
 * handler. The constructor copies the text box caption into the row label, both right away and on
 * every later caption change.
 */
using System;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls.Parameterization
{
	/// <summary>
	/// Description of DSParameterFloatControl.
	/// </summary>
	public class DSParameterFloatControl : FFParameterControlBase
	{

	  #region Required Fields
		/// <summary>
		/// Protected so derived controls can reach the value editor.
		/// </summary>
		protected PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox floatValue;
		#endregion
		
		#region Standard member
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.floatValue = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
			this.panelValue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).BeginInit();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.floatValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// panelValue
			// 
			this.panelValue.Controls.Add(this.floatValue);
			this.panelValue.Location = new System.Drawing.Point(0, 0);
			this.panelValue.Size = new System.Drawing.Size(50, 20);
			// 
			// boolPicture
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolPicture,true);
			this.boolPicture.LabelSettings.Visible = false;
			this.boolPicture.Location = new System.Drawing.Point(354, 2);
			this.boolPicture.RootPathProvider = this;
			this.boolPicture.StateSummarizer = this;
			// 
			// floatValue
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatValue,true);
			this.floatValue.AutoSize = true;
			this.floatValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
			this.floatValue.DataPathValid = true;
			this.floatValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.floatValue.KeepSizeWhenNotSubscribed = true;
			this.floatValue.LabelSettings.Visible = false;
			this.floatValue.Location = new System.Drawing.Point(0, 0);
			this.floatValue.Name = "floatValue";
			this.floatValue.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Never;
			this.floatValue.RootPathProvider = this;
			this.floatValue.Size = new System.Drawing.Size(50, 20);
			this.floatValue.StateSummarizer = this;
			this.floatValue.TabIndex = 0;
			this.floatValue.TextboxOptions.Size = new System.Drawing.Size(50, 20);
			// 
			// DSParameterFloatControl
			// 
			this.Name = "DSParameterFloatControl";
			this.StatusDataPath = "Status";
			this.StatusDataPathValid = true;
			this.panelValue.ResumeLayout(false);
			this.panelValue.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.panelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.floatValue)).EndInit();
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
		public DSParameterFloatControl()
		{
			// Depends on the base constructor having already created panelValue, panelControl and
			// boolPicture.
			this.InitializeComponent();
			this.floatValue.CaptionChanged += new EventHandler(this.floatValue_CaptionChanged);
			// The direct call copies the initial caption, since the event only reports later
			// changes.
			this.floatValue_CaptionChanged (this, EventArgs.Empty);
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the valuedatapath
		/// </summary>
		[Category("Codia Data"), DefaultValue("")]
		public string ValueDataPath
		{
			get{ return this.floatValue.DataPath.ToString ();}
			// Replaces the "Value" path that InitializeComponent assigns.
			set{ this.floatValue.DataPath = new DataPath (value);}
		}
		#endregion	// Public properties
		
		#region Helpers
		private void floatValue_CaptionChanged(object sender, EventArgs e)
		{
			// The row label shows the editor's caption as fixed text.
			this.LabelSettings.FixedText = this.floatValue.Caption;
		}
		#endregion
	}
}
