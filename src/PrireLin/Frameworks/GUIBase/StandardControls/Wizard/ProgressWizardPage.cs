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

        /// <summary>
        /// The command (relative to the page's data path) the page starts when it is shown; the
        /// wizard moves on once it has ended. While null: "Start", unless the action that led to
        /// the page started its command.
        /// </summary>
        public DataPath StartCommandDataPath { get; set; }

        /// <summary>The arguments the start command is started with (none while null).</summary>
        public string[] CommandArgs { get; set; }

        /// <summary>Whether the page tells the time the command is estimated to take yet.</summary>
        public bool ShowEstimatedRemainingTime { get; set; }

        /// <summary>How the command the page waits for ended (set before the page's Next handlers run).</summary>
        public PrireLin.DataTypes.ECommandState CommandResult { get; internal set; }

        /// <summary>The arguments the command ended with (e.g. what it read, or its error message; none: empty).</summary>
        public string[] CommandResultArgs { get; internal set; }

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
