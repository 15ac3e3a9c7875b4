using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Components.GUI.NativeControls;


namespace Briririx.Adm.Controls
{
	/// <summary>
	/// Dialog for selecting the fieldbus type
	/// </summary>
	public partial class FieldbusTypeDialog : CustomManagedDialogTemplate
	{
		//##### MarkerTargetElementInfo begin #####
		//id:[PrireLin.Frameworks.GUIBase.BaseControls.IManagedStandardControl-Properties-Settings] c:[] p:["Form"] t:[CustomManagedDialogTemplate] ns:[PrireLin.Frameworks.GUIBase.BaseControls]
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip.AdvancedTooltipProxy-Properties-Settings] c:[tooltipProxy] p:[AdvancedTooltipProxy] t:[AdvancedTooltipProxy] ns:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip]
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedLabel-Properties-Settings] c:[advancedLabel1] p:[AdvancedLabel] t:[AdvancedLabel] ns:[PrireLin.Components.GUI.NativeControls]
		//id:[PrireLin.Components.GUI.NativeControls.Seperator-Properties-Settings] c:[seperator1] p:[Seperator] t:[Seperator] ns:[PrireLin.Components.GUI.NativeControls]
		//id:[PrireLin.Frameworks.GUIBase.StandardControls.CommandButton-Properties-Settings] c:[CommandButtonCancel] p:[CommandButton] t:[CommandButton] ns:[PrireLin.Frameworks.GUIBase.StandardControls]
		//id:[] p:[Control] t:[Control] target-asm:[PrireLin.Frameworks.GUIBase.BaseControls]
		//id:[System.Resources.ResourceManager-Properties-Settings] c:[] p:["res"] t:[ResourceManager] ns:[System.Resources]
		//id:[System.ComponentModel.Container-Properties-Settings] c:[components] p:["extender"] t:[Container] ns:[System.ComponentModel]
		//id:[PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton-Properties-Settings] c:[buttonFoundationFieldbus] p:[ImageOfficeXpButton] t:[ImageOfficeXpButton] ns:[PrireLin.Components.GUI.NativeControls]
		//id:[PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton-Properties-Settings] c:[buttonProfibus] p:[ImageOfficeXpButton] t:[ImageOfficeXpButton] ns:[PrireLin.Components.GUI.NativeControls]
		//##### MarkerTargetElementInfo end #####

		//##### MarkerWrtoolsComponents begin do not modify, move or delete! #####
		//##### MarkerWrtoolsComponents end #####
		//##### MarkerResources DO NOT EDIT OR REMOVE (RESOURCES) #####

		//##### MarkerControlSizeBegin(0) DO NOT EDIT OR REMOVE (NETSMARTCLIENTSIZECREATOR) #####
		//##### MarkerControlSizeEnd #####

		//##### MarkerNonDesignableRegistrationsBegin DO NOT EDIT OR REMOVE (NONDESIGNABLEREGISTRATIONS) #####
		//##### MarkerNonDesignableRegistrationsEnd #####

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private Briririx.DataTypes.FieldbusTypeEnum selectedFieldbusType;
		/// <summary>
		/// The native framework method that is used to initialize the control during the workbench initialization phase.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize ();

			// Update texts etc according to selected language
			buttonCancel.Text = ResourceManager.GetString("Resources.PrireLin.CommonStrings", "SessionAction.Cancel", "a76667fd-fee0-47dd-9ac8-2b5be9c0acb8", "Cancel", "Used to cancel the fieldbus selection dialog");
			// the buttons' images are blank placeholders: their fieldbus types' names tell them apart
			buttonFoundationFieldbus.Text = ResourceManager.GetString(PrireLin.Infrastructure.Helper.EnumAttributeExtractor.GetEnumEntryLabel(Briririx.DataTypes.FieldbusTypeEnum.FF));
			buttonProfibus.Text = ResourceManager.GetString(PrireLin.Infrastructure.Helper.EnumAttributeExtractor.GetEnumEntryLabel(Briririx.DataTypes.FieldbusTypeEnum.PA));


		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public FieldbusTypeDialog()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// The selected fieldbus type.
		/// </summary>
		public Briririx.DataTypes.FieldbusTypeEnum SelectedFieldbusType
		{
			get{return this.selectedFieldbusType;}
		}

		//##### MarkerHeartBegin DO NOT EDIT OR REMOVE (ADMCLIENTBEHAVIOUR) BEGIN #####
		//##### MarkerHeartEnd #####

		private void buttonFoundationFieldbus_Click(object sender, System.EventArgs e)
		{
			this.selectedFieldbusType = Briririx.DataTypes.FieldbusTypeEnum.FF;
			this.DialogResult = DialogResult.OK;
		}

		private void buttonProfibus_Click(object sender, System.EventArgs e)
		{
			this.selectedFieldbusType = Briririx.DataTypes.FieldbusTypeEnum.PA;
			this.DialogResult = DialogResult.OK;
		}
	}

}
