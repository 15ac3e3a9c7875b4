/*
 * Shows diagnosis, firmware-update and commissioning messages for one segment or for the whole
 * system in a message area, with commands that invoke functions through the interaction manager or
 * write command values through the data manager. The host calls IManagedDataComponent.Initialize
 * to hand over the four managers, which hooks session, connection and function-change events and
 * registers the observer; Release undoes this. Whenever the full data path or a display setting
 * changes, the observer is emptied, the message list is cleared and subscriptions are rebuilt for
 * the current settings. UpdateObserverState then enables the observer only for a valid path, at
 * least one subscription and a session with no offline bits. The commissioning message alone is
 * rebuilt in place from cached fields when SwitchToTopology listeners or the baseline flags
 * change.
 */
namespace Briririx.Adm.Controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Text.RegularExpressions;
	using PrireLin.Components.GUI.NativeControls.MessageArea;
	using PrireLin.Frameworks.GUIBase;
	using PrireLin.Frameworks.GUIBase.AggregationClasses;
	using BrinoLin.BasicDataTypes;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.DesignByContract;

	[Designer(typeof(PrireLin.Frameworks.GUIBase.Design.ScrollableControlDataPathProviderDesigner))]
	public partial class SegmentDiagnosisArea : MessageArea, IManagedDataComponent, IManageableControl, IDataPathProvider
	{
		/// <summary>
		/// Key for the SwitchToTopology handlers in the base Events list; being a private object
		/// instance, it cannot match a key from any other code.
		/// </summary>
		private static readonly object EVENT_SWITCHTOTOPOLOGY = new object();

		/// <summary>
		/// If any of these session-state bits is set, UpdateObserverState disables the observer and
		/// UpdateEnabledState disables the control.
		/// </summary>
		private const int OfflineSessionStateMask = 0xF000;
		/// <summary>
		/// If any of these session-state bits is set, UpdateEnabledState makes the control
		/// read-only; these bits do not overlap OfflineSessionStateMask, so both tests are
		/// independent.
		/// </summary>
		private const int ModeSessionStateMask = 0x0FF0;

		/// <summary>
		/// Device has the same underlying value as System, so every comparison with System also
		/// matches Device.
		/// </summary>
		public enum DevicePart
		{
			System,
			Segment,
			/// <summary>The device as a whole (as System).</summary>
			Device = System
		}

		/// <summary>
		/// With Auto, firmware-update values are subscribed only at System level; Visible
		/// subscribes them at any level (see AddSubscriptions).
		/// </summary>
		public enum FwUpdateHintVisibility
		{
			Auto,
			Visible
		}

		/// <summary>
		/// Changing this through DeviceLevel rebuilds all subscriptions and selects System or
		/// Segment texts in the messages.
		/// </summary>
		private DevicePart deviceLevel = DevicePart.Segment;

		private bool showDiagnosis = true;

		private FwUpdateHintVisibility showFwUpdate = FwUpdateHintVisibility.Auto;

		private bool showBaseLineActive = true;

		private bool showBaseLineInactive = true;

		/// <summary>
		/// Cast to int, each member is the key of one observer subscription; the numeric keys
		/// follow declaration order, so inserting a member shifts the keys of all members after it.
		/// </summary>
		private enum SubscriptionID
		{
			DiagnosisValue,
			DiagnosisEnumeration,
			FirmwareUpdateAvailable,
			FirmwareUpdateMessage,
			CommissioningInfo,
			IsCommissioned,
			CommissionedCheckEnabled,
			IgnoreTopologySettings,
			IsDmam
		}

		/// <summary>
		/// All four managers stay null until IManagedDataComponent.Initialize; the message builders
		/// and command handlers dereference them without checks.
		/// </summary>
		protected IDataManager dataManager = null;
		protected IInteractionManager interactionManager = null;
		protected IInformationManager informationManager = null;
		protected IResourceManager resourceManager = null;

		/// <summary>
		/// Backs every IDataPathProvider member of this class; its FullDataPathChanged event drives
		/// the subscription rebuild.
		/// </summary>
		private readonly DataPathProvider dataPathProviderImpl;

		/// <summary>
		/// Looked up by diagnosisValue in CreateDiagnosisMessage; a missing key yields null from
		/// the Hashtable indexer and from the as-cast, giving a message with no image.
		/// </summary>
		private Hashtable diagnosisImages = new Hashtable();

		protected Observer diagnosisObserver = null;

		private MessageTemplate diagnosisMessage = null;
		/// <summary>
		/// 0 means no diagnosis message is built; 0x01 also suppresses the commissioning message.
		/// </summary>
		private int diagnosisValue = 0;

		private MessageTemplate firmwareUpdateMessage = null;
		protected string updateMessage = null;

		private MessageTemplate commissioningMessage = null;
		/// <summary>
		/// These cached values are the only inputs CreateCommissioningMessage reads besides the
		/// display flags and the device level.
		/// </summary>
		private bool isMobile = false;
		private bool ignoreTopologySettings = false;
		private bool isCommissioned = false;
		private bool commissionedCheckEnabled = false;
		private string commissioningInfo = null;

		public override MessageLayout DefaultDefaultMessageLayout
		{
			get { return MessageLayout.ExtendedIcon; }
		}

		public override int DefaultMessageSpacing
		{
			get { return 10; }
		}

		/// <summary>
		/// The observer is created here but is registered with the data manager only later, in
		/// InitializeControl.
		/// </summary>
		public SegmentDiagnosisArea()
		{
			dataPathProviderImpl = new DataPathProvider( this );

			dataPathProviderImpl.FullDataPathChanged += new DataPathChangedEventHandler( this.DataPathProviderImplFullDataPathChanged );

			diagnosisObserver = new Observer( this );
		}

		/// <remarks>
		/// Notification interface.
		/// </remarks>
		public event EventHandler SwitchToTopology
		{
			add
			{
				// Records whether this is the first listener: the Switch to Topology command is
				// offered only while someone listens, so only a change from none to some requires
				// a rebuild.
				bool emptyHandler = (base.Events[EVENT_SWITCHTOTOPOLOGY] == null);

				base.Events.AddHandler(EVENT_SWITCHTOTOPOLOGY, value);

				//only make rebuild if resource manager has already been bound
				if (emptyHandler && (resourceManager != null))
				{
					// Guarded on resourceManager because CreateCommissioningMessage needs the
					// managers, which exist only after Initialize.
					UpdateCommissioningMessage();
				}
			}

			remove
			{
				base.Events.RemoveHandler(EVENT_SWITCHTOTOPOLOGY, value);

				//only make update when available listeners change from not empty to empty and 
				//resource manager has already been bound
				if ((base.Events[EVENT_SWITCHTOTOPOLOGY] == null) && (resourceManager != null))
				{
					UpdateCommissioningMessage();
				}
			}
		}

		[Category("Codia Settings")]
		[DefaultValue(DevicePart.Segment)]
		public DevicePart DeviceLevel
		{
			get
			{
				return deviceLevel;
			}
			set
			{
				// Each setting setter acts only on a real change, then replays the current full
				// path through the path-changed handler so that the subscriptions match the new
				// setting.
				if (value != deviceLevel)
				{
					deviceLevel = value;

					//just trigger the handler
					DataPathProviderImplFullDataPathChanged(this,
						new DataPathChangedEventArgs(dataPathProviderImpl.FullDataPath, dataPathProviderImpl.FullDataPathValid));
				}
			}
		}

		[Category("Codia Settings")]
		[DefaultValue(true)]
		public bool ShowDiagnosis
		{
			get
			{
				return showDiagnosis;
			}
			set
			{
				if (value != showDiagnosis)
				{
					showDiagnosis = value;

					//just trigger the handler
					DataPathProviderImplFullDataPathChanged(this,
						new DataPathChangedEventArgs(dataPathProviderImpl.FullDataPath, dataPathProviderImpl.FullDataPathValid));
				}
			}
		}

		[Category("Codia Settings")]
		[DefaultValue(FwUpdateHintVisibility.Auto)]
		public FwUpdateHintVisibility ShowFirmwareUpdate
		{
			get
			{
				return showFwUpdate;
			}
			set
			{
				if (value != showFwUpdate)
				{
					showFwUpdate = value;

					//just trigger the handler
					DataPathProviderImplFullDataPathChanged(this,
						new DataPathChangedEventArgs(dataPathProviderImpl.FullDataPath, dataPathProviderImpl.FullDataPathValid));
				}
			}
		}

		[Category("Codia Settings")]
		[DefaultValue(true)]
		public bool ShowBaseLineActive
		{
			get
			{
				return showBaseLineActive;
			}
			set
			{
				// The baseline flags only affect the commissioning message, so they rebuild just
				// that message instead of all subscriptions.
				if (value != showBaseLineActive)
				{
					showBaseLineActive = value;

					//update commissioning message if resource manager has already been bound
					if (resourceManager != null)
					{
						UpdateCommissioningMessage();
					}
				}
			}
		}

		[Category("Codia Settings")]
		[DefaultValue(true)]
		public bool ShowBaseLineInactive
		{
			get
			{
				return showBaseLineInactive;
			}
			set
			{
				if (value != showBaseLineInactive)
				{
					showBaseLineInactive = value;

					//update commissioning message if resource manager has already been bound
					if (resourceManager != null)
					{
						UpdateCommissioningMessage();
					}
				}
			}
		}

		/// <summary>
		/// Index passed to the Diagnostics and CommissioningGui functions: 0 at System level,
		/// otherwise the first "Segment[n]" in the full path plus one (for example
		/// "...Segment[2]..." gives 3), or -1 when the path has no such part.
		/// </summary>
		private int CurrentSegment 
		{
			get
			{
				if (this.deviceLevel == DevicePart.System)
				{
					return 0;
				}

				Regex pathRegex = new Regex( @"Segment\[(\d)\]",
					RegexOptions.IgnoreCase );

				Match match = pathRegex.Match( FullDataPath.ToString() );
				if( match.Success && match.Groups.Count == 2 )
				{
					return Convert.ToInt32( match.Groups[1].Value ) + 1;
				}

				return -1;
			}
		}

		/// <summary>
		/// Called at the end of Initialize, after dataManager has been assigned.
		/// </summary>
		private void InitializeControl()
		{
			/* attach observer update handler */
			diagnosisObserver.Update +=
				new ObserverUpdateEventHandler( this.DiagnosisObserverUpdate );

			/* register observer object at datamanager */
			dataManager.AddObserver( diagnosisObserver );
		}

		/// <summary>
		/// Unhooks the update handler before releasing the observer, so no update reaches this
		/// control during or after the release.
		/// </summary>
		private void ReleaseControl()
		{
			/* remove event handler and release data manager observer. */
			diagnosisObserver.Update -=
				new ObserverUpdateEventHandler( this.DiagnosisObserverUpdate );

			/* release observer in data manager */
			diagnosisObserver.Release();
		}

		protected virtual void InformationManagerSessionStateChanged( object sender,
			SessionStateChangedEventArgs e )
		{
			// -- update the enabled state according to the SessionState of the DTM
			UpdateEnabledState();

			// The offline bits of the session state also gate the observer, so a session change
			// must re-evaluate it as well as the enabled state.
			UpdateObserverState();
		}

		protected virtual void InformationManagerConnectionStateChanged( object sender,
			ConnectionStateChangedEventArgs e )
		{
			/* -- update the enabled state according to the ConnectionState of the DTM -- */
			UpdateEnabledState();
		}

		/// <summary>
		/// Runs both for real path changes and for the replays from the setting setters. In design
		/// mode nothing is subscribed. An invalid path leaves the old subscriptions in place, but
		/// UpdateObserverState then disables the observer and clears the messages.
		/// </summary>
		protected virtual void DataPathProviderImplFullDataPathChanged( object sender,
			DataPathChangedEventArgs e )
		{
			if (this.DesignMode)
			{
				return;
			}

			// -- first clean up all existing data
			if( e.DataPathValid )
			{
				// The observer is switched off before its subscriptions are replaced;
				// UpdateObserverState below decides whether it is enabled again.
				diagnosisObserver.Enabled = false;
				diagnosisObserver.Clear();

				// cleanup guiform
				this.Messages.Clear();

				AddSubscriptions( sender, e.DataPath );
			}

			UpdateObserverState();
		}

		/// <summary>
		/// All paths are built relative to the given data path. The commissioning and IsMobile
		/// values are always subscribed. Diagnosis values depend on ShowDiagnosis, firmware values
		/// on System level or Visible, and IgnoreTopologySettings only on Segment level. Example:
		/// Segment level with Auto subscribes no firmware values.
		/// </summary>
		protected virtual void AddSubscriptions( object sender, DataPath dataPath )
		{
			// -- add subscriptions to values we are interested in
			if (this.ShowDiagnosis)
			{
				diagnosisObserver.AddSubscription( (int) SubscriptionID.DiagnosisValue,
					dataPath.Append( new DataPath( "General.DiagnosticState" ) ) );

				diagnosisObserver.AddSubscription( (int) SubscriptionID.DiagnosisEnumeration,
					dataPath.Append( new DataPath( "General.DiagnosticState.EnumerationList" ) ) );
			}

			if (this.DeviceLevel == DevicePart.System ||
				this.ShowFirmwareUpdate == FwUpdateHintVisibility.Visible)
			{
				diagnosisObserver.AddSubscription( (int) SubscriptionID.FirmwareUpdateAvailable,
					dataPath.Append( new DataPath("^.General.FirmwareUpdateAvailable") ) );

				diagnosisObserver.AddSubscription( (int) SubscriptionID.FirmwareUpdateMessage,
					dataPath.Append( new DataPath("^.General.FirmwareUpdateMessage") ) );
			}

			diagnosisObserver.AddSubscription( (int) SubscriptionID.CommissioningInfo,
				dataPath.Append( new DataPath("General.CommissioningInfo") ) );

			diagnosisObserver.AddSubscription( (int)SubscriptionID.IsCommissioned,
				dataPath.Append( new DataPath("General.IsCommissioned") ) );

			diagnosisObserver.AddSubscription( (int)SubscriptionID.CommissionedCheckEnabled,
				dataPath.Append( new DataPath( "General.CommissionedCheckEnabled" ) ) );

			diagnosisObserver.AddSubscription( (int)SubscriptionID.IsDmam,
				dataPath.Append( new DataPath( "^.General.IsMobile" ) ) );

			if (this.DeviceLevel == DevicePart.Segment)
			{
				diagnosisObserver.AddSubscription( (int)SubscriptionID.IgnoreTopologySettings,
					dataPath.Append( new DataPath( @"General.RAW_DATA.IgnoreTopologySettings" ) ) );
			}
		}

		/// <summary>
		/// Mirrors a function's enabled state onto the first command tagged with the same function
		/// name in the matching message. Messages not yet built are skipped, and commands built
		/// later read the function's state when they are created.
		/// </summary>
		protected virtual void InformationManagerDtmFunctionChanged( object sender, DtmFunctionChangedEventArgs e )
		{
			/* update enabled state for commands */
			switch( e.Function.InternalName )
			{
				case "Diagnostics":
					if( diagnosisMessage != null )
					{
						foreach( MessageCommand command in diagnosisMessage.Commands )
						{
							if( ( command.Tag != null )
								&& ( command.Tag.Equals( "Diagnostics" ) ) )
							{
								command.Enabled = e.Function.Enabled;
								break;
							}
						}
					}
					break;

				case "CommissioningGui":
					if( commissioningMessage != null )
					{
						foreach( MessageCommand command in commissioningMessage.Commands )
						{
							if( ( command.Tag != null )
								&& ( command.Tag.Equals( "CommissioningGui" ) ) )
							{
								command.Enabled = e.Function.Enabled;
								break;
							}
						}
					}
					break;

				case "FirmwareUpdate":
					if( firmwareUpdateMessage != null )
					{
						foreach( MessageCommand command in firmwareUpdateMessage.Commands )
						{
							if( ( command.Tag != null )
								&& ( command.Tag.Equals( "FirmwareUpdate" ) ) )
							{
								command.Enabled = e.Function.Enabled;
								break;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// This is the only place that turns the observer on; all four conditions must hold, and
		/// otherwise the displayed messages are also removed.
		/// </summary>
		private void UpdateObserverState()
		{
			if (FullDataPathValid
				&& (diagnosisObserver.SubscriptionCount > 0)
				&& (informationManager != null)
				&& ( ( (int)informationManager.SessionState & OfflineSessionStateMask ) == 0 ) )
			{
				diagnosisObserver.Enabled = true;
			}
			else
			{
				diagnosisObserver.Enabled = false;

				/* cleanup gui elements */
				this.Messages.Clear();
			}
		}

		/// <summary>
		/// Returns null for a value of 0. Each handled value and the same value plus 256 (3/259,
		/// 4/260, 5/261, 6/262) give the same message; value 1 has no such pair. Commands are
		/// tagged with the function name so that InformationManagerDtmFunctionChanged can find them
		/// later.
		/// </summary>
		private MessageTemplate CreateDiagnosisMessage()
		{
			if( diagnosisValue == 0 )
			{
				return null;
			}

			// The caption is empty and the text is filled in per case below; the image may be null
			// when diagnosisImages has no entry for the value.
			MessageTemplate message = new MessageTemplate( "", "",
				diagnosisImages[diagnosisValue] as Bitmap );
			message.CommandStyle = FontStyle.Regular;

			switch( diagnosisValue )
			{
				case 3:
				case 259:
					//ok
					if (DeviceLevel == DevicePart.System)
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.System.Ok",
							"00b8828c-1130-49bf-8791-fab0debb6d31",
							"No alarms active. The status of the physical layer is good.",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					else
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Segment.Ok",
							"b864edf8-56e8-47dd-84bd-0ca2ced1b552",
							"No alarms active. The status of the physical layer is good.",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					break;

				case 4:
				case 260:
					//maintenance required
					if (DeviceLevel == DevicePart.System)
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.System.MaintenanceRequired",
							"bd6e5d52-b02c-4bdb-b1f7-00418a56db55",
							"Maintenance required!",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					else
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Segment.MaintenanceRequired",
							"bb94a4f3-85d2-4961-8687-b8c6b9a2b0a5",
							"Maintenance required!",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					// The command starts enabled only if the Diagnostics function exists and is
					// enabled at this moment.
					message.Commands.Add( new MessageCommand(
						resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Commands.StartDiagnosis",
							"4aa233cd-b1d5-40f8-9a42-bd8a664707e2",
							"Open Diagnosis...",
							"Caption used for the shortcut to diagnosis application shown in diagnosis messages in online param."),
						( ( informationManager.GetDtmFunction( "Diagnostics" ) != null )
							&& ( informationManager.GetDtmFunction("Diagnostics").Enabled ) ),
						new EventHandler( this.CommandOpenDiagnosisExecute ),
						"Diagnostics" ) );
					break;

				case 5:
				case 261:
					//out of spec
					if (DeviceLevel == DevicePart.System)
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.System.OutOfSpecification",
							"e0bc9b9e-be30-456c-91f0-01f9c9244cee",
							"Off Specification!",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					else
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Segment.OutOfSpecification",
							"6205735f-5235-43c9-acc0-94d51af5a5b0",
							"Off Specification!",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					message.Commands.Add( new MessageCommand(
						resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Commands.StartDiagnosis",
							"11a346a8-5772-4b38-b26b-73840588dee2",
							"Open Diagnosis...",
							"Caption used for the shortcut to diagnosis application shown in diagnosis messages in online param."),
						( ( informationManager.GetDtmFunction("Diagnostics") != null )
							&& ( informationManager.GetDtmFunction("Diagnostics").Enabled ) ),
						new EventHandler( this.CommandOpenDiagnosisExecute ),
						"Diagnostics" ) );
					break;

				case 6:
				case 262:
					//failure
					if (DeviceLevel == DevicePart.System)
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.System.Failure",
							"e6f49180-5f6a-4c0d-85bb-abe8fbf88918",
							"Device Failure!",
							"Text used in Overview pages of Online Param. to indicate the current state.");
					}
					else
					{
						// Failure at Segment level and Disabled at System level are reported
						// through DbC.Fail; the message text is then not set in this method.
						DbC.Fail(this, "Segment can not have Failure as diagnostic state!");
					}
					message.Commands.Add( new MessageCommand(
						resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Commands.StartDiagnosis",
							"79172847-4ec1-45b0-9e49-b84ad0963b33",
							"Open Diagnosis...",
							"Caption used for the shortcut to diagnosis application shown in diagnosis messages in online param."),
						( ( informationManager.GetDtmFunction("Diagnostics") != null )
							&& ( informationManager.GetDtmFunction("Diagnostics").Enabled ) ),
						new EventHandler( this.CommandOpenDiagnosisExecute ),
						"Diagnostics" ) );
					break;

				case 1:
					//disabled
					if (DeviceLevel == DevicePart.System)
					{
						DbC.Fail(this, "System can not have Disabled as diagnostic state!");
					}
					else
					{
						message.Text = resourceManager.GetString("DataTypes.Strings",
							"DiagnosticMessages.Segment.Disabled",
							"f908f65a-8000-4ba2-b6b9-528f1dd030af",
							"The segment is currently disabled.",
							"Text used in Overview pages of Online Param. to indicate the current state.");
						message.Commands.Add( new MessageCommand(
							resourceManager.GetString("DataTypes.Strings",
								"DiagnosticMessages.Commands.Segment.StartCommissioning.Text",
								"ce767513-752d-44d0-a711-b94c9462aa6b",
								"Open Commissioning Wizard...",
								"Caption used for the shortcut to start commissioning when segment is disabled"),
							( ( informationManager.GetDtmFunction( "CommissioningGui" ) != null )
								&& ( informationManager.GetDtmFunction("CommissioningGui").Enabled ) ),
							new EventHandler( this.CommandOpenCommissioningWizardExecute ),
							"CommissioningGui" ) );
					}
					break;

				default:
					DbC.Fail(this, "Unexpected diagnosis type!");
					break;
			}

			return message;
		}

		/// <summary>
		/// The open command is created enabled whatever the function's state; later
		/// DtmFunctionChanged events for "FirmwareUpdate" can change that. The "never show" command
		/// has no tag, so those events never touch it.
		/// </summary>
		private MessageTemplate CreateFirmwareUpdateMessage( string updateMessage )
		{
			MessageTemplate message = new MessageTemplate( "", updateMessage,
                MessageLayout.ExtendedIcon, resourceManager.GetImage( "PrireLin.CommonImages", "IconStyle.Information", "501f0128-007e-42c0-a4a0-b0e1a82c37db" ) );
			message.CommandStyle = FontStyle.Regular;

			message.Commands.Add( new MessageCommand(
				resourceManager.GetString("DataTypes.Strings",
					"DiagnosticMessages.Commands.StartFirmwareUpdate.Text",
					"8b779aee-d465-4c08-819a-709310802330",
					"Open Firmware Update Wizard...",
					"Caption used for the shortcut to open Firmware Update GUI from within Diagnosis Area."),
				true,
				new EventHandler( this.CommandOpenFirmwareUpdateExecute ),
				"FirmwareUpdate" ) );

			message.Commands.Add( new MessageCommand( 
				resourceManager.GetString("DataTypes.Strings",
					"DiagnosticMessages.Commands.DisableFirmwareUpdateCheck",
					"768bcff5-3a56-4a0c-af59-99cb4031b8a9",
					"Never show this message again",
					"Caption used for the shortcut to disable firmware update shown in diagnosis messages in online param."),
				new EventHandler( this.CommandDisableFirmwareCheckExecute ) ) );

			return message;
		}

		/// <summary>
		/// Replaces the commissioning message at its old position so the order of messages is kept.
		/// If the new message is null, the old one is only removed; if the old one was not listed,
		/// the new one is appended.
		/// </summary>
		private void UpdateCommissioningMessage()
		{
			int index = Messages.IndexOf(commissioningMessage);

			if (index >= 0)
			{
				Messages.Remove(commissioningMessage);
			}

			commissioningMessage = CreateCommissioningMessage();

			if (commissioningMessage != null)
			{
				if (index >= 0)
				{
					Messages.Insert(index, commissioningMessage);
				}
				else
				{
					Messages.Add(commissioningMessage);
				}
			}
		}

		/// <summary>
		/// Returns null when diagnosisValue is 0x01 or when neither branch below applies, for
		/// example a commissioned system. The two branches exclude each other through
		/// isCommissioned. A commissioned segment with showBaseLineActive gets an information
		/// message with the commissioningInfo text and no commands. An uncommissioned device with
		/// the check enabled and showBaseLineInactive gets a prompt to run the wizard.
		/// </summary>
		private MessageTemplate CreateCommissioningMessage()
		{
			MessageTemplate message = null;

			//no message if diagnosis is disabled
			if (diagnosisValue == 0x01)
			{
				return message;
			}

			if ((isCommissioned)
				&& (this.deviceLevel == DevicePart.Segment)
				&& (this.showBaseLineActive))
			{
				message = new MessageTemplate( "", commissioningInfo,
					MessageLayout.ExtendedIcon,
					resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "441bbebb-c4a6-4c25-92c2-97004ee3e0a5"));
			}

			if ((!isCommissioned) && (commissionedCheckEnabled) && (this.showBaseLineInactive))
			{
				// The topology variant needs all three: ignoreTopologySettings, isMobile and
				// Segment level. Otherwise the plain segment or system text below is used.
				if ((ignoreTopologySettings)
					&& (isMobile)
					&& (this.deviceLevel == DevicePart.Segment))
				{
					message = new MessageTemplate("", resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Segment.BaselineModeInactiveNoTopology.Text",
						"7f50150e-872b-46e0-94cf-e4624cd2a50b",
						"Commissioning Wizard was not executed for this segment. For best diagnostic results execute the Commissioning Wizard or at least specify the segment topology.",
						"Text shown as message inside diagnostic message areas when baselinemode is not active and no topology info is available. Used in several GUIs."),
						MessageLayout.ExtendedIcon,
						resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "9e507671-9d91-48c5-b55f-b03d6c6d8e4d"));
					message.CommandStyle = FontStyle.Regular;
					message.Commands.Add(new MessageCommand(resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.Segment.StartCommissioning.Text",
						"b6c45632-578f-4b47-84ed-3c838f1c79d1",
						"Open Commissioning Wizard...",
						"Caption used for the shortcut to start commissioning from within diagnostic message areas when baselinemode is not active."),
						((informationManager.GetDtmFunction("CommissioningGui") != null)
							&& (informationManager.GetDtmFunction("CommissioningGui").Enabled)),
						new EventHandler(this.CommandOpenCommissioningWizardExecute),
						"CommissioningGui"));
					// The switch command exists only while SwitchToTopology has a listener, which
					// is why adding the first listener or removing the last one rebuilds this
					// message.
					if (base.Events[EVENT_SWITCHTOTOPOLOGY] != null)
					{
						message.Commands.Add(new MessageCommand(resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.SwitchToTopology.Text",
						"549576f6-6db7-47dd-9936-f9f951a3b974",
						"Switch to Topology settings",
						"Caption used for the shortcut to switch to topology settings from within diagnostic message areas when baselinemode is not active."),
						new EventHandler(this.CommandSwitchToTopologyExecute)));
					}
					message.Commands.Add(new MessageCommand(resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.DisableCommissionedCheck",
						"67ce507a-3cb3-412b-860a-334f7923a9a9",
						"Never show this message again",
						"Caption used for the shortcut to disable commissioned check shown inside diagnostic message areas."),
						new EventHandler(this.CommandDisableCommissionedCheckExecute)));
				}
				else
				{
					string text;
					string command;
					if (this.deviceLevel == DevicePart.Segment)
					{
						text = resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Segment.BaselineModeInactive.Text",
						"259fb0f3-4440-43e4-9365-81163ad41de1",
						"Commissioning Wizard was not executed for this segment. For best diagnostic results execute the Commissioning Wizard.",
						"Text shown as message inside diagnostic message areas when baselinemode is not active. Used in several GUIs.");

						command = resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.Segment.StartCommissioning.Text",
						"28d5f262-b51e-4371-b1bd-249bdd80733f",
						"Open Commissioning Wizard...",
						"Caption used for the shortcut to start commissioning from within diagnostic message areas when baselinemode is not active.");
					}
					else
					{
						text = resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.System.BaselineModeInactive.Text",
						"4e040fd5-1d44-4d6c-b9e1-cbdff892ec0a",
						"Commissioning Wizard was not executed for the system. For best diagnostic results execute the Commissioning Wizard.",
						"Text shown as message inside diagnostic message areas when baselinemode is not active. Used in several GUIs.");

						command = resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.System.StartCommissioning.Text",
						"f9d242aa-e28f-47a2-8b72-a5e2eec9cf84",
						"Open Commissioning Wizard...",
						"Caption used for the shortcut to start commissioning from within diagnostic message areas when baselinemode is not active.");
					}

					message = new MessageTemplate("", text,
						MessageLayout.ExtendedIcon,
						resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "98d4e32b-40b1-4ce8-b5a3-058f226bea6a"));
					message.CommandStyle = FontStyle.Regular;
					message.Commands.Add(new MessageCommand(command,
						((informationManager.GetDtmFunction("CommissioningGui") != null)
							&& (informationManager.GetDtmFunction("CommissioningGui").Enabled)),
						new EventHandler(this.CommandOpenCommissioningWizardExecute),
						"CommissioningGui"));
					message.Commands.Add(new MessageCommand(resourceManager.GetString("DataTypes.Strings",
						"DiagnosticMessages.Commands.DisableCommissionedCheck",
						"626a4f1d-1505-4f63-8906-99b2a5fac02f",
						"Never show this message again",
						"Caption used for the shortcut to disable commissioned check shown inside diagnostic message areas."),
						new EventHandler(this.CommandDisableCommissionedCheckExecute)));
				}
			}
			return message;
		}

		/// <summary>
		/// Passes the segment index only when it is positive; System level (0) and an unmatched
		/// path (-1) invoke Diagnostics without arguments.
		/// </summary>
		private void CommandOpenDiagnosisExecute( object sender, EventArgs e )
		{
			int deviceIndex = CurrentSegment;
			if (deviceIndex > 0)
			{
				interactionManager.InvokeDtmFunction("Diagnostics", new string[] { deviceIndex.ToString(CultureInfo.InvariantCulture) });
			}
			else
			{
				interactionManager.InvokeDtmFunction("Diagnostics");
			}
		}

		private void CommandOpenFirmwareUpdateExecute( object sender, EventArgs e )
		{
			interactionManager.InvokeDtmFunction("FirmwareUpdate");
		}

		private void CommandDisableFirmwareCheckExecute( object sender, EventArgs e )
		{
			// Writes an initiating command value to the DisableFirmwareUpdateCheck path; this only
			// reaches the device, and the message stays on screen until subscriptions or messages
			// are rebuilt.
			dataManager.Write(815,
				FullDataPath.Append(new DataPath("^.General.DisableFirmwareUpdateCheck")),
				new CommandValue(ECommandState.Initiate), null);
		}

		private void CommandOpenCommissioningWizardExecute(object sender, EventArgs e)
		{
			// Unlike the diagnosis command, this one passes the index for System level as "0";
			// only -1 invokes CommissioningGui without arguments.
			int deviceIndex = CurrentSegment;
			if (deviceIndex >= 0)
			{
				interactionManager.InvokeDtmFunction("CommissioningGui", new string[] { deviceIndex.ToString(CultureInfo.InvariantCulture) });
			}
			else
			{
				interactionManager.InvokeDtmFunction("CommissioningGui");
			}
		}

		private void CommandDisableCommissionedCheckExecute(object sender, EventArgs e)
		{
			dataManager.Write(815,
				FullDataPath.Append(new DataPath("General.DisableCommissionedCheck")),
				new CommandValue(ECommandState.Initiate), null);
		}

		private void CommandSwitchToTopologyExecute(object sender, EventArgs e)
		{
			// Raises SwitchToTopology with this control as sender and passes on the command's
			// event arguments unchanged.
			EventHandler handler = (EventHandler)(base.Events[EVENT_SWITCHTOTOPOLOGY] as EventHandler);

			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Enabled needs both no offline bits and a Connected state; read-only follows only the
		/// mode bits. Example: session state 0x0010 while connected gives Enabled true and ReadOnly
		/// true, because 0x0010 &amp; 0x0FF0 is not zero.
		/// </summary>
		private void UpdateEnabledState()
		{
			// -- update the enabled state according to the SessionState of the DTM
			this.Enabled = (((int)informationManager.SessionState & OfflineSessionStateMask) == 0)
				&& (informationManager.ConnectionState == ConnectionState.Connected);

			this.ReadOnly = (((int)informationManager.SessionState & ModeSessionStateMask) != 0);
		}

		#region IManagedDataComponent Members
		/// <summary>
		/// Order matters: the managers are validated and stored before any handler can run. The
		/// session handler is then called once to set the initial enabled and observer state,
		/// before InitializeControl registers the observer with the data manager.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		void IManagedDataComponent.Initialize( IDataManager dataManager,
			IInteractionManager interactionManager,
			IInformationManager informationManager,
			IResourceManager resourceManager)
		{
			/* parameter validation */
			DbC.RequireParameterNotNull( this, dataManager );
			DbC.RequireParameterNotNull( this, interactionManager );
			DbC.RequireParameterNotNull( this, informationManager );
			DbC.RequireParameterNotNull( this, resourceManager );
			/* assign arguments to members */
			this.dataManager = dataManager;
			this.interactionManager = interactionManager;
			this.informationManager = informationManager;
			this.resourceManager = resourceManager;

			// -- register information manager object to watch session state of the dtm
			this.informationManager.SessionStateChanged += new PrireLin.Frameworks.GUIBase.SessionStateChangedEventHandler( this.InformationManagerSessionStateChanged );

			this.informationManager.ConnectionStateChanged +=
				new PrireLin.Frameworks.GUIBase.ConnectionStateChangedEventHandler( this.InformationManagerConnectionStateChanged );

			this.informationManager.DtmFunctionChanged += new DtmFunctionChangedEventHandler( this.InformationManagerDtmFunctionChanged );

			/* init the enabled state */
			InformationManagerSessionStateChanged( this,
				new SessionStateChangedEventArgs( this.informationManager.SessionState ) );

			InitializeControl();
		}

		/// <summary>
		/// Detaches the three information-manager handlers and releases the observer; the manager
		/// references themselves stay assigned.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		void IManagedDataComponent.Release( ReleaseReason reason )
		{
			informationManager.SessionStateChanged -= new PrireLin.Frameworks.GUIBase.SessionStateChangedEventHandler( this.InformationManagerSessionStateChanged );
			informationManager.ConnectionStateChanged -= new PrireLin.Frameworks.GUIBase.ConnectionStateChangedEventHandler( this.InformationManagerConnectionStateChanged );
			informationManager.DtmFunctionChanged -= new DtmFunctionChangedEventHandler( this.InformationManagerDtmFunctionChanged );
			ReleaseControl();
		}

		#endregion

		#region IDataPathProvider Members
		/// <summary>
		/// Setting the path makes the provider raise FullDataPathChanged when the full path
		/// changes, which rebuilds the subscriptions.
		/// </summary>
		[Category("Codia Data")]
		[RefreshProperties(RefreshProperties.All)]
		public PrireLin.Frameworks.GUIBase.DataPath DataPath
		{
			get
			{
				return dataPathProviderImpl.DataPath;
			}
			set
			{
				dataPathProviderImpl.DataPath = value;
			}
		}
		/// <summary>
		/// Reset and ShouldSerialize methods named after DataPath are what the designer uses to
		/// reset the property and to decide whether it is written; an empty path is not written.
		/// </summary>
		private void ResetDataPath()
		{
			DataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		}
		private bool ShouldSerializeDataPath()
		{
			return dataPathProviderImpl.DataPath.Length > 0;
		}

		[Category("Codia Data")]
		[DefaultValue(false)]
		public bool DataPathValid
		{
			get
			{
				return dataPathProviderImpl.DataPathValid;
			}
			set
			{
				dataPathProviderImpl.DataPathValid = value;
			}
		}

		/// <summary>
		/// Checked by UpdateObserverState together with the subscription count and session state.
		/// </summary>
		[Browsable(false)]
		public bool FullDataPathValid
		{
			get
			{
				return dataPathProviderImpl.FullDataPathValid;
			}
		}

		[Browsable(false)]
		public PrireLin.Frameworks.GUIBase.DataPath FullDataPath
		{
			get
			{
				return dataPathProviderImpl.FullDataPath;
			}
		}

		[Category("Codia Data")]
		[DefaultValue(null)]
		public PrireLin.Frameworks.GUIBase.IDataPathProvider RootPathProvider
		{
			get
			{
				return dataPathProviderImpl.RootPathProvider;
			}
			set
			{
				dataPathProviderImpl.RootPathProvider = value;
			}
		}

		/// <summary>
		/// Handlers are attached directly to the provider, so they are called together with this
		/// control's own path-changed handler.
		/// </summary>
		[Category("Codia Events")]
		public event PrireLin.Frameworks.GUIBase.DataPathChangedEventHandler FullDataPathChanged
		{
			add
			{
				dataPathProviderImpl.FullDataPathChanged += value;
			}
			remove
			{
				dataPathProviderImpl.FullDataPathChanged -= value;
			}
		}
		#endregion
	}
}
