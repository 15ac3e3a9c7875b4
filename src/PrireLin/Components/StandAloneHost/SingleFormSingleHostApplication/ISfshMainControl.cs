using System;
using System.ComponentModel;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Components.StandAloneHost.SingleFormSingleHostApplication
{
	/// <summary>
	/// Represents the main control of the SingleFormSingleHostApplication-Implementation. The control
	/// operated on is generally embedded into a container.
	/// </summary>
	public  interface	ISfshMainControl
	{
		// Events required by the host
		event	EventHandler			LoadPersistencyDemanded;
		event	SaveEventHandler		SavePersistencyDemanded;
		event	EventHandler			AboutDialogDemanded;
		event	EventHandler			CloseDemanded;
		event	EventHandler			DirtyStateChanged;
		event	EventHandler			WindowTitleChanged;

		// Operations required by the host
		void						BeforeSave();
		/// <summary>
		/// Setting Cancel on e lets the control veto the close.
		/// </summary>
		void						BeforeClose( CancelEventArgs e );
		bool						GetDirtyState( EventHandledEventArgs e );
		string						GetWindowTitle();
		string						GetFileDialogFilter();
		string						GetFileDialogExtension();
	}
}
