using Briririx.ZenraFen.Controls.Online;

namespace Briririx.ZenraFen.Controls.AlvatecPort
{
    /// <summary>
    /// ALVATEC port view with an additional FD overview tab.
    /// </summary>
    public partial class AlvatecPortIO : TBIO
    {
        public AlvatecPortIO()
        {
            // The extra FD overview tab is added in InitializeComponent on top of the tabs of the
            // base view.
            InitializeComponent();
        }
    }
}
