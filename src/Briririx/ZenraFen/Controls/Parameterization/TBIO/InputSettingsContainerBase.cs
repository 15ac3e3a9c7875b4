using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using Briririx.DataTypes;


namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
	/// <summary>
	/// The base control for all this DGW settings controls
	/// </summary>
	public class InputSettingsContainerBase : ManagedControlContainerBase
	{
		/// <summary>
		/// posible categories for properties
		/// </summary>
		public const string CATEGORY = "InputSettings";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// optional panel, when no onlne panel shall be placed, hide it and specify <see cref="ValueDataPathValid"/> == false
		/// </summary>
		protected DataPathSeparatorPanel panelOnlineContent;
		/// <summary>
		/// the general purpose data path provider for all settings, used as root path provider
		/// by the settings controls.
		/// </summary>
		protected PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent
			settingsDataPathProvider;

		public InputSettingsContainerBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is released here; child controls are disposed by the
			// base class.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelOnlineContent = new Briririx.ZenraFen.Controls.DataPathSeparatorPanel();
            this.settingsDataPathProvider = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(
            this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.Anchor = System.Windows.Forms.AnchorStyles.Top |
            System.Windows.Forms.AnchorStyles.Right;
            this.panelOnlineContent.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOnlineContent.Location = new System.Drawing.Point(424, 0);
            this.panelOnlineContent.Name = "panelOnlineContent";
            this.panelOnlineContent.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelOnlineContent.RootPathProvider = this;
            this.panelOnlineContent.SeperatorAlign = System.Windows.Forms.AnchorStyles.Left;
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 16);
            this.panelOnlineContent.TabIndex = 0;
            // 
            // settingsDataPathProvider
            // 
            this.settingsDataPathProvider.RootPathProvider = ((PrireLin.Frameworks.GUIBase.IDataPathProvider)(this));
            // 
            // InputSettingsContainerBase
            // 
            this.Controls.Add(this.panelOnlineContent);
            this.Name = "InputSettingsContainerBase";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.Size = new System.Drawing.Size(680, 376);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion

		/// <summary>
		/// Root path for all settings controls; children such as OPTIONS or FREQ resolve relative
		/// to it through settingsDataPathProvider.
		/// </summary>
		[Category(CATEGORY)]
		public DataPath SettingsDataPath
		{
			get { return this.settingsDataPathProvider.DataPath; }
			set { this.settingsDataPathProvider.DataPath = value; }
		}
		/// <summary>
		/// Only a non-empty settings path is written to designer code; an empty path falls back to
		/// DataPath.Empty through ResetSettingsDataPath.
		/// </summary>
		private bool ShouldSerializeSettingsDataPath() { return (!this.settingsDataPathProvider.DataPath.IsEmpty); }
		private void ResetSettingsDataPath() { this.settingsDataPathProvider.DataPath = DataPath.Empty; }

		[DefaultValue(false)]
		[Category(CATEGORY)]
		public bool SettingsDataPathValid
		{
			get { return settingsDataPathProvider.DataPathValid; }
			set { settingsDataPathProvider.DataPathValid = value; }
		}

		/// <summary>
		/// Root path for the live-value controls placed in panelOnlineContent, separate from the
		/// settings path so both can point to different data.
		/// </summary>
		[Category("InputSettings")]
		public DataPath ValueDataPath
		{
			get { return this.panelOnlineContent.DataPath; }
			set { this.panelOnlineContent.DataPath = value; }
		}
		private bool ShouldSerializeValueDataPath() { return (!this.panelOnlineContent.DataPath.IsEmpty); }
		private void ResetValueDataPath() { this.panelOnlineContent.DataPath = DataPath.Empty; }

		/// <summary>
		/// Set false when a derived panel has no online content, so the panel does not bind to live
		/// data.
		/// </summary>
		[Category("InputSettings")]
		[DefaultValue(false)]
		public bool ValueDataPathValid
		{
			get { return this.panelOnlineContent.DataPathValid; }
			set { this.panelOnlineContent.DataPathValid = value; }
		}

		/// <summary>
		/// Runs the base initialization first so InformationManager is ready before the application
		/// type is read.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// for the ease of the designer in CANFF 
			if (this.InformationManager.ApplicationType == ApplicationType.CANFF)
			{
				// The online panel is only hidden, not removed, so derived panels keep their child
				// controls and bindings unchanged.
				this.panelOnlineContent.Visible = false;
			}
		} // end of OnInitialize
	} // end of class InputSettingsContainerBase
}
