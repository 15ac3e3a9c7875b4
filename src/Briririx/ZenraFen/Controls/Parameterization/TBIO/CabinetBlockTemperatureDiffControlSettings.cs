/*
 * Dialog for a cabinet block with two unit combo boxes and on and off level boxes, kept as public
 * fields that the caller fills and reads. The constructor builds the layout, OnInitialize adds
 * localized texts, and Close reports OK.
 */
using System;
using System.Text;

using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI;
using System.Windows.Forms;
using Microsoft.Win32;
using Xceed.Grid;

using Briririx.DataTypes.ZenraFen;


namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    public partial class CabinetBlockTemperatureDiffControlSettings : CustomManagedDialogTemplate
	{
        public readonly CabinetBlock Block;

        public CabinetBlockTemperatureDiffControlSettings(CabinetBlock block)
        {
            this.Block = block;
            this.InitializeComponent();
        }


        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both texts come from resource tables; the label warns that both temperature inputs
            // need the same unit.
            advancedLabel1.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.TempDiffDescription", "982f1528-f1fb-4f23-8b3a-2a187c28179a", "Units of both temperature inputs must be set equally!", "Explanation in temperature difference dialog");
            buttonClose.Text = ResourceManager.GetString("Resources.PrireLin.CommonStrings", "SessionAction.Close", "1afc4d56-fb54-4d8f-94b5-837798594ef2", "Close", "---");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Pressing Enter also runs this, since the designer makes this button the
            // AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hides the system close button, leaving the Close button to end the dialog.
        /// </summary>
        protected override bool HideSystemCloseButton
        {
            get { return true; }
        }
    }
}
