using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    /// <summary>
    /// Container, containing the controls to set input parameters.
    /// </summary>
    public partial class InputIntSettingsContainer : InputSettingsContainerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputIntSettingsContainer"/>
        /// class.
        /// </summary>
        public InputIntSettingsContainer()
        {
            // Builds every child control; panelOnlineContent, settingsDataPathProvider and
            // tooltipProxy come from the base class and must already exist.
            this.InitializeComponent();
        }
    }
}
