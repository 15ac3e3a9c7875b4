/*
 * Edits an ALVATEC topology shown as a tree whose node Tags hold ports, modules and items, and
 * keeps it in step with a data manager session. Initialization creates the model, runs the
 * subclass Initialize hook, registers four subscriptions on one observer and only then enables it.
 * Incoming topology XML is deserialized into the model, and the tag regex, tooltip and root tag
 * updates are cached or applied. The address, port and tag dialogs change the model in their close
 * handlers, and those changes go through AlvatecSystemChanged, which marks the data modified and
 * writes the serialized model back to the topology path. Subclasses react through the virtual
 * On... hooks and may replace deserialization, serialization and the port node limit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

using Briririx.DataTypes.ALVATECTopology;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Briririx.Shared.Gui.ProjectBuilder.Settings;

namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    // The classes, not the namespaces of the same names (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;

    /// <summary>
    /// Base editor for an ALVATEC topology shown as a tree of ports, modules and tags. It is
    /// synchronized through the data manager under the Topology and AlvatecDeviceInformation paths.
    /// </summary>
    public class ProjectBuilderControlBase : ManagedControlContainerBase, IManagedDataControl
    {

        #region Constructors - Destructors - Dispose

        /// <summary>
        /// Parameterless constructor, hidden from the property browser, which leaves the shared
        /// settings registry path as it is.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ProjectBuilderControlBase()
            : base()
        {
            // Every constructor goes through InitializeCommon, so the state providers and observer
            // handlers exist before any initialization call can arrive.
            this.InitializeCommon();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, and it also stores the given registry key
        /// for the settings.
        /// </summary>
        public ProjectBuilderControlBase(
            Microsoft.Win32.RegistryKey settingsRegistryPath)
            : base()
        {
            this.InitializeCommon();
            // RegistryPath is assigned through the Settings class rather than an instance, so the
            // last control built with a key sets the path every user of Settings reads.
            Briririx.Shared.Gui.ProjectBuilder.Settings.Settings.RegistryPath   = settingsRegistryPath;
        }

        /// <summary>
        /// Builds the two state helpers and wires the handlers once per instance; the observer is
        /// not yet enabled here, so no updates are delivered until DoIntialize runs.
        /// </summary>
        private void InitializeCommon()
        {
            // The data state provider must exist before ParameterDataStateChanged can be raised,
            // because that handler writes into it.
            this.dataStateProvider  = new DataStateProvider(this);
            this.parameterState     = new ParameterStateImplementation(this);
            this.InitializeComponent();
            
            // Every session update for the four subscriptions arrives through ObserverUpdate.
            this.observer.Update                          +=  new ObserverUpdateEventHandler(this.ObserverUpdate);
            this.parameterState.DataStateChanged          +=  new DataStateChangedEventHandler(this.ParameterDataStateChanged);
            // A read-only or disabled parameter state disables the whole control (see
            // ControlStateChangedInternal).
            this.parameterState.ParameterStateChanged     +=  new ParameterStateChangedEventHandler(this.ControlStateChangedInternal);
            // One delegate instance is kept and handed to every dataManager.Write call, so all
            // write results reach ObserverWriteCompleteNotification.
            this.writeCompleteNotificationDelegate         =  new WriteCompleteNotificationDelegate(this.ObserverWriteCompleteNotification);
        }

        /// <summary>
        /// Disposes the designer component container when it was created, then lets the base class
        /// release its own resources.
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
        /// Designer setup: only the control name and default size are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name   =   "BaseControl";
            this.Size   =   new System.Drawing.Size(960, 584);
        }
		
        #endregion - Constructors - Destructors - Dispose



        /// <summary>
        /// The in-memory topology model; it is created in DoIntialize or PrepareNewDocument and the
        /// dialog handlers assume it exists.
        /// </summary>
        protected ALVATEC                   alvatec;
        /// <summary>
        /// XML form of the topology, replaced by session updates and filled from the model before
        /// each write.
        /// </summary>
        protected System.Xml.XmlDocument   xmlTopology =   new System.Xml.XmlDocument();

        /// <summary>
        /// Session access; it is null before Initialize and after Release, and DoIntialize runs
        /// only while it is set.
        /// </summary>
        protected  IDataManager     dataManager;

        /// <summary>
        /// Holds the control's DataState; writes to the session require it to be Modified.
        /// </summary>
        private DataStateProvider                   dataStateProvider;
        /// <summary>
        /// Tracks initialized, modified and flag state for the topology parameter and raises the
        /// data state and control state events.
        /// </summary>
        private ParameterStateImplementation        parameterState;
        private WriteCompleteNotificationDelegate   writeCompleteNotificationDelegate;
        /// <summary>
        /// Designer component container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.Container     components  =   null;




        #region Initialization/Release

        /// <summary>
        /// Creates the model; subclasses may override it to use a derived ALVATEC, and it is called
        /// from both DoIntialize and PrepareNewDocument.
        /// </summary>
        public virtual void CreateNewAlvatec()
        {
            this.alvatec    =   new ALVATEC();
        }

        /// <summary>
        /// Stores the data manager. The remaining managers are not kept here; DoIntialize runs at
        /// once only when the ResourceManager is already available, otherwise OnInitialize starts
        /// it later, so setup happens on whichever of the two calls comes last.
        /// </summary>
        public void Initialize(
            IDataManager    datamanager, 
            IInteractionManager     interactionmanager, 
            IInformationManager     informationmanager, 
            BrinoLin.Infrastructure.Localization.IResourceManager resourcemanager)
        {
            this.dataManager    =   datamanager;

            if (this.ResourceManager != null)
            {
                DoIntialize();
            }
        }

        /// <summary>
        /// Detaches the observer from its subscriptions and drops the data manager, so OnInitialize
        /// will not start setup again.
        /// </summary>
        void IManagedDataComponent.Release(
            ReleaseReason reason)
        {
            this.observer.Release();
            this.dataManager    =   null;
        }

        /// <summary>
        /// Counterpart of Initialize: after base initialization, setup starts here only if the data
        /// manager was already supplied.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize ();
            
            if (this.dataManager != null)
            {
                DoIntialize();
            }
        }

        /// <summary>
        /// The ALVATEC and subclass setup come first. Subscriptions follow, and the observer is enabled
        /// last, so no update arrives before the model exists.
        /// </summary>
        private void DoIntialize()
        {

            // The model and its change handler must exist before the subclass Initialize hook and
            // before any update can deserialize into it.
            this.CreateNewAlvatec();
            this.alvatec.ChildDataChanged       +=  new EventHandler(this.Alvatec_ChildDataChanged);


            // The parameter state needs the information manager before subscription updates start
            // changing its flags.
            this.parameterState.InformationManager  =   this.InformationManager;
			
            this.Initialize();


            // The enum value passed as client reference is how ObserverUpdate tells the four paths
            // apart.
            this.observer.AddSubscription((int)enumSubscriptionId.XmlTopology,      this.dataPathXmlTopology);
            this.observer.AddSubscription((int)enumSubscriptionId.AlvatecTag,           this.dataPathAlvatecTag);
            this.observer.AddSubscription((int)enumSubscriptionId.AlvatecTagRegEx,      this.dataPathAlvatecTagRegEx);
            this.observer.AddSubscription((int)enumSubscriptionId.AlvatecTagTooltip,    this.dataPathAlvatecTagTooltip);

            // Registering first and enabling afterwards keeps updates away until all subscriptions
            // are in place.
            this.dataManager.AddObserver(this.observer);
            this.observer.Enabled   = true;
            
        }

        #endregion - Initialization/Release



        #region Common methods / Events

        /// <summary>
        /// Offers start addresses for renumbering all modules under a port node; only Port nodes
        /// are handled, and a port with no modules returns without a dialog.
        /// </summary>
        protected void Rearrange(
            TreeNode    node)
        {
            DbC.RequireMemberNotNull(this, this.ResourceManager);
            try
            {
                if(node.Tag is Port)
                {
                    // The Port tag is used through its ALVATECItem base to read its Items list.
                    ALVATECItem port = node.Tag as ALVATECItem;

                    ArrayList addressList =new ArrayList();
                    if(port.Items.Count<1)
                    {
                        return;
                    }
                    // The first module's MinData and MaxData define the allowed address range for
                    // every module on the port.
                    ALVATECItem firstModule=(ALVATECItem)port.Items[0] ;
                    int iMinData=firstModule.MinData ;
                    int iMaxData=firstModule.MaxData;
                    // The highest start must leave room for all modules at consecutive addresses.
                    // Example: MinData 1, MaxData 10 and 3 modules give a top start of 10 - 3 + 1
                    // = 8, so the list is 1..8 and the last module can reach 10.
                    iMaxData=(iMaxData-port.Items.Count)+1;
                    if(node.Tag is Port)
                    {
                        for(int i=iMinData;i<=iMaxData;i++)
                        {
                            addressList.Add(i.ToString());
                        }
                    }

                    ChangeAddress addressDialog=new ChangeAddress(node); 
                    addressDialog.DataSource=addressList;
                    // The lowest start is preselected; Rearrange_DialogClosed reads the chosen
                    // entry by index.
                    addressDialog.SelectedIndex=0 ;
                    this.InteractionManager.ShowCustomDialog(addressDialog, new CustomDialogClosedEventHandler(this.Rearrange_DialogClosed));
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is reported through the
                // contract framework rather than a message box.
                DbC.Fail(this, "Error rearranging.", ex);
            }
        }
        
        /// <summary>
        /// Opens the dialog that matches the node's Tag: an address list for an Adm, or the port
        /// dialog for a Port. Other tags open nothing; errors are shown to the user in a message
        /// box.
        /// </summary>
        protected void ChangeAddress(
            TreeNode    node)
        {
            DbC.RequireMemberNotNull(this, this.ResourceManager);
            try
            {
                if (node.Tag is Adm)
                {
                    Adm     adm =   node.Tag as  Adm;

                    ArrayList       addressList     =   new ArrayList();
                    // All addresses from MinData to MaxData inclusive are offered first, as
                    // decimal strings.
                    for (int i = adm.MinData; i <= adm.MaxData; i++)
                    {
                        addressList.Add(i.ToString());
                    }
                    // Addresses held by sibling modules that have segments are then removed, so
                    // the list offers only free addresses plus this module's own. Siblings without
                    // segments do not block an address.
                    foreach (TreeNode n in node.Parent.Nodes)
                    {
                        if(n!=node)
                        {
                            // Every sibling under the same parent is cast to Adm, so this path
                            // expects a parent holding only module nodes.
                            Adm     sibling   =(Adm)n.Tag;
                            if(sibling.GetSegments(true).Length>0)
                            {
                                addressList.Remove(sibling.Address.ToString());
                            }
                        }
                    }

                    ChangeAddress   addressDialog  =   new ChangeAddress(node);
                    addressDialog.DataSource       =   addressList;
                    // The module's current address is preselected; it stays in the list because
                    // the node itself was skipped in the sibling loop.
                    addressDialog.SelectedItem     =   adm.Address.ToString();

                    this.InteractionManager.ShowCustomDialog(addressDialog, new CustomDialogClosedEventHandler(this.Change_DialogClosed));
                }
                
                if(node.Tag is Port)
                {
                    ChangePort  portDialog  =   new ChangePort(node);

                    // The port dialog checks its input through Change_DialogValidate before it
                    // closes.
                    portDialog.validationHandler    =   new ChangePort.ValidationHandler(this.Change_DialogValidate);
                    this.InteractionManager.ShowCustomDialog(portDialog, new CustomDialogClosedEventHandler(this.Change_DialogClosed));
                }
            }
            catch (Exception e)
            {
                this.InteractionManager.ShowFdtMessageBox(
                    new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangeAddressTitle", "d1487bcd-7974-47f1-a53e-8b11ed987a12", @"Change Address", @"Dialog Title Change Address"),
                    new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangeAddressText", "f9e44fb3-1161-4638-9116-1360d1c4cc46", @"Error change address.
Details:
{0}", @"Dialog Text Change address", e.Message),
                    MessageBoxIcon.Error, 
                    MessageBoxButtons.OK, 
                    MessageBoxDefaultButton.Button1);
            }
        }



        /// <summary>
        /// This method should be invoked whenever a new document is opened, before reading the xml-document.
        /// </summary>
        protected void PrepareNewDocument()
        {
            // An existing ALVATEC is cleared and reused rather than replaced, so the ChildDataChanged
            // handler attached in DoIntialize stays attached.
            if(this.alvatec != null)
            {
                this.alvatec.Clear();
                this.alvatec.Packing = EnumPacking.OneNode;

            }
            else
            {
                // This path creates a new ALVATEC without hooking ChildDataChanged.
                CreateNewAlvatec();
            }
            
            OnPrepareNewDocument ();
        }


        /// <summary>
        /// Opens the tag editor for any node whose Tag is an ALVATECItem, passing the cached
        /// validation regex and tooltip from the session (null until their updates arrive).
        /// </summary>
        protected void ChangeTag(
            TreeNode    node)
        {
            ChangeTag   tagDialog  = new ChangeTag(this.tagsRegEx, this.tagsTooltip, node);

            ALVATECItem     item = (ALVATECItem)node.Tag;

            // The dialog starts with the current tag so that an unchanged OK writes nothing (see
            // ChangeTag_DialogClosed).
            tagDialog.TextBoxText  = item.TagName;

            this.InteractionManager.ShowCustomDialog(tagDialog, new CustomDialogClosedEventHandler(this.ChangeTag_DialogClosed));
        }



        /// <summary>
        /// This method should be invoked whenever the topology is about to be written to the session.
        /// It causes the OnBeforeWriteTopologyToSession event.
        /// </summary>  
        protected void PreSaveTrigger()
        {
            // Writes only when the parameter state is modified; otherwise the call has no effect.
            this.WriteDocumentToSession();
        }

        
        
        /// <summary>
        /// Internal use only.
        /// </summary>
        protected void AlvatecSystemChanged()
        {
            // The single path by which an edit reaches the session: signal the edit, mark the
            // parameter and data state modified, then write the XML and run the subclass hook.
            RaiseEditStarted(true);
            this.parameterState.IsModified  =   true;

            // The DataState must be Modified before the write below, because
            // WriteDocumentToSession(XmlDocument) requires it.
            this.dataStateProvider.DataState    =   DataState.Modified;
            
            this.WriteDocumentToSession();
            
            this.OnAlvatecSystemChanged();
        }

        /// <summary>
        /// Only diagnostic gateway ports are checked; every other port type counts as valid.
        /// </summary>
        protected bool CheckPortAddressValid(
            PortAddress     port)
        {
            if(port.PortType == PortAddress.EnumPortType.DiagnosticGateway)
            {
                //from: http://regexlib.com/REDetails.aspx?regexp_id=409
                Regex   ipreg   = new Regex(@"(\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)|()");

                // The empty alternative at the end lets the pattern succeed with a zero-length
                // match, so the result is decided by the length check below rather than by
                // Success.
                Match   match       = ipreg.Match(port.Address);

                if(    port.Address.Length == 0
                    || match.Success == false
                    || match.Length != port.Address.Length)
                {
                    return false;
                }
            }
            return true;
        }
		
        /// <summary>
        /// Non-port nodes always pass; ports are checked against the limit through the overridable
        /// CheckPortNodesCountInternal.
        /// </summary>
        protected bool CheckPortNodesCount(
            TreeNode    port)
        {
            if(port.Tag is Port)
            {
                // Default child limit is 32, raised to 64 for diagnostic gateway ports.
                int     max     = 32;

                if((port.Tag as Port).Address.PortType == PortAddress.EnumPortType.DiagnosticGateway)
                {
                    max = 64;
                }

                if(!CheckPortNodesCountInternal(port, max))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Derives the icon from both port checks, node count and address format; the node must
        /// carry a Port tag.
        /// </summary>
        protected void SetPortIcon(
            TreeNode    port)
        {
            DbC.RequireParameterNotNull(this, port);
            DbC.Require(this, port.Tag != null, "Invalid TreeNode (Tag is null)");
            DbC.Require(this, port.Tag is Port, "Invalid TreeNode (Tag is not a Port)");

            SetPortIcon(port, CheckPortNodesCount(port) && CheckPortAddressValid((port.Tag as Port).Address));
		}

        /// <summary>
        /// Picks image index 2 when the port data is valid and 7 otherwise, setting the normal and
        /// selected image to the same index.
        /// </summary>
        protected void SetPortIcon(
            TreeNode    port,
            bool        portDataValid)
        {
            DbC.RequireParameterNotNull(this, port);

            if(portDataValid)
            {
                port.ImageIndex = port.SelectedImageIndex = 2;
            }
            else
            {
                port.ImageIndex = port.SelectedImageIndex = 7;
            }
        }

        #endregion - Common methods / Events



        #region Private methods / Events

        /// <summary>
        /// Writes only while the parameter state is modified. A failure in serializing or writing
        /// is shown to the user and then reported through the contract framework.
        /// </summary>
        private void WriteDocumentToSession()
        {
            try
            {
                if (this.parameterState.IsModified)
                {
                    // The ALVATEC is serialized into xmlTopology first, so the written XML reflects
                    // the current in-memory model.
                    OnBeforeWriteTopologyToSession(this.xmlTopology);
                    WriteDocumentToSession(this.xmlTopology);
                }
            }
            catch (Exception ex)
            {
                // The message box below needs the localized resources, so their presence is
                // required first.
                DbC.RequireMemberNotNull(this, this.ResourceManager);
                this.InteractionManager.ShowFdtMessageBox(
                        new LocalizedString("ProjectBuilder.Strings", "MessageBox.SaveDatabaseFailedTitle", "c7674370-da2d-43a2-a82e-8fc32e1d7062", "Internal error", @"Title of Messagebox if serializing and writing xmlTopolog to session failed." ),
                        new LocalizedString("ProjectBuilder.Strings", "MessageBox.SaveDatabaseFailedText", "5c0179af-d2a7-4815-9a80-8d8dd1e9d16e", @"Internal error:
Writing topology to session failed.
{0}", @"Title of Messagebox if serializing and writing xmlTopolog to session failed.", ex.Message), 
                        MessageBoxIcon.Error, 
                        MessageBoxButtons.OK, 
                        MessageBoxDefaultButton.Button1);
                DbC.Fail(this, "Error saving database.", ex);
            }
        }

        /// <summary>
        /// Sends the XML text of the document under the topology client reference; the result
        /// arrives later through the stored write-complete delegate.
        /// </summary>
        private void WriteDocumentToSession(
            XmlDocument xmlDoc)
        {
            DbC.Require(this, this.dataStateProvider.DataState == DataState.Modified, "Session must be valid modified before data can be written");
            this.dataManager.Write((int)enumSubscriptionId.XmlTopology, this.dataPathXmlTopology, new XmlDocumentValue(xmlDoc.InnerXml), this.writeCompleteNotificationDelegate);

        }

        /// <summary>
        /// Writes the root tag on its own path with the same precondition and the same completion
        /// delegate as the topology write.
        /// </summary>
        private void WriteAlvatecTagToSession(
            string tag)
        {
            DbC.Require(this, this.dataStateProvider.DataState == DataState.Modified, "Session must be valid modified before data can be written");
            this.dataManager.Write((int)enumSubscriptionId.AlvatecTag, this.dataPathAlvatecTag, new StringValue(tag), this.writeCompleteNotificationDelegate);
        }



        /// <summary>
        /// Mirrors the parameter state's data state into the provider that the IManagedDataControl
        /// members expose, then calls the subclass hook.
        /// </summary>
        private void ParameterDataStateChanged(
            object  sender,
            DataStateChangedEventArgs   e)
        {
            this.dataStateProvider.DataState    =   e.DataState;

            OnParameterDateStateChanged();
        }

        /// <summary>
        /// The control accepts input only when enabled and not read-only.
        /// </summary>
        private void ControlStateChangedInternal(
            object  sender, 
            ParameterStateChangedEventArgs  e)
        {
            this.Enabled    = e.Enabled && !e.ReadOnly;
        }
        
        /// <summary>
        /// Returning false rejects the dialog input after a message; true accepts it. Only the port
        /// dialog is checked, and every other dialog passes.
        /// </summary>
        private bool Change_DialogValidate(
            CustomDialogTemplate    dialog)
        {
            if(dialog is ChangePort)
            {
                ChangePort          portDialog   =  dialog as ChangePort;
                PortAddress         portAddress      =   portDialog.GetResult();

                // An improperly formatted address is rejected only for diagnostic gateway ports,
                // which matches the rule in CheckPortAddressValid.
                if(portAddress.PortType == PortAddress.EnumPortType.DiagnosticGateway && !CheckPortAddressValid(portAddress))
                {
                    this.InteractionManager.ShowFdtMessageBoxSure(
                        new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangePort.IPAddress.Title", "e2847250-acd7-4611-96c6-02f4e5bbd5f3", "Change Port", @"Dialog Title for message box when wrong IP Address was entered"),
                        new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangePort.IPAddress.Text", "bc53b8c6-bc0a-4875-a850-3f5a5b6b548c", @"The entered IP address is improperly formatted.
Please make sure to enter an IP-address of type: 255.255.255.255", @"Dialog Text for message box when wrong IP Address was entered"),
                        MessageBoxIcon.Error, 
                        MessageBoxButtons.OK, 
                        MessageBoxDefaultButton.Button1);
                    return false;
                }

                TreeNode    referingNode    =   portDialog.ReferingNode;
                Port        referingPort    =   (Port)(referingNode.Tag);

                // A new address collides only with another port that has segments and an equal
                // address; an empty new address never collides.
                foreach(Port port in this.alvatec.Ports)
                {
                    if(port != referingPort                                                 //Is another port
                        && port.GetSegments(true).Length > 0                                //that has Segments and
                        && portAddress.Address.Length > 0                                            //address is not empty and
                        && portAddress.Equals(port.Address)                                          //has the same address.
						)
                    {
                        this.InteractionManager.ShowFdtMessageBoxSure(
                            new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangePort.Duplicated.Title", "d890eae4-b202-4dc9-b30a-ffb9566bdb2f", "Change Port", @"Dialog Title for message box when duplicated address entered"),
                            new LocalizedString("ProjectBuilder.Strings", "MessageBox.ChangePort.Duplicated.Text", "e0ed9c36-7398-4dac-a183-8499d1730d9d", @"The entered address is not unique. At least one other port has the same address.
Please make sure to enter a unique address!", @"Dialog Text for message box when duplicated address entered"),
                            MessageBoxIcon.Error, 
                    		MessageBoxButtons.OK, 
                            MessageBoxDefaultButton.Button1);
	
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the result of an address or port dialog when closed with OK. The tree and
        /// session change only when the value really differs from the current one.
        /// </summary>
        private void Change_DialogClosed(
            object                          sender, 
            CustomDialogClosedEventArgs     e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                bool            change  =   false;
                TreeNode        node    =   null;
                ALVATECItem         changedItem    =   null;

                if (e.Dialog is ChangeAddress)
                {
                    ChangeAddress   addressDialog  =   e.Dialog as ChangeAddress;
                    node                =   addressDialog.ReferingNode;
                    Adm     adm         =   (Adm)node.Tag;
                    changedItem                =   adm;

                    // The selected list entry is a decimal string built in ChangeAddress and is
                    // converted back to a short.
                    short   address     =   Convert.ToInt16(addressDialog.SelectedItem);

                    if (adm.Address != address)
                    {
                        adm.Address     =   address;
                        change          =   true;
                    }
                }
                else if (e.Dialog is ChangePort)
                {
                    ChangePort  portDialog      =   e.Dialog as ChangePort;
                    node                =   portDialog.ReferingNode;
                    Port        port    =   (Port)node.Tag;
                    changedItem                =   port;

                    PortAddress     newAddress  =   portDialog.GetResult();

                    // Equality is judged by PortAddress.Equals, so reopening and confirming the
                    // same address changes nothing.
                    if (!newAddress.Equals(port.Address))
                    {
                        change              =   true;
                        port.Address        =   newAddress;
                    }
                }

                if (change)
                {
                    // The node is detached and added back to the parent after its text is reset to
                    // the item's new title.
                    TreeNode    parent  =   node.Parent;

                    node.Remove();

                    node.Text           =   changedItem.Title;

                    parent.Nodes.Add(node);

                    // The session write happens before the node is selected again and, for ports,
                    // before the icon is rechecked against the new address.
                    AlvatecSystemChanged();
                    node.TreeView.SelectedNode  =   node;

                    if(node.Tag is  Port)
                    {
                        SetPortIcon(node);
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers every module under the port with consecutive addresses from the chosen start.
        /// Example: start 4 with three modules gives 4, 5 and 6, and each node text is refreshed
        /// from its title.
        /// </summary>
        private void Rearrange_DialogClosed(
            object                          sender,
            CustomDialogClosedEventArgs     e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                ChangeAddress   addressDialog  =   (ChangeAddress) e.Dialog;

                TreeNode        node   =addressDialog.ReferingNode;
                int             selectedIndex=addressDialog.SelectedIndex ;
                // The start is read through the selected index in the dialog's items, which hold
                // the strings built in Rearrange.
                Object  selectedItem= addressDialog.Items[selectedIndex]; 
                short address=Convert.ToInt16(selectedItem);

                foreach(TreeNode n in node.Nodes)
                {
                    Adm     adm =   (Adm)n.Tag;
                    adm.Address     =   address;
                    n.Text          =   adm.Title;
                    address++;
                }

                // One session write covers the whole renumbering, not one write per module.
                this.AlvatecSystemChanged();

                OnRearrangeDialogClosed (node);
            }
		}

        /// <summary>
        /// Forwards the model's ChildDataChanged event to the subclass hook; it is attached only to
        /// the model created in DoIntialize.
        /// </summary>
        private void Alvatec_ChildDataChanged(
            object  sender,
            EventArgs   e)
        {
            OnAlvatecChildDataChanged();
        }
        
        /// <summary>
        /// Applies a tag edit closed with OK. A name already used by a sibling is refused with a
        /// message and nothing changes; the root node has no parent and skips that check.
        /// </summary>
        private void ChangeTag_DialogClosed(
            object  sender,
            CustomDialogClosedEventArgs     e)
        {
            ChangeTag   tagDialog  = (ChangeTag)e.Dialog;

            if (e.DialogResult == DialogResult.OK)
            {
                TreeNode    node    =   tagDialog.ReferingNode;
                ALVATECItem     tag     =   (ALVATECItem)node.Tag;

                //Already used?
                if(node.Parent != null)
                {
                    foreach(TreeNode n in node.Parent.Nodes)
                    {
                        if(n!=node)
                        {
                            ALVATECItem    childitem    =   (ALVATECItem)n.Tag;

                            // The comparison is an exact, case-sensitive string match.
                            if(childitem.TagName == tagDialog.TextBoxText)
                            {
                                this.InteractionManager.ShowFdtMessageBox(
                                    new LocalizedString("ProjectBuilder.Strings", "MessageBox.DuplicatedTagTitle", "a0db8e96-2eb5-44d0-bb3a-77ddc4aa422e", "Duplicated Tag", @"Dialog Title duplicated tags"),
                                    new LocalizedString("ProjectBuilder.Strings", "MessageBox.DuplicatedTagText", "3763a472-46aa-48a1-baad-5d4d00a945bc", @"Tag '{0}' is already used. New Tag is discarded.", @"Dialog text duplicated tags", tagDialog.TextBoxText), 
                                    MessageBoxIcon.Asterisk, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                    }
                }

                // Tag given has changed
                if (tag.TagName != tagDialog.TextBoxText)
                {
                    // The node text is taken from the item's Title after the rename, so the
                    // displayed label follows the new tag.
                    tag.TagName     = tagDialog.TextBoxText;
                    node.Text       = tag.Title;

              
                    this.AlvatecSystemChanged();

                    // The tag of the ALVATEC root is also written to its own session path, besides the
                    // topology XML.
                    if (tag is ALVATEC)
                    {
                        this.WriteAlvatecTagToSession(tagDialog.TextBoxText);
                    }
                }
            }
        }
          
        #endregion - Private methods / Events



        #region  IManagedDataControl members

        /// <summary>
        /// The summarizing state provider is stored and read through the internal data state
        /// provider.
        /// </summary>
        public IDataStateProvider StateSummarizer
        {
            get
            {
                return this.dataStateProvider.StateSummarizer;
            }
            set
            {
                this.dataStateProvider.StateSummarizer = value;
            }
        }

        /// <summary>
        /// Registration and unregistration of child state providers are handed to the internal data
        /// state provider.
        /// </summary>
        public void RegisterStateProvider(
            IDataStateProvider   stateProvider)
        {
            this.dataStateProvider.RegisterStateProvider(stateProvider);
        }

        public void UnregisterStateProvider(
            IDataStateProvider   stateProvider)
        {
            this.dataStateProvider.UnregisterStateProvider(stateProvider);
        }

        /// <summary>
        /// Reflects the state last set by AlvatecSystemChanged or mirrored from the parameter
        /// state.
        /// </summary>
        public DataState DataState
        {
            get
            {
                return this.dataStateProvider.DataState;
            }
        }




        /// <summary>
        /// Raised after the value of DataState has been changed
        /// </summary>
        /// <remarks>This event is raised directly after the DataState has been changed. The value of DataState is equal to value passed by this event.</remarks>
        public event PrireLin.Frameworks.GUIBase.DataStateChangedEventHandler DataStateChanged
        {
            // Subscribers attach to the internal provider, so they see every DataState change it
            // makes.
            add
            {
                this.dataStateProvider.DataStateChanged     +=  value;
            }
            remove
            {
                this.dataStateProvider.DataStateChanged     -=  value;
            }
        }

        /// <summary>
        /// Raised when an edit attempt is made.
        /// </summary>
        public event PrireLin.Frameworks.GUIBase.EditStartedEventHandler EditStarted;

        /// <summary>
        /// Raised from AlvatecSystemChanged with freezeBeforeEdit true before the model state is
        /// marked modified; nothing happens without subscribers.
        /// </summary>
        protected void RaiseEditStarted(
            bool   freezeBeforeEdit)
        {
            if (this.EditStarted != null)
            {
                this.EditStarted(this, new EditStartedEventArgs(freezeBeforeEdit));
            }
        }

        /// <summary>
        /// Raised after the data source of the control has been changed.
        /// </summary>
        /// <remarks>This event is raised directly after the DataSource has been changed. The value of DataSource is equal to value passed by this event.</remarks>
        public event PrireLin.Frameworks.GUIBase.DataSourceChangedEventHandler DataSourceChanged;

        /// <summary>
        /// Passes the current DataSource, which is always SelectedObject.
        /// </summary>
        protected void RaiseDataSourceChanged()
        {
            if (this.DataSourceChanged != null)
            {
                this.DataSourceChanged(this, new DataSourceChangedEventArgs(this.DataSource));
            }
        }

        /// <summary>
        /// Fixed value; this control never reports a different data source.
        /// </summary>
        public DataSource DataSource
        {
            get
            {
                return DataSource.SelectedObject;
            }
        }

        /// <summary>
        /// Visibility changes of the data source are ignored.
        /// </summary>
        public void DataSourceVisibilityChanged(
            bool    dataSourceVisible)
        {
            // do nothing
        }

        #endregion //  IManagedDataControl members



        #region IDataManager management

        /// <summary>
        /// One observer carries all four subscriptions; it is enabled in DoIntialize and released
        /// in Release.
        /// </summary>
        private readonly    Observer        observer    =   new PrireLin.Frameworks.GUIBase.Observer();

        /// <summary>
        /// Client reference IDs used both when subscribing and when writing, and matched in
        /// ObserverUpdate; any other ID reaching that switch is reported as a failure.
        /// </summary>
        protected enum enumSubscriptionId
        {
            XmlTopology
            , AlvatecTag
            , AlvatecTagRegEx
            , AlvatecTagTooltip
        }

        /// <summary>
        /// Session paths for the root tag and its validation regex and error help text, read by the
        /// ChangeTag dialog.
        /// </summary>
        private readonly    DataPath    dataPathAlvatecTag      =   new DataPath("AlvatecDeviceInformation.TAG");
        private readonly    DataPath    dataPathAlvatecTagRegEx =   new DataPath("AlvatecDeviceInformation.TAG.ValidationRegex");
        private readonly    DataPath    dataPathAlvatecTagTooltip =   new DataPath("AlvatecDeviceInformation.TAG.ErrorHelp");
        /// <summary>
        /// Session path of the topology XML, both subscribed and written by this control.
        /// </summary>
        readonly    DataPath    dataPathXmlTopology =   new DataPath("Topology.XmlTopologyDocument");


        /// <summary>
        /// Cached from the session and handed to each ChangeTag dialog.
        /// </summary>
        private Regex   tagsRegEx;
        private string  tagsTooltip;

        /// <summary>
        /// Handles each update in the batch by client reference: topology XML and flags, regex,
        /// tooltip text or root tag.
        /// </summary>
        private void ObserverUpdate(
            object                      sender, 
            ObserverUpdateEventArgs     e)
        {
            foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData container in e.Updates)
            {
                switch (container.ClientReference)
                {
                    case (int)enumSubscriptionId.XmlTopology:
                        // The topology is processed when the value changed, or on the first update
                        // while the parameter state is not yet initialized.
                        if (container.ValueChanged || !this.parameterState.IsInitialized)
                        {
                            XmlDocumentValue    doc     =   (XmlDocumentValue)container.Value;

                            XmlDocument         xml     =   doc.Value;

                            // An incoming document whose XML equals the current one, as after this
                            // control's own write, does not rebuild the model.
                            if(xml.InnerXml != this.xmlTopology.InnerXml)
                            {
                                this.xmlTopology    =   xml;

                                // Blank XML starts an empty model; anything else goes through the
                                // overridable deserialization hook.
                                if(this.xmlTopology.InnerXml.Trim().Length == 0)
                                {
                                    this.PrepareNewDocument();
                                }
                                else
                                {
                                    this.OnUpdateXmlTopology(this.xmlTopology);
                                }
                            
                                // The parameter state becomes initialized only after a differing
                                // document was taken over.
                                this.parameterState.IsInitialized   =   true;
                            }
                        }

                        // Flags are skipped only when the value changed and the flags did not; in
                        // every other case they are copied into the parameter state.
                        if (!container.FlagsChanged && container.ValueChanged)
                        {
                            break;
                        }
                        
                        IDataObjectFlagsValue   topologyFlags   =   (IDataObjectFlagsValue)container.Flags;

                        this.parameterState.DataObjectFlags =   topologyFlags;

                        break;
                    
                    case (int)enumSubscriptionId.AlvatecTagRegEx:

                        // Replaces the cached regex used by later tag dialogs; dialogs already
                        // open keep the one they received.
                        this.tagsRegEx          =   ((RegexValue)container.Value).Value;

                        break;

                    case (int)enumSubscriptionId.AlvatecTagTooltip:

                        LocalizedStringValue    tooltipValue    =   (LocalizedStringValue)container.Value;
                        // The session value is a resource key; the displayed tooltip is looked up
                        // through the ResourceManager.
                        this.tagsTooltip        =   this.ResourceManager.GetString(tooltipValue.Value);

                        break;

                    case (int)enumSubscriptionId.AlvatecTag:

                        // Changes the ALVATEC tag without writing it back, because the value came from
                        // the session.
                        this.alvatec.TagName        =   ((StringValue)container.Value).Value;
                            
                        // Lets subclasses refresh the displayed tag after the model was changed
                        // from the session.
                        this.OnAlvatecTagChanged();

                        break;

                    default:

                        // An ID outside the enum means a subscription this switch does not handle.
                        DbC.Fail(this, "Received unused ClientReference ID: " + container.ClientReference);

                        break;
                }
            }
        }

        /// <summary>
        /// Checks each write result; the client references of the write are not used.
        /// </summary>
        private void ObserverWriteCompleteNotification(
            CoDIAException      exception,
            int[]               clientRefs)
        {
            DbC.Assert(this, exception == CoDIAException.Success, string.Format("Observer Write failed: {0}!", exception));
        }



        /// <summary>
        /// Default load: clear or create the model through PrepareNewDocument, then deserialize the
        /// XML into it. Overrides replace both steps.
        /// </summary>
        protected virtual void OnUpdateXmlTopology(
            XmlDocument     topology)
        {
            this.PrepareNewDocument();
            this.alvatec.DeSerialize(topology);
        }
        
        /// <summary>
        /// Default save: serialize the model into the given document just before it is written to
        /// the session.
        /// </summary>
        protected virtual void OnBeforeWriteTopologyToSession(
            XmlDocument     topology)
        {
            this.alvatec.SerializeAlvatec(topology);
        }

        /// <summary>
        /// Subclass setup hook, called from DoIntialize after the model exists and before the
        /// subscriptions are added.
        /// </summary>
        protected virtual void Initialize ()
        {
        }

        /// <summary>
        /// Hook for subclasses; the dialog close handlers here call only the rearrange hook, not
        /// this one.
        /// </summary>
        protected virtual void OnChangeAddressDialogClosed (TreeNode node)
        {
        }

        /// <summary>
        /// Called after renumbering has been written to the session, with the port node.
        /// </summary>
        protected virtual void OnRearrangeDialogClosed (TreeNode node)
        {
        }

        /// <summary>
        /// Called after the root tag was set from a session update.
        /// </summary>
        protected virtual void OnAlvatecTagChanged ()
        {
        }

        protected virtual void OnAlvatecChildDataChanged ()
        {
        }

        /// <summary>
        /// Called at the end of PrepareNewDocument, once the model is empty or newly created.
        /// </summary>
        protected virtual void OnPrepareNewDocument ()
        {
        }

        /// <summary>
        /// Called after the data state was mirrored from the parameter state.
        /// </summary>
        protected virtual void OnParameterDateStateChanged ()
        {
        }

        /// <summary>
        /// Called last in AlvatecSystemChanged, after the session write.
        /// </summary>
        protected virtual void OnAlvatecSystemChanged ()
        {
        }

        /// <summary>
        /// Default limit check: the port passes while its direct child count is at most MaxCount,
        /// so 32 children pass a limit of 32 and 33 fail.
        /// </summary>
        protected virtual bool CheckPortNodesCountInternal(
            TreeNode    port,
            int         MaxCount)
        {
            return port.Nodes.Count <= MaxCount;
        }

        #endregion // IDataManager management
    }
}
