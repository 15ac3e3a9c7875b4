/*
 * Runs the online device view: a navigation tree and a block-mode area on the left, and a content
 * panel with one detail view per kind of block. Choosing a tree node gives a data path to exactly
 * one of those views and shows it, points the mode-block provider at the matching block, and
 * clears and hides every other view. When the GUI manager reports it is initialized, the handler
 * shows the first view, hands the tree to three views, and builds the write-lock message and its
 * remove command. It then starts an observer on ResourceBlock.WRITE_LOCK_DM.
 * UpdateWriteLockMessage locks or unlocks the interface from the writeLock field and the user's
 * capabilities, and it runs again on every session state change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using Briririx.ZenraFen.Controls.Online;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Services;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.Gui.OnlineGui
{
  public partial class OnlineGui : DgwBaseForm
  {
    #region Private

    /// <summary>
    /// Created in guiManager_Initialized and released in guiManager_Release, so it exists only
    /// between those two events.
    /// </summary>
    private Observer writeLockObserver;
    /// <summary>
    /// Message shown in the message area while the write lock blocks the current user; its texts
    /// come from the resource manager, so it is built only after initialization.
    /// </summary>
    private MessageTemplate messageTemplateWritelock;
    /// <summary>
    /// Bound to the ResourceBlock.RemoveWriteLock data path and disabled while it runs; see
    /// RemoveWriteLock_CommandFinished for when it becomes usable again.
    /// </summary>
    private MessageCommand cmdRemoveWriteLock;
    /// <summary>
    /// Node whose Text is the block-mode caption; kept so VT_NodePropertyChanged can follow renames
    /// of that node only.
    /// </summary>
    private VirtualTreeNode headerTreeNode;
    /// <summary>
    /// Only the TERM_WRITELOCK value can lock the interface in UpdateWriteLockMessage; any other
    /// value unlocks it.
    /// </summary>
    private EResourceWriteLock writeLock;

    /// <summary>
    /// Dtm controller
    /// </summary>
    protected DtmFunctionController dtmFunctionController;

    #endregion Private

    #region Public

    public OnlineGui()
    {
      InitializeComponent();
      // The panel itself stops scrolling, because each view below is made to fill it and keeps its
      // own AutoScroll setting.
      panelControls.AutoScroll = false;

      // Replaces the designer's stack of views docked to the top: every data-path or container
      // view is hidden and set to fill, so the selection handler can show one of them at a time.
      foreach (Control c in panelControls.Controls)
      {
        if (c is DataPathPanel || c is PrireLin.Components.GUI.NativeControls.BaseControls.ContainerUserControl)
        {
          c.Visible = false;
          c.Dock = DockStyle.Fill;
        }
      }

      // Initialized removes its own handler on first run, so the setup in guiManager_Initialized
      // happens once.
      guiManager.Initialized += new EventHandler(guiManager_Initialized);
      guiManager.Release += new EventHandler(guiManager_Release);
    }

    #endregion Public

    /// <summary>
    /// Each lookup passes fallback text, which is used in place of the designer captions when the
    /// string table has no entry.
    /// </summary>
    protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
    {
      base.OnResourceManagerProviderInitialization(sender, e);

      IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

      this.expandoTreeNavigation.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TreeNavigation", "2692284f-a7b9-4c9a-916f-1a69e3ac4930",
        "Device Navigation", "Headline for Tree Navigation in Dgw Online Gui");
      this.expandoBlockMode.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "BlockModeContainer", "0fba88ef-6980-4b20-8b3f-95bbdcfc12bb",
        "Block Mode", "Headline for Block Mode Container in Dgw Online Gui");
    }

    #region Event Handlers

    /// <summary>
    /// Chooses which view and which mode-block path follow the selected tree node, then applies
    /// that choice to every provider in one pass.
    /// </summary>
    private void treeViewAdmSelector_SelectedItemChanged(object sender, EventArgs e)
    {
      string navLevel, dataPath;
      VirtualTreeNode selectedNode = treeViewAdmSelector.VT.SelectedNode;
      // Every provider is seeded with null, so any provider that no branch picks ends up invalid
      // and hidden.
      Dictionary<IDataPathProvider, DataPath> controlsWithPathes = new Dictionary<IDataPathProvider, DataPath>();

      controlsWithPathes[dataPathProviderModeBlock] = null;
      controlsWithPathes[rootResourceBlock] = null;
      controlsWithPathes[rootTBAdmSystem] = null;
      controlsWithPathes[rootTBAdmSegment] = null;
      controlsWithPathes[rootTBIO] = null;
      controlsWithPathes[rootFBMDI] = null;
      controlsWithPathes[rootFBDI] = null;
      controlsWithPathes[rootFBMAI] = null;
      controlsWithPathes[rootFBMDO] = null;
      controlsWithPathes[rootFunctionBlock] = null;
      controlsWithPathes[rootAdmTransducerBlock] = null;
      controlsWithPathes[rootOverview] = null;

      if (selectedNode != null)
      {
        navLevel = selectedNode.Properties["NavigationLevel"];
        dataPath = selectedNode.Properties["DataPath"];
        // The node's own text is the default caption; branches that show a block-wide view switch
        // the caption to the ResourceBlock special node.
        headerTreeNode = selectedNode;

        // Resource and AdmTransducerRoot both use the resource block path, for the view and for
        // the mode block alike.
        if (navLevel == "Resource")
        {
          VirtualTreeNode ResourceTreeNode = treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
          DataPath resourceBlockPath = new DataPath(ResourceTreeNode.Properties["DataPath"]);

          controlsWithPathes[rootResourceBlock] = resourceBlockPath;
          controlsWithPathes[dataPathProviderModeBlock] = resourceBlockPath;
          headerTreeNode = ResourceTreeNode;
        }
        else if (navLevel == "AdmTransducerRoot")
        {
          VirtualTreeNode ResourceTreeNode = treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
          DataPath resourceBlockPath = new DataPath(ResourceTreeNode.Properties["DataPath"]);

          controlsWithPathes[rootAdmTransducerBlock] = resourceBlockPath;
          controlsWithPathes[dataPathProviderModeBlock] = resourceBlockPath;
          headerTreeNode = ResourceTreeNode;
        }
        else if (navLevel == "AdmTransducer")
        {
          controlsWithPathes[rootTBAdmSystem] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else if (navLevel == "AdmSegment")
        {
          controlsWithPathes[rootTBAdmSegment] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(selectedNode.Parent.Properties["DataPath"]);
          headerTreeNode = selectedNode.Parent;
        }
        else if (navLevel == "IOTransducer")
        {
          controlsWithPathes[rootTBIO] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else if (navLevel == "FunctionBlockRoot")
        {
          VirtualTreeNode ResourceTreeNode = treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
          DataPath resourceBlockPath = new DataPath(ResourceTreeNode.Properties["DataPath"]);

          controlsWithPathes[rootFunctionBlock] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = resourceBlockPath;
          headerTreeNode = ResourceTreeNode;
        }
        else if (navLevel == "FunctionBlockMDI")
        {
          controlsWithPathes[rootFBMDI] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else if (navLevel == "FunctionBlockDI")
        {
          controlsWithPathes[rootFBDI] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else if (navLevel == "FunctionBlockMAI")
        {
          controlsWithPathes[rootFBMAI] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else if (navLevel == "FunctionBlockMDO")
        {
          controlsWithPathes[rootFBMDO] = new DataPath(dataPath);
          controlsWithPathes[dataPathProviderModeBlock] = new DataPath(dataPath);
        }
        else
        {
          VirtualTreeNode ResourceTreeNode = treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
          DataPath resourceBlockPath = new DataPath(ResourceTreeNode.Properties["DataPath"]);

          controlsWithPathes[rootOverview] = resourceBlockPath;
          controlsWithPathes[dataPathProviderModeBlock] = resourceBlockPath;
          headerTreeNode = ResourceTreeNode;
        }
      }
      else
      {
        VirtualTreeNode ResourceTreeNode = treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
        DataPath resourceBlockPath = new DataPath(ResourceTreeNode.Properties["DataPath"]);

        controlsWithPathes[rootOverview] = resourceBlockPath;
        controlsWithPathes[dataPathProviderModeBlock] = resourceBlockPath;
        headerTreeNode = ResourceTreeNode;
      }

      this.expandoBlockMode.Text = headerTreeNode.Text;

      // Paths change only while observer registration is suspended, and registration resumes after
      // the last provider is updated.
      dataAccessManager.SuspendObserverRegistration();
      foreach (KeyValuePair<IDataPathProvider, DataPath> item in controlsWithPathes)
      {
        if (item.Value != null)
        {
          // A provider with no earlier path is marked invalid before the new path is set; it is
          // then marked valid, so each chosen provider ends valid.
          if (item.Key.DataPath == null)
          {
            item.Key.DataPathValid = false;
          }
          item.Key.DataPath = item.Value;
          item.Key.DataPathValid = true;

          if (item.Key is Control)
          {
            (item.Key as Control).Visible = true;
          }
        }
        else
        {
          // A provider left at null loses its valid path, and a control provider is also hidden.
          item.Key.DataPathValid = false;
          if (item.Key is Control)
          { (item.Key as Control).Visible = false; }
        }
      }
      dataAccessManager.ResumeObserverRegistration();
    }

    private void guiManager_Initialized(object sender, EventArgs e)
    {
      this.guiManager.Initialized -= this.guiManager_Initialized;

      // The handler runs once with no sender state, so a view is visible before the user picks a
      // node.
      treeViewAdmSelector_SelectedItemChanged(this, EventArgs.Empty);

      blockOverview.TreeView = this.treeViewAdmSelector;
      functionBlock.TreeView = this.treeViewAdmSelector;
      rootAdmTransducerBlock.TreeView = this.treeViewAdmSelector;

      messageTemplateWritelock = new MessageTemplate(resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaCaption", "0c7a72dd-cbb1-474b-9ba9-2b71ecacad35",
        "Writelock!", "Used when WRITE_LOCK is enabled in device."), resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaText", "5fa18088-0130-4c6c-9de1-4c81dbf6338b",
        "The Writelock in the device is set. All parameters are read only.", "Used when WRITE_LOCK is enabled in device."), resourceManagerProvider.ResourceManager.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Information", "cde0f9e6-a4e8-4b5f-8461-d0b403d55849"));

      cmdRemoveWriteLock = new MessageCommand(resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.RemoveWriteLockCommand", "ddd04415-0c6d-42b8-ac11-6185198ed23a",
        "Remove Writelock", "Remove Writelock command text in Header Message Area. Shown when writelock is set"), CommandRemoveWriteLock);
      buttonConfigureAdmModes.ButtonOptions.FixedText = resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "ConfigureAdmModes.ButtonText", "79c6f09c-4221-4502-b21c-0d9adf2269df",
        "Execute", "Button text of the configure ADM Modes button in the the Block Overview ");

      // The command is bound to its data path before it is added to the template, so the message's
      // command can run once the message is shown.
      commandExecuter.AddCommandExecutionControl(cmdRemoveWriteLock, new DataPath("ResourceBlock.RemoveWriteLock"));

      messageTemplateWritelock.Commands.Add(cmdRemoveWriteLock);

      writeLockObserver = new Observer();
      writeLockObserver.AddSubscription(1000, new DataPath("ResourceBlock.WRITE_LOCK_DM"));
      writeLockObserver.Update += observer_Update;
      writeLockObserver.Enabled = true;
      guiManager.SessionStateChanged += GuiManager_SessionStateChanged;
      dataAccessManager.AddObserver(writeLockObserver);

      // Evaluates the lock once right away, instead of waiting for a session state change.
      UpdateWriteLockMessage();
    }

    private void GuiManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
    {
      UpdateWriteLockMessage();
    }

    private void guiManager_Release(object sender, EventArgs e)
    {
      writeLockObserver.Release();
    }

    /// <summary>
    /// Locks only when both hold: the value is TERM_WRITELOCK and the user is Operator or
    /// Maintenance. For example, TERM_WRITELOCK with an Operator locks the interface and adds the
    /// message, but the same lock with any other capability unlocks it. The Contains checks keep
    /// the message from being added twice or removed when absent.
    /// </summary>
    private void UpdateWriteLockMessage()
    {
      if (writeLock == EResourceWriteLock.TERM_WRITELOCK)
      {
        if (guiManager.UserCapabilities == EUserCapabilities.Operator || guiManager.UserCapabilities == EUserCapabilities.Maintenance)
        {
          guiManager.LockUserInterface();
          if (!((IMessageAreaProvider)guiManager.InteractionManager).Messages.Contains(messageTemplateWritelock))
            ((IMessageAreaProvider)guiManager.InteractionManager).Messages.Add(messageTemplateWritelock);
        }
        else
        {
          guiManager.UnlockUserInterface();
          if (((IMessageAreaProvider)guiManager.InteractionManager).Messages.Contains(messageTemplateWritelock))
            ((IMessageAreaProvider)guiManager.InteractionManager).Messages.Remove(messageTemplateWritelock);
        }
      }
      else
      {
        guiManager.UnlockUserInterface();
        if (((IMessageAreaProvider)guiManager.InteractionManager).Messages.Contains(messageTemplateWritelock))
          ((IMessageAreaProvider)guiManager.InteractionManager).Messages.Remove(messageTemplateWritelock);
      }
    }

    private void CommandRemoveWriteLock(object sender, EventArgs e)
    {
      // Disabled at once so the command cannot start again while it is running.
      cmdRemoveWriteLock.Enabled = false;
      commandExecuter.ExecuteControlCommand(sender, RemoveWriteLock_CommandFinished);
    }

    private void RemoveWriteLock_CommandFinished(ECommandState executionResult, string[] executionResultMessages)
    {
      // A finished run leaves the command disabled; any other result enables it again so the user
      // can retry.
      cmdRemoveWriteLock.Enabled = (executionResult != ECommandState.Finished);
    }

    private void VT_NodePropertyChanged(object sender, VirtualTreeNodePropertyChangedEventArgs e)
    {
      // Reacts only to Text changes on the current header node; other nodes or properties leave
      // the caption as it is.
      if (headerTreeNode != null && (headerTreeNode == e.Node) && e.PropertyName == "Text")
      {
        expandoBlockMode.Text = headerTreeNode.Text;
      }
    }

    #endregion Event Handlers
  }
}
