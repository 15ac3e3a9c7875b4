using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;

using CoDIA;
using BrinoLin.Services.Application;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.Design;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Infrastructure.Helper;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.BaseControls;

namespace Briririx.Alvatec.Controls.AlvatecTopology
{
	/// <summary>
	/// This user control is used to
	/// show the ALVATEC topology as tree view
	/// </summary>	
	[Designer(typeof(ControlDataPathProviderDesigner))] // NOTE: Set a  provider designer, because don't want to display DataPath Browser
	public class AlvatecTopologyTreeview : ContainerUserControl, IManagedDataComponent, IManageableControl, IDataPathProvider
	{
		#region	 Subscription related enums...

		// Describes the subscription IDs that are used by this control.
		// The values are used as parameters to AddSubscription, for
		// example.
		private enum SubscriptionId
		{
			Topology,
		}

		#endregion

		#region TopologyNodes

		/// <summary>
		/// Specifies a enum of possible TopologyNode types
		///</summary>
		public enum TopologyNodeType
		{
			///<summary>
			/// The QuameRen Diagnostic Server
			///</summary>
			Alvatec,

			/// <summary>
			/// Represents a single fieldbus port
			///</summary>
			Port,

			/// <summary> 
			///  The diagnostic module (HD2-DM-A)
			///</summary>
			Adm,

			///<summary>
			/// A segment
			///</summary>
			Segment,

			///<summary>
			/// A field device
			///</summary>
			FieldDevice
		}

		///<summary>
		/// Abstract base class to derive specific topology node types from
		///</summary>
		public abstract class TopologyNode : TreeNode
		{
			#region private Fields
			TopologyElement _element;
			TopologyContext _context;
			readonly Guid _key;
			int _stateImageIndex;
			bool _isObsolete;
			readonly AlvatecTopologyTreeview _parentControl;
			#endregion

			#region protected Fields
			protected TopologyNodeType _nodeType;
			protected bool _isSorted;
			#endregion

			#region Abstract Elements
			protected abstract String Titel {get;}		
			#endregion

			/// <summary>
			/// Adds child node
			///<param name="childNode"></param>
			///</summary>
			public void AddChildNode(TopologyNode childNode)
			{
				// A new child makes the child order unknown, so the next Sort handles this node
				// again.
				Nodes.Add(childNode);
				_isSorted = false; 
			}

			/// <summary>
			/// Gets or sets if node is obsolete or not and invokes same for child nodes
			///</summary>
			public bool IsObsolete
			{
				get{return _isObsolete;}
				set 
				{
					_isObsolete = value;
					// The flag is passed down to all descendants, so the whole subtree is treated
					// as obsolete.
					foreach(TopologyNode child in Nodes) {child.IsObsolete = value;}
				}				
			}

			/// <summary>
			/// Can be used to sort by items
			///</summary>
			public Guid Key
			{
				get{return _key;}
			}
			
			/// <summary>
			/// Gets the <see cref="TopologyNodeType"></see>
			///</summary>
			public TopologyNodeType NodeType
			{
				get{return _nodeType;}
			}

			/// <summary>
			/// Looks for node with specific key and returns it.
			///</summary>
			///<param name="key">specifies the key of node that should be returned</param>
			///<returns>the node</returns>
			public TopologyNode Find(Guid key)
			{
				foreach (TopologyNode node in Nodes)
				{
					if( node._key == key)
					{
						return node;
					}
				}
				return null;
			}

			/// <summary>
			/// Gets the <see cref="TopologyContext"></see>
			///</summary>
			public TopologyContext Context
			{
				get{return _context;}
			}
			
			/// <summary>
			/// The Constructor
			///</summary>
			///<param name="parentControl">Reference onto instance of <see cref="AlvatecTopologyTreeview"/></param>
			///<param name="context">The context object that references the TopologyElement</param>
			///<param name="element">The TopologyElement</param>
			protected TopologyNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
			{
				_parentControl = parentControl;
				_element = element;
				_key = _element.Id;
				_context = context;

				// The image delegates are optional. Without them the node keeps the default image
				// index and state 0.
				if (_parentControl.getImageIndexDel != null)
				{
					ImageIndex = _parentControl.getImageIndexDel(_element, _context);
					SelectedImageIndex = ImageIndex;
				}

				if (_parentControl.getStateImageIndexDel != null)
				{
					_stateImageIndex = _parentControl.getStateImageIndexDel(_element, _context);
				}
			}


			/// <summary>
			/// This flag is set at the last by the sort method. 
			///</summary>
			public bool IsSorted
			{
				get{return _isSorted;}
			}

			/// <summary>
			/// Initializes the node with the titel. It should be always called just after its creation.
			/// This ensures that all nodes are completly initialized. See contructor of derived nodes.
			/// We don't want to call it in the constructor it self. So that is done beforehand.
			///</summary>
			public void Initialize()
			{
				Text = Titel;
			}

			/// <summary>
			/// Sorts the nodes by its titel and invoke same for all subnodes.
			/// Sort is only executed when: it is not marked as sorted, all subnodes are sorted, all subnodes titles are unchanged.
			///</summary>
			public void Sort()
			{
				// Nodes at LastVisibleNodeType have no shown children, so they are neither sorted
				// nor recursed into. They are still marked as sorted.
				if(NodeType != _parentControl.LastVisibleNodeType)
				{
					// Sorting needs the native handle, so a node that is not in a tree only gets
					// the flag set.
					if(!_isSorted && TreeView != null)
					{
						(TreeView as TopologyTreeView).SortChildren(this);
					}
					foreach (TopologyNode node in Nodes) {node.Sort();}
				}
				_isSorted = true;
			}

			private void InternalUpdate()
			{
				String newTitel = Titel;

				// Check if titel is changed and node is still attached to a tree
				// and adapt the title
				if(Text != newTitel)
				{
					Text = newTitel;
					/*For sorting again*/
					if(Parent != null)
					{
						(Parent as TopologyNode)._isSorted = false;
					}
				}
				
				// Update the ImageIndex
				int newIndex = this.ImageIndex;
				if (_parentControl.getImageIndexDel != null)
				{
					newIndex = _parentControl.getImageIndexDel(_element, _context);
				}
				// Images and the state icon are applied only while the node is attached, because
				// the state icon needs the native handle.
				if (ImageIndex != newIndex && TreeView != null)
				{
					ImageIndex = newIndex;
					SelectedImageIndex = newIndex;
				}

				// Update DataState
				int oldStateIndex = _stateImageIndex;
				if(_parentControl.getStateImageIndexDel != null)
				{
					_stateImageIndex = _parentControl.getStateImageIndexDel(_element, _context);
				}

				if(oldStateIndex != _stateImageIndex && TreeView != null)
				{
					(TreeView as TopologyTreeView).SetTreeNodeState(this);
				}
			}

			/// <summary>
			/// Updates TopologyNode by specified TEAlvatec
			///</summary>
			///<param name="root">The TEAlvatec that contains the information we need to track down the TopologyElement and context</param>
			public void Update_(TEAlvatec root)
			{

				// The element is looked up again through the stored context. The assert checks
				// that the context still leads to the element with the same id.
				_element = root.Get(_context);
				DbC.Assert(this, _element.Id.Equals(_key), "Wrong Element ID for " + _element.Tag, null);

				InternalUpdate();
			}

			/// <summary>
			/// Update the node with new TopologyContext and TopologyElement
			///<param name="ctx">The new <see cref="TopologyContext"></see></param>
			///<param name="element">The new <see cref="TopologyElement"></see></param>
			///</summary>
			public void Update_(TopologyContext ctx, TopologyElement element)
			{
				DbC.Assert(this, element.Id.Equals(_key), "Wrong Element ID for " + _element.Tag, null);

				_element = element;
				// An update must not change the context type, because the node's subclass and
				// title depend on it.
				DbC.Assert(this, _context.Type == ctx.Type,  "Invalid TopologyContext type", null);
				_context = ctx;

				InternalUpdate();
			}

			/// <summary>
			/// Gets the <see cref="TopologyElement"></see>
			///<returns>See above</returns>
			///</summary>
			public TopologyElement BoxedElement
			{
				get{return _element;}
			}

			/// <summary>
			/// Gets the revision of context. Can be used to compare.
			///</summary>
			public ushort ContextRevision
			{
				get{return _context.ContextRevision;}
			}

			/// <summary>
			/// Gets the StateImageIndex
			///</summary>
			public int StateImageIndex
			{
				get{return _stateImageIndex;}
			}
		}

		///<summary>
		/// This class is used to create specific TopologyNode's
		///</summary>
		public abstract class TopologyNodeFactory
		{
			/// <summary>
			/// Creats a TopologyNode
			///<param name="parentControl">Reference onto instance of <see cref="AlvatecTopologyTreeview"></see> </param>
			///<param name="context">The TopologyContext</param>
			///<param name="element">The TopologyElement</param>
			///</summary>
			public static TopologyNode Create(AlvatecTopologyTreeview parentControl, TopologyContext context, TopologyElement element)
			{
				TopologyNode node = null;
				switch(context.Type)
				{
					case TopologyContext.ContextType.Alvatec:
						node = new AlvatecNode(parentControl, context, element);											
						break;
					case TopologyContext.ContextType.Port:
						node = new PortNode(parentControl, context, element);
						break;
					case TopologyContext.ContextType.Adm:
						node = new AdmNode(parentControl, context,element);
						break;
					case TopologyContext.ContextType.Segment:
						node = new SegmentNode(parentControl, context, element);
						break;
					case TopologyContext.ContextType.FieldDevice:
						node = new FieldDeviceNode(parentControl, context, element);						
						break;
					case TopologyContext.ContextType.DiagnosticPort:
						node = new UnassignedDiagnosticsPortNode(parentControl, context, element);
						break;

					default:
						DbC.Fail(typeof(TopologyNodeFactory), "Invalid TopologyContext type", null);
						break;
				}
				// Initialize runs after the subclass constructor, so Titel can use fields the
				// subclass set. With an unknown context type, node is null here if DbC.Fail
				// returns.
				node.Initialize();
				return node;
			}
		}

		///<summary>
		/// Represents a Alvatec node. It is the uppermost tree node and holds all subnodes
		///</summary>
		public class AlvatecNode : TopologyNode
		{
			///<summary>
			/// Creates a node for the QuameRen Diagnostic Server (ALVATEC).
			///</summary>
			/// <param name="parentControl"></param>
			/// <param name="context"></param>
			/// <param name="element"></param>
			public AlvatecNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
				: base(parentControl, context, element)
			{
				_nodeType = TopologyNodeType.Alvatec;
			}

			/// <summary>
			/// Returns the titel
			///</summary>
			protected override string Titel
			{
				get
				{
					return string.Format("<{0}>QuameRen Diagnostic Server", BoxedElement.Tag);
				}
			}
		}

		///<summary>
		/// Represents a port node.
		///</summary>
		public class PortNode : TopologyNode
		{
            private String _unassignedText;

			public PortNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
				: base(parentControl, context, element)
			{
				_nodeType = TopologyNodeType.Port;
                _unassignedText = parentControl.resourceManager.GetString("Alvatec.Controls.Strings", "AlvatecTopologyTreeView.NodePortUnassigned", "69f99631-10a3-4aa3-b261-eb9f1018801f", "???", "The text of a Port Node when type is Diagnostic Gateway and IP not set (ATTENTION: The Project Builders are not affected by this)");
			}

			private TEPort Port
			{
				get{return BoxedElement as TEPort;}
			}

			/// <summary>
			/// Returns the titel
			///</summary>
			protected override String Titel
			{
				get
				{
                    // An empty address shows the localized text instead of a formatted address.
                    if (Port.Address.Address.Length == 0)
                    {
                        return string.Format("<{0},{1}>Port", _unassignedText, Port.Tag);
                    }
                    else
                    {
                        return string.Format("<{0},{1}>Port", Port.Address.GetFormatedAddress(), Port.Tag);
                    }
				}
			}
		}

		///<summary>
		/// Represents an Adm node
		///</summary>
		public class AdmNode : TopologyNode
		{
			public AdmNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
				: base(parentControl, context, element)
			{
				_nodeType = TopologyNodeType.Adm;
			}

			private TEAdm Adm
			{
				get{return BoxedElement as TEAdm;}
			}

			/// <summary>
			/// Returns the titel
			///</summary>
			protected override String Titel
			{
				get
				{
					// d3 pads the address to three digits. For example, 7 becomes "007".
					return string.Format("<{0:d3},{1}>HD2-DM-A", Adm.Address, Adm.Tag);
				}
			}
		}

		///<summary>
		/// Represents a simple segment node
		///</summary>
		public class SegmentNode : TopologyNode
		{
			public SegmentNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
				: base(parentControl, context, element)
			{
				_nodeType = TopologyNodeType.Segment;
			}

			private TESegment Segment
			{
				get{return BoxedElement as TESegment;}
			}

			/// <summary>
			/// Returns the titel
			///</summary>
			protected override String Titel
			{
				get
				{
					return string.Format("<{0},{1}>Segment", Segment.Channel, BoxedElement.Tag);
				}
			}
		}

		///<summary>
		/// Represent a field device node
		///</summary>
		public class FieldDeviceNode : TopologyNode
		{
			public FieldDeviceNode(AlvatecTopologyTreeview parentControl,   TopologyContext context, TopologyElement element)
				: base(parentControl, context, element)
			{
				_nodeType = TopologyNodeType.FieldDevice;
			}

			private TENode FieldDevice
			{
				get{return BoxedElement as TENode;}
			}

			/// <summary>
			/// Returns the titel
			///</summary>
			protected override String Titel
			{
				get
				{
					return string.Format("<{0:d3}, {1}>Field Device", FieldDevice.Address, BoxedElement.Tag);
				}
			}
		}

        ///<summary>
		/// Represents the Unassigned Diagnostics node.
		///</summary>		
        public class UnassignedDiagnosticsPortNode : TopologyNode
        {
            private String _locTitle = String.Empty;

            public UnassignedDiagnosticsPortNode(AlvatecTopologyTreeview parentControl, TopologyContext context, TopologyElement element)
                : base(parentControl, context, element)
            {
                // This node reports the Port type, so LastVisibleNodeType treats it like a port.
                _nodeType = TopologyNodeType.Port;

                _locTitle = " " + parentControl.resourceManager.GetString("Alvatec.Controls.Strings", "AlvatecTopologyTreeView.NodeUnassignedDiagnosticGateways", "d602145b-baad-4138-b862-f85a23874d30", "Unassigned Diagnostic Gateways", "Tree Node Text for the Unassigned Diagnostic Gateways");
            }

            protected override string Titel
            {
                get 
                { 
                    return _locTitle; 
                }
            }
        }

        /// <summary>
		/// TreeNodeComparer
		///</summary>
		///<exclude/>
		public class TopologyNodeComparer : IComparer
		{
			public int Compare(object x, object y)
			{	
				if (x is TopologyNode && y is TopologyNode)
				{
					// x and y are swapped before the comparison, so the order is reversed. For
					// example, "A" compared with "B" gives a positive result.
					TopologyNode yNode = y as TopologyNode;
					TopologyNode xNode = x as TopologyNode;
					return yNode.Text.CompareTo(xNode.Text);
				}
				
				// Non-TopologyNode arguments fail the contract. The result is -1 only if DbC.Fail
				// returns.
				DbC.Fail(this,"Unexpected arguments", null);
				return -1;
			}
		}		
		#endregion

		#region Delegates

		/// <summary>
		///  Event delegate to handle a SelectedNodeChanged event
		///</summary>
		public delegate void SelectedNodeChangedEventHandler(object sender, AlvatecTopologyTreeViewEventArgs e);

		/// <summary>
		///  Event delegate to handle on status changed event
		///</summary>
		public delegate void OnStatusChangeRequestEventHandler(object sender, AlvatecTopologyTreeViewEventArgs e);

		/// <summary>
		/// This delegate can be used to change the default behavior of the alvatec treeview node image
		///</summary>
		public delegate int GetImageIndex(TopologyElement te, TopologyContext ctx);

		/// <summary>
		/// This delegate can be used to change the default behavior of the alvatec treeview node state image
		///</summary>
		public delegate int GetStateImageIndex(TopologyElement te, TopologyContext ctx);

		#endregion
	
		#region private Fields
		private TreeNode _dragOverNode;
		private ContextMenu contextmenuSortBy;
		private MenuItem menuitemSortAutomatic;
		private AdvancedPanel panelStateImage;
		private AdvancedPictureBox dataStateIcon;
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region protected members

		// Access to the external services.
		protected IDataManager dataManager;
		protected IInteractionManager interactionManager;
		protected IInformationManager informationManager;
		protected IResourceManager resourceManager;
		#endregion


		/// <summary>
		/// A revision of UInt16.MaxValue means there is no valid tree revision. The next update
		/// then rebuilds the tree, because a real revision differs from it.
		/// </summary>
		private uint _currentContextRev = UInt16.MaxValue;
		private TopologyNodeType lastVisibleNodeType = TopologyNodeType.Segment;

		// Implementation of the IDataPathProvider...
		private readonly DataPathProvider dataPathProviderImpl;
		private readonly Observer observer;
	
		private Guid _currentAlvatecId = Guid.Empty;

		private GetStateImageIndex getStateImageIndexDel;
		private GetImageIndex getImageIndexDel;
		private ImageList imageList;
		private ImageList stateImageList;
		private TopologyTreeView treeViewTopology;
		private bool _showDiagnosticGatewayPort;

		private SelectedNodeChangedEventHandler SelectedNodeChangedEvent;
		private OnStatusChangeRequestEventHandler OnStatusChangeRequestEvent;

		/// <summary>
		/// The Constructor
		///</summary>
		public AlvatecTopologyTreeview()
		{
			InitializeComponent();

			dataPathProviderImpl = new DataPathProvider(this);
			dataPathProviderImpl.FullDataPathChanged += new DataPathChangedEventHandler(dataPathProviderImpl_FullDataPathChanged);

			observer = new Observer(this);
			observer.Update += new ObserverUpdateEventHandler(Observer_Update);
		}

		#region Used when disposing

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeViewTopology = new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview.TopologyTreeView();
			this.contextmenuSortBy = new System.Windows.Forms.ContextMenu();
			this.menuitemSortAutomatic = new System.Windows.Forms.MenuItem();
			this.dataStateIcon = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
			this.panelStateImage = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelStateImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewTopology
			// 
			this.treeViewTopology.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewTopology.Enabled = false;
			this.treeViewTopology.ImageIndex = -1;
			this.treeViewTopology.HideSelection = false;
			this.treeViewTopology.Location = new System.Drawing.Point(20, 0);
			this.treeViewTopology.Name = "treeViewTopology";
			this.treeViewTopology.SelectedImageIndex = -1;
			this.treeViewTopology.Size = new System.Drawing.Size(284, 88);
			this.treeViewTopology.TabIndex = 0;
			this.treeViewTopology.Text = "treeViewTopology";
			this.treeViewTopology.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewTopology_AfterSelect);
			this.treeViewTopology.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewNavigation_MouseDown);
			// 
			// contextmenuSortBy
			// 
			this.contextmenuSortBy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuitemSortAutomatic});
			// 
			// menuitemSortAutomatic
			// 
			this.menuitemSortAutomatic.Index = 0;
			this.menuitemSortAutomatic.Checked = true;
			this.menuitemSortAutomatic.Text = "Sort";
			this.menuitemSortAutomatic.Click += new System.EventHandler(this.contextMenuSortItem_Click);
			// 
			// dataStateIcon
			// 
			this.dataStateIcon.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;			
			this.dataStateIcon.Location = new System.Drawing.Point( 0 , 0);
			this.dataStateIcon.Name = "DataStateIcon";
			this.dataStateIcon.Size = new System.Drawing.Size( 16 , 16 );
			this.dataStateIcon.TabIndex = 1;
			this.dataStateIcon.TabStop = false;			
			this.panelStateImage.Controls.Add(this.dataStateIcon);
			this.panelStateImage.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelStateImage.Location = new System.Drawing.Point( 0 , 0);
			this.panelStateImage.Name = "panelStateImage";
			this.panelStateImage.Size = new System.Drawing.Size( 20 , 88 );
			this.panelStateImage.TabIndex = 2;			
			// 
			// AlvatecTopologyTreeview
			// 
			this.Controls.Add(this.treeViewTopology);
			this.Controls.Add(this.panelStateImage);
			this.Name = "AlvatecTopologyTreeview";
			this.Size = new System.Drawing.Size(304, 88);
			this.panelStateImage.ResumeLayout(false);			
			this.ResumeLayout(false);

		}
		#endregion

		#region Controls Properties

		/// <summary>
		/// Gets the topology tree view 
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected TopologyTreeView TreeViewTopology 
		{ 
			get 
			{ 
				return treeViewTopology; 
			} 
		}

		///<summary>
		/// The last visible node can be used to hide special information of a too high tree level. You can hide
		/// all child tree nodes or leave the right clicked node always visible
		///</summary>
		[Category("Codia Data"),DefaultValue(TopologyNodeType.Segment)]
		public TopologyNodeType LastVisibleNodeType 
		{				
			get {return lastVisibleNodeType;}
			set
			{  
				lastVisibleNodeType = value;
			}		
		}


		/// <summary>
		/// Sorted
		///</summary>
		[Category("Codia Data"), DefaultValue(false)]
		public bool Sorted
		{
			get {return treeViewTopology.Sorted;}
			set {treeViewTopology.Sorted = value;}
		}

		/// <summary>
		/// Shows or hides the DiagnosticGatewayPort
		///</summary>
		public bool ShowDiagnosticGatewayPort
		{
			get {return _showDiagnosticGatewayPort;}
			set 
			{
				_showDiagnosticGatewayPort = value;
			}
		}

		/// <summary>
		/// Set a user defined handler that handles the get node image index function
		///</summary>
		///<param name="del">The function body that represents the delegate</param>
		///<param name="iList">An instance of <see cref="System.Windows.Forms.ImageList"/> used to set the ImageList of the TopologyTreeView</param>
		public void SetImageIndexHandler(GetImageIndex del, ImageList iList)
		{
			getImageIndexDel = del;
			imageList = iList;
		}

		///<summary>
		/// Set a user defined handler that handles the get node state image index function
		///</summary>
		///<param name="del">The function body that represents the delegate</param>
		///<param name="iList">An instance of <see cref="System.Windows.Forms.ImageList"/> used to set the StateImageList of the TopologyTreeView</param>
		public void SetStateImageIndexHandler(GetStateImageIndex del, ImageList iList)
		{
			getStateImageIndexDel = del;
			stateImageList = iList;
		}

		/// <summary>
		/// Gets the context from the seelcted node
		///</summary>
		public TopologyContext SelectedNodeContext
		{
			get
			{
				if(treeViewTopology.SelectedNode != null)
				{
					// This assumes every node in the tree is a TopologyNode. With no selection the
					// result is TopologyContext.Uninitialized.
					TopologyNode node = treeViewTopology.SelectedNode as TopologyNode;
					return node.Context;
				}
				return TopologyContext.Uninitialized;
			}
		}
		#endregion

		#region Initialize/Release of Adapter Fields
		private void InitializeControl()
		{
			dataManager.AddObserver(observer);
			treeViewTopology.LabelEdit = false;

			treeViewTopology.StatusIconClick += new TopologyTreeView.StatusIconClickEventHandler(TreeViewTopology_StatusChangeRequestEventHandler);
			treeViewTopology.SpaceKeyUp += new TopologyTreeView.SpaceKeyUpEventHandler(TreeViewTopology_StatusChangeRequestEventHandler);


			treeViewTopology.Enabled = true;

			informationManager.SessionStateChanged += new SessionStateChangedEventHandler(InformationManager_SessionStateChanged);
			// Called once by hand so the observer state matches the current session, not only
			// later changes.
			InformationManager_SessionStateChanged(this, new SessionStateChangedEventArgs(informationManager.SessionState));
		}

		private void ReleaseControl()
		{
			observer.Release();
		}

		private DataState CalcDataState(IDataObjectFlagsValue flags)
		{
			DataState dataState;
			// The constraint check comes first, so a constraint error wins over a session change.
			// For example, unsatisfied constraints together with a session change give
			// UpdatedConstraintError.
			if (flags.AreConstraintsSatisfied == false)
			{
				dataState = DataState.UpdatedConstraintError;
			}
			else if (flags.IsSessionModified == true)
			{
				dataState = DataState.UpdatedError;
			}
			else
			{
				dataState = DataState.UpdatedOk;
			}
			return dataState;
		}
		#endregion

		#region Observer handling

		private void Observer_Update(object sender, ObserverUpdateEventArgs e )
		{
			// A service class wrapped the data container
			// Only one observer, so Updates[0] is OK

			// We only subscribed to ALVATEC topology, so we
			// know the type of e.Updates[0]. 
			BaseSubscriptionService.SubscriptionData item = e.Updates[0];
			// Only one subscription is registered, so Updates[0] is the topology value.
			DbC.Assert(this, item.Value is AlvatecTopologyValue,"Invalid data type", null);

			// NOTE: FlagsChanged may only be checked for first subscription item.
			if (item.FlagsChanged)
			{
				// Calc new state image for subscription
				IDataObjectFlagsValue flags = item.Flags as IDataObjectFlagsValue;
				DataState dataState = CalcDataState(flags);

				if (dataState == DataState.UpdatedOk || dataState == DataState.Initialized)
				{
					dataStateIcon.Image = null;
				}
				else
				{
					if(resourceManager != null)
					{
						dataStateIcon.Image = resourceManager.GetImage(EnumAttributeExtractor.GetEnumEntryImage(dataState));
					}
				}
			}
			
			//NOTE: Must be careful here. Observer Update also called on session change (ChangeState,...)
			// So you have to watch out whether the session was closed by the user (GoOffline,...)

			AlvatecTopologyValue alvatecTopoValue = item.Value as AlvatecTopologyValue;
			TEAlvatec alvatec = alvatecTopoValue.BoxedValue as TEAlvatec;
			
			// A new session has been established - or the last session has been canceled
			// Basically a DBs_R is called - assume that there are no further changes stacked up
			if(alvatec.Revision == UInt16.MaxValue) 
			{
				treeViewTopology.Nodes.Clear();
				_currentContextRev = UInt16.MaxValue;
			}							
			
			// Our TreeNode is of ALVATEC flavour - yet another ALVATEC addressed
			// Cleanup the tree if neccessary.
			if(_currentAlvatecId != alvatec.Id)
			{
				treeViewTopology.Nodes.Clear();
			}

			// Cause tree fill methods and sort are time consuming and expensive
			// we place a treeview update call guard
			treeViewTopology.BeginUpdate();

			TopologyNode alvatecNode = null;

			// Handle block insert
			if( (_currentContextRev != alvatec.Revision) || treeViewTopology.Nodes.Count == 0)
			{
				TreeNode oldSelectedNode = treeViewTopology.SelectedNode;

				// Sort can create nodes selecting the first tree node
				// So we save the selected node and set it later again
				if(treeViewTopology.Nodes.Count > 0)
				{
					TopologyNode firstLevelNode = treeViewTopology.Nodes[0] as TopologyNode;
					// The root node is reused only when its key still matches the ALVATEC id.
					// Otherwise it is removed together with the old selection.
					if(firstLevelNode.Key.Equals(alvatec.Id))
					{
						alvatecNode = firstLevelNode;
					}
					else
					{
						TreeViewTopology.Nodes.Remove(firstLevelNode);	
						oldSelectedNode = null;
					}

				}
				
				// Create topology tree
				if(alvatecNode != null)
				{
					alvatecNode.Update_(alvatec.GetContext(), alvatec);
					alvatecNode.Tag = alvatec;
				}
				else
				{
					alvatecNode = TopologyNodeFactory.Create(this, alvatec.GetContext(), alvatec);
					alvatecNode.Tag = alvatec;
					TreeViewTopology.Nodes.Add(alvatecNode);
					// The state icon is set only after the node is added, because it needs the
					// node's native handle.
					TreeViewTopology.SetTreeNodeState(alvatecNode);
				}

				ArrayList newNodes = new ArrayList();
				ArrayList obsoleteNodes = new ArrayList();
				UpdateChildElements(alvatecNode, ref newNodes, ref obsoleteNodes);

				// If one of the sub nodes is sorted to a top it takes h selection - we want to suppress that 
				TreeNode newSelectedNode = null;

				if(oldSelectedNode != null)
				{
					TopologyNode oNode = oldSelectedNode as TopologyNode;
					if(oNode.IsObsolete)
					{
						newSelectedNode = FindNonObsoleteParent(oldSelectedNode as TopologyNode);
					}
					else
					{
						newSelectedNode = oldSelectedNode;
					}
				}

				if(newSelectedNode == null)
				{
					newSelectedNode = treeViewTopology.Nodes[0];
				}

				// The selection is restored before obsolete nodes are removed. A selected node
				// that is obsolete is replaced by its nearest live ancestor, or by the root if
				// there is none.
				SetSelectedNode(newSelectedNode);

				// Obsolete nodes are removed only after the whole tree has been walked, so the
				// node collections are never changed while UpdateChildElements iterates over them.
				foreach(TopologyNode obsoleteNode in obsoleteNodes)
				{
					obsoleteNode.Parent.Nodes.Remove(obsoleteNode);					
				}

				// New nodes get their state icon only after they are attached to the tree, because
				// the icon needs the native handle.
				foreach (TopologyNode newNode in newNodes)
				{
					TreeViewTopology.SetTreeNodeState(newNode);
				}
													
				// The revision and id are stored only after a full pass succeeds. The next update
				// with the same revision then takes the cheaper path.
				_currentContextRev = alvatec.Revision;				
				_currentAlvatecId = alvatec.Id;
				alvatecNode.ExpandAll();
				if(treeViewTopology.SelectedNode != null)
				{
					treeViewTopology.SelectedNode.EnsureVisible();
				}
				else
				{
					if(treeViewTopology.Nodes.Count > 0)
					{
						treeViewTopology.Nodes[0].EnsureVisible();
					}
				}

			}
			else
			{
				// Update mass import, single modifications
				alvatecNode = TreeViewTopology.Nodes[0] as TopologyNode;
				UpdateAllTopologyNodes(alvatecNode, alvatec);
			}


			// The tree is sorted after every update. Nodes whose titles did not change keep
			// _isSorted and are skipped.
			if (treeViewTopology.Sorted)
			{
				alvatecNode.Sort();
			}

			// EndUpdate pairs with the BeginUpdate above. Returning early between them would leave
			// the tree frozen.
			treeViewTopology.EndUpdate();
		}
		
		// Updates all TopologyNodes by specified TEAlvatec
		private void UpdateAllTopologyNodes(TopologyNode topNode, TEAlvatec alvatec)
		{
			// The walk is depth first: first the node, then its first child, then its next
			// sibling. Each node looks up its own element again from the whole ALVATEC through its
			// context.
			topNode.Update_(alvatec);

			// Handle child
			if(topNode.Nodes != null && topNode.Nodes.Count > 0)
			{
				UpdateAllTopologyNodes(topNode.Nodes[0] as AlvatecTopologyTreeview.TopologyNode, alvatec);
			}

			// Handle sibling
			if(topNode.NextNode != null)
			{
				UpdateAllTopologyNodes(topNode.NextNode as AlvatecTopologyTreeview.TopologyNode, alvatec);
			}
		}

		private TopologyNode FindNonObsoleteParent(TopologyNode node)
		{
			if(node.Parent != null)
			{
				TopologyNode parent = node.Parent as TopologyNode;
				if(parent.IsObsolete)
				{
					return FindNonObsoleteParent(parent);
				}			
				else
				{
					return parent;
				}
			}
			return null;
		}

		///<summary>
		/// Wraps SelectedNode Assign in WM guard calls 
		///</summary>
		private void SetSelectedNode(TreeNode node)
		{
			// AfterSelect is detached so that setting the selection does not raise
			// SelectedNodeChanged twice. The event is raised once explicitly below.
			treeViewTopology.AfterSelect -= new TreeViewEventHandler(TreeViewTopology_AfterSelect);
			treeViewTopology.SelectedNode = node;

			// Release selected node changed event
			ReleaseSelectedNodeChangedEvent();

			treeViewTopology.AfterSelect += new TreeViewEventHandler(TreeViewTopology_AfterSelect);
		}

		// Adapts the states of child elements	
		private void UpdateChildElements(TopologyNode parentNode, ref ArrayList newNodes, ref ArrayList obsoleteNodes)
		{
			if(parentNode.BoxedElement.HasChildElements)
			{
				for (int loop = 0; loop < parentNode.BoxedElement.ChildElements.Length; loop++)
				{
					TopologyElement childElement = parentNode.BoxedElement.ChildElements[loop];
					Guid key = childElement.Id;

					TopologyNode node = parentNode.Find(key);

					// TopologyContext is copied from the parent and then narrowed. The index field
					// for the child's level is set to its position among the parent's child
					// elements, cast to byte, so positions above 255 wrap.
					TopologyContext childContext = parentNode.Context;
					if (childElement is TEPort)
					{
						childContext.Type = TopologyContext.ContextType.Port;
						childContext.PortIndex = (byte)loop;
					}
					else if(childElement is TEAdm)
					{
						childContext.Type = TopologyContext.ContextType.Adm;
						childContext.AdmIndex = (byte)loop;
					}
					else if(childElement is TESegment)
					{
						childContext.Type = TopologyContext.ContextType.Segment;
						childContext.SegmentIndex = (byte)loop;
					}
					else if(childElement is TENode)
					{
						childContext.Type = TopologyContext.ContextType.FieldDevice;
						childContext.NodeIndex = (byte)loop;
					}
					else if(childElement is TEDiagnosticGatewayPort)
					{						
						childContext.Type = TopologyContext.ContextType.DiagnosticPort;
					}
					else 
					{
						DbC.Fail(this,"Invalid TopologyElement type", null);
					}
					
					if(node == null)
					{
						// Add again
						if((childElement is TEDiagnosticGatewayPort) == false || _showDiagnosticGatewayPort == true) // Diagnostic gateway not shown if not desired
						{
							node = TopologyNodeFactory.Create(this, childContext, childElement);
							parentNode.AddChildNode(node);
							newNodes.Add(node);
						}
					}

					//In case of state changed (Force offline) remove
					else if((childElement is TEDiagnosticGatewayPort) && _showDiagnosticGatewayPort == false)
					{
						obsoleteNodes.Add(node);
						node.IsObsolete = true;
					}
					else
					{
						// Update
						node.Update_(childContext, childElement);
					}

					// The tree descends only while the child's type is above LastVisibleNodeType
					// in enum order. With the default Segment, field devices are never added.
					if(node != null && this.lastVisibleNodeType > node.NodeType)
					{
						node.Tag = childElement;
						UpdateChildElements(node, ref newNodes, ref obsoleteNodes);
					}
				}

				// ExtraNodes
				foreach (TopologyNode node in parentNode.Nodes)
				{
					// A child whose context revision differs from its parent's was not refreshed
					// in this pass, so it is treated as gone. The Contains check stops it being
					// added to the list twice.
					if(node.ContextRevision != parentNode.ContextRevision)
					{
						if(!obsoleteNodes.Contains(node))
						{
							obsoleteNodes.Add(node);
						}
						node.IsObsolete = true; // Sometimes bug in new recreate the child - hides old element anyway
					}
				}
			}
		}

		///<summary>
		/// Releases selected node changed event
		///</summary>
		private void ReleaseSelectedNodeChangedEvent()
		{
			if(SelectedNodeChangedEvent != null)
			{
				// This assumes a TopologyNode is selected. Callers raise it only after a selection
				// has been set.
				TopologyNode node = treeViewTopology.SelectedNode as TopologyNode;
				SelectedNodeChangedEvent(this, new AlvatecTopologyTreeViewEventArgs(node.Context, node.BoxedElement));
			}
		}

		// Wraps the event delegate call from treeViewTopology
		private void TreeViewTopology_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ReleaseSelectedNodeChangedEvent();
		}

		private void TreeViewTopology_StatusChangeRequestEventHandler(object sender, TreeViewEventArgs e)
		{
			if(OnStatusChangeRequestEvent != null)
			{
				TopologyNode node = e.Node as TopologyNode;
				OnStatusChangeRequestEvent(this, new AlvatecTopologyTreeViewEventArgs(node.Context, node.BoxedElement));
			}
		}
			
		// Wraps the context menu for sorting
		private void treeViewNavigation_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// The check mark follows Sorted each time, because it can also be set through the
				// property.
				menuitemSortAutomatic.Checked = Sorted;
				contextmenuSortBy.Show(treeViewTopology, new Point(e.X, e.Y));
			}
		}
	
		// Wraps the sorting method
		private void contextMenuSortItem_Click(object sender, EventArgs e)
		{
			// Cause tree fill methods and sort are time consuming and expensive
			// we place a treeview update call guard
			treeViewTopology.BeginUpdate();
			// Turning sorting off leaves the current order as it is. Turning it on sorts the tree
			// at once.
			Sorted = !Sorted;
			if(Sorted && treeViewTopology.Nodes.Count > 0)
			{
				((treeViewTopology.Nodes[0]) as TopologyNode).Sort();
			}
			treeViewTopology.EndUpdate();
		}


		#endregion       
		#region InformationManager_SessionStateChanged (Called by enevt)

		// Called when an event is fired
		// Only capability we use -> simply handle capability change
		private void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
		{
			UpdateObserverState();
		}

		private void UpdateObserverState()
		{	
			// The observer runs only with a valid data path and a session that is Online and not
			// Busy. In any other case the tree is cleared and the revision reset.
			if(FullDataPathValid && 
				(informationManager != null) &&
				(informationManager.SessionState & SessionState.Online) != 0 &&
				(informationManager.SessionState & SessionState.Busy) == 0)
			{
				observer.Enabled = true;
			}
			else
			{
				observer.Enabled = false;
				treeViewTopology.Nodes.Clear();
				_currentContextRev = UInt16.MaxValue;
			}
		}

		#endregion

		#region IManagedDataComponent Members

		///<exclude/>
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

			InitializeControl();
            // This runs after InitializeControl, so the image lists set by SetImageIndexHandler
            // and SetStateImageIndexHandler must be supplied before this call.
            treeViewTopology.InitializeControl(imageList, stateImageList);
		}

		///<exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedDataComponent.Release(ReleaseReason reason)
		{
			ReleaseControl();

			dataManager = null;
			interactionManager = null;
			informationManager = null;
			resourceManager = null;
		}

		#endregion

		#region IDataPathProvider Members


		[Category("Codia Data")]
		[RefreshProperties( RefreshProperties.All )]
		public DataPath DataPath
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
			this.DataPath = new DataPath();
		}

		private bool ShouldSerializeDataPath()
		{
			// The data path is saved by the designer only when it is not empty.
			return(dataPathProviderImpl.DataPath.Length > 0);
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

		[Browsable(false)]
		public bool FullDataPathValid
		{
			get
			{
				return dataPathProviderImpl.FullDataPathValid;
			}
		}

		[Browsable(false)]
		public DataPath FullDataPath
		{
			get
			{
				return dataPathProviderImpl.FullDataPath;
			}
		}

		[Category("Codia Data")]
		[DefaultValue(null)]
		public IDataPathProvider RootPathProvider	// Is registered as external data path provider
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
		#endregion

		#region Additional Research Events


		/// <summary>  
		/// Register the event delegate that handles the selected node changed
		///</summary>
		/// <param name="value">The <see cref="SelectedNodeChangedEventHandler"/> that handles the create subscription request</param>
		[Category("Codia Events")]
		public event SelectedNodeChangedEventHandler SelectedNodeChanged
		{
			add
			{
				SelectedNodeChangedEvent = (SelectedNodeChangedEventHandler) Delegate.Combine( SelectedNodeChangedEvent, value);
			}
			remove
			{
				SelectedNodeChangedEvent = (SelectedNodeChangedEventHandler) Delegate.Remove( SelectedNodeChangedEvent, value );
			}
		}

		/// <summary>  
		/// Register the event delegate that handles the status change request
		///</summary>
		/// <param name="value">The <see cref="OnStatusChangeRequestEventHandler"/> that handles the status change request of a node element</param>
		[Category("Codia Events")]
		public event OnStatusChangeRequestEventHandler OnStatusChangeRequest
		{
			add
			{
				OnStatusChangeRequestEvent = (OnStatusChangeRequestEventHandler) Delegate.Combine( OnStatusChangeRequestEvent, value);
			}
			remove
			{
				OnStatusChangeRequestEvent = (OnStatusChangeRequestEventHandler) Delegate.Remove( OnStatusChangeRequestEvent, value );
			}
		}


		private void dataPathProviderImpl_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
		{		
			if(e.DataPathValid)
			{
				// The observer is switched off while its subscription is replaced, so no update
				// arrives for a half-built subscription. UpdateObserverState then turns it back on
				// if the conditions hold.
				observer.Enabled = false;
				
				observer.Clear();
				observer.AddSubscription((int)SubscriptionId.Topology, e.DataPath);

				treeViewTopology.Nodes.Clear();
				_currentContextRev = UInt16.MaxValue;
			}
			UpdateObserverState();
		}
		#endregion


		#region DragDrop while Busy

	 


     
		public TreeNode GetTreeNodeAt(Point p)
		{
			// The point is in screen coordinates, as drag events give them, and is converted to
			// tree client coordinates.
			Point clientPoint = this.TreeViewTopology.PointToClient(p);
			return this.TreeViewTopology.GetNodeAt(clientPoint);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			if (e.Effect != DragDropEffects.None)
			{        			   
				// The drop target is highlighted only while the drag has an effect. The previous
				// highlighted node gets the tree colours back when the pointer moves to another
				// node.
				TreeNode hitTest = GetTreeNodeAt(new Point(e.X, e.Y));

				// new tree node
				if (hitTest != null && hitTest != _dragOverNode)
				{
					hitTest.BackColor = SystemColors.Highlight;
					hitTest.ForeColor = SystemColors.HighlightText;
				}

				if (_dragOverNode != null && hitTest != _dragOverNode)
				{
					// deselect
					_dragOverNode.BackColor = TreeViewTopology.BackColor;
					_dragOverNode.ForeColor = treeViewTopology.ForeColor;
				}

				_dragOverNode = hitTest;
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave (e);
			if (_dragOverNode != null)
			{
				// deselect
				_dragOverNode.BackColor = TreeViewTopology.BackColor;
				_dragOverNode.ForeColor = treeViewTopology.ForeColor;

				_dragOverNode = null;
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop (drgevent);
			if (_dragOverNode != null)
			{
				// deselect
				_dragOverNode.BackColor = TreeViewTopology.BackColor;
				_dragOverNode.ForeColor = treeViewTopology.ForeColor;

				_dragOverNode = null;
			}
		}
		#endregion

		#region TopologyTreeView

		///<summary>
		/// TopologyTreeView class holds the needed functionality to prepare the TreeView for the representation
		/// of state icons. It also allows the usage of the SPACE key to change a checkbox state.
		///</summary>
		///<exclude/>
		public class TopologyTreeView : TreeView
		{

			#region P/Invoke structure and function declarations
			[StructLayout(LayoutKind.Sequential)]
			private struct POINTAPI
			{
				///<exclude/>
				public int x;
				///<exclude/>
				public int y;
			}

			[DllImport("user32", EntryPoint="SendMessageA")]
			private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);

			[DllImport("user32", EntryPoint="SendMessageA")]
			private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, ref TVITEM lParam);

			[DllImport("user32", EntryPoint="SendMessageA")]
			private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, ref TVHITTESTINFO lParam);


			private const int TV_FIRST = 0x1100;
			private const int TVM_SETIMAGELIST = (TV_FIRST + 9);
			private const int TVM_GETITEM = (TV_FIRST + 12);
			private const int TVM_SETITEM = (TV_FIRST + 13);
			private const int TVM_HITTEST = (TV_FIRST + 17);
			private const int TVM_SORTCHILDREN = (TV_FIRST + 19);
			private const int TVSIL_STATE = 2;

			private const int TVIF_STATE = 0x8;
			private const int TVIF_HANDLE = 0x10;
			public const int TVIS_STATEIMAGEMASK = 0xF000;
			public const int TVHT_ONITEMSTATEICON = 0x40;

			private const int m_IMG_CHECKBOX_NONE = 0;
			private const int m_IMG_CHECKBOX_UNCHECKED = 1;
			private const int m_IMG_CHECKBOX_CHECKED = 2;
			private const int m_IMG_CHECKBOX_INDETERMINATE = 3;
			
			[StructLayout(LayoutKind.Sequential)]
				private struct TVITEM
			{
				public int mask;
				//'Requested information'
				public IntPtr hItem;

				public int state;
				public int stateMask;

				//'Returned information'
				int pszText;
				int cchTextMax;
				int iImage;
				int iSelectedImage;
				int cChildren;
				int lParam;
			}

			[StructLayout(LayoutKind.Sequential)]
				private struct  TVHITTESTINFO
			{
				public POINTAPI pt;

				/// <summary>
				/// The flags
				/// </summary>
				public int flags;

				IntPtr hItem;
			}

			#endregion

			///<exclude/>
			public delegate void StatusIconClickEventHandler(object sender, TreeViewEventArgs e);
			private StatusIconClickEventHandler StatusIconClickEvent;

			///<exclude/>
			public delegate void SpaceKeyUpEventHandler(object sender, TreeViewEventArgs e);
			private SpaceKeyUpEventHandler SpaceKeyUpEvent;

			///<exclude/>
			public event StatusIconClickEventHandler StatusIconClick
			{
				add
				{
					StatusIconClickEvent = (StatusIconClickEventHandler)Delegate.Combine(StatusIconClickEvent, value);
				}
				remove
				{
					StatusIconClickEvent = (StatusIconClickEventHandler)Delegate.Remove(StatusIconClickEvent, value);
				}
			}

			///<exclude/>
			public event SpaceKeyUpEventHandler SpaceKeyUp
			{
				add
				{
					SpaceKeyUpEvent = (SpaceKeyUpEventHandler)Delegate.Combine(SpaceKeyUpEvent, value);
				}
				remove
				{
					SpaceKeyUpEvent = (SpaceKeyUpEventHandler)Delegate.Remove(SpaceKeyUpEvent, value);
				}
			}



			/// <summary>
			/// Used once to set the image list for checkbox/status states
			///</summary>
			///<param name="imageList">Represents a list of images that can be assigned to a TreeView node</param>
			///<param name="statusImageList"></param>
			public void InitializeControl(ImageList imageList, ImageList statusImageList)
			{
				ImageList = imageList;
				ctlStateImageList = statusImageList;

				if (ctlStateImageList != null)
				{
					// The state image list is set through the native message because it is passed
					// straight to the native control. It needs the window handle, so this call
					// creates the handle if it does not exist yet.
					SendMessage(this.Handle, TVM_SETIMAGELIST, TVSIL_STATE, ctlStateImageList.Handle);
				}
			}

			/// <summary>
			/// Gets the checkbox state for a given treenode
			/// </summary>
			/// <param name="objTreeNode">The node to check for state</param>			
			public TopologyElement.CheckBoxState GetTreeNodeState(TreeNode objTreeNode)
			{
				TopologyElement.CheckBoxState eState = TopologyElement.CheckBoxState.Unforced;
				// Get the underlying API state
				TVITEM item;
				item = new TVITEM();
				item.mask = TVIF_HANDLE | TVIF_STATE ;
				item.hItem = objTreeNode.Handle;
				item.stateMask = TVIS_STATEIMAGEMASK;
				item.state = 0;
				int result = SendMessage(this.Handle, TVM_GETITEM, 0, ref item);

				// See the return state
				if (result != 0)
				{
					// The state image index is held in bits 12 to 15 of the item state, the bits
					// covered by TVIS_STATEIMAGEMASK.
					int iState = item.state / 0xFFF;

					if (iState == m_IMG_CHECKBOX_NONE)
					{
						eState = TopologyElement.CheckBoxState.Unforced;
					}
					else if (iState == m_IMG_CHECKBOX_UNCHECKED)
					{
						eState = TopologyElement.CheckBoxState.ForcedOff;
					}
					else if (iState == m_IMG_CHECKBOX_CHECKED)
					{
						eState = TopologyElement.CheckBoxState.ForcedOn;
					}
					else if (iState == m_IMG_CHECKBOX_INDETERMINATE)
					{
						eState = TopologyElement.CheckBoxState.ForcedOnCapability;
					}
				}

				// Return the state
				return eState;
			}

			/// <summary>
			/// Given the root element will sort it and all ChildElements alphabetically by node text
			///</summary>
			///<param name="objTreeNode">The node to start at, see above</param>
			public void SortChildren(TopologyNode objTreeNode)
			{			
				// A wParam of 0 sorts only the direct children of the given node. Deeper levels
				// are sorted by the recursion in TopologyNode.Sort.
				SendMessage(this.Handle, TVM_SORTCHILDREN, System.Convert.ToInt32(false), objTreeNode.Handle);
			}


			/// <summary>
			///Sets the checkbox state of a given TreeNode
			/// </summary>
			/// <param name="objTreeNode">The TreeNode to set the state for</param>			
			public void SetTreeNodeState(TopologyNode objTreeNode)
			{
				if (objTreeNode != null)
				{
					int state = objTreeNode.StateImageIndex;

					// Prepare the CTL structure
					TVITEM item;
					item = new TVITEM();
					item.mask = TVIF_HANDLE | TVIF_STATE;
					item.hItem = objTreeNode.Handle;
					item.stateMask = TVIS_STATEIMAGEMASK;
					// The state image index goes into bits 12 to 15 of the item state. For
					// example, index 2 gives 0x2000, and index 0 clears the state icon.
					item.state = ((state) * 0x1000);

					// Set it
					SendMessage(this.Handle, TVM_SETITEM, 0, ref item);
					// BUGFIX: In Windows XP and later this message doesn't trigger AfterCheck event,
					//         so we have to do it manually
					OnAfterCheck(new TreeViewEventArgs(objTreeNode, TreeViewAction.Unknown));
				}
			}

			/// <summary>
			/// Returns the TreeNode by hitting the StateIcon by giving screen position
			/// </summary>
			/// <param name="iXScreenPos">The horizontal cursor position</param>
			/// <param name="iYScreenPos">The vertical cursor position</param>
			/// <returns>The TreeNode that hitted the StateIcon, otherwise null</returns>	
			private TreeNode GetTreeNodeHitAtCheckBoxByScreenPosition(int iXScreenPos, int iYScreenPos)
			{
				Point clientMousePosition = this.PointToClient(new Point(iXScreenPos, iYScreenPos));
				TreeNode hitNode = GetTreeNodeHitAtCheckBoxByClientPosition(clientMousePosition.X, clientMousePosition.Y);
				return hitNode;
			}

			/// <summary>
			/// Returns the TreeNode by hitting the StateIcon by giving relative position to the control
			/// </summary>
			/// <param name="iXClientPos"></param>
			/// <param name="iYClientPos">The relative x and y position</param>
			/// <returns>The TreeNode that hitted the StateIcon, otherwise null</returns>
			private TreeNode GetTreeNodeHitAtCheckBoxByClientPosition(int iXClientPos, int iYClientPos)
			{
				// Default return value
				TreeNode hitNode = null;

				// Find out did the expand % collapse button hit
				TVHITTESTINFO info;
				info = new TVHITTESTINFO();
				info.pt.x = iXClientPos;
				info.pt.y = iYClientPos;

				// TreeView hit test, get back the hitted TreeView item
				int result = SendMessage(this.Handle, TVM_HITTEST, 0, ref info);

				// Check for something possibly found
				if (result != 0)
				{
					// Calculate the correct position
					if ((info.flags & TVHT_ONITEMSTATEICON) != 0)
					{
						// Get the returned TreeNode
						hitNode = TreeNode.FromHandle(this, new IntPtr(result));
					}
				}

				// Return the hitted TreeNode
				return hitNode;
				
			}


			/// <summary>
			/// Selects the node whose state icon was clicked and raises StatusIconClick
			/// </summary>
			/// <param name="e">Event arg for mouse click</param>
			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				
				// This runs after the base handling. The node hit on its state icon becomes
				// selected before StatusIconClick is raised, so handlers see it as SelectedNode.
				TreeNode node = GetTreeNodeHitAtCheckBoxByClientPosition(e.X, e.Y);
				if (node != null)
				{
					this.SelectedNode = node;
					if (StatusIconClickEvent != null)
					{
						StatusIconClickEvent(this, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
					}
				}
			}

			protected override void OnKeyUp(KeyEventArgs e)
			{
				base.OnKeyUp(e);
				// Space raises SpaceKeyUp only when a node is selected, so handlers always get a
				// non-null node.
				if (e.KeyCode == Keys.Space && SelectedNode != null)
				{

					if (SpaceKeyUpEvent != null)
					{
						SpaceKeyUpEvent(this, new TreeViewEventArgs(this.SelectedNode, TreeViewAction.ByKeyboard));
					}
				}
			}


			/// <summary>
			/// Don't allow the treeview to expand if checkbox has been hit
			/// </summary>
			/// <param name="e"></param>
			protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
			{
				// An expand caused by clicking the state icon is cancelled, so the click only
				// raises StatusIconClick. The check uses the current mouse position, so expanding
				// by keyboard is cancelled too while the cursor rests on a state icon.
				if (GetTreeNodeHitAtCheckBoxByScreenPosition(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y) != null)
				{
					e.Cancel = true;
				}
			}


			/// <summary>
			/// Don't allow the treeview to contract if checkbox has been hit
			/// </summary>
			/// <param name="e"></param>
			protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
			{
				if (GetTreeNodeHitAtCheckBoxByScreenPosition(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y) != null)
				{
					e.Cancel = true;
				}
			}

			private ImageList ctlStateImageList;

			/// <summary>
			/// Gets the default margin for setting it to custom value.
			/// This is specially done because CoDIA ContainerChildAnchorAlgo needs it.
			/// This is because default margin value is five pixels.
			/// </summary>	
			protected override Padding DefaultMargin
			{
				get
				{
					return Padding.Empty;
				}
			}
		}
		#endregion



	}
}
