/*
 * Shows a percentage published by a data object as a bar docked at the bottom of the form, visible
 * only while a progress is running. The DataPathProvider supplies the path, and Initialize
 * subscribes an Observer to it, so the path has to be set before Initialize runs. Each update
 * arrives in Published, which clamps the value, shows or hides the control and raises
 * ProgressStarted or ProgressFinished only when the running state flips. Release drops the
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Components
{
    /// <summary>
    /// The progress (percent) of a data object, shown as a bar at the bottom of the GUI's form
    /// while the work runs (above 0 and below 100 percent, applicable).
    /// </summary>
    public class StatusBarProgress : Control, IManagedDataComponent, IDataPathProvider, ISupportInitialize
    {
        /// <summary>
        /// The inner bar fills the control, and its range of 0 to 100 matches the clamp in
        /// Published, so any published number is a valid bar value.
        /// </summary>
        private readonly System.Windows.Forms.ProgressBar _bar = new System.Windows.Forms.ProgressBar();
        private readonly DataPathProvider _provider;
        private Observer _observer;
        /// <summary>
        /// The last running state that was reported. It starts false, so the first running update
        /// raises ProgressStarted and a not-running one raises nothing.
        /// </summary>
        private bool _running;

        public StatusBarProgress()
        {
            _provider = new DataPathProvider(this);
            _bar.Minimum = 0;
            _bar.Maximum = 100;
            _bar.Dock = DockStyle.Fill;
            Controls.Add(_bar);
            Dock = DockStyle.Bottom;
            Height = 16;
            // Hidden until an update reports a running progress.
            Visible = false;
        }

        public StatusBarProgress(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public DataPath DataPath
        {
            get { return _provider.DataPath; }
            set { _provider.DataPath = value; }
        }

        public bool DataPathValid
        {
            get { return _provider.DataPathValid; }
            set { _provider.DataPathValid = value; }
        }

        public IDataPathProvider RootPathProvider
        {
            get { return _provider.RootPathProvider; }
            set { _provider.RootPathProvider = value; }
        }

        public DataPath FullDataPath
        {
            // Null while the provider reports the full path invalid; Initialize then subscribes
            // nothing.
            get { return _provider.FullDataPathValid ? _provider.FullDataPath : null; }
        }

        /// <summary>Raised when a progress starts to run (the bar shows).</summary>
        public event EventHandler ProgressStarted;

        /// <summary>Raised when the running progress ends (the bar hides).</summary>
        public event EventHandler ProgressFinished;

        /// <summary>The progress in percent.</summary>
        public int Value
        {
            get { return _bar.Value; }
        }

        public void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            GuiManager guiManager = dataManager as GuiManager;
            // The control is added to the GuiManager's owner form only when it hasn't been placed
            // elsewhere.
            if (Parent == null && guiManager != null && guiManager.Owner != null)
            {
                guiManager.Owner.Controls.Add(this);
            }
            // Without a manager or a valid full path nothing is subscribed, so Published is never
            // called and the control stays hidden.
            if (dataManager == null || FullDataPath == null)
            {
                return;
            }
            _observer = new Observer(Published);
            _observer.AddSubscription(0, FullDataPath);
            dataManager.AddObserver(_observer);
        }

        public void Release(ReleaseReason reason)
        {
            if (_observer != null)
            {
                // The null check lets Release run without a prior Initialize, and clearing the
                // field lets a repeated Release skip.
                _observer.Release();
                _observer = null;
            }
        }

        private void Published(SubscriptionData data)
        {
            if (data.Value == null)
            {
                return;
            }
            // Out-of-range numbers are clamped: 150 shows as 100 and -5 as 0.
            int percent = Math.Max(0, Math.Min(100, Convert.ToInt32(data.Value.BoxedValue)));
            _bar.Value = percent;
            // the device model hides a progress it has ended by making it not applicable
            bool running = percent > 0 && percent < 100 && !(data.Flags != null && data.Flags.IsNotApplicable);
            Visible = running;
            // The same state as before raises no event, so a bar moving from 40 to 60 fires
            // nothing.
            if (running == _running)
            {
                return;
            }
            _running = running;
            // The handler is copied into a local, so a concurrent unsubscribe can't null it
            // between the check and the call.
            EventHandler handler = running ? ProgressStarted : ProgressFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
            _provider.BeginInit();
        }

        public void EndInit()
        {
            _provider.EndInit();
        }
    }
}
