/*
 * Shows a progress window that follows an oscilloscope recording run and ends its own modal run
 * when the run finishes. The constructor subscribes to the recorder's start and done events. It
 * also binds the progress bar and cancel button to data paths resolved under this dialog's
 * "Recording" path, and stores the start event args it is given. The start handler needs
 * ResourceManager for its texts, so until that is available it caches its args, and OnInitialize
 * replays them. The done handler sets DialogResult, and OnClosed removes both subscriptions; all
 * data path members forward to one internal DataPathProvider.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BrinoLin.Infrastructure.DesignByContract;

using PrireLin;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;

using Briririx.Adm.Controls.Oscilloscope;
using Briririx.Fdh1.Shared;

namespace Briririx.Fdh1.Gui.Online
{  
    /// <summary>
    /// A custom progress dialog that displays the current state of the oscilloscope recording.
    /// </summary>
    public class OsciProgressDialog : CustomManagedDialogTemplate, IDataPathProvider
    {

        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing is true), then
        /// always chains to the base class so its own cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary> 
        /// required by CoDIA Gui Designer support
        /// </summary>
        private System.ComponentModel.IContainer components;

        

        /// <summary> 
        /// required by CoDIA Gui Designer support
        /// 
        /// DO NOT MODIFY CONTENTS OF THIS METHOD
        /// --> the content of this method is always overwritten by the CoDIA GUI Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonCancel = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.labelRecording = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.progressbarCurrentStep = new PrireLin.Frameworks.GUIBase.StandardControls.ProgressBar();
            this.seperatorActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarCurrentStep)).BeginInit();
            this.SuspendLayout();
            // 
            // seperatorActionArea
            // 
            this.seperatorActionArea.AutoSize = true;
            this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.seperatorActionArea.Controls.Add(this.buttonCancel);
            this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorActionArea.Location = new System.Drawing.Point(0, 92);
            this.seperatorActionArea.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.seperatorActionArea.Name = "seperatorActionArea";
            this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8);
            this.seperatorActionArea.Size = new System.Drawing.Size(440, 39);
            this.seperatorActionArea.TabIndex = 2;
            this.seperatorActionArea.Text = "seperator1";
            // 
            // buttonCancel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonCancel, true);
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.ButtonOptions.Size = new System.Drawing.Size(115, 23);
            this.buttonCancel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CancelRecording");
            this.buttonCancel.DataPathValid = true;
            this.buttonCancel.LabelSettings.Visible = false;
            this.buttonCancel.Location = new System.Drawing.Point(317, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.buttonCancel.Size = new System.Drawing.Size(115, 23);
            this.buttonCancel.TabIndex = 1;
            // 
            // labelRecording
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelRecording, true);
            this.labelRecording.AutoSize = true;
            this.labelRecording.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelRecording.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelRecording.Location = new System.Drawing.Point(8, 8);
            this.labelRecording.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.labelRecording.Name = "labelRecording";
            this.labelRecording.Size = new System.Drawing.Size(424, 3);
            this.labelRecording.TabIndex = 3;
            // 
            // progressbarCurrentStep
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.progressbarCurrentStep, true);
            this.progressbarCurrentStep.AutoSize = true;
            this.progressbarCurrentStep.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordingProgress");
            this.progressbarCurrentStep.DataPathValid = true;
            this.progressbarCurrentStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressbarCurrentStep.IgnoreValueOnMarquee = true;
            this.progressbarCurrentStep.LabelSettings.ShowColon = false;
            this.progressbarCurrentStep.Location = new System.Drawing.Point(8, 19);
            this.progressbarCurrentStep.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.progressbarCurrentStep.Name = "progressbarCurrentStep";
            this.progressbarCurrentStep.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.progressbarCurrentStep.Size = new System.Drawing.Size(424, 20);
            this.progressbarCurrentStep.TabIndex = 4;
            // 
            // OsciProgressDialog
            // 
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.progressbarCurrentStep);
            this.Controls.Add(this.seperatorActionArea);
            this.Controls.Add(this.labelRecording);
            this.Name = "OsciProgressDialog";
            this.Size = new System.Drawing.Size(440, 131);
            this.seperatorActionArea.ResumeLayout(false);
            this.seperatorActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarCurrentStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Child controls created and laid out by InitializeComponent; the bar and button are bound
        /// to data in the two-argument constructor, and the label and cancel caption are set by the
        /// start handler.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelRecording;
        private PrireLin.Frameworks.GUIBase.StandardControls.ProgressBar progressbarCurrentStep;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonCancel;

        #region Initialization

        /// <summary>
        /// The provider is created before InitializeComponent because every data path member below
        /// dereferences it, so it must exist before any of them can be used.
        /// </summary>
        public OsciProgressDialog()
        {
            this.dataPathProviderImpl = new DataPathProvider(this);
            
            InitializeComponent();
        }

        /// <summary>
        /// Takes the recorder whose events drive the dialog and the start args of the run already
        /// in progress; recordControl must not be null, while a null e simply means nothing is
        /// replayed in OnInitialize.
        /// </summary>
        public OsciProgressDialog(OscilloscopeRecorder recordControl, OscilloscopeRecorder.RecordingStartedEventArgs e)
            : this()
        {
            DbC.RequireParameterNotNull(this, recordControl);

            this.recordControl = recordControl;
            // These subscriptions are paired with the removals in OnClosed; adding another event
            // here needs a matching removal there, or the recorder keeps calling into a closed
            // dialog.
            this.recordControl.RecordingStarted += recordControl_RecordingStarted;
            this.recordControl.RecordingDone += recordControl_RecordingDone;

            // Specify which data this control will deal with
            this.DataPath = new DataPath("Recording");

            // Inform the managed controls that they should build their full data path based on
            // the local paths above and the data path of this dialog
            progressbarCurrentStep.RootPathProvider = this;
            // The local paths set by the designer ("RecordingProgress", "CancelRecording") become
            // full paths only through this dialog as root provider, so both controls are re-marked
            // valid after the root is attached.
            progressbarCurrentStep.DataPathValid = true;

            buttonCancel.RootPathProvider = this;
            buttonCancel.DataPathValid = true;

            // Save created event for later use in OnInitialize
            this.cachedStartedArgs = e;
        }

        // Will be called some time after constructor has finished
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Replays the start event that the constructor or the handler stored, then clears it
            // so a second OnInitialize does not show the same step twice.
            if (this.cachedStartedArgs != null)
            {
                this.recordControl_RecordingStarted(this, this.cachedStartedArgs);
                this.cachedStartedArgs = null;
            }
        }

        #endregion


        #region Event Handling

        /// <summary>
        /// Handle the start of an oscilloscope recording and display it in the progress dialog.
        /// </summary>
        private void recordControl_RecordingStarted(object sender, OscilloscopeRecorder.RecordingStartedEventArgs e)
        {
            // Without a ResourceManager no text can be looked up, so the args are kept for
            // OnInitialize instead of being shown now.
            if (ResourceManager == null)
            {
                // cache args for next call to OnInitialize
                this.cachedStartedArgs = e;

                return;
            }

            // Set initial title
            if (e.CurrentRecording <= 1)
            {
                // CurrentRecording 0 together with TotalRecordings 0 selects the external-trigger
                // layout; any other pair with CurrentRecording at most 1, for example 0 of 3 or 1
                // of 5, gets the normal title instead.
                if ((e.CurrentRecording == 0) && (e.TotalRecordings == 0))
                {
                    Title = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOscilloscopeRecordingProgress.ExternalTriggerTitle",
                                                                     "7ed57bac-9524-4da4-ab68-c46459fc35d8",
                                                                     "External recording",
                                                                     "Title text used for progress dialog when external trigger option is enabled");
                    // Empty label first
                    labelRecording.Text = "";

                    // The cancel button gets a different caption in external-trigger mode, since
                    // there is no fixed count of recordings to abort.
                    buttonCancel.ButtonOptions.FixedText = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOscilloscopeRecordingProgress.CancelButton.ExternalTriggerCaption",
                                                                                                                                "0f0deae3-1442-4a32-b8e8-4063690af654",
                                                                                                                                "Stop triggering",
                                                                                                                                "Text shown on Cancel button when external trigger option is enabled");
                    // Selects the fixed-text caption style so the button shows the string assigned
                    // just above.
                    buttonCancel.ButtonOptions.Text = CaptionStyle.FixedText;
                }
                else
                {
                    Title = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOscilloscopeRecordingProgress.Title", 
                                                                     "a31023a9-37a9-458d-8e48-d9fcdd9c77e7", 
                                                                     "Oscilloscope Recording", 
                                                                     ".");
                }
            }

            // Update progress label
            if (e.CurrentRecording >= 1)
            {
                // Runs for every step from 1 on, so 1 of 5 sets both title and label, while 3 of 5
                // updates only the label and leaves the title set earlier unchanged.
                labelRecording.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOscilloscopeRecordingProgress.CurrentRecording.Description",
                                                                                              "e74cbe23-3a48-4122-b54a-f8c75b7b3fa4",
                                                                                              "Recording {0} of {1}",
                                                                                              "Text shown in progress dialog to indicate which recording is currently in progress ({0} current recording index; {1} total recordings)",
                                                                                              e.CurrentRecording, e.TotalRecordings);
            }
        }

        private void recordControl_RecordingDone(object sender, OscilloscopeRecorder.RecordingDoneEventArgs e)
        {
            // The dialog stays open only while a recording is neither canceled nor finished; with
            // ToBeContinued true and Canceled false it waits for the next start event, and any
            // other combination ends the modal run.
            if (e.Canceled || !e.ToBeContinued)
            {
                // The progress dialog is an auto-closing modal window, i.e. it is closed when the
                // recording has been finished or cancelled. The return value of its modal
                // execution thus has no semantic meaning at all.
                // DialogResult.OK by no means indicates that the recording has been successfully
                // finished - it only shows to the calling code that the modal execution of the
                // progress dialog has been terminated.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Detaches from the recorder before base closing logic so no further start or done events
        /// reach this dialog after it has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            this.recordControl.RecordingStarted -= recordControl_RecordingStarted;
            this.recordControl.RecordingDone -= recordControl_RecordingDone;

            base.OnClosed(e);
        }
        
        #endregion
        
        #region private Data

        /// <summary>
        /// Recorder whose events this dialog listens to; it is set only by the two-argument
        /// constructor.
        /// </summary>
        private OscilloscopeRecorder recordControl;
        /// <summary>
        /// Start args waiting to be shown once ResourceManager is available; null means nothing is
        /// pending.
        /// </summary>
        private OscilloscopeRecorder.RecordingStartedEventArgs cachedStartedArgs;

        #endregion

        #region Design Time Properties and Methods Section

        /// <summary>
        /// Holds the real data path state; it is created in the default constructor and never
        /// replaced, and every public data path member reads or writes through it.
        /// </summary>
        private readonly DataPathProvider dataPathProviderImpl;
        
        [Category("Codia Data")]
        [RefreshProperties(RefreshProperties.All)]
        public DataPath DataPath
        {
            get { return this.dataPathProviderImpl.DataPath; }
            set { this.dataPathProviderImpl.DataPath = value; }
        }

        /// <summary>
        /// Follows the designer's Reset convention for DataPath and sets it to DataPath.Empty.
        /// </summary>
        private void ResetDataPath()
        {
            this.DataPath = DataPath.Empty;
        }

        /// <summary>
        /// The designer writes DataPath into generated code only when the path has a non-zero
        /// length.
        /// </summary>
        private bool ShouldSerializeDataPath()
        {
            return this.dataPathProviderImpl.DataPath.Length > 0;
        }

        [Category("Codia Data")]
        [DefaultValue(false)]
        public bool DataPathValid
        {
            get { return this.dataPathProviderImpl.DataPathValid; }
            set { this.dataPathProviderImpl.DataPathValid = value; }
        }

        /// <summary>
        /// Read-only views computed by the provider from RootPathProvider and the local DataPath,
        /// hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public bool FullDataPathValid
        {
            get { return this.dataPathProviderImpl.FullDataPathValid; }
        }

        [Browsable(false)]
        public DataPath FullDataPath
        {
            get { return this.dataPathProviderImpl.FullDataPath; }
        }

        /// <summary>
        /// Parent provider whose path is combined with this dialog's local DataPath to form
        /// FullDataPath.
        /// </summary>
        [Category("Codia Data")]
        [DefaultValue((string)null)]
        public IDataPathProvider RootPathProvider
        {
            get { return this.dataPathProviderImpl.RootPathProvider; }
            set { this.dataPathProviderImpl.RootPathProvider = value; }
        }

        /// <summary>
        /// Handlers are attached directly to the provider's event, so they are raised whenever the
        /// provider reports a change to the full path.
        /// </summary>
        [Category("Codia Events")]
        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add { this.dataPathProviderImpl.FullDataPathChanged += value; }
            remove { this.dataPathProviderImpl.FullDataPathChanged -= value; }
        }

        #endregion

    }
}
