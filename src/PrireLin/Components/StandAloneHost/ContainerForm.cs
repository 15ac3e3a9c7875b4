/*
 * Hosts the function GUIs of the standalone host in a main window with tabs, a Functions menu and
 * a toolbar, all rebuilt from menu descriptors that the host sends through events. Host events
 * (DtmCreated, MenuDataChanged, UserCapabilitiesChanged, ShowProgress, HideProgress,
 * ResetContainer) drive the window. Hashtables map menu items, tool buttons and tab pages back to
 * function descriptors and instance handles. Opening, closing, activation and shutdown run as
 * resumable sequences: each public Sequence_ method wraps a proxy in a SequenceContext, and the
 * _Impl method saves its locals when it must wait for a child sequence and restores them when
 * resumed. On first activation the command line is parsed, which may load a project, open a GUI or
 * start a loopback remoting channel whose calls are marshalled onto the GUI thread through the
 * IHostRemoting members.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using Microsoft.Win32;
using PrireLin;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.DataTypes;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.StandaloneHost;

namespace PrireLin.Components.StandAloneHost
{
	/// <summary>
	/// Summary description for ContainerForm.
	/// </summary>
	public class ContainerForm : ContainerFormBase, IHostRemoting
	{
		#region Controls
		private AdvancedTabControl tabControl;
		private System.Windows.Forms.MenuStrip menustripMain;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuFunctions;
		private System.Windows.Forms.ToolStrip toolstripMain;
		
		private System.Windows.Forms.ToolStripMenuItem menuItemLoadProject;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveProject;
		private System.Windows.Forms.ToolStripMenuItem menuItemSAveProjectAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuItemCloseCurrentTab;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem menuItemExit;
		private System.Windows.Forms.ToolStripButton toolbuttonLoadProject;
		private System.Windows.Forms.ToolStripButton toolbuttonSaveProject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolbuttonCloseCurrentTab;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		/// <summary>
		/// This button is a check button whose Checked state means communication is disabled;
		/// CommEnabledChanged keeps it at the inverse of the enabled flag.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolbuttonDisableCommunication;
		/// <summary>
		/// Checked whenever the private dialog setting is anything but Allow, so both DisAllow and
		/// the Ignore value set by -noprivatedialogs show as checked after a menu rebuild.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolbuttonDisallowPrivateDialogs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem menuLanguage;
		private System.Windows.Forms.StatusStrip statusstripMain;
		private System.Windows.Forms.ToolStripProgressBar statusstripProgressBar;
		private System.Windows.Forms.ToolStripMenuItem menuUserCapabilities;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.ToolStripMenuItem menuitemAbout;
		private System.Windows.Forms.ToolStripStatusLabel statusstripProgressLabel;
		#endregion

		// containers for functions to their associated menu entries
		private readonly Hashtable _menuEntryToFunctionDescriptorMap = new Hashtable(); 
		/// <summary>
		/// Keyed by the ToolStripButton created in FillToolbar; like the menu map it is cleared on
		/// every full rebuild in MenuDataChanged and in ResetContainer, so stale buttons never
		/// resolve to a descriptor.
		/// </summary>
		private readonly Hashtable _toolButtonToFunctionDescriptorMap = new Hashtable(); 

		// container for GUI controls to their associated function instances
		private readonly Hashtable _controlToFunctionInstanceHandleMap = new Hashtable(); 

		// container to remember the function start/end positions in the toolbar
		// we have to restrict submenus ("\") from the functions in the toolbar
		private FunctionDescriptor[] _functions = null;
		/// <summary>
		/// Last functions and descriptors received from MenuDataChanged, kept so that later events
		/// carrying only one of them, or neither, can still resolve entries; both are set to null
		/// by ResetContainer.
		/// </summary>
		private MenuDescriptor[] _menuDescriptors = null;
		/// <summary>
		/// Number of fixed designer items at the start of toolstripMain, captured right after
		/// InitializeComponent; with the eight items added there it is 8, and every function button
		/// or separator lives at index 8 or later.
		/// </summary>
		private readonly int _toolbarFunctionsOffset;
        
		/// <summary>
		/// Percentage shown in the status bar, or -1 while no progress is displayed; read through
		/// GetProgress by remote callers.
		/// </summary>
		private int _currentProgress = -1;

		/// <summary>
		/// Builds the controls, records the toolbar offset before any function buttons exist, and
		/// subscribes to host events; the menus stay disabled until the first MenuDataChanged
		/// carries a descriptor.
		/// </summary>
		public ContainerForm(IHost host, string[] args) : base(host, args)
		{
			InitializeComponent();
	    
			// remember toolbar function start/end
			_toolbarFunctionsOffset = toolstripMain.Items.Count;

			#region Register events

			// Tab closes from the tab control are intercepted here so that they go through the
			// function cancel sequence instead of removing the page directly.
			tabControl.TabPageClosing += new TabPageCancelEventHandler(tabControl_TabPageClosing);
            
			_host.ShowProgress += new ShowProgressDelegate(ShowProgress);
			_host.HideProgress += new EventHandler(HideProgress);

			_host.ResetContainer += new EventHandler(ResetContainer);

			// create menu and functions
			_host.DtmCreated += new EventHandler(DtmCreated);

			// update menu layout
			_host.MenuDataChanged += new MenuDataChangedDelegate(MenuDataChanged);

			// update user capabilities
			_host.UserCapabilitiesChanged += new UserCapabilitiesChangedDelegate(UserCapabilitiesChanged);

			#endregion Register events
		}
		
		#region Event Handlers

		/// <summary>
		/// Handles both full rebuilds and partial updates of the Functions menu and the toolbar.
		/// Non-null functions or descriptors in the event replace the cached copies; a non-null
		/// Descriptor then clears and rebuilds everything, while a null Descriptor only refreshes
		/// Enabled and Visible on the existing items. Layout is suspended for the whole update to
		/// avoid repeated relayout while items are added or removed.
		/// </summary>
		private void MenuDataChanged(object sender, MenuDataChangedEventArgs e)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);			
			SuspendLayout();
			DbC.Assert(this, !InvokeRequired, "MenuDataChanged has to be called from GUI thread");

			// update menu entries with available functions
			if(e.Functions != null)
				_functions = e.Functions;

			if(e.Descriptor != null)
				_menuDescriptors = e.Descriptor;

			// get descriptor structure

			MenuDescriptor standalone = null;
			MenuDescriptor standaloneToolbar = null;
			// The descriptor with identifier Standalone feeds the menu and StandaloneToolbar feeds
			// the toolbar; if several descriptors share an identifier, the last one in the array
			// wins.
			if(_menuDescriptors != null)
			{
				foreach(MenuDescriptor md in _menuDescriptors)
				{
					if(md.Identifier == "Standalone")
						standalone = md;

					if(md.Identifier == "StandaloneToolbar")
						standaloneToolbar = md;
				}
				DbC.Assert(this, 
					standalone != null,
					@"Unable to find standalone host menu (searching for menu identifier ""Standalone"")");

				// Without a dedicated toolbar descriptor the toolbar is built from the same
				// entries as the menu.
				if(standaloneToolbar == null)
					standaloneToolbar = standalone;
			}

			// rebuild menu
			if(e.Descriptor != null)
			{
				// rebuild entire menu

				// remove all entries
				_menuEntryToFunctionDescriptorMap.Clear();
				_toolButtonToFunctionDescriptorMap.Clear();
				menuFunctions.DropDownItems.Clear();
				// Items are removed from the end down to the offset so the designer's load, save,
				// close and toggle buttons survive the rebuild.
				while(toolstripMain.Items.Count > _toolbarFunctionsOffset)
					toolstripMain.Items.RemoveAt(toolstripMain.Items.Count - 1);
	
				// fill in menu entries
				FillMenu(menuFunctions, standalone.Entries);
				// Both fill methods resolve entries against _functions, so the functions must
				// already be cached by the time a descriptor arrives.
				FillToolbar(toolstripMain, standaloneToolbar.Entries);
	
				// enable functions menu
				menuFunctions.Enabled = true;
				menuUserCapabilities.Enabled = true;
				menuLanguage.Enabled = true;

				// enable toolbar
				toolbuttonDisableCommunication.Enabled = true;

				toolbuttonSaveProject.Enabled = true;
				menuItemSaveProject.Enabled = true;
				menuItemSAveProjectAs.Enabled = true;

				// Resyncs the toggle with the current setting each time the menu is rebuilt, since
				// the setting may have changed from the command line.
				toolbuttonDisallowPrivateDialogs.Checked = (PrivateDialogSetting != EPrivateDialogSetting.Allow);
			}
			else
			{
				// some fields in the toolbar/menu where changed
				if(standalone != null)
					UpdateMenuEntries(menuFunctions, standalone.Entries);
				// Partial updates rely on the item structure built by the last full rebuild still
				// matching these entries index by index.
				if(standaloneToolbar != null)
					UpdateToolbar(toolstripMain, standaloneToolbar.Entries);
			}

			ResumeLayout(true);
		}

		/// <summary>
		/// Walks entries and DropDownItems in parallel, so entry i must correspond to item i as
		/// FillMenu created it; separators keep their slot and are left untouched. Function entries
		/// get Enabled from the descriptor's EnabledInMenus and Visible from comparing the host's
		/// UserCapabilities with the entry's minimum, and submenus recurse into the matching child
		/// item.
		/// </summary>
		private void UpdateMenuEntries(ToolStripMenuItem parent, MenuEntry[] entries)
		{
			for(int i = 0; i < entries.Length; i++)
			{
				if(entries[i] is FunctionReferenceMenuEntry)
				{
					// menu entry
					FunctionReferenceMenuEntry fre = entries[i] as FunctionReferenceMenuEntry;
					FunctionDescriptor fd = null;
					// Linear search by internal name; the first descriptor whose InternalName
					// matches is used.
					foreach(FunctionDescriptor tfd in _functions)
					{
						if(tfd.InternalName == fre.InternalFunctionName)
						{
							fd = tfd;
							break;
						}
					}

					// record for each menu entry its function instance
					parent.DropDownItems[i].Enabled = fd.EnabledInMenus;
					// An entry is visible only when the current user capabilities are at least its
					// minimum, so lowering capabilities hides items without removing them.
					parent.DropDownItems[i].Visible = (_host.UserCapabilities >= fre.MinimumVisibleUserCapabilities);
				}
				else if(entries[i] is MenuDescriptor)
				{
					// submenu
					MenuDescriptor md = entries[i] as MenuDescriptor;
					UpdateMenuEntries(parent.DropDownItems[i] as ToolStripMenuItem, md.Entries);
				}
			}
		}

		/// <summary>
		/// Recursively creates menu items for function entries, separators and submenus, in entry
		/// order. Each function item shows the localized name and icon from the host's resource
		/// manager, all items share functionsMenu_Click, and the item is recorded in the menu map
		/// so the click can find its descriptor.
		/// </summary>
		private void FillMenu(ToolStripMenuItem parent, MenuEntry[] entries)
		{
			// all functions added to the menu contain generic code whereas their 
			// content must be determined at runtime
			foreach(MenuEntry entry in entries)
			{
				if(entry is FunctionReferenceMenuEntry)
				{
					// menu entry
					FunctionReferenceMenuEntry fre = entry as FunctionReferenceMenuEntry;
					FunctionDescriptor fd = null;
					foreach(FunctionDescriptor tfd in _functions)
					{
						if(tfd.InternalName == fre.InternalFunctionName)
						{
							fd = tfd;
							break;
						}
					}

					// record for each menu entry its function descriptor
					ToolStripMenuItem menuItem = new ToolStripMenuItem(_host.ResourceManager.GetString(fd.Name), (Image)_host.ResourceManager.GetImage(fd.Icon), functionsMenu_Click); 

					menuItem.Enabled = fd.EnabledInMenus;
					parent.DropDownItems.Add((ToolStripItem)menuItem); 
					// The item itself is the key, which is why functionsMenu_Click can look up the
					// descriptor using the event sender.
					_menuEntryToFunctionDescriptorMap[menuItem] = fd;

					// Items are still added when hidden, keeping index alignment with the entries
					// for UpdateMenuEntries.
					menuItem.Visible = (_host.UserCapabilities >= fre.MinimumVisibleUserCapabilities);
				}
				else if(entry is SeparatorMenuEntry)
					parent.DropDownItems.Add((ToolStripItem)new ToolStripSeparator()); 
				else if(entry is MenuDescriptor)
				{
					MenuDescriptor md = entry as MenuDescriptor;
					// submenu
					ToolStripMenuItem submenu = new ToolStripMenuItem(_host.ResourceManager.GetString(md.Name));
					parent.DropDownItems.Add((ToolStripItem)submenu);
					// Submenu items are not put into the map; only leaf function items execute
					// anything.
					FillMenu(submenu, md.Entries);
				}
			}
		}

		/// <summary>
		/// Creates one tool button per function entry and a separator per separator entry, appended
		/// after the fixed designer items. Buttons carry the localized help text as tooltip and
		/// share functionsToolButton_Click through the tool button map; nested menu descriptors are
		/// rejected through DbC.Fail because a flat toolbar cannot show them.
		/// </summary>
		private void FillToolbar(ToolStrip parent, MenuEntry[] entries)
		{
			// all functions added to the menu contain generic code whereas their 
			// content must be determined at runtime
            
			foreach(MenuEntry entry in entries)
				if(entry is FunctionReferenceMenuEntry)
				{
					// menu entry
					FunctionReferenceMenuEntry fre = entry as FunctionReferenceMenuEntry;
					FunctionDescriptor fd = null;
					foreach(FunctionDescriptor tfd in _functions)
					{
						if(tfd.InternalName == fre.InternalFunctionName)
						{
							fd = tfd;
							break;
						}
					}

					// record for each menu entry its function descriptor
					ToolStripButton toolButton = new ToolStripButton(_host.ResourceManager.GetString(fd.Name), (Image)_host.ResourceManager.GetImage(fd.Icon), functionsToolButton_Click); 

					toolButton.Enabled = fd.EnabledInMenus;
					// The tooltip comes from the descriptor's Help resource, unlike menu items,
					// which only show the name.
					toolButton.ToolTipText = _host.ResourceManager.GetString(fd.Help);
					parent.Items.Add((ToolStripItem)toolButton); 
					_toolButtonToFunctionDescriptorMap[toolButton] = fd;

					toolButton.Visible = (_host.UserCapabilities >= fre.MinimumVisibleUserCapabilities);
				}
				else if(entry is SeparatorMenuEntry)
				{
					// separator
					parent.Items.Add((ToolStripItem)new ToolStripSeparator()); 
				}
				else if(entry is MenuDescriptor)
				{
					// Reports a submenu entry as a contract failure instead of adding a button for
					// it.
					DbC.Fail(this, "Submenus are not supported in toolbars");
				}
		}

		/// <summary>
		/// Refreshes Visible and Enabled on existing tool buttons, mapping entry i to toolbar item
		/// i plus the offset; with the offset of 8, the entry at index 2 updates Items[10].
		/// Separators occupy an index but are skipped, so the entry list must be the same one
		/// FillToolbar used.
		/// </summary>
		private void UpdateToolbar(ToolStrip parent, MenuEntry[] entries)
		{
			for(int i = 0; i < entries.Length; i++)
			{
				if(entries[i] is FunctionReferenceMenuEntry)
				{
					// menu entry
					FunctionReferenceMenuEntry fre = entries[i] as FunctionReferenceMenuEntry;
					FunctionDescriptor fd = null;
					foreach(FunctionDescriptor tfd in _functions)
					{
						if(tfd.InternalName == fre.InternalFunctionName)
						{
							fd = tfd;
							break;
						}
					}
	    
					// record for each menu entry its function instance
					parent.Items[i + _toolbarFunctionsOffset].Visible = (_host.UserCapabilities >= fre.MinimumVisibleUserCapabilities);
					parent.Items[i + _toolbarFunctionsOffset].Enabled = fd.EnabledInMenus;
				}
				else if(entries[i] is MenuDescriptor)
				{
					DbC.Fail(this, "Submenus are not supported in toolbars");
				}
			}
		}

		/// <summary>
		/// Rebuilds menu and toolbar from the cached data so Visible flags follow the new
		/// capability level, then checks only the capability menu item whose text equals the new
		/// value.
		/// </summary>
		private void UserCapabilitiesChanged(object sender, UserCapabilitiesValueEventArgs e)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);
			
			// Passing the cached descriptor makes this a full rebuild whenever descriptors have
			// been received; after ResetContainer both are null and nothing is rebuilt.
			MenuDataChanged(this, new MenuDataChangedEventArgs(_menuDescriptors, _functions));

			// The capability items are labelled with the enum's ToString in DtmCreated, so
			// comparing text selects the right item.
			string menuEntryToCheck = e.Caps.ToString();
			
			foreach(ToolStripMenuItem ti in menuUserCapabilities.DropDownItems)
				if(ti.Text == menuEntryToCheck)
					ti.Checked = true;
				else
					ti.Checked = false;
		}

		/// <summary>
		/// Returns the window to its state before any DTM data: all tabs and function items
		/// removed, function-related menus and buttons disabled, cached descriptors dropped and all
		/// maps cleared.
		/// </summary>
		private void ResetContainer(object sender, EventArgs e)
		{
			DbC.AssertCurrentThreadIsGuiThread(this);

			tabControl.TabPages.Clear();

			menuFunctions.DropDownItems.Clear();
			menuFunctions.Enabled = false;
			menuLanguage.Enabled = false;
			menuUserCapabilities.Enabled = false;

			toolbuttonDisableCommunication.Enabled = false;

			toolbuttonCloseCurrentTab.Enabled = false;
			menuItemCloseCurrentTab.Enabled = false;

			// Removes function buttons only, leaving the fixed designer items at the front of the
			// toolbar.
			while(toolstripMain.Items.Count > _toolbarFunctionsOffset)
				toolstripMain.Items.RemoveAt(toolstripMain.Items.Count - 1);
            
			_functions = null;
			_menuDescriptors = null;

			_menuEntryToFunctionDescriptorMap.Clear();
			_toolButtonToFunctionDescriptorMap.Clear();
			_controlToFunctionInstanceHandleMap.Clear();
		}

		/// <summary>
		/// Opens a function GUI in a new tab: finds the descriptor whose InternalName equals
		/// controlInfo.FunctionName, creates a closable, scrollable tab with its localized name and
		/// icon, selects it, fills it with the control, and maps the tab to the instance handle. It
		/// finishes synchronously, so only position 0 runs the body.
		/// </summary>
		private void Sequence_OpenGui_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IHost sender, ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
		{
			// A negative position means the co-routine never started this sequence.
			if(context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// local variables
			FunctionDescriptor func = null,  ifd = null;
			AdvancedTabPage guiTabPage = null;


			// continue execution
			if(context.ExecutionPosition != 0)
			{
				int iterator = (int)context.PopObject();
				FunctionDescriptor[] functions  = (FunctionDescriptor[])context.PopObject();
				guiTabPage  = (AdvancedTabPage)context.PopObject();
				ifd  = (FunctionDescriptor)context.PopObject();
				func  = (FunctionDescriptor)context.PopObject();
			}


			// position dependent execution
			switch(context.ExecutionPosition)
			{
				// Position 0 is the only entry point; any other position means the single run
				// already completed, so the sequence reports itself finished.
				case 0:
				{
					// begin of execution otherwise no action required					
					break;
				}
				case 1:
				{
					// execution finished, throw exception
					throw new ExecutionFinishedException();
				}
				default:
				{
					throw new ExecutionFinishedException();
				}
			}

			#region Automatic Breakpoint
			if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
			#endregion Automatic Breakpoint

			#region Synchronous Function Part



			func = null;
			// Uses the cached function list from MenuDataChanged, so a GUI can only be opened
			// after function descriptors have arrived.
			foreach (FunctionDescriptor fd in _functions) 
			{
			    ifd = fd;
			    if(ifd.InternalName == controlInfo.FunctionName)
			    {
			        func = ifd;
			        break;
			    }
			}

			// create tabpage
			guiTabPage = new AdvancedTabPage();
			guiTabPage.AutoScroll = true;
			guiTabPage.Text = _host.ResourceManager.GetString(func.Name);
			guiTabPage.Image = (Image)_host.ResourceManager.GetImage(func.Icon);
			guiTabPage.Fixed = false;

			// The page is added and selected before the control is inserted, so the new GUI
			// becomes the visible tab at once.
			tabControl.TabPages.Add(guiTabPage);
			tabControl.SelectedTabPage = guiTabPage;

			// add control into tabpage
			guiTabPage.Controls.Add(controlInfo.Control);
			// Fill docking makes the function control take the whole tab area and follow tab
			// resizes.
			controlInfo.Control.Dock = DockStyle.Fill;
			
			// enable closing current function control tab
			toolbuttonCloseCurrentTab.Enabled = true;
			menuItemCloseCurrentTab.Enabled = true;

			// register control on list
			_controlToFunctionInstanceHandleMap[guiTabPage] = handle;

			#endregion Synchronous Function Part

			// Finish sequence execution			
			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;

		}
		/// <summary>
		/// Unpacks the parameter array that Sequence_OpenGui passed to ExecuteSequence, in the same
		/// order: sender, control information, handle.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_OpenGui_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_OpenGui_Impl(context, (IHost)parameters[0], (ControlInformation)parameters[1], (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)parameters[2]);
		}

		/// <summary>
		/// Starts the open-GUI sequence: a null context is replaced by a fresh one, a disposed
		/// context is refused, and the proxy is attached before the co-routine runs with the three
		/// arguments as its parameters.
		/// </summary>
		public override void Sequence_OpenGui(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IHost sender, ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_OpenGui_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[] { sender, controlInfo, handle });
		}

		/// <summary>
		/// Closes the tab whose mapped instance handle equals the given handle: removes the map
		/// entry and the page, disables the close commands when no tabs remain, and disposes the
		/// page. Like the open sequence it completes in one synchronous pass at position 0.
		/// </summary>
		private void Sequence_CloseGui_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IHost sender, ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
		{
			if(context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// local variables
			AdvancedTabPage pageToClose = null;


			// continue execution
			if(context.ExecutionPosition != 0)
			{
				IDisposable disposable = (IDisposable)context.PopObject();
				IDictionaryEnumerator dictEnum = (IDictionaryEnumerator)context.PopObject();
				DictionaryEntry de  = (DictionaryEntry)context.PopObject();
				pageToClose  = (AdvancedTabPage)context.PopObject();
			}


			// position dependent execution
			switch(context.ExecutionPosition)
			{
				case 0:
				{
					// begin of execution otherwise no action required					
					break;
				}
				case 1:
				{
					// execution finished, throw exception
					throw new ExecutionFinishedException();
				}
				default:
				{
					throw new ExecutionFinishedException();
				}
			}

			#region Automatic Breakpoint
			if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
			#endregion Automatic Breakpoint

			#region Synchronous Function Part


			// find control in list
			pageToClose = null;
			// Hashtable has no reverse lookup, so the map is scanned entry by entry for the handle
			// value and the first match is taken.
			IDictionaryEnumerator it = _controlToFunctionInstanceHandleMap.GetEnumerator();
			try
			{
				while(it.MoveNext())
				{
					DictionaryEntry de = (DictionaryEntry)it.Current;
					if(de.Value.Equals(handle))
					{
						pageToClose = de.Key as AdvancedTabPage;
						break;
					}
				}
			}
			finally
			{
				// Mirrors what foreach does with an enumerator: dispose it if it supports
				// IDisposable, even when the scan exits early with break.
				IDisposable disposable = it as IDisposable;
				if(disposable != null) disposable.Dispose();
			}
			// The map entry goes first so no later lookup can reach a page that is being torn
			// down.
			_controlToFunctionInstanceHandleMap.Remove(pageToClose);

			// remove tabpage
			tabControl.TabPages.Remove(pageToClose);

			// disable "close visible gui" if no gui is open
			if(tabControl.TabPages.Count == 0)
			{
				// Keeps the close commands in step with the tab count, the reverse of what
				// Sequence_OpenGui_Impl enables.
				toolbuttonCloseCurrentTab.Enabled = false;
				menuItemCloseCurrentTab.Enabled = false;
			}

			// delete TabPage
			pageToClose.Dispose();  // will dispose its control

			#endregion Synchronous Function Part

			// Finish sequence execution			
			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;

		}
		/// <summary>
		/// Unpacks sender, control information and handle from the sequence parameters in the order
		/// Sequence_CloseGui stored them.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_CloseGui_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CloseGui_Impl(context, (IHost)parameters[0], (ControlInformation)parameters[1], (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle)parameters[2]);
		}

		/// <summary>
		/// Starts the close-GUI sequence in the same way as Sequence_OpenGui, with this method's
		/// proxy as the sequence function.
		/// </summary>
		public override void Sequence_CloseGui(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IHost sender, ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CloseGui_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[] { sender, controlInfo, handle });
		}

		/// <summary>
		/// User-triggered close of one tab: both contracts require no active modal dialog and an
		/// enabled close command. The GUI is disabled for the whole sequence and re-enabled in the
		/// finish callback, so no other command can start while the function is being cancelled.
		/// </summary>
		private void CloseVisibleGui(AdvancedTabPageBase guiTabPage)
		{
			DbC.Require(this, !IsModalDialogActive(), "Cannot execute CloseVisibleGui - modal dialog is active");
			DbC.Require(this, toolbuttonCloseCurrentTab.Enabled, "Cannot execute CloseVisibleGui - function is disabled");

			DisableGui();

			// execute sequence
			SequenceContext sc = new SequenceContext(_host.HostSequenceDomain);
			// The handler is attached before the sequence starts, so the finish event cannot be
			// missed.
			sc.OnExecutionFinished += new SequenceContext.OnExecutionFinishedEventHandler(CloseVisibleGui_OnExecutionFinished);
			Sequence_CloseVisibleGui(sc, guiTabPage);
		}

		/// <summary>
		/// Cancels the function instance mapped to the given tab through the host as a child
		/// sequence and waits for it. At position 0 it starts the child; when resumed at position 1
		/// it skips straight to success; any higher position throws ExecutionFinishedException.
		/// </summary>
		private void Sequence_CloseVisibleGui_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, AdvancedTabPageBase guiTabPage)
		{
			if(context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// position dependent execution
			if(context.ExecutionPosition != 1)
			{
				if(context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				#region Automatic Breakpoint
				if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Asynchronous Function Part

				// close form
				this._host.Sequence_CancelFunction( context.NewChild(), _controlToFunctionInstanceHandleMap[guiTabPage] as FunctionInstanceHandle);
				context.Yield();
				// When WaitForResponse(1) is true the child is still pending and the method
				// returns; it is re-entered later with position 1.
				if(context.WaitForResponse(1))
				{
					// save parameters
					((object[])context.SequenceParameters)[0] = guiTabPage;
					return;
				}
				// Reached when the child finished without waiting, so execution continues straight
				// to the success state.
				context.BreakAfterYield = true;

				#endregion Asynchronous Function Part
			}

			#region Automatic Breakpoint
			if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
			#endregion Automatic Breakpoint

			// Finish sequence execution			
			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;
		}
		/// <summary>
		/// Reads the tab page from the parameters, which _Impl rewrites before returning so the
		/// same page is passed again on re-entry.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_CloseVisibleGui_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CloseVisibleGui_Impl(context, (AdvancedTabPageBase)parameters[0]);
		}

		/// <summary>
		/// Private starter for the close-visible-GUI sequence; the tab page is its only parameter.
		/// </summary>
		private void Sequence_CloseVisibleGui(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, AdvancedTabPageBase guiTabPage)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CloseVisibleGui_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[] { guiTabPage });
		}

		/// <summary>
		/// Undoes the DisableGui from CloseVisibleGui whatever the result of the sequence.
		/// </summary>
		private void CloseVisibleGui_OnExecutionFinished(SequenceContext context)
		{
			EnableGui();
		}

		/// <summary>
		/// Shared by the Save menu item and the Save tool button; ignored while the GUI is
		/// disabled, for example during a running sequence.
		/// </summary>
		private void SavePersistencyHandler(object sender, EventArgs e)
		{
			if(KeyboardShortcutAllowed())
				SavePersistency(false);
		}

		/// <summary>
		/// Always asks for a target, whereas the plain save handler passes false.
		/// </summary>
		private void menuItemSaveProjectAs_Click(object sender, EventArgs e)
		{
			SavePersistency(true);
		}

		/// <summary>
		/// Shared by the Load menu item and tool button, and blocked like saving while the GUI is
		/// disabled.
		/// </summary>
		private void LoadPersistencyHandler(object sender, EventArgs e)
		{
			if(KeyboardShortcutAllowed())
				LoadPersistencyWithDialog();
		}
		
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// While the host is started, closing is cancelled and a termination sequence runs instead;
		/// its finish handler calls Close again. Closing is allowed directly after a fatal error or
		/// once the host state is Terminated, and cancelled in every other state.
		/// </summary>
		private void ContainerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// force application to be terminated
			if(_host.HostState == HostBase.HostStateEnum.Started)
			{
				// After a fatal error no termination sequence runs; the window simply closes.
				if (_host.HadFatalError)
				{
					e.Cancel = false;
					return;
				}

				// execute sequence
				SequenceContext sc = new SequenceContext(_host.HostSequenceDomain);
				sc.OnExecutionFinished += new SequenceContext.OnExecutionFinishedEventHandler(HostTermination_OnExecutionFinished);
				// This sequence comes from the base class; its name says it terminates the
				// application and saves when there are changes.
				Sequence_TerminateApplicationAndSaveIfModified(sc);

				// cancel closing, wait until host is terminated
				e.Cancel = true;
			}
				// enable termination (host was shut down)
			else if(_host.HostState != HostBase.HostStateEnum.Terminated)
				e.Cancel = true;
		}
		/// <summary>
		/// Closes the window only on success; on failure the window stays open and the host keeps
		/// running.
		/// </summary>
		private void HostTermination_OnExecutionFinished(SequenceContext context)
		{
			if(context.ExecutionResult.IsSuccessful())
				Close();
		}

		/// <summary>
		/// Commands reached through menus, toolbar or shortcuts all use this check, so none of them
		/// runs while the GUI is disabled.
		/// </summary>
		private bool KeyboardShortcutAllowed()
		{
			return !IsGuiDisabled();
		}

		/// <summary>
		/// Finds the descriptor by the clicked menu item and runs the function by its internal
		/// name.
		/// </summary>
		private void functionsMenu_Click(object sender, EventArgs e)
		{
			FunctionDescriptor fd = _menuEntryToFunctionDescriptorMap[sender] as FunctionDescriptor;
			ExecuteFunction(fd.InternalName);
		}

		private void menuItemAbout_Click(object sender, EventArgs e)
		{
			if(KeyboardShortcutAllowed())
				ShowAboutDialog();
		}

		private void menuItemCloseCurrentTab_Click(object sender, EventArgs e)
		{
			if(KeyboardShortcutAllowed())
				CloseVisibleGui();
		}

		/// <summary>
		/// CheckOnClick has already flipped Checked before Click is raised, so a checked button now
		/// means communication should be disabled.
		/// </summary>
		private void toolbuttonDisableCommunication_Click(object sender, EventArgs e)
		{
			SetCommEnabled(!toolbuttonDisableCommunication.Checked);
		}

		/// <summary>
		/// Checked maps to DisAllow and unchecked to Allow; the Ignore setting from the command
		/// line cannot be restored here.
		/// </summary>
		private void toolbuttonDisallowPrivateDialogs_Click(object sender, EventArgs e)
		{
			if(toolbuttonDisallowPrivateDialogs.Checked)
				PrivateDialogSetting = EPrivateDialogSetting.DisAllow;
			else
				PrivateDialogSetting = EPrivateDialogSetting.Allow;
		}

		/// <summary>
		/// Counterpart of functionsMenu_Click for the toolbar, using the tool button map.
		/// </summary>
		private void functionsToolButton_Click(object sender, EventArgs e)
		{
			FunctionDescriptor fd = _toolButtonToFunctionDescriptorMap[sender] as FunctionDescriptor;
			ExecuteFunction(fd.InternalName);
		}

		#endregion Event Handlers

		/// <summary>
		/// Cancelling keeps the tab control from removing the page itself; the page is removed
		/// later by Sequence_CloseGui, which finds it by its instance handle.
		/// </summary>
		private void tabControl_TabPageClosing(object sender, PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageCancelEventArgs e)
		{
			e.Cancel = true;
			CloseVisibleGui(e.TabPage);
		}

		/// <summary>
		/// Keeps the capability items mutually exclusive: CheckOnClick toggles the clicked item and
		/// all others are unchecked here.
		/// </summary>
		private void userLevelMenuItem_Click(object sender, EventArgs e)
		{
			foreach(ToolStripItem ti in menuUserCapabilities.DropDownItems)
				if(ti != sender)
					((ToolStripMenuItem)ti).Checked = false;

			// The Tag holds the EUserCapabilities value stored in DtmCreated.
			_host.UserCapabilities = (EUserCapabilities)((ToolStripMenuItem)sender).Tag;
		}

		/// <summary>
		/// Keeps the language items mutually exclusive in the same way as the capability items.
		/// </summary>
		private void languageMenuItem_Click(object sender, EventArgs e)
		{
			foreach(ToolStripItem ti in menuLanguage.DropDownItems)
				if(ti != sender)
					((ToolStripMenuItem)ti).Checked = false;

			// The Tag holds the LCID stored in DtmCreated.
			_host.SetLanguage((int)((ToolStripMenuItem)sender).Tag);
		}

		#region Remoting

		/// <summary>
		/// Returns tab captions in tab order; the result is empty when no GUI is open.
		/// </summary>
		public override string[] GetOpenGuiList()
		{
			// create string list
			string[] ret = new string[tabControl.TabPages.Count];

			for(int i = 0; i < tabControl.TabPages.Count; i++)
				ret[i] = tabControl.TabPages[i].Text;

			return ret;
		}

		/// <summary>
		/// Selects the first tab whose caption equals name, so with duplicate captions only the
		/// first can be reached; an unknown name ends in DbC.Fail.
		/// </summary>
		public override void BringGuiFront(string name)
		{
			DbC.Require(this, !IsModalDialogActive(), "Cannot bring GUI to front - modal dialog is active");

			// locate gui
			foreach(AdvancedTabPageBase atp in tabControl.TabPages)
				if(atp.Text == name)
				{
					tabControl.SelectedTabPage = atp;
					return;
				}

			// not found
			DbC.Fail(this, "Gui " + name + " not found - cannot bring it to front");
		}

		#endregion // Remoting

		/// <summary>
		/// Updates the toggle button after the base class has handled the change, with Checked
		/// meaning disabled.
		/// </summary>
		protected override void CommEnabledChanged(bool enabled)
		{
			base.CommEnabledChanged(enabled);

			// revert to previous state as reaction to command
			toolbuttonDisableCommunication.Checked = !enabled;
		}

		/// <summary>
		/// Preconditions for changing communication: no modal dialog and an enabled toggle, which
		/// MenuDataChanged enables and ResetContainer disables.
		/// </summary>
		public override void CheckSetCommAllowed()
		{
			DbC.Require(this, !IsModalDialogActive(), "Cannot SetCommAllowed - modal dialog is active");
			DbC.Require(this, toolbuttonDisableCommunication.Enabled, "Cannot SetCommAllowed - function is disabled");
		}

		public override void CheckOpenNewGui()
		{
			DbC.Require(this, !IsModalDialogActive(), "Cannot open new GUI - modal dialog is active");
		}

		/// <summary>
		/// Closes the currently selected tab through the same sequence as a user close.
		/// </summary>
		public override void CloseVisibleGui()
		{
			CloseVisibleGui(tabControl.SelectedTabPage);
		}

		/// <summary>
		/// Converts the reported position to a percentage and shows it with the title in the status
		/// strip. For Min 0, Max 200 and Current 50 the difference is 50, 50/200 is 0.25, and
		/// _currentProgress becomes 25.
		/// </summary>
		private void ShowProgress(object sender, ShowProgressEventArgs e)
		{
			DbC.Assert(this, !InvokeRequired, "ShowProgress has to be called from GUI thread");

			// calculate percentage
			int perc = e.Current - e.Min;
			// Math.Round uses banker's rounding by default, so a value of exactly 12.5 becomes 12.
			_currentProgress = (int)System.Math.Round((((double)perc / (double)(e.Max - e.Min)) * 100.0));
			
			// update progress display
			statusstripProgressLabel.Text = (e.Title);
			// Minimum and Maximum are set before Value so the new value falls inside the new
			// range.
			statusstripProgressBar.Minimum = e.Min;
			statusstripProgressBar.Maximum = e.Max;
			statusstripProgressBar.Value = e.Current;
			statusstripMain.Visible = true;

		}
		
		/// <summary>
		/// Resets the percentage to the -1 sentinel and hides the status strip.
		/// </summary>
		private void HideProgress(object sender, EventArgs e)
		{
			DbC.Assert(this, !InvokeRequired, "HideProgress has to be called from GUI thread");
			
			_currentProgress = -1;
			statusstripMain.Visible = false;
		}

		/// <summary>
		/// Shutdown sequence: cancels every open function instance through the host, one child
		/// sequence at a time, then stores the window position. Locals are pushed before each wait
		/// and popped in reverse order on resume.
		/// </summary>
		private void Sequence_CloseApplication_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			// local variables
			BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle[] handles = default(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle[]);
			BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle[] iterationHandles = default(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle[]);
			BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle = default(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle);
			int i = default(int);

			if(context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// continue execution
			if(context.ExecutionPosition != 0)
			{
				i  = (int)context.PopObject();
				iterationHandles  = (FunctionInstanceHandle[])context.PopObject();
				handle  = (FunctionInstanceHandle)context.PopObject();
				handles  = (FunctionInstanceHandle[])context.PopObject();
			}

			// position dependent execution
			bool resumed = (context.ExecutionPosition == 1);
			if(!resumed)
			{
				if(context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				#region Automatic Breakpoint
				if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Synchronous Function Part

				// Takes a snapshot of the handles so the loop walks a fixed array even if the map
				// changes while a cancel is pending; with no open GUIs the array is empty and the
				// loop is skipped.
				handles = new BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle[_controlToFunctionInstanceHandleMap.Count];
				_controlToFunctionInstanceHandleMap.Values.CopyTo(handles, 0);

				iterationHandles = handles;
				i = 0;

				#endregion Synchronous Function Part
			}

			// The resumed flag lets a re-entry at position 1 skip starting a cancel and go
			// straight to advancing i past the handle whose cancel just finished.
			while(resumed || i < iterationHandles.Length)
			{
				if(!resumed)
				{
					#region Asynchronous Function Part

					// cancel function
					handle = iterationHandles[i];
					// Each iteration cancels one handle; with three open GUIs this yields up to
					// three waits, each followed by a resume at position 1.
					this._host.Sequence_CancelFunction( context.NewChild(), handle);
					context.Yield();
					if(context.WaitForResponse(1))
					{
						// Pushed in the opposite order of the pops at the top, so each local comes
						// back into the right variable.
						context.PushObject(handles); context.PushObject(handle); context.PushObject(iterationHandles); context.PushObject(i);
						return;
					}
					context.BreakAfterYield = true;

					#endregion Asynchronous Function Part
				}
				// Cleared after the first pass so that later iterations start their own cancels.
				resumed = false;

				#region Automatic Breakpoint
				if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				i++;
			}

			#region Synchronous Function Part

			// Runs only after all cancels have completed.
			StoreWindowPosition();
            
			#endregion Synchronous Function Part

			// Finish sequence execution			
			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;
		}
		/// <summary>
		/// The shutdown sequence takes no arguments, so the parameter array is read but unused.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_CloseApplication_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CloseApplication_Impl(context);
		}

		/// <summary>
		/// Starts the shutdown sequence with an empty parameter array.
		/// </summary>
		protected override void Sequence_CloseApplication(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CloseApplication_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>
		/// When the cached focus handle belongs to a control inside the selected tab, focus goes
		/// back to it; otherwise the first tab-stop control of that tab is selected. The base
		/// behaviour is used when no tab is selected or the tab has nothing to focus.
		/// </summary>
		protected override void RestoreFocusedControl(IntPtr cachedFocusControl)
		{
			// special handling if windows forms focus restoring fails:
			// reset to first control in visible child tab
			
			if(tabControl.SelectedTabPage != null)
			{
				// Walks up the parent chain from the cached control to see whether it lies inside
				// the selected tab page.
				Control c = Control.FromHandle(cachedFocusControl);
				while(c != null)
				{
					if(c == tabControl.SelectedTabPage)
					{
						Win32API.SetFocus(cachedFocusControl);
						return;
					}
					
					c = c.Parent;
				}
				
				// Forward search from the start of the page, tab stops only, nested controls
				// included, without wrapping.
				if(tabControl.SelectedTabPage.SelectNextControl(null, true, true, true, false))
					return;
			}

			// default handling if no special treatment was performed
			base.RestoreFocusedControl(cachedFocusControl);
		}

		/// <summary>
		/// Fills the Language and User Capabilities menus once a DTM exists. Each language item is
		/// labelled with the culture's display name for its LCID and each capability item with the
		/// enum name, and both keep the raw value in Tag for the click handlers. The current
		/// language and capability level start checked.
		/// </summary>
		private void DtmCreated(object sender, EventArgs e)
		{
			// create available languages
			DbC.AssertCurrentThreadIsGuiThread(this);
			
			menuLanguage.DropDownItems.Clear();

			int[] supportedLanguages = _host.GetSupportedLanguages();

			// get desired language id
			int desiredCulture = _host.GetLanguage();
            
			// add to the localization menu
			foreach (int lang in supportedLanguages)
			{
				// CultureInfo takes the LCID, so every value in supportedLanguages must be a
				// culture id the runtime knows.
				ToolStripMenuItem localizationMenuItem = new ToolStripMenuItem(new CultureInfo(lang).DisplayName);
				localizationMenuItem.Click += new EventHandler(languageMenuItem_Click);
				localizationMenuItem.CheckOnClick = true;
				localizationMenuItem.Tag = lang;

				// check if this is the selected language
				if(desiredCulture == lang)
					localizationMenuItem.Checked = true;

				// add to menu
				menuLanguage.DropDownItems.Add(localizationMenuItem);

			}

			
			// profile setting submenu
			menuUserCapabilities.DropDownItems.Clear();
			
			// None is skipped, so it can never be chosen from the menu.
			foreach(EUserCapabilities caps in System.Enum.GetValues(typeof(EUserCapabilities)))
			{
				if(caps == EUserCapabilities.None)
					continue;
				
				ToolStripMenuItem profileMenuItem = new ToolStripMenuItem(caps.ToString());
				profileMenuItem.Click += new EventHandler(userLevelMenuItem_Click);
				profileMenuItem.CheckOnClick = true;
				profileMenuItem.Tag = caps;
				
				if(caps == _host.UserCapabilities)
					profileMenuItem.Checked = true;
				
				menuUserCapabilities.DropDownItems.Add(profileMenuItem);
			}
		}

		/// <summary>
		/// Returns -1 when no progress is shown, otherwise the rounded percentage from the last
		/// ShowProgress.
		/// </summary>
		protected int GetProgress()
		{
			DbC.AssertCurrentThreadIsGuiThread(this);
			
			return _currentProgress;
		}

		/// <summary>
		/// Saves under the current user's registry hive, keyed with the executable path; OnLoad
		/// reads the same key back.
		/// </summary>
		private void StoreWindowPosition()
		{
			Win32Environment.SaveWindowState(this, Registry.CurrentUser, "Software\\ExampleVendor\\StandaloneHost", Application.ExecutablePath);
		}

		/// <summary>
		/// Restores size and position after the base load so the saved state overrides the designer
		/// values.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			Win32Environment.RestoreWindowState(this, Registry.CurrentUser, "Software\\ExampleVendor\\StandaloneHost", Application.ExecutablePath);
		}

		/// <summary>
		/// Unsubscribes first, so the activation sequence, and with it command line parsing, runs
		/// on the first activation only.
		/// </summary>
		private void ContainerForm_Activated(object sender, EventArgs e)
		{
			// only perform this process once
			Activated -= new EventHandler(ContainerForm_Activated);
			
			// Create SequenceContext and start the activation sequence
			SequenceContext sequenceContext = new SequenceContext(_host.HostSequenceDomain);
			Sequence_Activate(sequenceContext);
		}

		/// <summary>
		/// Disables the GUI, parses the command line as a child sequence and waits for it, then
		/// enables the GUI again. Position 0 runs the first part; position 1, reached after a wait,
		/// runs only the re-enable part.
		/// </summary>
		private void Sequence_Activate_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			if(context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// position dependent execution
			if(context.ExecutionPosition != 1)
			{
				if(context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				#region Automatic Breakpoint
				if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Synchronous Function Part

				// disable GUI
				DisableGui();
            
				#endregion Synchronous Function Part

				#region Asynchronous Function Part

				// Parse command line
				this.Sequence_ParseCommandLine( context.NewChild() );
				context.Yield();
				// If the child is still pending the method returns and comes back at position 1;
				// nothing needs saving because no locals are used.
				if(context.WaitForResponse(1))
					return;
				context.BreakAfterYield = true;

				#endregion Asynchronous Function Part
			}

			#region Automatic Breakpoint
			if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
			#endregion Automatic Breakpoint

			#region Synchronous Function Part

			// enable GUI
			EnableGui();
            
			#endregion Synchronous Function Part

			// Finish sequence execution			
			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;
		}
		/// <summary>
		/// Activation has no arguments, so the proxy passes only the context.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_Activate_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_Activate_Impl(context);
		}

		/// <summary>
		/// Starts the activation sequence with no parameters, following the same steps as the other
		/// starters.
		/// </summary>
		protected void Sequence_Activate(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_Activate_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[0]);
		}
		/// <summary>
		/// Remoting calls arrive on a channel thread, so this and the other IHostRemoting members
		/// re-dispatch onto the GUI thread with Invoke when needed and call the form method
		/// directly otherwise.
		/// </summary>
		string[] IHostRemoting.GetOpenGuiList()
		{	
			if(this.InvokeRequired)
				return (string[])this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.GetOpenGuiListDelegate(this.GetOpenGuiList), new object[] { });
			else
				return this.GetOpenGuiList();
		}
		/// <summary>
		/// After marshalling, loading runs as a sequence and the message loop is pumped until it
		/// finishes, so the remote caller returns only after the load has completed.
		/// </summary>
		void IHostRemoting.Load(string fileName)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.SaveLoadDelegate(((IHostRemoting)this).Load), new object[] { fileName });
				return;
			}

			// load project
			SequenceContext sc = new SequenceContext(_host.HostSequenceDomain);
			Sequence_LoadPersistency(sc, fileName);
			// DoEvents keeps processing messages, which the sequence needs in order to progress
			// while this call blocks.
			while(!sc.IsFinished())
				Application.DoEvents();
		}
		/// <summary>
		/// Same blocking pattern as Load, for saving the project to the given file.
		/// </summary>
		void IHostRemoting.Save(string fileName)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.SaveLoadDelegate(((IHostRemoting)this).Save), new object[] { fileName });
				return;
			}

			// save project
			SequenceContext sc = new SequenceContext(_host.HostSequenceDomain);
			Sequence_SavePersistency(sc, fileName);
			while(!sc.IsFinished())
				Application.DoEvents();
		}
		void IHostRemoting.BringGuiFront(string name)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.BringGuiToFrontDelegate(this.BringGuiFront), new object[] { name });
				return;
			}

			// bring GUI to front
			BringGuiFront(name);
		}
		void IHostRemoting.SetCommunicationAllowed(bool allowed)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.CommAllowedDelegate(this.SetCommEnabled), new object[] { allowed });
				return;
			}

			// set comm allowed
			SetCommEnabled(allowed);
		}
		bool IHostRemoting.SetLanguage(int lcid)
		{
			if(this.InvokeRequired)
				return (bool)this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.SetLanguageDelegate(this.SetLanguage), new object[] { lcid });
			else
				return this.SetLanguage(lcid);
		}
		void IHostRemoting.SetUserCapabilities(EUserCapabilities caps)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.OnSetUserCapsDelegate(this.SetUserCapabilities), new object[] { caps });
				return;
			}

			// set user caps
			this.SetUserCapabilities(caps);
		}
		void IHostRemoting.CloseVisibleGui()
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.CloseVisibleGuiDelegate(this.CloseVisibleGui), new object[] { });
				return;
			}

			// close visible gui
			CloseVisibleGui();
		}
		/// <summary>
		/// Returns the percentage from GetProgress, read on the GUI thread.
		/// </summary>
		int IHostRemoting.GetProgress()
		{
			if(this.InvokeRequired)
				return (int)this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.OnGetProgressDelegate(this.GetProgress), new object[] { });
			else
				return GetProgress();
		}
		void IHostRemoting.ExecuteFunction(string name)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.ExecuteFunctionDelegate(this.ExecuteFunction), new object[] { name });
				return;
			}

			// execute function
			ExecuteFunction(name);
		}
		/// <summary>
		/// Routes a remote request to the fatal error path, marshalled to the GUI thread like the
		/// other members.
		/// </summary>
		void IHostRemoting.ProvokeFatalError()
		{
			if(this.InvokeRequired)
				this.Invoke(new PrireLin.StandaloneHost.RemoteActivator.OnFatalErrorDelegate(this.ProvokeFatalError), new object[] { });
			else
			// invoke fatal error
				ProvokeFatalError();
		}

		/// <summary>
		/// Counts command line parse attempts; the post-increment inside the assertion means the
		/// first call sees 0 and any later call trips the contract.
		/// </summary>
		private int _parseCommandLineCalledCount;

        /// <summary>
        /// Parses the command line and then loads the named project or creates a new DTM, followed
        /// by opening the requested GUI. Stages use positions 1 after loading, 2 after creating a
        /// DTM and 3 after opening a function; all thirteen locals are pushed before each wait and
        /// popped in reverse on resume. For -persistency=p.prj -gui=X the sequence loads p.prj,
        /// closes its stream, then runs X.
        /// </summary>
        private void Sequence_ParseCommandLine_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
			// local variables
            string projectFile = default(string);
            string functionName = default(string);
            string argument = default(string);
            string arg = default(string);
            System.Exception exc = default(System.Exception);
            string msg = default(string);
            System.IO.FileStream stream = default(System.IO.FileStream);
            int methodToUse = default(int);
            string[] args = default(string[]);
            int i = default(int);
            string name = default(string);
            int iterator31 = default(int);
            string[] iterator32 = default(string[]);

            if(context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
			
			
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// continue execution
            if(context.ExecutionPosition != 0)
            {
                // Popped in the reverse of the push order used at every wait below.
                iterator32  = (string[])context.PopObject();
                iterator31  = (int)context.PopObject();
                name  = (string)context.PopObject();
                i  = (int)context.PopObject();
                args  = (string[])context.PopObject();
                methodToUse  = (int)context.PopObject();
                stream  = (System.IO.FileStream)context.PopObject();
                msg  = (string)context.PopObject();
                exc  = (System.Exception)context.PopObject();
                arg  = (string)context.PopObject();
                argument  = (string)context.PopObject();
                projectFile  = (string)context.PopObject();
                functionName  = (string)context.PopObject();
            }


			// position dependent execution
            int resumePosition = context.ExecutionPosition;
            // Positions above 3 do not exist, so the parse has already finished.
            if(resumePosition > 3)
                throw new ExecutionFinishedException();

            // Only a fresh start reads arguments and starts the first child; a resume at 1, 2 or 3
            // jumps ahead to the matching stage.
            if(resumePosition == 0)
            {
				#region Automatic Breakpoint
                if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Synchronous Function Part
				// this method may only be called once
				DbC.Assert(this, ( _parseCommandLineCalledCount++ == 0 ), "Parse command line may only be called once!");

				DbC.AssertCurrentThreadIsGuiThread(this);

	            // Empty means the option was not given; both are compared with string.Empty below.
	            projectFile = string.Empty;
	            functionName = string.Empty;

	            try
	            {
	                // cycle through command line arguments
	                args = _commandLineArgs;
	                for (i = 0; i < args.Length; i++)
	                {
	                    argument = args[i];
	                    // Lowercasing makes the flags case-insensitive, so -GUI and -gui both
	                    // match.
	                    arg = GetArgumentSpecifier(argument).ToLower();
	                    // determine method to use
	                    switch (arg)
	                    {
	                        // Accepted but ignored here: a new DTM is created anyway whenever no
	                        // project file is given.
	                        case "-newdtm":
	                            continue;

	                        case "-persistency":
	                            projectFile = GetArgumentValue(argument);
	                            continue;

	                        case "-gui":
	                            functionName = GetArgumentValue(argument);
	                            continue;

	                        // Sets the Ignore value, which shows the private dialog toggle as
	                        // checked after the menu is built.
	                        case "-noprivatedialogs":
	                            PrivateDialogSetting = EPrivateDialogSetting.Ignore;
	                            continue;

	                        case "-maximize":
	                            WindowState = FormWindowState.Maximized;
	                            continue;

	                        case "-remoting":
	                            SetupRemoting();
	                            continue;
	                    }
					

	                    // Reached only when no case matched, since every case ends with continue.
	                    DbC.Fail(this, "Wrong parameter flag: " + argument);
	                }
	            }
	            catch (System.Exception exception)
	            {
	                exc = exception;
	                // The user sees the exception text followed by the list of accepted options.
	                msg = exc.Message + Environment.NewLine + Environment.NewLine + "Allowed arguments for command line: " + Environment.NewLine + "----------------------------------------------- " + Environment.NewLine + "-persistency=<fileName of persistency file>" + Environment.NewLine + "-gui=<assembly name of GUI to open>" + Environment.NewLine + "-noprivatedialogs" + Environment.NewLine + "-maximize" + Environment.NewLine + "-remoting";
	                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
	                // Any exception while reading arguments ends the process with exit code -1
	                // before a DTM is created.
	                Environment.Exit(-1);
	            }
				#endregion Synchronous Function Part

				#region Asynchronous Function Part

	            // A project file takes priority: it is loaded instead of creating a new DTM.
	            if (projectFile != string.Empty)
	            {
	                stream = File.OpenRead(projectFile);
	                this._host.Sequence_LoadPersistentData(context.NewChild(), stream);
	                context.Yield();
	                if(context.WaitForResponse(1))
	                {
	                    // Saved so the stream and functionName are available after the load child
	                    // finishes and the method is re-entered at position 1.
	                    context.PushObject(functionName); context.PushObject(projectFile); context.PushObject(argument); context.PushObject(arg); context.PushObject(exc); context.PushObject(msg); context.PushObject(stream); context.PushObject(methodToUse); context.PushObject(args); context.PushObject(i); context.PushObject(name); context.PushObject(iterator31); context.PushObject(iterator32);
	                    return;
	                }
	                context.BreakAfterYield = true;
	                resumePosition = 1;
	            }
	            else
	            {
	                // Without a project file a new DTM is created, and a resume for this path
	                // comes back at position 2.
	                this._host.Sequence_CreateNewDtm(context.NewChild());
	                context.Yield();
	                if(context.WaitForResponse(2))
	                {
	                    context.PushObject(functionName); context.PushObject(projectFile); context.PushObject(argument); context.PushObject(arg); context.PushObject(exc); context.PushObject(msg); context.PushObject(stream); context.PushObject(methodToUse); context.PushObject(args); context.PushObject(i); context.PushObject(name); context.PushObject(iterator31); context.PushObject(iterator32);
	                    return;
	                }
	                context.BreakAfterYield = true;
	                // Marks the stage so the code below treats a child that finished without
	                // waiting the same way as a resume at 2.
	                resumePosition = 2;
	            }

				#endregion Asynchronous Function Part
            }

            // Positions 1 and 2 both continue here; position 3 means the function has already been
            // opened.
            if(resumePosition != 3)
            {
				#region Automatic Breakpoint
                if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Synchronous Function Part
				DbC.AssertCurrentThreadIsGuiThread(this);

	            // Only the load path opened a stream, so it is released only after a resume or
	            // fall-through at position 1.
	            if (resumePosition == 1)
	            {
	                stream.Close();
	                stream.Dispose();
	            }
				#endregion Synchronous Function Part

				#region Asynchronous Function Part

	            // No function is opened when -gui was not given, and the sequence goes straight to
	            // success.
	            if (functionName != string.Empty)
	            {
	                this._host.Sequence_ExecuteFunction(context.NewChild(), functionName);
	                context.Yield();
	                if(context.WaitForResponse(3))
	                {
	                    context.PushObject(functionName); context.PushObject(projectFile); context.PushObject(argument); context.PushObject(arg); context.PushObject(exc); context.PushObject(msg); context.PushObject(stream); context.PushObject(methodToUse); context.PushObject(args); context.PushObject(i); context.PushObject(name); context.PushObject(iterator31); context.PushObject(iterator32);
	                    return;
	                }
	                context.BreakAfterYield = true;
	                resumePosition = 3;
	            }

				#endregion Asynchronous Function Part
            }

            // Final stage after the function has been opened, checked again on the GUI thread.
            if(resumePosition == 3)
            {
				#region Automatic Breakpoint
                if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context) ) Debugger.Break();
				#endregion Automatic Breakpoint

				#region Synchronous Function Part
				DbC.AssertCurrentThreadIsGuiThread(this);
				#endregion Synchronous Function Part
            }

			// Finish sequence execution			
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionSuccessful;
        }
		/// <summary>
		/// Parsing takes its input from the stored command line arguments, so the proxy passes no
		/// parameters.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_ParseCommandLine_Proxy(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ParseCommandLine_Impl(context);
		}

		/// <summary>
		/// Public starter for command line parsing, used by the activation sequence as a child.
		/// </summary>
		public void Sequence_ParseCommandLine(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			// Create sequence function based on generated proxy entry point
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ParseCommandLine_Proxy);
			
			// Initialize SequenceContext
			if(context == null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Assign sequence function to be exceuted to sequence context object
			context.ContextInformation.SequenceFunction = sequenceFunction; 

			// Start sequence execution as co-routine
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		#region remoting Setup

		/// <summary>
		/// Hooks each IHostRemoting member to the matching static event of RemoteActivator, then
		/// tries for up to 10 seconds to open a TCP server channel and register RemoteActivator as
		/// a singleton service named StandAloneHost. Failures are logged and retried; once time
		/// runs out a message box shows the last exception and startup continues without remoting.
		/// </summary>
		protected void SetupRemoting()
		{
			// activate service host in separate thread
			PrireLin.StandaloneHost.RemoteActivator.OnLoad += new PrireLin.StandaloneHost.RemoteActivator.SaveLoadDelegate(((IHostRemoting)this).Load);
			PrireLin.StandaloneHost.RemoteActivator.OnSave += new PrireLin.StandaloneHost.RemoteActivator.SaveLoadDelegate(((IHostRemoting)this).Save);
			PrireLin.StandaloneHost.RemoteActivator.OnGetOpenGuiList += new PrireLin.StandaloneHost.RemoteActivator.GetOpenGuiListDelegate(((IHostRemoting)this).GetOpenGuiList);
			PrireLin.StandaloneHost.RemoteActivator.OnBringGuiToFront += new PrireLin.StandaloneHost.RemoteActivator.BringGuiToFrontDelegate(((IHostRemoting)this).BringGuiFront);
			PrireLin.StandaloneHost.RemoteActivator.OnSetCommAllowed += new PrireLin.StandaloneHost.RemoteActivator.CommAllowedDelegate(((IHostRemoting)this).SetCommunicationAllowed);
			PrireLin.StandaloneHost.RemoteActivator.OnExecuteFunction += new PrireLin.StandaloneHost.RemoteActivator.ExecuteFunctionDelegate(((IHostRemoting)this).ExecuteFunction);
			PrireLin.StandaloneHost.RemoteActivator.OnCloseVisibleGui += new PrireLin.StandaloneHost.RemoteActivator.CloseVisibleGuiDelegate(((IHostRemoting)this).CloseVisibleGui);
			PrireLin.StandaloneHost.RemoteActivator.OnGetProgress += new PrireLin.StandaloneHost.RemoteActivator.OnGetProgressDelegate(((IHostRemoting)this).GetProgress);
			PrireLin.StandaloneHost.RemoteActivator.OnSetLanguage += new PrireLin.StandaloneHost.RemoteActivator.SetLanguageDelegate(((IHostRemoting)this).SetLanguage);
			PrireLin.StandaloneHost.RemoteActivator.OnProvokeFatalError += new PrireLin.StandaloneHost.RemoteActivator.OnFatalErrorDelegate(((IHostRemoting)this).ProvokeFatalError);
			PrireLin.StandaloneHost.RemoteActivator.OnSetUserCapabilities += new PrireLin.StandaloneHost.RemoteActivator.OnSetUserCapsDelegate(((IHostRemoting)this).SetUserCapabilities);

			// wait up until 10 seconds for init of remoting
			DateTime started = DateTime.Now;
			// Channel setup may fail while the fixed port is still taken, so it is retried until
			// this limit passes.
			TimeSpan max = TimeSpan.FromSeconds(10);
			
			Exception finalException;
			do
			{
				try
				{
					// Create a binary formatter sink provider
					System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider provider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
					// The Low filter level limits which types the binary formatter deserializes
					// from incoming calls.
					provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
					// Create a tcp channel with the appropriate provider, port number, and protocol name, bound to loopback (local clients only)
					IDictionary channelProperties = new Hashtable();
					channelProperties["name"] = "TelriTro";
					channelProperties["port"] = 8089;
					channelProperties["bindTo"] = "127.0.0.1";
					// The channel name, port and bind address come from the properties table
					// above; bindTo restricts listening to the loopback interface.
					System.Runtime.Remoting.Channels.Tcp.TcpServerChannel ch = new System.Runtime.Remoting.Channels.Tcp.TcpServerChannel(channelProperties, provider);
					// Register the channel with the name service

					bool securityAllowed = false;
					
					// The second argument is ensureSecurity; false registers the channel without
					// its security option.
					System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(ch, securityAllowed);

					// Register this as a server activated type to mash up with address for other Remoting lookups.
					System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(PrireLin.StandaloneHost.RemoteActivator), "StandAloneHost", System.Runtime.Remoting.WellKnownObjectMode.Singleton);

					// successful
					return;
				}
				catch(Exception e)
				{
					// The last exception is kept so the final message can show why setup failed.
					Log.Warn(this, "SetupRemoting() failed, retrying until timeout", e);
					finalException = e;
					// loop if time period was not exceeded
				}
			}
			while(DateTime.Now - started < max);
			
			// remoting could not be set up within the time period
			MessageBox.Show("Could not setup remoting: " + finalException.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		#endregion remoting Setup

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer component container; the base call
			// always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer layout: the Functions, Language and User Capabilities menus, the save commands,
		/// the close commands and the communication toggle start disabled, and the status strip
		/// starts hidden. It also wires the Activated and Closing handlers and adds the eight fixed
		/// toolbar items whose count becomes _toolbarFunctionsOffset.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContainerForm));
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.menustripMain = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemLoadProject = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveProject = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSAveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemCloseCurrentTab = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFunctions = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuUserCapabilities = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolstripMain = new System.Windows.Forms.ToolStrip();
			this.toolbuttonLoadProject = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonSaveProject = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonCloseCurrentTab = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonDisableCommunication = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonDisallowPrivateDialogs = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.statusstripMain = new System.Windows.Forms.StatusStrip();
			this.statusstripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.statusstripProgressLabel = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.menustripMain.SuspendLayout();
			this.toolstripMain.SuspendLayout();
			this.statusstripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 49);
			this.tabControl.Name = "tabControl";
			this.tabControl.ShowMenuButton = true;
			this.tabControl.Size = new System.Drawing.Size(872, 555);
			this.tabControl.TabIndex = 5;
			// 
			// menustripMain
			// 
			this.menustripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						   this.menuFile,
																						   this.menuFunctions,
																						   this.menuLanguage,
																						   this.menuUserCapabilities,
																						   this.menuHelp});
			this.menustripMain.Location = new System.Drawing.Point(0, 0);
			this.menustripMain.Name = "menustripMain";
			this.menustripMain.Size = new System.Drawing.Size(872, 24);
			this.menustripMain.TabIndex = 7;
			this.menustripMain.Text = "menuStrip1";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							  this.menuItemLoadProject,
																							  this.menuItemSaveProject,
																							  this.menuItemSAveProjectAs,
																							  this.toolStripSeparator4,
																							  this.menuItemCloseCurrentTab,
																							  this.toolStripSeparator5,
																							  this.menuItemExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(37, 20);
			this.menuFile.Text = "&File";
			// 
			// menuItemLoadProject
			// 
			this.menuItemLoadProject.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLoadProject.Image")));
			this.menuItemLoadProject.Name = "menuItemLoadProject";
			this.menuItemLoadProject.Size = new System.Drawing.Size(167, 22);
			this.menuItemLoadProject.Text = "&Load Project...";
			this.menuItemLoadProject.Click += new System.EventHandler(this.LoadPersistencyHandler);
			// 
			// menuItemSaveProject
			// 
			this.menuItemSaveProject.Enabled = false;
			this.menuItemSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveProject.Image")));
			this.menuItemSaveProject.Name = "menuItemSaveProject";
			this.menuItemSaveProject.Size = new System.Drawing.Size(167, 22);
			this.menuItemSaveProject.Text = "&Save Project";
			this.menuItemSaveProject.Click += new System.EventHandler(this.SavePersistencyHandler);
			// 
			// menuItemSAveProjectAs
			// 
			this.menuItemSAveProjectAs.Enabled = false;
			this.menuItemSAveProjectAs.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSAveProjectAs.Image")));
			this.menuItemSAveProjectAs.Name = "menuItemSAveProjectAs";
			this.menuItemSAveProjectAs.Size = new System.Drawing.Size(167, 22);
			this.menuItemSAveProjectAs.Text = "Save Project &as...";
			this.menuItemSAveProjectAs.Click += new System.EventHandler(this.menuItemSaveProjectAs_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
			// 
			// menuItemCloseCurrentTab
			// 
			this.menuItemCloseCurrentTab.Enabled = false;
			this.menuItemCloseCurrentTab.Image = ((System.Drawing.Image)(resources.GetObject("menuItemCloseCurrentTab.Image")));
			this.menuItemCloseCurrentTab.Name = "menuItemCloseCurrentTab";
			this.menuItemCloseCurrentTab.Size = new System.Drawing.Size(167, 22);
			this.menuItemCloseCurrentTab.Text = "&Close current Tab";
			this.menuItemCloseCurrentTab.Click += new System.EventHandler(this.menuItemCloseCurrentTab_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(164, 6);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Image = ((System.Drawing.Image)(resources.GetObject("menuItemExit.Image")));
			this.menuItemExit.Name = "menuItemExit";
			this.menuItemExit.Size = new System.Drawing.Size(167, 22);
			this.menuItemExit.Text = "&Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuFunctions
			// 
			this.menuFunctions.Enabled = false;
			this.menuFunctions.Name = "menuFunctions";
			this.menuFunctions.Size = new System.Drawing.Size(71, 20);
			this.menuFunctions.Text = "Functio&ns";
			// 
			// menuLanguage
			// 
			this.menuLanguage.Enabled = false;
			this.menuLanguage.Name = "menuLanguage";
			this.menuLanguage.Size = new System.Drawing.Size(71, 20);
			this.menuLanguage.Text = "&Language";
			// 
			// menuUserCapabilities
			// 
			this.menuUserCapabilities.Enabled = false;
			this.menuUserCapabilities.Name = "menuUserCapabilities";
			this.menuUserCapabilities.Size = new System.Drawing.Size(106, 20);
			this.menuUserCapabilities.Text = "User &Capabilities";
			// 
			// menuHelp
			// 
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							  this.menuitemAbout});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size(44, 20);
			this.menuHelp.Text = "&Help";
			// 
			// menuitemAbout
			// 
			this.menuitemAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuitemAbout.Image")));
			this.menuitemAbout.Name = "menuitemAbout";
			this.menuitemAbout.Size = new System.Drawing.Size(152, 22);
			this.menuitemAbout.Text = "&About...";
			this.menuitemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// toolstripMain
			// 
			this.toolstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							this.toolbuttonLoadProject,
																							this.toolbuttonSaveProject,
																							this.toolStripSeparator1,
																							this.toolbuttonCloseCurrentTab,
																							this.toolStripSeparator2,
																							this.toolbuttonDisableCommunication,
																							this.toolbuttonDisallowPrivateDialogs,
																							this.toolStripSeparator3});
			this.toolstripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolstripMain.Location = new System.Drawing.Point(0, 24);
			this.toolstripMain.Name = "toolstripMain";
			this.toolstripMain.Size = new System.Drawing.Size(872, 25);
			this.toolstripMain.TabIndex = 8;
			this.toolstripMain.Text = "toolStrip1";
			// 
			// toolbuttonLoadProject
			// 
			this.toolbuttonLoadProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonLoadProject.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonLoadProject.Image")));
			this.toolbuttonLoadProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbuttonLoadProject.Name = "toolbuttonLoadProject";
			this.toolbuttonLoadProject.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonLoadProject.Click += new System.EventHandler(this.LoadPersistencyHandler);
			// 
			// toolbuttonSaveProject
			// 
			this.toolbuttonSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonSaveProject.Enabled = false;
			this.toolbuttonSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonSaveProject.Image")));
			this.toolbuttonSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbuttonSaveProject.Name = "toolbuttonSaveProject";
			this.toolbuttonSaveProject.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonSaveProject.Click += new System.EventHandler(this.SavePersistencyHandler);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbuttonCloseCurrentTab
			// 
			this.toolbuttonCloseCurrentTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonCloseCurrentTab.Enabled = false;
			this.toolbuttonCloseCurrentTab.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonCloseCurrentTab.Image")));
			this.toolbuttonCloseCurrentTab.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbuttonCloseCurrentTab.Name = "toolbuttonCloseCurrentTab";
			this.toolbuttonCloseCurrentTab.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonCloseCurrentTab.Click += new System.EventHandler(this.menuItemCloseCurrentTab_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbuttonDisableCommunication
			// 
			this.toolbuttonDisableCommunication.CheckOnClick = true;
			this.toolbuttonDisableCommunication.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDisableCommunication.Enabled = false;
			this.toolbuttonDisableCommunication.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonDisableCommunication.Image")));
			this.toolbuttonDisableCommunication.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbuttonDisableCommunication.Name = "toolbuttonDisableCommunication";
			this.toolbuttonDisableCommunication.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonDisableCommunication.Click += new System.EventHandler(this.toolbuttonDisableCommunication_Click);
			// 
			// toolbuttonDisallowPrivateDialogs
			// 
			this.toolbuttonDisallowPrivateDialogs.CheckOnClick = true;
			this.toolbuttonDisallowPrivateDialogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDisallowPrivateDialogs.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonDisallowPrivateDialogs.Image")));
			this.toolbuttonDisallowPrivateDialogs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbuttonDisallowPrivateDialogs.Name = "toolbuttonDisallowPrivateDialogs";
			this.toolbuttonDisallowPrivateDialogs.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonDisallowPrivateDialogs.Click += new System.EventHandler(this.toolbuttonDisallowPrivateDialogs_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// statusstripMain
			// 
			this.statusstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							 this.statusstripProgressBar,
																							 this.statusstripProgressLabel});
			this.statusstripMain.Location = new System.Drawing.Point(0, 582);
			this.statusstripMain.Name = "statusstripMain";
			this.statusstripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusstripMain.Size = new System.Drawing.Size(872, 22);
			this.statusstripMain.TabIndex = 9;
			this.statusstripMain.Visible = false;
			// 
			// statusstripProgressBar
			// 
			this.statusstripProgressBar.Name = "statusstripProgressBar";
			this.statusstripProgressBar.Size = new System.Drawing.Size(400, 16);
			// 
			// statusstripProgressLabel
			// 
			this.statusstripProgressLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusstripProgressLabel.Name = "statusstripProgressLabel";
			this.statusstripProgressLabel.Size = new System.Drawing.Size(455, 17);
			this.statusstripProgressLabel.Spring = true;
			this.statusstripProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ContainerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(872, 604);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.statusstripMain);
			this.Controls.Add(this.toolstripMain);
			this.Controls.Add(this.menustripMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menustripMain;
			this.Name = "ContainerForm";
			this.Activated += new System.EventHandler(this.ContainerForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ContainerForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.menustripMain.ResumeLayout(false);
			this.menustripMain.PerformLayout();
			this.toolstripMain.ResumeLayout(false);
			this.toolstripMain.PerformLayout();
			this.statusstripMain.ResumeLayout(false);
			this.statusstripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
