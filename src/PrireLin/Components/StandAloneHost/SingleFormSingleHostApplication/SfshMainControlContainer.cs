/*
 * A BaseForm that implements ISfshMainControl by forwarding every event subscription and operation
 * to an inner ISfshMainControl. Subclasses must set MainControl before anything subscribes or
 * calls an operation, because each add accessor and method first asserts DbC.RequireMemberNotNull.
 * Remove accessors instead skip silently when there is no inner control. Subscriptions go straight
 * onto the inner control, so replacing MainControl later leaves existing handlers attached to the
 * old one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Components.StandAloneHost.SingleFormSingleHostApplication
{
	public	class	SfshMainControlContainer	:	BaseForm, ISfshMainControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private	ISfshMainControl	_mainControl;

		/// <summary>
		/// Disposes only the designer components on an explicit dispose; the inner main control is
		/// not disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// panelUserToolbar
			// 
			panelUserToolbar.Size = new System.Drawing.Size(935, 25);
			// 
			// panelContent
			// 
			panelContent.Location = new System.Drawing.Point(0, 9);
			panelContent.Size = new System.Drawing.Size(1024, 697);
			// 
			// panelActionArea
			// 
			panelActionArea.Location = new System.Drawing.Point(0, 706);
			panelActionArea.Visible = false;
			// 
			// ProjectBuilderControlContainer
			// 
			this.Name = "ProjectBuilderControlContainer";
			this.StatusBarVisible = false;
			this.ToolbarsVisible = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the layout only; MainControl is still null afterwards, so subscribing or calling
		/// operations must wait until a subclass assigns it.
		/// </summary>
		public	SfshMainControlContainer()
		{
			InitializeComponent();
		}

		#region IMainControl related stuff
		/// <summary>
		/// Protected, so only subclasses choose the target; the setter does no null check, and
		/// assigning null brings back the precondition failures.
		/// </summary>
		protected	ISfshMainControl	MainControl
		{
			get { return _mainControl; }
			set { _mainControl	=	value; }
		}

		public	event	EventHandler			DirtyStateChanged
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.DirtyStateChanged += value; }
			// Unlike add, removing with no inner control is a no-op rather than a failure.
			remove { if ( _mainControl != null ) _mainControl.DirtyStateChanged -= value; }
		}

		public	event	EventHandler			WindowTitleChanged
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.WindowTitleChanged += value; }
			remove { if ( _mainControl != null ) _mainControl.WindowTitleChanged -= value; }
		}

		// Events required by the host:
		public	event	EventHandler			LoadPersistencyDemanded
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.LoadPersistencyDemanded += value; }
			remove { if ( _mainControl != null ) _mainControl.LoadPersistencyDemanded -= value; }
		}

		public	event	SaveEventHandler		SavePersistencyDemanded
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.SavePersistencyDemanded += value; }
			remove { if ( _mainControl != null ) _mainControl.SavePersistencyDemanded -= value; }
		}

		public	event	EventHandler			CloseDemanded
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.CloseDemanded += value; }
			remove { if ( _mainControl != null ) _mainControl.CloseDemanded -= value; }
		}

		public	event	EventHandler			AboutDialogDemanded
		{
			add { DbC.RequireMemberNotNull( this, _mainControl ); _mainControl.AboutDialogDemanded += value; }
			remove { if ( _mainControl != null ) _mainControl.AboutDialogDemanded -= value; }
		}

		public	void						BeforeSave()
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			_mainControl.BeforeSave();
		}

		/// <summary>
		/// The same CancelEventArgs object is handed on, so whatever the inner control sets on
		/// Cancel is what the caller sees.
		/// </summary>
		public	void						BeforeClose( CancelEventArgs e )
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			_mainControl.BeforeClose( e );
		}

		/// <summary>
		/// The result comes from the inner control, and the args object is passed along as is, so
		/// changes the inner control makes to it reach the caller.
		/// </summary>
		public	bool						GetDirtyState( EventHandledEventArgs e )
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			return _mainControl.GetDirtyState( e );
		}

		public	string						GetFileDialogFilter()
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			return _mainControl.GetFileDialogFilter();
		}

		public	string						GetFileDialogExtension()
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			return _mainControl.GetFileDialogExtension();
		}

		public	string						GetWindowTitle()
		{
			DbC.RequireMemberNotNull( this, _mainControl );
			return _mainControl.GetWindowTitle();
		}
		#endregion
	}
}
