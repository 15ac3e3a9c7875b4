using System;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;

namespace Briririx.Adm.Controls
{
	/// <summary>
	/// This new type of GUI component is responsible for showing infos about firmware updates
	/// for the connected device within messages areas.
	/// </summary>
	public class FirmwareUpdateMessageArea : PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea, IManagedDataComponent, IManageableControl, IDataPathProvider
	{
		#region Private Types

		/// <summary>
		/// The member values are passed to the observer as client references and matched back in
		/// the update handler, so reordering them changes nothing as long as both sides use the
		/// enum.
		/// </summary>
		private enum SubscriptionID
		{
			FirmwareUpdateAvailable,
			FirmwareUpdateMessage,
		}

		#endregion
		
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FirmwareUpdateMessageArea" /> class.
		/// </summary>
		public FirmwareUpdateMessageArea()
		{
			// The provider is created before anything else because the DataPath properties below
			// forward to it and the designer may set them right after construction.
			dataPathProviderImpl = new DataPathProvider(this);
			dataPathProviderImpl.FullDataPathChanged += DataPathProviderImpl_FullDataPathChanged;
			
			// The observer exists from construction on, but it is attached to the data manager
			// only once Initialize supplies one.
			observer = new Observer(this);
		}
		
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets the default message layout.
		/// </summary>
		public override PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout DefaultDefaultMessageLayout
		{
			get {return PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.MessageAlone;}
		}
		
		/// <summary>
		/// Gets the default message spacing.
		/// </summary>
		public override int DefaultMessageSpacing
		{
			get {return 10;}
		}
		
		[Category("Codia Data")]
		[DefaultValue(true)]
		public bool ShowFirmwareUpdateLink
		{
			get {return showFirmwareUpdateLink;}
			set {showFirmwareUpdateLink = value;}
		}
		[Category("Codia Data")]
		[DefaultValue(true)]
		public bool ShowNeverShowAgainLink
		{
			get {return showNeverShowAgainLink;}
			set {showNeverShowAgainLink = value;}
		}

		#endregion
		
		#region Control Initialization/Release

		private void InitializeControl()
		{
			// The update handler is attached before the observer is registered, so no update
			// delivered on registration is lost.
			observer.Update += DiagnosisObserver_Update;
			dataManager.AddObserver(observer);
		}


		private void ReleaseControl()
		{
			observer.Update -= DiagnosisObserver_Update;
			observer.Release();
		}
		
		
		private void UpdateEnabledState()
		{
			// Enabled needs both a session without any offline bit and an online connection;
			// ReadOnly depends only on the view bits, so a control can be enabled and read-only at
			// once.
			Enabled = ((informationManager.SessionState & SessionState.MaskOffline) == 0) &&
			          (informationManager.ConnectionState == ConnectionState.Online);
			ReadOnly = ((informationManager.SessionState & SessionState.MaskView) != 0);
		}
		
		#endregion

		#region GUI Handling

		/// <summary>
		/// Updates the state of the control.
		/// </summary>
		/// <param name="sender">The source that raised the event.</param>
		/// <param name="e">An <see cref="System.EventArgs" /> that containes data about the event raised.</param>
		protected virtual void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
		{
			UpdateEnabledState();
			// A session change can switch the session offline, which must stop the observer and
			// clear the shown messages.
			UpdateObserverState();
		}


		/// <summary>
		/// Updates the state of the control.
		/// </summary>
		/// <param name="sender">The source that raised the event.</param>
		/// <param name="e">An <see cref="System.EventArgs" /> that containes data about the event raised.</param>
		protected virtual void InformationManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
		{
			UpdateEnabledState();
		}


		/// <summary>
		/// Handles the change of the full data path.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DataPathChangedEventArgs" /> instance containing the event data.</param>
		protected virtual void DataPathProviderImpl_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
		{
			#region Require
			
			// In the designer there is no data manager or observer wiring, so path changes are
			// ignored.
			if(DesignMode)
				return;
			
			#endregion Require
			
			if(e.DataPathValid)
			{
				// The observer is disabled and emptied before the new subscriptions are added, so
				// no update for the old path arrives while the messages are rebuilt.
				observer.Enabled = false;
				observer.Clear();

				Messages.Clear();

				// On an invalid path nothing is subscribed; the following state update then sees
				// no subscriptions and keeps the observer off.
				AddSubscriptions(sender, e.DataPath);
			}

			UpdateObserverState();
		}


		/// <summary>
		/// Adds the subscriptions.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="dataPath">The data path.</param>
		protected virtual void AddSubscriptions(object sender, DataPath dataPath)
		{
			observer.AddSubscription((int)SubscriptionID.FirmwareUpdateAvailable, dataPath.Append(new DataPath("FirmwareUpdateAvailable")));
			observer.AddSubscription((int)SubscriptionID.FirmwareUpdateMessage, dataPath.Append(new DataPath("FirmwareUpdateMessage")));
		}


		/// <summary>
		/// Handles changes of DTM functions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void InformationManager_DtmFunctionChanged(object sender, DtmFunctionChangedEventArgs e)
		{
			// Only the function named "FirmwareUpdate" matters, and only while a notice is shown;
			// the match uses the tag given to the start command.
			if((e.Function.InternalName == "FirmwareUpdate") && (firmwareUpdateMessage != null))
			{
				foreach(PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand command in firmwareUpdateMessage.Commands)
				{
					if((command.Tag != null) && command.Tag.Equals("FirmwareUpdate"))
					{
						command.Enabled = e.Function.Enabled;
						break;
					}
				}
			}
		}


		private void UpdateObserverState()
		{
			// The observer runs only with a resolved path, at least one subscription, a known
			// information manager and a session without offline bits; otherwise any shown notice
			// is cleared.
			if(FullDataPathValid && observer.SubscriptionCount > 0 && informationManager != null &&
			   ((informationManager.SessionState & SessionState.MaskOffline) == 0))
				observer.Enabled = true;
			else
			{
				observer.Enabled = false;
				Messages.Clear();
			}
		}


		/// <summary>
		/// Diagnosis observer change handler
		/// </summary>
		/// <param name="sender"/>
		/// <param name="e"/>
		protected virtual void DiagnosisObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			#region Retrieve clientside data of current update

			// The first pass caches the message text before the availability flag is handled, so a
			// batch carrying both values shows the new text. If only the flag arrives, the text
			// from an earlier update is used, which is null before any message update.
			foreach (BaseSubscriptionService.SubscriptionData updateData in e.Updates)
			{
				// Store for later
                int clientReference = updateData.ClientReference;
                if (clientReference == (int)SubscriptionID.FirmwareUpdateMessage)
				{
					// The subscription value is taken as a resource key and resolved through the
					// resource manager.
					updateMessage = resourceManager.GetString(
						(updateData.Value as LocalizedStringValue).Value
					);
				}
			}

			#endregion

			// Layout is suspended while the old notice is removed and a new one added, so the area
			// is laid out once.
			SuspendLayout();

			foreach (BaseSubscriptionService.SubscriptionData updateData in e.Updates)
			{
				if (updateData.ClientReference == (int)SubscriptionID.FirmwareUpdateAvailable)
				{
					// Any old notice is removed first, so at most one notice is shown; a false
					// flag leaves none.
					if ((firmwareUpdateMessage != null) && Messages.Contains(firmwareUpdateMessage))
					{
						// Remove old Firmware Update Message
						Messages.Remove(firmwareUpdateMessage);
						firmwareUpdateMessage = null;
					}

					if ((updateData.Value as BooleanValue).Value)
					{
						// update message for firmware needed

						// Create Firmware Update Message
						firmwareUpdateMessage = CreateFirmwareUpdateMessage(updateMessage);
						Messages.Add(firmwareUpdateMessage);
					}
				}
			}

			ResumeLayout(true);
		}


		/// <summary>
		/// Method to create a new firmware update message.
		/// </summary>
		/// <param name="updateMessage">Update message</param>
		/// <returns>The generated firmware update message.</returns>
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate CreateFirmwareUpdateMessage(string updateMessage)
		{
			// Create Firmware Update Message
			var firmwareUpdateMessage = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(
				string.Empty,
				updateMessage,
				PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.MessageAlone,
				resourceManager.GetImage(
					@"PrireLin.CommonImages",
					@"IconStyle.Information",
					@"42219f23-9599-468a-a46f-db05f0827868")
			);

			// Commands use the regular font style instead of the message area's default.
			firmwareUpdateMessage.CommandStyle = System.Drawing.FontStyle.Regular;

			// ---- add commands
			// ---- ---- first command - start firmware update
			if (showFirmwareUpdateLink)
			{
				var startFirmwareUpdateCommand = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand(
					resourceManager.GetString("DataTypes.Strings",
												"DiagnosticMessages.Commands.StartFirmwareUpdate.Text",
												"f09b5621-08ef-4a8d-9596-0220a0b851c0",
												"Open Firmware Update Wizard...",
												"Caption used for the shortcut to open Firmware Update GUI from within Diagnosis Area."),
					true,
					CommandOpenFirmwareUpdateExecute,
					@"FirmwareUpdate"
				);
				firmwareUpdateMessage.Commands.Add(startFirmwareUpdateCommand);
			}

			// ---- ---- second command - never show this message and the switch command again
			if(showNeverShowAgainLink)
			{
				
				var neverShowAgainCommand = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand(
					resourceManager.GetString("DataTypes.Strings",
												"DiagnosticMessages.Commands.DisableFirmwareUpdateCheck",
												"1d817c44-0711-49dc-99dc-f141eca70110",
												"Never show this message again",
												"Caption used for the shortcut to disable firmware update shown in " +
												"diagnosis messages in online param."),
					CommandDisableFirmwareCheckExecute
				);

				firmwareUpdateMessage.Commands.Add(neverShowAgainCommand);
			}
			
			return firmwareUpdateMessage;
		}


		void CommandOpenFirmwareUpdateExecute(object sender, System.EventArgs e)
		{
			// The name must match the function name checked in the function-change handler.
			interactionManager.InvokeDtmFunction(@"FirmwareUpdate", new string[0]);
		}


		void CommandDisableFirmwareCheckExecute(object sender, System.EventArgs e)
		{
			// The write goes to the path resolved for this control, so it only takes effect while
			// FullDataPath is valid.
			dataManager.Write(815, FullDataPath.Append(new DataPath("DisableFirmwareUpdateCheck")), new CommandValue(ECommandState.Active), null);
		}

		#endregion

		#region IManagedDataComponent Members

		/// <summary>
		/// Initializes data and information manager.
		/// </summary>
		/// <param name="dataManager">The data manager.</param>
		/// <param name="interactionManager">The interaction manager.</param>
		/// <param name="informationManager">The information manager.</param>
		/// <param name="resourceManager"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
		{
			DbC.RequireParameterNotNull(this, dataManager);
			DbC.RequireParameterNotNull(this, interactionManager);
			DbC.RequireParameterNotNull(this, informationManager);
			DbC.RequireParameterNotNull(this, resourceManager);
			
			this.dataManager = dataManager;
			this.interactionManager = interactionManager;
			this.informationManager = informationManager;
			this.resourceManager = resourceManager;
			
			this.informationManager.SessionStateChanged += InformationManager_SessionStateChanged;
			this.informationManager.ConnectionStateChanged += InformationManager_ConnectionStateChanged;
			this.informationManager.DtmFunctionChanged += InformationManager_DtmFunctionChanged;
			
			// The handler is called once by hand so the enabled state matches the current session
			// before any change event fires.
			InformationManager_SessionStateChanged(this, new SessionStateChangedEventArgs(this.informationManager.SessionState));
			
			// The observer is registered only after the managers have been stored, since
			// registration needs the data manager.
			InitializeControl();
		}

		/// <summary>
		/// Release this part when it gets thrown out of a managed environment
		/// </summary>
		/// <param name="reason">The reason.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedDataComponent.Release(ReleaseReason reason)
		{
			// The same three handlers attached in Initialize are removed here, so a released
			// control no longer reacts to the information manager.
			informationManager.SessionStateChanged -= InformationManager_SessionStateChanged;
			informationManager.ConnectionStateChanged -= InformationManager_ConnectionStateChanged;
			informationManager.DtmFunctionChanged -= InformationManager_DtmFunctionChanged;
			ReleaseControl();
		}

		#endregion

		#region IDataPathProvider Members

		/// <summary>
		/// Gets or Sets the DataPath property. The DataPath property is relative to the path
		/// this property resides in.
		/// </summary>
		/// <value>The data path.</value>
		[Category("Codia Data")]
		[RefreshProperties(RefreshProperties.All)]
		public DataPath DataPath
		{
			get {return dataPathProviderImpl.DataPath;}
			set {dataPathProviderImpl.DataPath = value;}
		}

		private void ResetDataPath()
		{
			DataPath = DataPath.Empty;
		}

		private bool ShouldSerializeDataPath()
		{
			// An empty path is not written by the designer; ResetDataPath sets this same default.
			return dataPathProviderImpl.DataPath.Length > 0;
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the data path is valid.
		/// </summary>
		/// <value/>
		[DefaultValue(false)]
		[Category("Codia Data")]
		public bool DataPathValid
		{
			get {return dataPathProviderImpl.DataPathValid;}
			set {dataPathProviderImpl.DataPathValid = value;}
		}

		/// <summary>
		/// Gets a boolean value indicating whether the full data path is known or not.
		/// </summary>
		/// <value/>
		[Browsable(false)]
		public bool FullDataPathValid
		{
			get {return dataPathProviderImpl.FullDataPathValid;}
		}

		/// <summary>
		/// Gets the completely resolved full data path.
		/// </summary>
		/// <value>The full data path.</value>
		[Browsable(false)]
		public DataPath FullDataPath
		{
			get {return dataPathProviderImpl.FullDataPath;}
		}
		
		/// <summary>
		/// Gets or sets a <see cref="IDataPathProvider" /> that provides the root data path for this component.
		/// </summary>
		/// <value>The root path provider.</value>
		[Category("Codia Data")]
		[DefaultValue(null)]
		public IDataPathProvider RootPathProvider
		{
			get {return dataPathProviderImpl.RootPathProvider;}
			set {dataPathProviderImpl.RootPathProvider = value;}
		}

		/// <summary>
		/// Occurs when the full data path has changed.
		/// </summary>
		[Category("Codia Events")]
		public event DataPathChangedEventHandler FullDataPathChanged
		{
			add {dataPathProviderImpl.FullDataPathChanged += value;}
			remove {dataPathProviderImpl.FullDataPathChanged -= value;}
		}

		#endregion
		
		#region Private Fields
		
		/// <summary>
		/// Implementation for IDataPathProvider.
		/// </summary>
		private readonly DataPathProvider dataPathProviderImpl;
		
		/// <summary>
		/// Data manager
		/// </summary>
		protected IDataManager dataManager;

		/// <summary>
		/// Interaction manager
		/// </summary>
		protected IInteractionManager interactionManager;

		/// <summary>
		/// Information manager
		/// </summary>
		protected IInformationManager informationManager;

		/// <summary>
		/// Resource manager
		/// </summary>
		protected IResourceManager resourceManager;

		/// <summary>
		/// Observer that contains the diagnosis messages and the firmwareupdatemessage from the server.
		/// </summary>
		private readonly Observer observer;

		/// <summary>
		/// Firmware Update message shown by diagnosis
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate firmwareUpdateMessage;
		
		/// <summary>
		/// Caches server update message because we can only get it localized from use subscription notify
		/// </summary>
		protected string updateMessage;

		/// <summary>
		/// Both links are shown unless turned off, matching the DefaultValue attributes. Changes
		/// apply only to notices created afterwards.
		/// </summary>
		private bool showFirmwareUpdateLink = true;
		private bool showNeverShowAgainLink = true;
		
		#endregion
	}
}
