using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// A wizard page shown while the command started by the previous page runs: a progress bar of
    /// the data object "Progress" under the page's data path. The wizard leaves it for the next
    /// page once that command has ended (succeeded, failed or been cancelled).
    /// </summary>
    public class ProgressWizardPage : WizardPage, IDataPathProvider
    {
        private readonly ProgressBar _progressBar = new ProgressBar();

        public ProgressWizardPage()
        {
            _progressBar.DataPath = new DataPath("Progress");
            _progressBar.DataPathValid = true;
            _progressBar.RootPathProvider = this;
            _progressBar.LabelSettings.Visible = false;
            _progressBar.Dock = DockStyle.Top;
            _progressBar.Height = 24;
            Padding = new Padding(24);
            Controls.Add(_progressBar);
        }

        public DataPath DataPath { get; set; }

        /// <summary>How the command the page waits for ended (set before the page's Next handlers run).</summary>
        public PrireLin.DataTypes.ECommandState CommandResult { get; internal set; }

        public bool DataPathValid { get; set; }

        public DataPath FullDataPath
        {
            get { return DataPathValid ? DataPath : null; }
        }

        /// <summary>The page's progress bar (connected with the wizard's other controls).</summary>
        internal ProgressBar ProgressBar
        {
            get { return _progressBar; }
        }
    }
}
