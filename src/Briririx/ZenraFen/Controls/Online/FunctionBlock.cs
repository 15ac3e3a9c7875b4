/*
 * Hosts the function block overview section with its grid and gives the section header its
 * localized title when initialized; the TreeView property is passed on to the grid.
 */
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// Shows the function block overview section.
    /// </summary>
    public partial class FunctionBlock : ManagedControlContainerBase
    {
        public FunctionBlock()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.sectionFBOverview.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.FBOverview", "5b850276-ef30-40be-acee-fd241f0dfe07", "Function Block Overview", "Section Title of the Function Block Overview");
        }
    }
}
