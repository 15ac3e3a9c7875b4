/*
 * Declares the contract of a stand-alone host and the delegate types its events use. It has
 * Sequence_ operations that take a SequenceContext, setters for configuration, notification events
 * and read-mostly state properties. A host is bound to its form through SetContainerForm, and the
 * form's own Sequence_ methods get the IHost back as sender.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Localization;

using PrireLin.DataTypes;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost
{
	/// <summary>
	/// Each delegate follows the sender-plus-args pattern with its own event-args type, matching
	/// one of the events declared below.
	/// </summary>
	public delegate void DirtyNotificationDelegate(object sender, DirtyNotificationEventArgs e);
	public delegate void UserCapabilitiesChangedDelegate(object sender, UserCapabilitiesValueEventArgs args);
	public delegate void MenuDataChangedDelegate(object sender, MenuDataChangedEventArgs args);
	public delegate void ShowProgressDelegate(object sender, ShowProgressEventArgs args);

	public interface IHost : IDisposable
	{
		// Methods provided to the Statechart
		void Sequence_CreateNewDtm(SequenceContext context);
		/// <summary>
		/// Load and save take a caller-supplied Stream rather than a file name; IHostRemoting is
		/// the variant that works with file names.
		/// </summary>
		void Sequence_LoadPersistentData(SequenceContext context, Stream stream);
		void Sequence_SavePersistentData(SequenceContext context, Stream stream);
		void Sequence_ExecuteFunction(SequenceContext context, string name);
		void Sequence_CancelFunction(SequenceContext context, FunctionInstanceHandle handle);
		void Sequence_Terminate(SequenceContext context);
		void Sequence_ReleaseServices(SequenceContext context );
		void Sequence_ReleaseService(SequenceContext context, string portAlias, Type type);
		/// <summary>
		/// Called when requesting access to the Base Subscription Service client port
		/// </summary>
		void Sequence_RequestBSService(SequenceContext context, string portAlias, IBaseSubscriptionClient clientReal);
		/// <summary>
		/// Called when requesting access to the Data Access Service client port
		/// </summary>
		void Sequence_RequestDAService(SequenceContext context, string portAlias);

		/// <summary>
		/// Links the host to the form that shows its dialogs and GUIs; that form's Sequence_
		/// methods receive this host as sender.
		/// </summary>
		void SetContainerForm( IContainerFormBase containerForm );

		void SetCommEnabled(bool enabled);
		/// <summary>
		/// Takes a locale identifier and returns a bool result, unlike SetCommEnabled;
		/// GetSupportedLanguages lists the LCIDs that can be passed here.
		/// </summary>
		bool SetLanguage(int lcid);
		int[] GetSupportedLanguages();
		int GetLanguage();
		// special debugging functions
		void ProvokeFatalError();

		// Events
		event DirtyNotificationDelegate DirtyNotification;
		event EventHandler ResetContainer;
		event EventHandler DtmCreated;
 
		event UserCapabilitiesChangedDelegate UserCapabilitiesChanged;
		event MenuDataChangedDelegate MenuDataChanged;

		/// <summary>
		/// The host raises a ShowProgress notification
		/// </summary>
		event ShowProgressDelegate ShowProgress;
		/// <summary>
		/// The host raises a HideProgress notification
		/// </summary>
		event EventHandler HideProgress;

		// Properties
		bool IsDisposed { get;}
		bool SaveRequired { get;}
		bool HadFatalError { get;}
		EPrivateDialogSetting PrivateDialogSetting { get; set; }
		IResourceManager ResourceManager{ get;} 

		/// <summary>
		/// The state type is nested in HostBase, so implementations report states defined there.
		/// </summary>
		HostBase.HostStateEnum HostState { get;}
		EUserCapabilities UserCapabilities { get; set; }
		string HostSequenceDomain { get;}
		
		string FileDialogFilter { get;}
		string FileDialogExtension { get;}

		HostRuntimeInformation HostRuntimeInformation { get;}
		HostRuntimeConfiguration HostRuntimeConfiguration { get;}
	}
}
