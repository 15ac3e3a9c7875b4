/*
 * Guides the user through three numbered steps of a fieldbus monitoring job: disconnect the
 * segment, reconnect it, then wait while tags are read. OnInitialize localizes the texts and
 * registers a start and a cancel command adapter. It then resets the step display and runs the
 * start command. From then on the observer on the tag import state feeds each integer value
 * through the Mode setter, which enables only the current step's controls. The dialog result comes
 * from whichever command finishes, or from the Cancel button. A close attempt while the start
 * command is executing is refused and turned into a cancel command.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace Briririx.Adm.Controls.Commissioning {
	public partial class FieldbusMonitoringDialog : CustomManagedDialogTemplate, IManagedDataComponent, IManageableControl, IDataPathProvider {
		#region Construction and initialization
		/// <summary>
		/// InitializeComponent must run first because the Closing handler and later code use the
		/// designer controls. The observer is created here with subscription key 0 on the tag
		/// import state path, and OnInitialize sets its Enabled to true.
		/// </summary>
		public FieldbusMonitoringDialog() {
			InitializeComponent();

			_tagImportStateObserver = new Observer(this);
			_tagImportStateObserver.Update += TagImportStateObserverUpdate;
			_tagImportStateObserver.AddSubscription(0, new DataPath("Commissioning.FieldbusMonitor.TagImportState"));

			// Hooked here so that closing can cancel a running job.
			Closing += FieldbusMonitoringDialogClosing;

			// DataPathProvider interface aggregation implementation
			_dataPathProviderImpl = new DataPathProvider(this);
		}

		/// <summary>
		/// Each GetString call supplies a fallback text as its fourth argument. That text matches
		/// the designer text for the control.
		/// </summary>
		protected override void OnInitialize() {
			// set titles
			Title = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.Title",
											"3d15b70f-c049-4eb8-9e84-b1760a2a2f3e",
											"Fieldbus Monitor",
											"Title of the FieldbusMonitoring Dialog");

			advancedButtonCancel.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.CancelButton",
											"7e87c008-5299-4246-b8c3-2d513e17f0bc",
											"Cancel",
											"Text of the cancel button");

			labelWaitingOnDisconnectNumber.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelWaitingOnDisconnectNumber",
											"895b24c0-40dc-44b2-b2b5-22a15b9da724",
											"1.",
											"Text of the waiting label number");

			labelWaitingOnDisconnectDescription.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelWaitingOnDisconnectDescription",
											"390e7da7-e78c-4d31-a850-a46371b28e93",
											"Please disconnect the segment from host or connect a visitor to the segment.",
											"Text of the waiting label");
																			
			labelReconnectSegmentNumber.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelReconnectSegmentNumber",
											"c862a25b-96d4-4ed7-af02-b5c1e161c531",
											"2.",
											"Text of the reconnect segment label number");

			labelReconnectSegmentDescription.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelReconnectSegmentDescription",
											"a9368425-52a9-41db-bfed-874cd1739cad",
											"Reconnect segment.",
											"Text of the reading label");

			
			labelReadingTagsNumber.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelReadingTagsNumber",
											"00ab94f9-a9f3-4c2c-857a-ab85cd7ac283",
											"3.",
											"Text of the reading label number");

			labelReadingTagsDescription.Text = ResourceManager.GetString("Commissioning.Strings",
											"Dialog.FieldbusMonitoring.LabelReadingTagsDescription",
											"02055c1a-c819-404d-8cdc-7438e6bfdd07",
											"Wait until all Tags were read.",
											"Text of the reading label");

			// The resource is cast to byte[] and wrapped in a MemoryStream for the APNG
			// constructor. A resource that is not a byte array makes the cast throw
			// InvalidCastException, and a null array makes the MemoryStream constructor throw
			// ArgumentNullException.
			pictureboxWaitingOnReconnectAnimation.Image = new PrireLin.Components.GUI.NativeControls.APNG(new MemoryStream((byte[])ResourceManager.GetObject("Briririx.Adm.Controls.Adm2Controls.Images", "FieldbusMonitor.ReconnectSegment.Animation", "490cb5d4-5825-421a-8e61-fc97bd3af53d")));
			pictureboxWaitingOnDisconnectAnimation.Image = new PrireLin.Components.GUI.NativeControls.APNG(new MemoryStream((byte[])ResourceManager.GetObject("Briririx.Adm.Controls.Adm2Controls.Images", "FieldbusMonitor.DisconnectSegment.Animation", "6559ac18-d64a-48ae-b889-bb8783c2850b")));

			// CommandAdapter to start fieldbus monitor
			_ceoStartFieldbusMonitor = new CommandAdapter(new DataPath("Commissioning.NodeTagging.StartFieldbusMonitor"));
			// Both adapters are registered with ControlManager before use. The cancel adapter is
			// executed only from the Closing handler.
			ControlManager.RegisterManageableControl(_ceoStartFieldbusMonitor);

			// CommandAdapter to stop fieldbus monitor
			_ceoCancelFieldbusMonitor = new CommandAdapter(new DataPath("Commissioning.NodeTagging.CancelFieldbusMonitor"));
			ControlManager.RegisterManageableControl(_ceoCancelFieldbusMonitor);

			// initialization of state machine
			_taggingStarted = false;
			
			// Puts every step into its disabled state, so no step looks active until the state
			// source reports one.
			Mode = (int)EDialogMode.Initialized;

			// Completion, whatever its state, goes through
			// StartFieldbusMonitorCommandExecutionFinished to ValidateCommandResult, which sets
			// DialogResult.
			_ceoStartFieldbusMonitor.ExecuteCommandWhenReady(StartFieldbusMonitorCommandExecutionFinished);
			
			// Enabled only after _taggingStarted and Mode have been reset, so the first updates
			// are read against the fresh state.
			_tagImportStateObserver.Enabled = true;
		}
		/// <summary>
		/// Gates the Mode updates: it stays false until the observed state has been 0 once. For
		/// example, a leftover 3 arriving before any 0 does not light up the reading step.
		/// ValidateCommandResult sets it back to false.
		/// </summary>
		private bool _taggingStarted;
		#endregion
		#region Utility methods

		/// <summary>
		/// Only updates whose value changed are handled. Trace: values 3, 0, 1 arriving in order
		/// are handled this way. 3 is ignored because the flag is false. 0 sets the flag and
		/// applies Mode 0. 1 then applies Mode 1. Values outside 0 to 3 match no case in Mode and
		/// leave the controls unchanged.
		/// </summary>
		private void TagImportStateObserverUpdate(object sender, ObserverUpdateEventArgs e) {
			foreach (BaseSubscriptionService.SubscriptionData update in e.Updates) {
				if (update.ValueChanged) {
					// The cast on the next line relies on this contract; a value of another type
					// would make the as-cast yield null.
					DbC.Require(this, update.Value is I32Value, "Unexpected value type! Expected I32Value.");
					var value = (update.Value as I32Value).Value;

					if (!_taggingStarted && value == (int)EDialogMode.Initialized) {
						_taggingStarted = true;
					}

					if (_taggingStarted) {
						Mode = value;
					}
				}
			}
		}

		#endregion
		#region Event handlers

		/// <summary>
		/// The start command's completion handler is reset before Cancel is set, so that the
		/// handler passed in OnInitialize does not later overwrite the Cancel result.
		/// </summary>
		private void ButtonCancelClick(object sender, EventArgs e) {
			_ceoStartFieldbusMonitor.ResetCommandCompleteHandler();
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Maps the command outcome to the dialog result: Completed gives OK, Cancelled gives
		/// Cancel, and any other state gives Abort. The gate flag is cleared so that later state
		/// values are ignored until a 0 is seen again.
		/// </summary>
		private void ValidateCommandResult(ECommandState result) {
			switch (result) {
				case ECommandState.Completed:
					DialogResult = DialogResult.OK;
					break;
				case ECommandState.Cancelled:
					DialogResult = DialogResult.Cancel;
					break;
				default:
					DialogResult = DialogResult.Abort;
					break;
			}
			_taggingStarted = false;
		}

		/// <summary>
		/// The result messages are not used; only the state is passed on.
		/// </summary>
		private void FieldbusMonitorCancelCommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages) {
			ValidateCommandResult(executionResult);
		}

		/// <summary>
		/// Shares the mapping with the cancel path, so either command finishing sets the same kind
		/// of result.
		/// </summary>
		private void StartFieldbusMonitorCommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages) {
			ValidateCommandResult(executionResult);
		}

    /// <summary>
    /// The job counts as running only while the start adapter's CommandState is Executing.
    /// </summary>
    private void FieldbusMonitoringDialogClosing(object sender, CancelEventArgs e) {
      // if the monitoring job is running and the window should be closed, 
      // cancelling of this job will be enforced.
      if (_ceoStartFieldbusMonitor.CommandState == ECommandState.Executing) {
        // The close is refused. The cancel command's completion then sets DialogResult through
        // ValidateCommandResult.
        e.Cancel = true;
        _ceoCancelFieldbusMonitor.ExecuteCommand(FieldbusMonitorCancelCommandExecutionFinished);
      }
      // Runs in both branches, so the step display stops following the state source as soon as a
      // close is attempted, even a refused one.
      _tagImportStateObserver.Enabled = false;
		}

    #region IManagedDataComponent Members
		/// <summary>
		/// This method lets the instance to be initialized and thus gives the object space to initialize during runtime and design time.
		/// </summary>
		/// <param name="dataManager">The data manager which handles the data.</param>
		/// <param name="interactionManager">The interaction manager which handles the user interactions.</param>
		/// <param name="informationManager">The information manager which handles information dispatching.</param>
		/// <param name="resourceManager">The resource manager which handles all localized resources.</param>
		public void Initialize( IDataManager dataManager,
														IInteractionManager interactionManager,
														IInformationManager informationManager,
														IResourceManager resourceManager) {

			// add the state observer to the dataManager
			dataManager.AddObserver(_tagImportStateObserver);
		}

		/// <summary>
		/// Pairs with AddObserver in Initialize by releasing the observer created in the
		/// constructor.
		/// </summary>
		void IManagedDataComponent.Release(ReleaseReason reason) {
			_tagImportStateObserver.Release();
		}

    #endregion

    #region IDataPathProvider Members (aggregated)

    /// <summary>
    /// The DataPath which is bound to the Data of the dialog.
    /// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.DataPath"/></value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataPath DataPath {
			// Like the other IDataPathProvider members below, this forwards to
			// _dataPathProviderImpl.
			get { return _dataPathProviderImpl.DataPath; }
			set { _dataPathProviderImpl.DataPath = value; }
		}

		/// <summary>
    /// Indicates whether the DataPath of the dialog is valid.
    /// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.DataPathValid"/></value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DataPathValid {
			get { return _dataPathProviderImpl.DataPathValid; }
			set { _dataPathProviderImpl.DataPathValid = value; }
		}

		/// <summary>
    /// Indicates whether the fully qualified DataPath of the dialog is valid.
    /// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.FullDataPathValid"/></value>
		[Browsable(false)]
		public bool FullDataPathValid {
			get { return _dataPathProviderImpl.FullDataPathValid; }
		}

		/// <summary>
    /// The fully qualified DataPath of the dialog which is bound to the Data of the dialog.
    /// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.FullDataPath"/></value>
		[Browsable(false)]
		public DataPath FullDataPath {
			get { return _dataPathProviderImpl.FullDataPath; }
		}

		/// <summary>
    /// The root path provider of the dialog, which is used to determine the fully qualified data path of this dialog.
    /// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.RootPathProvider"/></value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataPathProvider RootPathProvider {
			get { return _dataPathProviderImpl.RootPathProvider; }
			set { _dataPathProviderImpl.RootPathProvider = value; }
		}


		/// <summary>
		/// Occurs when Full data path has changed.
		/// </summary>
		/// <value>see <see cref="PrireLin.Frameworks.GUIBase.IDataPathProvider.FullDataPathChanged"/></value>
		[Browsable(false)]
		public event DataPathChangedEventHandler FullDataPathChanged {
			add { _dataPathProviderImpl.FullDataPathChanged += value; }
			remove { _dataPathProviderImpl.FullDataPathChanged -= value; }
		}

		#endregion
		/// <summary>
		/// Created in the constructor with this dialog as owner, so it is available before any data
		/// path member is used.
		/// </summary>
		readonly DataPathProvider _dataPathProviderImpl;

		#endregion
		#region Generated code

		/// <summary>
		/// The integer values must equal the numbers published on the tag import state path,
		/// because Mode switches on the raw observed value.
		/// </summary>
		private enum EDialogMode {
			Initialized = 0,
			WaitingOnDisconnect = 1,
			WaitingOnReconnect = 2,
			ReadingTags = 3
		};

		/// <summary>
		/// A write-only setter. Each case sets the enabled state of every step control, so the
		/// outcome does not depend on the previous mode. The progress bar shows data only in
		/// ReadingTags, where its DataPathValid is true.
		/// </summary>
		private int Mode {
			set {
				switch (value) {
					case (int) EDialogMode.Initialized:
						labelWaitingOnDisconnectNumber.Enabled = false;
						labelWaitingOnDisconnectDescription.Enabled = false;
						// Reset is called on an animation when its step is (re)entered or in the
						// Initialized state. In later states the animation is only disabled,
						// without Reset.
						pictureboxWaitingOnDisconnectAnimation.Reset();
						pictureboxWaitingOnDisconnectAnimation.Enabled = false;
						labelReconnectSegmentNumber.Enabled = false;
						labelReconnectSegmentDescription.Enabled = false;
						pictureboxWaitingOnReconnectAnimation.Reset();
						pictureboxWaitingOnReconnectAnimation.Enabled = false;
						labelReadingTagsNumber.Enabled = false;
						labelReadingTagsDescription.Enabled = false;
						progressbarReadingTags.DataPathValid = false;
						break;
					case (int) EDialogMode.WaitingOnDisconnect:
						labelWaitingOnDisconnectNumber.Enabled = true;
						labelWaitingOnDisconnectDescription.Enabled = true;
						pictureboxWaitingOnDisconnectAnimation.Reset();
						pictureboxWaitingOnDisconnectAnimation.Enabled = true;
						labelReconnectSegmentNumber.Enabled = false;
						labelReconnectSegmentDescription.Enabled = false;
						pictureboxWaitingOnReconnectAnimation.Reset();
						pictureboxWaitingOnReconnectAnimation.Enabled = false;
						labelReadingTagsNumber.Enabled = false;
						labelReadingTagsDescription.Enabled = false;
						progressbarReadingTags.DataPathValid = false;
						break;
					case (int) EDialogMode.WaitingOnReconnect:
						labelWaitingOnDisconnectNumber.Enabled = false;
						labelWaitingOnDisconnectDescription.Enabled = false;
						// The disconnect animation is disabled here without Reset, unlike in the
						// two earlier cases.
						pictureboxWaitingOnDisconnectAnimation.Enabled = false;
						labelReconnectSegmentNumber.Enabled = true;
						labelReconnectSegmentDescription.Enabled = true;
						pictureboxWaitingOnReconnectAnimation.Reset();
						pictureboxWaitingOnReconnectAnimation.Enabled = true;
						labelReadingTagsNumber.Enabled = false;
						labelReadingTagsDescription.Enabled = false;
						progressbarReadingTags.DataPathValid = false;
						break;
					case (int) EDialogMode.ReadingTags:
						labelWaitingOnDisconnectNumber.Enabled = false;
						labelWaitingOnDisconnectDescription.Enabled = false;
						pictureboxWaitingOnDisconnectAnimation.Enabled = false;
						labelReconnectSegmentNumber.Enabled = false;
						labelReconnectSegmentDescription.Enabled = false;
						// Neither animation is reset in this case; both are only disabled.
						pictureboxWaitingOnReconnectAnimation.Enabled = false;
						labelReadingTagsNumber.Enabled = true;
						labelReadingTagsDescription.Enabled = true;
						progressbarReadingTags.DataPathValid = true;
						break;
				}
			}
		}
		
		/// <summary>
		/// Subscribed in the constructor, added to the data manager in Initialize, enabled in
		/// OnInitialize, disabled on Closing and released in Release.
		/// </summary>
		private Observer _tagImportStateObserver;

		#endregion
	}
}
