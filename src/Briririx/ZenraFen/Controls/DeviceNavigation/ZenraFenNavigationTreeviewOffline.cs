/*
 * Navigation tree for offline device data: Initialize loads an embedded XML template into the
 * virtual tree, filtered by TemplateFilter. It builds typed nodes from each template's
 * NavigationLevel, resolves each node's relative data path against its ancestors and subscribes an
 * observer to that node's block-tag data. On a selection change, PerformSwitch copies the selected
 * node's data path and level into the DataPath provider and raises NavigationLevelChanged or
 * AdmSelectionChanged. With EnsureUnmodifiedSessionOnSwitch set, the change is first cancelled and
 * replayed only after the interaction manager confirms. The session manager must arrive through
 * IManagedSessionController.Initialize before any switch that changes data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using BrinoLin.Infrastructure.Localization;
using Xceed.SmartUI;
using System.Drawing;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	/// <summary>
	/// FF Diagnostic Navigation Treeview Class
	/// </summary>
	public partial class ZenraFenNavigationTreeviewOffline : VirtualXceedTreeview,
		IManagedDataComponent, IDataPathProvider, IManagedSessionController, IManageableControl
	{

		/// <summary>
		/// Set by the data-component Initialize; sessionManager is set only by the explicit
		/// IManagedSessionController.Initialize.
		/// </summary>
		protected IResourceManager resourceManager;
		protected ISessionManager sessionManager;
		protected IDataManager dataManager;
		protected IInteractionManager interactionManager;

        /// <summary>
        /// currentNode is the node last handled by PerformSwitch; newNode holds the target of a
        /// cancelled selection while confirmation is pending.
        /// </summary>
        protected VirtualTreeNode currentNode, newNode;   // helper for switch

		/// <summary>
		/// Maps each observer subscription id (2000 plus a counter) to the node whose block-tag
		/// data it watches.
		/// </summary>
		private Hashtable nodeSubscriptionHash = new Hashtable();

		private Observer observer;
		private int nodeBlockTagSubscriptionId = 0;

		private DataPathProvider dataPathProviderImpl;

		/// <summary>
		/// Selection state compared in PerformSwitch; -1 means no ADM node or segment is selected.
		/// </summary>
		private ZenraFenNavigationLevel navigationLevel = ZenraFenNavigationLevel.Undefined;
		private int admAddress = -1;
		private int segmentIndex = -1;

		private string templateFilter = null;
		private bool ensureUnmodifiedSessionOnSwitch = false;
	
		//******************************************
		//***           Construction             ***
		//******************************************

		public ZenraFenNavigationTreeviewOffline() : base()
		{
			CommonInitialize();
		}

		public ZenraFenNavigationTreeviewOffline(System.ComponentModel.IContainer components) : base(components)
		{
			CommonInitialize();
		}

		public ZenraFenNavigationTreeviewOffline(Type callerType) : base(callerType)
		{
			CommonInitialize();
		}

		private void CommonInitialize()
		{
			//letting the border disappear (only for different styles in designer, because of the styleability of SmartUI-controls)
			SingleLineBorders border = new SingleLineBorders();
			// Border takes the control's background colour so it does not show.
			border.Color = this.BackColor;

            Items.Borders = border;	

			// Data path properties and events of this control are all delegated to this provider.
			dataPathProviderImpl = new DataPathProvider(this);
		}

		//******************************************
		//***              Properties            ***
		//******************************************

		
		
		/// <summary>
		/// Returns or sets the UIStyle of the underlying Xceed control
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Xceed.SmartUI.UIStyle.UIStyle UIStyle
		{
			get
			{
				return base.UIStyle;
			}
			set
			{
				base.UIStyle = value;
			}
		}




		/// <summary>
		/// Gets/sets template filter for mulit-device support
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		public string TemplateFilter
		{
			get
			{
				return templateFilter;
			}
			set
			{
				templateFilter = value;				
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool EnsureUnmodifiedSessionOnSwitch
		{
			get
			{
				return ensureUnmodifiedSessionOnSwitch;
			}
			set
			{
				ensureUnmodifiedSessionOnSwitch = value;				
			}
		}

		/// <summary>
		/// Gets the current tree level
		/// </summary>
		public ZenraFenNavigationLevel NavigationLevel
		{
			get
			{
				return navigationLevel;
			}
		}

		/// <summary>
		/// Gets the current ADM_ADDRESS
		/// </summary>
		public int AdmAddress
		{
			get
			{
				return admAddress;
			}
		}

		/// <summary>
		/// Gets the current segment index
		/// </summary>
		public int SegmentIndex
		{
			get
			{
				return segmentIndex;
			}
		}
		
		/// <summary>
		/// The context identifier of the underlying data object's
		/// offline data image
		/// </summary>
		protected virtual string BlockTagDescriptor
		{
			// Appended to each node's resolved data path to form its subscription path; subclasses
			// may return another context.
			get { return "BlockTagOffline"; }
		}

		//******************************************
		//***              Methods               ***
		//******************************************

		#region Data Component Base methods: Initialize and Release
			public virtual void Initialize(
				IDataManager dataManager, 
				IInteractionManager interactionManager,
				IInformationManager informationManager,
				IResourceManager resourceManager)
		{
			this.resourceManager = resourceManager;
			this.interactionManager = interactionManager;
			this.dataManager = dataManager;
			
			// Created before InitializeTreeNodes, which adds one subscription per qualifying node
			// to it.
			observer = new Observer(this);

			// NodeCreating must be attached before LoadTemplate so the template's nodes are built
			// as the typed nodes chosen in VT_NodeCreating.
			VT.NodeCreating += new VirtualTreeNodeCreationEventHandler(VT_NodeCreating);
			VT.SelectedNodeChanged += new VirtualTreeNodeChangedEventHandler(VT_SelectedNodeChanged);
			VT.SelectedNodeChanging += new VirtualTreeNodeChangingEventHandler(VT_SelectedNodeChanging);

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities in the embedded config are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ResourceManager.GetEmbeddedResourceFromAssembly(System.Reflection.Assembly.GetExecutingAssembly(),"ZenraFenNavigationTreeviewConfig.xml"));

			VT.LoadTemplate(xmlDoc, templateFilter);

			InitializeTreeNodes();

			// Observer ladungsfertig machen
			observer.Update += new ObserverUpdateEventHandler(Observer_Update);
			// Enabled and registered with the data manager only after all node subscriptions have
			// been added.
			observer.Enabled = true;
			this.dataManager.AddObserver(observer);
		}

		public virtual void Release(ReleaseReason reason)
		{
			observer.Release();
		}
		#endregion DataComponent Base methods

		#region IManagedSessionController implementation

		/// <summary>
		/// Receives the <see cref="ISessionManager"/> for use during the session.
		/// </summary>
		/// <param name="sessionManager">The 
		/// <see cref="ISessionManager"/> to use.</param>
		/// <param name="interactionManager">The application's
		/// official <see cref="IInteractionManager"/>.</param>
		/// <param name="informationManager">The application's
		/// official <see cref="IInformationManager"/>.</param>
		/// <param name="resourceManager">The globally shared
		/// <see cref="IResourceManager"/> instance.</param>
		void IManagedSessionController.Initialize(
			ISessionManager sessionManager, 
			IInteractionManager interactionManager, 
			IInformationManager informationManager,
			IResourceManager resourceManager)
		{
			// Only the session manager is kept here; the other managers come through the
			// data-component Initialize.
			this.sessionManager = sessionManager;
		}
		#endregion IManagedSessionController

		#region IDataPathProvider implementation

		[System.ComponentModel.Category("Codia Data")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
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

		private void ResetDataPath()
		{
			DataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
		}

		/// <summary>
		/// Designer pattern: DataPath is serialized only when non-empty, and ResetDataPath restores
		/// Empty.
		/// </summary>
		private bool ShouldSerializeDataPath()
		{
			return dataPathProviderImpl.DataPath.Length>0;
		}

		[System.ComponentModel.Category("Codia Data")]
		[System.ComponentModel.DefaultValue(false)]	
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

		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.Category("Codia Data")]
		public IDataPathProvider RootPathProvider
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

		[System.ComponentModel.Browsable(false)]
		public DataPath FullDataPath
		{
			get
			{
				return dataPathProviderImpl.FullDataPath;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool FullDataPathValid
		{
			get
			{
				return dataPathProviderImpl.FullDataPathValid;
			}
		}

		[Category("Codia Events")]
		public event DataPathChangedEventHandler FullDataPathChanged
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
		#endregion DataPathProvider implementation


		//********************************************************
		//***         Treeview override implementation         ***
		//********************************************************
		
		private void VT_NodeCreating(object sender, VirtualTreeNodeCreationEventArgs e)
		{
			// A null template skips the typed checks and yields a plain ZenraFenNavigationNode
			// below.
			if (e.Template != null)
			{				
				//Als Navigationslevel wird standardmaeßig die Tiefe des Knotens aus dem Tree zurückgegeben. Dies kann hier
				//jedoch ueberschrieben werden
				if (e.Template.Properties["NavigationLevel"] == ZenraFenNavigationLevel.AdmSegment.ToString())
				{
					// Template NavigationLevel "AdmSegment" gives a segment node, "AdmTransducer"
					// an ADM node; other values or a missing property give the plain node.
					e.NewNode = new ZenraFenNavigationSegmentNode(e.Template);
				}
				else if (e.Template.Properties["NavigationLevel"] == ZenraFenNavigationLevel.AdmTransducer.ToString())
				{
					e.NewNode = new ZenraFenNavigationAdmNode(e.Template);
				}

			}
			if (e.NewNode == null)
			{
				e.NewNode = new ZenraFenNavigationNode(e.Template);
			}
		}

		private void InitializeTreeNodes()
		{
			// Each subnode is cast to ZenraFenNavigationNode, so every node the tree creates must
			// be of that type or derived from it.
			foreach (ZenraFenNavigationNode n in VT.RootNode.GetAllSubNodes())
			{
				n.Initialize(null);

				if (n.Properties.Contains(XmlResourceAttributes.Namespace))
				{
					// Nodes with a resource namespace get localized text, and the name is set to
					// the same text.
					n.Text = n.GetNodeText(resourceManager);
					n.Name = n.Text;
				}

				//das soll heissen: ein knoten der einen absolut gueltigen datenpfad besitzt z.b. action
				if (n.Properties["DataPath"] != null && n.Properties[BlockTagDescriptor] != null)
				{
					// Only nodes with both a DataPath and a block-tag property get a subscription.
					string dataPath = n.Properties["DataPath"];

					VirtualTreeNode parent;

					// While the path still contains "%." and an ancestor remains, the last '%' is
					// replaced with that ancestor's DataPath property. Example: node "%.Sub",
					// parent "%.Mid", grandparent "Root": first pass gives "%.Mid.Sub", second
					// gives "Root.Mid.Sub", and the loop stops.
					for (parent=n.Parent; dataPath.LastIndexOf("%.") >= 0 && parent != null; parent=parent.Parent)
					{
						int index = dataPath.LastIndexOf("%");

						//den '%' zeichen ersetzen wir durch den datenpfad des eltern knotens
						dataPath = dataPath.Remove(index, 1);
						dataPath = dataPath.Insert(index, parent.Properties["DataPath"]);
					}

					//if the node contains a 'idx', we should add it to the DataPath
					//e.g.: Aktionen[{0}]; If idx=1 => Aktionen[0]
					if (n.Properties["idx"] != null)
					{
						//get idx as string
						string strIdx = n.Properties["idx"];

						//parse into int
						//subtract 1 because the index in ff starts with '1'
						int idx = int.Parse(strIdx) - 1;

						//String.Format Syntax: String.Format("{0}", foo, bar);
						dataPath = String.Format(dataPath, idx);

						// Only in the idx case is the resolved path written back to the node's
						// properties; otherwise the property keeps its template form.
						n.Properties["DataPath"] = dataPath;
					}


					//komplettierter datenpfad können wir jetzt anfordern

					DataPath dataRef = new DataPath(dataPath);
					// Subscription path is the resolved path extended by the block-tag descriptor,
					// e.g. "Root.Mid.Sub" plus "BlockTagOffline".
					dataRef = dataRef.Append(new DataPath(n.Properties[BlockTagDescriptor]));

					// Ids run 2000, 2001, ... in node order, and the hash lets an observer update
					// be traced back to its node.
					observer.AddSubscription(2000 + nodeBlockTagSubscriptionId, dataRef);
					nodeSubscriptionHash[(2000 + nodeBlockTagSubscriptionId)] = n;
					nodeBlockTagSubscriptionId++;
				}
			}
        }
        private void VT_SelectedNodeChanging(object sender, VirtualTreeNodeChangingEventArgs e)
        {
            // With confirmation required, every selection change is cancelled here and the target
            // remembered; the switch happens only in UnmodifySessionComplete.
            if (this.ensureUnmodifiedSessionOnSwitch)
            {
                this.newNode = e.NewNode;
                this.interactionManager.EnsureUnmodifiedSessionOnViewSwitch(new SequenceResultDelegate(UnmodifySessionComplete));
                e.Cancel = true;
            }

        }

        private void VT_SelectedNodeChanged(object sender, VirtualTreeNodeChangedEventArgs e)
        {
            // When confirmation is required the tree's own change does nothing, since the switch
            // is driven from the confirmation callback.
            if (!this.ensureUnmodifiedSessionOnSwitch)
            {
                PerformSwitch();
            }
        }

        private void UnmodifySessionComplete(bool canContinue)
        {
            // If the session may not be left, the old selection stays and no switch is made.
            if (canContinue)
            {
                // Selected silently so the change is not cancelled again by
                // VT_SelectedNodeChanging.
                this.SelectedNodeSilent(this.newNode);
                PerformSwitch();
            }
        }
		
		protected void SelectedNodeSilent(VirtualTreeNode node)
		{
			// Both handlers are detached around the assignment so a programmatic selection raises
			// neither, then attached again.
			VT.SelectedNodeChanged -= new VirtualTreeNodeChangedEventHandler(VT_SelectedNodeChanged);
			VT.SelectedNodeChanging -= new VirtualTreeNodeChangingEventHandler(VT_SelectedNodeChanging);
			VT.SelectedNode = node;
			VT.SelectedNodeChanged += new VirtualTreeNodeChangedEventHandler(VT_SelectedNodeChanged);
			VT.SelectedNodeChanging += new VirtualTreeNodeChangingEventHandler(VT_SelectedNodeChanging);
		}
		/// <summary>
		/// Will be called in overridden VT_Nodechanged-eventhandler
		/// </summary>
        protected virtual void PerformSwitch()
        {
            //Das ausgewählte Treeview-Element muß gecastet werden
            currentNode = VT.SelectedNode;

            //Datapath und Navigationslevel werden vom Node uebernommen
            ZenraFenNavigationNode node = currentNode as ZenraFenNavigationNode;
            //Parameter zum aktualisieren
            bool dataChanged = node.NavigationLevel != navigationLevel || !this.DataPath.Equals(node.DataPath);
            // Observer registration is suspended and the path marked invalid while level and path
            // change, and resumed at the end once the new path is set.
            if (dataChanged)
            {
                sessionManager.SuspendObserverRegistration(this);

                DataPathValid = false;

                if (node.NavigationLevel != navigationLevel)
                {
                    navigationLevel = node.NavigationLevel;
                    OnNavigationLevelChanged();
                }
            }

            int newAdmAddress = -1;
            int newSegmentIndex = -1;
            // A segment node's parent must be an ADM node, whose address is taken; any other node
            // type resets both values to -1.
            if (currentNode is ZenraFenNavigationSegmentNode)
            {
                newSegmentIndex = (currentNode as ZenraFenNavigationSegmentNode).SegmentIndex;
                newAdmAddress = (currentNode.Parent as ZenraFenNavigationAdmNode).AdmAddress;
            }
            else if (currentNode is ZenraFenNavigationAdmNode)
            {
                newAdmAddress = (currentNode as ZenraFenNavigationAdmNode).AdmAddress;
            }

            bool admAddressChanged = newAdmAddress != admAddress;
            bool segmentIndexChanged = newSegmentIndex != segmentIndex;
            // One event reports both changes; the flags go to OnAdmSelectionChanged.
            if (admAddressChanged || segmentIndexChanged)
            {
                admAddress = newAdmAddress;
                segmentIndex = newSegmentIndex;
                OnAdmSelectionChanged(admAddressChanged, segmentIndexChanged);
            }

            if (dataChanged)
            {
                // BeginInit and EndInit bracket the path and validity so the provider applies them
                // together.
                dataPathProviderImpl.BeginInit();
                // A node without a data path leaves the control with an empty, invalid path.
                if (node.DataPath == null)
                {
                    DataPath = PrireLin.Frameworks.GUIBase.DataPath.Empty;
                    DataPathValid = false;
                }
                else
                {
                    DataPath = node.DataPath;
                    DataPathValid = true;
                }
                dataPathProviderImpl.EndInit();
                sessionManager.ResumeObserverRegistration(this);
            }
        }
		
		/// <summary>
		/// Triggert das Ereignis "NavigationLevelChanged"
		/// </summary>
		protected virtual void OnNavigationLevelChanged()
		{
			// Checked because the event may have no subscribers.
			if (NavigationLevelChanged != null)
			{
				NavigationLevelChanged(this, EventArgs.Empty);
			}
		}

		#region Navigationlevel Changed Event
		public event EventHandler NavigationLevelChanged;	
		#endregion
		
		#region ADM selection changed Event
		public event EventHandler AdmSelectionChanged;
		/// <summary>
		/// The change flags are available to overrides; the raised event itself carries empty
		/// arguments.
		/// </summary>
		protected virtual void OnAdmSelectionChanged(bool admAddressChanged, bool segmentIndexChanged)
		{
			if (AdmSelectionChanged != null)
			{
				AdmSelectionChanged(this, EventArgs.Empty);
			}
		}
		#endregion ADM selection changed Event

		
	}//class
}//namespace
