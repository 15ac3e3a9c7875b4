using System;
using System.Collections;

using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

using Briririx.DataTypes.TopologyImportType;

namespace Briririx.Alvatec.DeviceModel.Structure {
	/// <summary>
	/// Concrete implementation of the TopologySession class.
	/// </summary>
	public class TopologySession : AlvatecOfflineSessionBase {

		#region Constructor, Initialize and Decoration

		public TopologySession() { }

		public override void Initialize( IDictionary initData ) {
			// The messaging server is read after the base has initialized. The DbC check fails at
			// once if initData has no IMessagingServer under this key or holds an object of a
			// different type.
			base.Initialize( initData );

			// Get the messaging server
			_messagingServer = initData[ "MessagingService" ] as IMessagingServer;
			// the messaging server must be available after the initialization
			DbC.RequireMemberNotNull( this, _messagingServer );
		}

		/// <summary>
		/// Initializes the specified name.
		/// </summary>
		/// <param name="name">The name of the Data Object.</param>
		/// <param name="forceInternal">if set to <c>true</c> [force internal].</param>
		/// <param name="initializationFinished">The decoration finished handler.</param>
		/// <param name="isSession"><c>true</c> if the decorated Data Object is instantiated as a session; <c>false</c> if the decorated Data Object represents a plugable part of / is directly part of a session.</param>
		public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession ) {
			// The base class must run first, because the data objects and containers used below
			// are created there; subscribing before that would dereference unset fields.
			base.Decorate( name, forceInternal, initializationFinished, isSession );

			BrowseTopologyFilename.ExecuteCommandEvent += BrowseTopologyFilename_ExecuteCommandEvent;

			SetWizardCancelResultCommand.ExecuteCommandEvent += SetWizardCancelResultCommand_ExecuteCommandEvent;

			CheckedChangedTopologyElementCommand.ExecuteCommandEvent += CheckedChangedTopologyElementCommand_ExecuteCommandEvent;
			SelectAllTopologyElementsCommand.ExecuteCommandEvent += SelectAllTopologyElementsCommand_ExecuteCommandEvent;
			DeselectAllTopologyElementsCommand.ExecuteCommandEvent += DeselectAllTopologyElementsCommand_ExecuteCommandEvent;

			// set topology to scan progress layer        
			ScanPortProgressContainer.SetOnlineCommandContainer( OnlineCommands );
			// Every layer gets the same Topology.Tree data object, so changes from scanning,
			// importing or reading are all seen by the selection handlers and the set step.
			ScanPortProgressContainer.SetTopologyObject( Topology.Tree );
			ScanPortProgressContainer.SetTopologySessionContainer( this );
			ScanPortProgressContainer.SetCommunicationInformationContainer( CommunicationInformation );

			// set topology to scan diag gateways progress layer
			ScanDiagGatewayPortProgressContainer.SetOnlineCommandContainer( OnlineCommands );
			ScanDiagGatewayPortProgressContainer.SetTopologyObject( Topology.Tree );
			ScanDiagGatewayPortProgressContainer.SetTopologySessionContainer( this );
			ScanDiagGatewayPortProgressContainer.SetCommunicationInformationContainer( CommunicationInformation );
			// Only the diagnostic gateway scan needs the gateway settings, such as the user name
			// and password.
			ScanDiagGatewayPortProgressContainer.SetDiagnosticGatewayContainer( DiagnosticGatewayProperties );

			// set topology to import file container
			ImportTopologyFromFileContainer.SetTopologyFilename( TopologyFilename );
			ImportTopologyFromFileContainer.SetTopologyObject( Topology.Tree );
			ImportTopologyFromFileContainer.SetTopologySessionContainer( this );

			// set topology to get topology layer
			GetTopologyContainer.SetOnlineCommandContainer(OnlineCommands);
			GetTopologyContainer.SetTopologyObject(Topology.Tree);
			GetTopologyContainer.SetTopologySessionContainer(this);
			GetTopologyContainer.SetCommunicationInformationContainer(CommunicationInformation);

			// set topology to set topology layer
			SetTopologyContainer.SetOnlineCommandContainer(OnlineCommands);
			SetTopologyContainer.SetTopologyObject(Topology.Tree);
			// The set step is given the checkbox object itself rather than its value, so the
			// user's later choice is read when the set runs.
			SetTopologyContainer.SetSetTopologyToALVATEC(SetTopologyToALVATEC);
			SetTopologyContainer.SetTopologySessionContainer(this);
		}
		#endregion

		#region ALVATEC Session Members

		/// <summary>
		/// Deactivates this instance.
		/// </summary>
		public void Deactivate() {
			// deactivate the ScanPortProgessContainer
			ScanPortProgressContainer.Deactivate();
			// deactivate the ScanDiagGatewaysProgessContainer
			ScanDiagGatewayPortProgressContainer.Deactivate();
		}

		#endregion

		#region DataObject Members
		/// <summary>
		/// Input Filename for import XML file
		/// </summary>
		[DependencyAttribute(typeof(TopologyImportFileRule), "ImportSource")]
		[ConstraintAttribute(typeof(FileExitsConstraint), "ImportSource")]
		[DAWritable(Initial = false)]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.ImportFilename", "4b97064e-25eb-4aba-9ce3-ff6481e5f2c0", "Filename", "Filename of the import file")]
		public StringDataObject TopologyFilename;

		/// <summary>
		/// Define the topology import source
		/// </summary>
		[DAWritable]
		[NoConstraints]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.ImportSource", "e4fc0827-789b-4377-9392-e5e44ff47a71", "Topology Import Source", "Source of the topology to import")]
		public GenericNonExtendableEnumerationDataObject<TopologyImportEnumList.TopologyImportEnum> ImportSource;

		/// <summary>
		/// Browse for Topology Import File
		/// </summary>
		[DAWritable(Initial = false)]
		[NoConstraints]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.BrowseTopologyFilename", "f52478e8-8e0a-451d-b007-23ed9f22f160", "Browse...", "Command Browse Topology Filename")]
		[Dependency(typeof(TopologyImportFileRule), "ImportSource")]
		public SessionFreezingCommandDataObject BrowseTopologyFilename;

		/// <summary>
		/// handles the select, deselect and synced states of the topology elements
		/// </summary>
		[DAWritable]
		[NoConstraints]
		public CommandDataObject CheckedChangedTopologyElementCommand;

		/// <summary>
		/// defines the command objec for Select all
		/// </summary>
		[DAWritable]
		[NoConstraints]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.SelectAllTopologyElements.Label", "8fe079f1-c843-42e8-b6aa-f44c9a0d1e7b", "Select All", "Label for command Select All")]
		public CommandDataObject SelectAllTopologyElementsCommand;
		
		/// <summary>
		/// defines the command object Deselect All
		/// </summary>
		[DAWritable]
		[NoConstraints]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.DeselectAllTopologyElements.Label", "e7a2c952-5e0b-4c9a-b7bf-e7e162fb6e55", "Deselect All", "Label for command Deselect All")]
		public CommandDataObject DeselectAllTopologyElementsCommand;

		/// <summary>
		/// Checkbox for set new Topology to the ALVATEC
		/// </summary>
		[DAWritable]
		[NoConstraints]
		[ConstantBooleanDefault(true)]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.SetTopologyToALVATEC.Label", "4b6893d9-e2b2-4235-9075-41decc67eeb5", "Set new Topology to ALVATEC server", "Label for checkbox button for setting topology to ALVATEC")]
		public BooleanDataObject SetTopologyToALVATEC;

		/// <summary>
		/// Text of the current action description
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Alvatec.Strings", "TopologyGui.TopologyStatus.ActionDescription.Label", "8c40a2f3-f2cf-4c02-bc3d-8e79e8600fa1", "Description", "Unused Label needed for control")]
		[ConstantLocalizedStringDefault("Alvatec.Strings", "TopologyGui.TopologyStatus.ActionDescription.Text", "b7adcc4a-056f-4ea4-b44f-1e87a5733ec2", "Once a DTM is checked its changes will be accepted and finally transferred to the project topology. Unmark a DTM if a transfer is not wished. Unchanged DTMs cannot be unmarked and remain in the project topology.", "Description")]
		public LocalizedStringDataObject StatusTopologyActionsDescription;

		/// <summary>
		/// Command to set the wizard result to canceled
		/// </summary>
		[DAWritable]
		[NoConstraints]
		public CommandDataObject SetWizardCancelResultCommand;

		/// <summary>
		/// The Description of the wizard result
		/// </summary>
		[ConstantLabel("Alvatec.Strings", "TopologyGui.WizardResult.ResultDescription.Label", "30a4dfe3-9d4f-40ca-855b-173c57292a19", "Executed set topology commands", "Label which show the result of the set Topology")]
		[ConstantLocalizedStringDefault("Alvatec.Strings", "TopologyGui.WizardResult.Cancel", "6e4d3c1a-3bf3-44f6-a7bd-cd322f061bea", "Import canceled by the user", "Description when user canceled the import wizard")]
		[NoConstraints]
		public LocalizedStringDataObject WizardResultDescription;

		/// <summary>
		/// The Image of the wizard result
		/// </summary>
		[ConstantLabel("Alvatec.Strings", "TopologyGui.WizardResult.ResultImage.Label", "6c2c8722-5779-4229-8fad-bf85a6b4ae61", "Result", "Label which show a image if the set Topology was successfull or failed")]
		[ConstantLocalizedImageDefault("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow")]
		[NoConstraints]
		public LocalizedImageDataObject WizardResultImage;

		/// <summary>
		/// Container for the whole topology which represents the private topology
		/// </summary>
		public AlvatecTopologySessionContainer Topology;

		/// <summary>
		/// Container for the scan Port Progess
		/// </summary>
		public ScanProgessCommandContainer ScanPortProgressContainer;

		/// <summary>
		/// Container for scan of the Diag Gateways including the Active AP
		/// </summary>
		public ScanDiagGatewaysProgessCommandContainer ScanDiagGatewayPortProgressContainer;

		/// <summary>
		/// Container for the set topology
		/// </summary>
		public SetTopologyCommandContainer SetTopologyContainer;

		/// <summary>
		/// Container for the get topology
		/// </summary>
		public GetTopologyCommandContainer GetTopologyContainer;

		/// <summary>
		/// Container for the import topology from file
		/// </summary>
		public ImportTopologyFromFileCommandContainer ImportTopologyFromFileContainer;

		/// <summary>
		/// Container information about the diagnostic gateway paramaters like username and password
		/// </summary>
		public DiagnosticGatewayContainer DiagnosticGatewayProperties;
		#endregion

		#region Private Methods
		/// <summary>
		/// Handles the ExecuteCommandEvent event of the BrowseTopologyFilename control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
		void BrowseTopologyFilename_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e ) {
			// Browsing completes at once with success. The file name itself is written through
			// TopologyFilename, which the file-exists constraint checks.
			e.Command.ExecutionFinishedWithSuccess();
		}

		/// <summary>
		/// Handles the ExecuteCommandEvent event of the CheckedChangedTopologyElementCommand control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
		void CheckedChangedTopologyElementCommand_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e ) {
			// UnclonedValue is edited in place here; the checkbox states below change the live
			// tree object, and the two assignments at the end are what publish the change.
			TEAlvatec topology = Topology.Tree.UnclonedValue;
			LogTrace.Trace ( this , "Update " + e.Argument );
			// The argument is taken as a topology context path; the result is dereferenced without
			// a null check, so the path must name an existing element.
			TopologyElement te = topology.Get(new TopologyContext(e.Argument));

			// Clicking toggles the box. Checked and New unchecks the element and its subtree,
			// Checked and OnlyChildHasChanged unchecks it and its New or OnlyChildHasChanged
			// parents, and Modified toggles only the element itself. The unchecked branch reverses
			// the directions. Synced elements and any other state are left unchanged, so unchanged
			// entries cannot be toggled.
			if ( te.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked ) {
				if ( te.ModificationState == TopologyElement.ModificationFlags.New ) {
					// A new element cannot be kept without its parent, and its children cannot be
					// kept without it, so unchecking it must clear its whole subtree.
					SetModificationCheckBoxStateChildren( te, TopologyElement.CheckBoxState.Unchecked );
				} else if ( te.ModificationState == TopologyElement.ModificationFlags.OnlyChildHasChanged ) {
					SetModificationCheckBoxStateParents( te, TopologyElement.CheckBoxState.Unchecked );
				} else if ( te.ModificationState == TopologyElement.ModificationFlags.Modified ) {
					te.ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;
				}
			} else if ( te.ModificationCheckBoxState == TopologyElement.CheckBoxState.Unchecked ) {
				if ( te.ModificationState == TopologyElement.ModificationFlags.OnlyChildHasChanged ) {
					// Checking a parent that only has changed children also checks its subtree,
					// which mirrors the parent-wards unchecking above.
					SetModificationCheckBoxStateChildren( te, TopologyElement.CheckBoxState.Checked );
				} else if ( te.ModificationState == TopologyElement.ModificationFlags.New ) {
					// Checking a new element also checks its chain of New or OnlyChildHasChanged
					// ancestors, so the element keeps a path to the root.
					SetModificationCheckBoxStateParents( te, TopologyElement.CheckBoxState.Checked );
				} else if ( te.ModificationState == TopologyElement.ModificationFlags.Modified ) {
					te.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
				}
			}
			// Assigning a fresh empty TEAlvatec first means the next assignment stores a different
			// object than the current value, so the change to the uncloned tree (edited in place
			// above) is published again; assigning topology alone might not be seen as a change.
			Topology.Tree.Value = new TEAlvatec( );
			Topology.Tree.Value = topology;
			e.Command.ExecutionFinishedWithSuccess( );
		}

		/// <summary>
		/// Handles the ExecuteCommandEvent event of the SelectAllTopologyElementsCommand control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
		void SelectAllTopologyElementsCommand_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e ) {
			TEAlvatec topology = Topology.Tree.UnclonedValue;
			// The root is handled separately because the walker is only relied on for the elements
			// it yields. Synced elements are never checked, and the description text says they
			// remain in the topology.
			if ( topology.ModificationState != TopologyElement.ModificationFlags.Synced &&
				topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Unchecked ) {
				topology.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
			}
			TopologyWalker topWalker = new TopologyWalker( topology, TopologyWalker.WalkingDepth.All );
			foreach ( TopologyElement te in topWalker ) {
				if ( te.ModificationState != TopologyElement.ModificationFlags.Synced &&
					te.ModificationCheckBoxState == TopologyElement.CheckBoxState.Unchecked ) {
					te.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
				}
			}
			// Same two-step reassignment as in the toggle handler, to publish the in-place edits.
			Topology.Tree.Value = new TEAlvatec( );
			Topology.Tree.Value = topology;
			e.Command.ExecutionFinishedWithSuccess();
		}

		/// <summary>
		/// Handles the ExecuteCommandEvent event of the DeselectAllTopologyElementsCommand control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
		void DeselectAllTopologyElementsCommand_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e ) {
			TEAlvatec topology = Topology.Tree.UnclonedValue;
			// Mirror of select all: only changed elements that are currently checked are
			// unchecked, and synced ones are left alone.
			if ( topology.ModificationState != TopologyElement.ModificationFlags.Synced &&
				topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked ) {
				topology.ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;
			}
			TopologyWalker topWalker = new TopologyWalker( topology, TopologyWalker.WalkingDepth.All );
			foreach ( TopologyElement te in topWalker ) {
				if ( te.ModificationState != TopologyElement.ModificationFlags.Synced &&
					te.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked ) {
					te.ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;
				}
			}
			// Same two-step reassignment, to publish the in-place edits.
			Topology.Tree.Value = new TEAlvatec( );
			Topology.Tree.Value = topology;
			e.Command.ExecutionFinishedWithSuccess();
		}

		/// <summary>
		/// Sets the modification check box state.
		/// </summary>
		/// <param name="te">The te.</param>
		/// <param name="newState">The new state.</param>
		void SetModificationCheckBoxStateChildren( TopologyElement te, TopologyElement.CheckBoxState newState ) {
			// The element itself is always set. Its descendants are reached only through TEAlvatec,
			// TEPort or TEAdm children, and recursion stops at any other child type together with
			// that child's subtree.
			te.ModificationCheckBoxState = newState;
			// A null ChildElements marks a leaf.
			if ( te.ChildElements != null ) {
				foreach ( TopologyElement child in te.ChildElements ) {
					if ( child is TEAlvatec || child is TEPort || child is TEAdm ) {
						SetModificationCheckBoxStateChildren( child, newState );
					}
				}
			}
		}
		/// <summary>
		/// Sets the modification check box state.
		/// </summary>
		/// <param name="te">The te.</param>
		/// <param name="newState">The new state.</param>
		void SetModificationCheckBoxStateParents( TopologyElement te, TopologyElement.CheckBoxState newState ) {
			// The element itself is always set. The walk up stops at the root or at the first
			// parent that is neither New nor OnlyChildHasChanged, so Modified and Synced ancestors
			// keep their state.
			te.ModificationCheckBoxState = newState;
			if ( te.Parent != null ) {
				if ( te.Parent.ModificationState == TopologyElement.ModificationFlags.New ||
					te.Parent.ModificationState == TopologyElement.ModificationFlags.OnlyChildHasChanged ) {
					SetModificationCheckBoxStateParents( te.Parent, newState );
				}
			}
		}
		/// <summary>
		/// Handles the ExecuteCommandEvent event of the SetWizardCancelResultCommand control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
		private void SetWizardCancelResultCommand_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e ) {
			// Both defaults hold the cancel outcome (the error image and the "canceled by the
			// user" text), so resetting to them shows the canceled result.
			WizardResultImage.Value = WizardResultImage.Default;
			WizardResultDescription.Value = WizardResultDescription.Default;

			e.Command.ExecutionFinishedWithSuccess( );
		}

		#endregion

		#region Fields
		protected IMessagingServer _messagingServer;
		#endregion
	}
}
