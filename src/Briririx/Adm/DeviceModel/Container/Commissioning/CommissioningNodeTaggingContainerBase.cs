/*
 * Keeps a fixed array of per-node tag slots, exposed by subclasses through NodeTag_, along with
 * summary counters and commands for field device tagging. Initialize must run first: it reads the
 * sequence domain, timer server and session manager from initData. Decorate hooks up the
 * ignore-warnings command. SetNode and ImportNode fill slots through SetNodeBasics, which finds a
 * slot by address or claims a free one. ActivateNodeSubscribers chains two listeners: a change to
 * a slot's TagState recomputes the counters, and a change to NodesAdditional or NodesMissing
 * recomputes NodeWarningsActive. Activate and DeactivateNodeSubscribers must alternate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
  [SessionOnlyContainer]
  public abstract class CommissioningNodeTaggingContainerBase : ProgessStatusCommandContainer
  {
    #region Public Members

    /// <summary>
    /// Indices into NodeTag_ of the slots whose Address is applicable. These are array positions,
    /// not bus addresses. NodeTagStateSubscriber.Calculate writes this list.
    /// </summary>
    [NoConstraints]
    public ByteArrayDataObject KnownNodesIndexList;

    /// <summary>
    /// Number of occupied slots whose TagState is Additional, kept current by
    /// NodeTagStateSubscriber.
    /// </summary>
    [NoConstraints]
    public I32DataObject NodesAdditional;

    /// <summary>
    /// Number of occupied slots whose TagState is Missing, kept current by NodeTagStateSubscriber.
    /// </summary>
    [NoConstraints]
    public I32DataObject NodesMissing;

    /// <summary>
    /// Number of occupied slots whose Active flag is set.
    /// </summary>
    [NoConstraints]
    public I32DataObject NodesActive;

    /// <summary>
    /// Set by ActiveNodeWarningsSubscriber when NodesAdditional or NodesMissing is above zero.
    /// IgnoreActiveNodeWarnings clears it.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject NodeWarningsActive;

    [NoConstraints]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "Commissioning.NodeTagImportSource.Label",
      "72130157-e092-4d66-9d1c-a1e89852be68",
      "Field Device Tag Source", "CommissioningNodeTaggingContainer Parameter" )]
    [DAWritable( Initial = false )]
    [DynamicEnumerationEnum( typeof( NodeTagImportSourceEnumList.NodeTagImportSourceEnum ) )]
    [ConstantEnumerationDefault( 0 )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "Commissioning.NodeTagImportSource.Help",
      "dc268485-d5f9-4937-b0db-1a638d3822b5",
      "Available sources for field device Tag import", "CommissioningNodeTaggingContainer Parameter" )]
    public EnumerationDataObject NodeTagImportSource;

    /// <summary>
    /// In this class it is only reset, in ResetSegmentNodeTaggingValues.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject AlvatecTagsImported;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Start;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Cancel;

    /// <summary>
    /// The Dependency makes this command writable only while NodeWarningsActive is true.
    /// </summary>
    [ConstantHelp( "Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllWarnings.Help",
      "24b29823-6729-4a4c-8e47-8d7d15193d98",
      "Ignore all existing Warnings.", "Device Model Parameter" )]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllWarnings.Label",
      "60842b94-bfa7-4119-a3a5-a27ff9f1917c",
      "Ignore All Warnings", "Device Model Parameter" )]
    [NoConstraints]
    [DAWritable]
    [Dependency( typeof (DAWritableIfTrueRule), new[] {"NodeWarningsActive"} )]
    public CommandDataObject IgnoreActiveNodeWarnings;

    [DAWritable]
    [NoConstraints]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "Commissioning.ReadFieldDeviceTags.Label",
      "d5423fbe-d552-48e1-b21a-818157d77751",
      "Read Tags", "Device Model Parameter" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "Commissioning.ReadFieldDeviceTags.Help",
      "02588bd0-eb14-4ea3-93e8-815d26f96d08",
      "Reads field device tags with help of the selected interface.", "Device Model Parameter" )]
    public CommandDataObject ReadFieldDeviceTags;

    [NoConstraints]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "Commissioning.FieldbusMonitor.Start.Label",
      "7ac1e5f0-942c-407c-a792-4a3f0885c9d9",
      "Start", "Device Model Parameter" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "Commissioning.FieldbusMonitor.Start.Help",
      "6d8d0fa1-c584-4a27-8890-cefb0f09bb3d",
      "Start Fieldbus Monitor", "Device Model Parameter" )]
    [DAWritable]
    public CommandDataObject StartFieldbusMonitor;

    [ConstantLabel( "Briririx.Adm.DeviceModel", "Commissioning.FieldbusMonitor.Cancel.Label",
      "3a081281-f49d-4991-9216-72cb3812c2fb",
      "Cancel", "Device Model Parameter" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "Commissioning.FieldbusMonitor.Cancel.Help",
        "ef6c5ac2-5b16-44bb-9676-f9a0710e5fa7", "Cancel Fieldbus Monitor", "Device Model Parameter" )]
    [NoConstraints]
    [DAWritable]
    public CommandDataObject CancelFieldbusMonitor;

    #endregion

    #region Protected Members

    /// <summary>
    /// Filled in Initialize and required to be non-null there.
    /// </summary>
    protected string _sequenceDomain;
    protected IModuleTimerServer _moduleTimerServer;
    protected IDatasetSessionManager _sessionManager;
    /// <summary>
    /// Null while the subscribers are detached. ActivateNodeSubscribers requires null here, and
    /// DeactivateNodeSubscribers sets it back to null.
    /// </summary>
    protected NodeTagStateSubscriber _nodeTagStateSubscriber;
    protected ActiveNodeWarningsSubscriber _activeNodeWarningSubscriber;

    #endregion

    #region DataObjectContainerBase Members

    /// <summary>
    /// Returns null in this class, so every member that walks NodeTag_ needs an override that
    /// returns the slot array.
    /// </summary>
    public virtual CommissioningNodeTagContainer[] NodeTag_
    {
      get { return null; }
    }

    #endregion

    #region DataObjectContainerBase overrides

    public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished,
      bool isSession )
    {
      base.Decorate( name, forceInternal, initializationFinished, isSession );
      // Registered once per decoration. The handler only clears the warning flag.
      IgnoreActiveNodeWarnings.ExecuteCommandEvent += IgnoreAllWarnings_ExecuteCommandEvent;
      Progress.IsMarquee = true;
    }

    /// <summary>
    /// Each entry is cast with `as`, so an entry of the wrong type becomes null and fails the
    /// contract checks below.
    /// </summary>
    public override void Initialize( IDictionary initData )
    {
      base.Initialize( initData );
      _sequenceDomain = initData["SequenceDomain"] as string;
      _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
      _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
      DbC.RequireMemberNotNull( this, _sequenceDomain );
      DbC.RequireMemberNotNull( this, _moduleTimerServer );
      DbC.RequireMemberNotNull( this, _sessionManager );
    }

    #endregion

    #region Members

    /// <summary>
    /// First resets each slot's subtree with the visitor, then the summary objects.
    /// NodeTagImportSource and the commands keep their values.
    /// </summary>
    public void ResetSegmentNodeTaggingValues()
    {
      SetDefaultVisitorNotSessionModified setDefaultVisitor = new SetDefaultVisitorNotSessionModified();
      foreach( CommissioningNodeTagContainer commissioningNodeTag in NodeTag_ )
      {
       	commissioningNodeTag.Treenode.VisitHierarchy( setDefaultVisitor );
      }
      KnownNodesIndexList.ResetToDefault();
      NodesAdditional.ResetToDefault();
      NodesMissing.ResetToDefault();
      NodesActive.ResetToDefault();
      NodeWarningsActive.ResetToDefault();
      AlvatecTagsImported.ResetToDefault();
    }

    /// <summary>
    /// Builds a new list on every get, in slot order, taking only slots whose Address is
    /// applicable.
    /// </summary>
    public FieldDeviceTagInfoList FieldDeviceTagInfoList
    {
      get
      {
        FieldDeviceTagInfoList fieldDeviceTagInfoList = new FieldDeviceTagInfoList();
        foreach( CommissioningNodeTagContainer commissioningNodeTag in NodeTag_ )
        {
          if( commissioningNodeTag.Address.IsApplicable )
          {
            fieldDeviceTagInfoList.AddTagInfo( new FieldDeviceTagInfo( commissioningNodeTag.Address.Value,
              commissioningNodeTag.DeviceTag.Value, commissioningNodeTag.DeviceId.Value,
              commissioningNodeTag.DeviceIdInternal.Value ) );
          }
        }
        return fieldDeviceTagInfoList;
      }
    }

    /// <summary>
    /// Only occupied slots are checked. Only a DeviceTag that fails its constraints is reset;
    /// Address and the id fields are left alone.
    /// </summary>
    public void ResetInvalidModifiedFieldDeviceTags()
    {
      foreach( var nodeTag in NodeTag_ )
        if( nodeTag.Address.IsApplicable && !( ( IDataObjectState ) nodeTag.DeviceTag ).AreConstraintsSatisfied )
          nodeTag.DeviceTag.ResetToDefault();
    }

    private void IgnoreAllWarnings_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e )
    {
      // This is not sticky: the next value change of NodesAdditional or NodesMissing makes
      // ActiveNodeWarningsSubscriber recompute the flag and may set it true again.
      NodeWarningsActive.Value = false;
      e.Command.ExecutionFinishedWithSuccess();
    }


    /// <summary>
    /// Writes the basics, then the live-scan state. Active and IsLAS are overwritten on every call,
    /// unlike the tag and id, which SetNodeBasics may keep.
    /// </summary>
    protected static void SetNode( CommissioningNodeTagContainer[] nodeTagContainer, byte address, string tag,
      string id, string idInternal,
      bool active, bool isLAS )
    {
      CommissioningNodeTagContainer nodeTag = SetNodeBasics( nodeTagContainer, address, tag, id, idInternal );
      nodeTag.Active.Value = active;
      nodeTag.IsLAS.Value = isLAS;
    }

    /// <summary>
    /// Marks the slot Imported, which makes every later SetNodeBasics call for this slot keep its
    /// tag and id.
    /// </summary>
    protected static void ImportNode( CommissioningNodeTagContainer[] nodeTagContainer, byte address, string tag,
      string id, string idInternal,
      DeviceStatusFlags status )
    {
      CommissioningNodeTagContainer nodeTag = SetNodeBasics( nodeTagContainer, address, tag, id, idInternal );
      nodeTag.Imported.Value = true;
      // Only bit 0 of status counts. For example, status 0x3 gives Optional true and status 0x2
      // gives false.
      nodeTag.Optional.Value = ( ( int ) status & 0x1 ) == 0x1;
    }

    /// <summary>
    /// Null tag or id becomes an empty string. idInternal is passed through as given.
    /// </summary>
    protected static CommissioningNodeTagContainer SetNodeBasics( CommissioningNodeTagContainer[] nodeTagContainer,
      byte address, string tag, string id, string idInternal )
    {
      if( tag == null ) tag = String.Empty;
      if( id == null ) id = String.Empty;

      // Looks up an existing slot for the address first, so repeated calls for the same address
      // reuse one slot. Otherwise it claims a free slot and asserts that one exists.
      CommissioningNodeTagContainer nodeTag = FindNodeTag( nodeTagContainer, address );
      if( nodeTag == null )
      {
        nodeTag = GetFreeNodeTag( nodeTagContainer );
        DbC.Assert( typeof (CommissioningNodeTaggingContainerBase), nodeTag != null,
          "No free nodes in Commissioning Nodes Container" );
        //NOTE: Address ist kein DevAttribute. Damit bei neu angeschlossenem
        //Geräte dynamisch die Adresse besetzt werden kann.
        nodeTag.Address.Value = address;
      }
      //NOTE: Ist der User schon vorher aktiv gewesen oder ist der Wert aus der Session nicht zu überschreiben.
      if( !nodeTag.UserModifiedDeviceTag.Value && !nodeTag.DeviceTag.IsSessionModified && !nodeTag.Imported.Value )
      {
        nodeTag.DeviceTag.SetVariantValueAndFlags( new StringValue( tag ), EDataObjectFlags.Undefined,
          EDataObjectFlags.Protected );
      }
      else
      {
        //NOTE: Freezen des Tags auch wenn es mit dem gleichen wert "überschrieben" wird.
        nodeTag.UserModifiedDeviceTag.Value = true;
      }

      // Same guard as for the tag. DeviceIdInternal follows DeviceId's decision, so both are
      // written or neither. Once UserModifiedDeviceId is set, this branch is skipped on every
      // later call for the slot.
      if( !nodeTag.UserModifiedDeviceId.Value && !nodeTag.DeviceId.IsSessionModified && !nodeTag.Imported.Value )
      {
        nodeTag.DeviceId.SetVariantValueAndFlags( new StringValue( id ), EDataObjectFlags.Undefined,
          EDataObjectFlags.Protected );
        nodeTag.DeviceIdInternal.SetVariantValueAndFlags( new StringValue( idInternal ), EDataObjectFlags.Undefined,
          EDataObjectFlags.Protected );
      }
      else
      {
        nodeTag.UserModifiedDeviceId.Value = true;
      }
      return nodeTag;
    }

    /// <summary>
    /// Takes the first slot with a not-applicable address that is not Optional. It resets the
    /// slot's subtree first so values from an earlier occupant do not carry over, and returns null
    /// when no such slot is left.
    /// </summary>
    protected static CommissioningNodeTagContainer GetFreeNodeTag( CommissioningNodeTagContainer[] nodeTagContainer )
    {
      foreach( CommissioningNodeTagContainer nodeTag in nodeTagContainer )
        if( nodeTag.Address.IsNotApplicable && !nodeTag.Optional.Value )
        {
          SetDefaultVisitorNotSessionModified setDefaultVisitor = new SetDefaultVisitorNotSessionModified();
          nodeTag.Treenode.VisitHierarchy( setDefaultVisitor );

          return nodeTag;
        }
      return null;
    }


    /// <summary>
    /// Returns the first slot, in array order, whose stored address matches and that is either
    /// applicable or Optional. Optional slots are skipped by GetFreeNodeTag, so they are only
    /// reached here through their stored address.
    /// </summary>
    protected static CommissioningNodeTagContainer FindNodeTag( CommissioningNodeTagContainer[] nodeTagContainer,
      byte address )
    {
      foreach( CommissioningNodeTagContainer nodeTag in nodeTagContainer )
        if( nodeTag.Address.Value == address )
          if( nodeTag.Address.IsApplicable || nodeTag.Optional.Value ) return nodeTag;
      return null;
    }

    /// <summary>
    /// The list capacity is the slot count, the most it can hold. The result keeps slot order.
    /// </summary>
    protected static CommissioningNodeTagContainer[] FindAllActiveNodeTag( CommissioningNodeTagContainer[] nodeTagContainer )
    {
      var activeNodeTags = new List<CommissioningNodeTagContainer>( nodeTagContainer.Length );
      foreach( CommissioningNodeTagContainer nodeTag in nodeTagContainer )
      {
        if( nodeTag.Address.IsApplicable && nodeTag.Active.Value )
        {
          activeNodeTags.Add( nodeTag );
        }
      }
      return activeNodeTags.ToArray();
    }

    /// <summary>
    /// Both subscribers must be null, so a second activation without a deactivation in between
    /// fails the contract.
    /// </summary>
    protected void ActivateNodeSubscribers()
    {
      DbC.Require( this, _nodeTagStateSubscriber == null, "NodeTagStateSubscriber already active" );
      DbC.Require( this, _activeNodeWarningSubscriber == null, "ActiveNodeWarningSubscriber already active" );

      _nodeTagStateSubscriber = new NodeTagStateSubscriber( this );
      foreach( CommissioningNodeTagContainer nodeTag in NodeTag_ )
      {
        nodeTag.TagState.AddListeningSubscriber( _nodeTagStateSubscriber );        
      }
      // Computes once right away so the counters reflect the current slots before any change
      // arrives. The warnings subscriber is attached only afterwards, so it misses these writes
      // and runs its own Calculate below.
      _nodeTagStateSubscriber.Calculate();

      _activeNodeWarningSubscriber = new ActiveNodeWarningsSubscriber( this );
      NodesAdditional.AddListeningSubscriber( _activeNodeWarningSubscriber );
      NodesMissing.AddListeningSubscriber( _activeNodeWarningSubscriber );
      _activeNodeWarningSubscriber.Calculate();
    }

    /// <summary>
    /// Needs a prior activation. It detaches every listener and nulls both references so
    /// ActivateNodeSubscribers can run again.
    /// </summary>
    protected void DeactivateNodeSubscribers()
    {
      DbC.RequireMemberNotNull( this, _nodeTagStateSubscriber );
      DbC.RequireMemberNotNull( this, _activeNodeWarningSubscriber );

      foreach( CommissioningNodeTagContainer nodeTag in NodeTag_ )
      {
        nodeTag.TagState.RemoveListeningSubscriber( _nodeTagStateSubscriber );
      }
      _nodeTagStateSubscriber = null;

      NodesAdditional.RemoveListeningSubscriber( _activeNodeWarningSubscriber );
      NodesMissing.RemoveListeningSubscriber( _activeNodeWarningSubscriber );
      _activeNodeWarningSubscriber = null;
    }

    #endregion

    #region Nested type: NodeTagStateSubscriber

    /// <summary>
    /// Attached to each slot's TagState. It recomputes all counters from scratch on any value
    /// change.
    /// </summary>
    protected class NodeTagStateSubscriber : ISyncSubscriber
    {
      private readonly CommissioningNodeTaggingContainerBase _commissioningNodeTaggingContainer;

      public NodeTagStateSubscriber( CommissioningNodeTaggingContainerBase segmentContainer )
      {
        _commissioningNodeTaggingContainer = segmentContainer;
      }

      /// <summary>
      /// Example: if only slots 0 and 3 are occupied and slot 3 is active and Missing, the result
      /// is KnownNodesIndexList {0, 3}, NodesActive 1, NodesMissing 1 and NodesAdditional 0. An
      /// index above 255 would make Convert.ToByte throw.
      /// </summary>
      public void Calculate()
      {
        var KnownNodes = new ArrayList();
        int ActiveNodes = 0;
        int MissingNodes = 0;
        int AdditionalNodes = 0;
        for( int i = 0; i < _commissioningNodeTaggingContainer.NodeTag_.Length; i++ )
        {
          if( _commissioningNodeTaggingContainer.NodeTag_[i].Address.IsApplicable )
          {
            KnownNodes.Add( Convert.ToByte( i ) );
            if( _commissioningNodeTaggingContainer.NodeTag_[i].Active.Value ) ActiveNodes++;
            if( _commissioningNodeTaggingContainer.NodeTag_[i].TagState.Value ==
                NodeTagStateEnumList.TagStateEnum.Additional )
              AdditionalNodes++;
            if( _commissioningNodeTaggingContainer.NodeTag_[i].TagState.Value ==
                NodeTagStateEnumList.TagStateEnum.Missing )
              MissingNodes++;
          }
        }
        // These writes can notify ActiveNodeWarningsSubscriber, which listens to NodesAdditional
        // and NodesMissing while active.
        _commissioningNodeTaggingContainer.KnownNodesIndexList.Value = KnownNodes.ToArray( typeof (byte) ) as byte[];
        _commissioningNodeTaggingContainer.NodesActive.Value = ActiveNodes;
        _commissioningNodeTaggingContainer.NodesAdditional.Value = AdditionalNodes;
        _commissioningNodeTaggingContainer.NodesMissing.Value = MissingNodes;
      }

      #region ISyncSubscriber Members

      public void ChangedIndication( object sender, IPublishingReasons reason, object argument )
      {
        // Other publishing reasons are ignored; only a value change triggers a recount.
        if( reason.ValueChanged )
          Calculate();
      }

      #endregion
    }

    #endregion

    #region Nested type: ActiveNodeWarningsSubscriber

    /// <summary>
    /// Attached to NodesAdditional and NodesMissing. It derives NodeWarningsActive from them.
    /// </summary>
    protected class ActiveNodeWarningsSubscriber : ISyncSubscriber
    {
      private readonly CommissioningNodeTaggingContainerBase _commissioningNodeTaggingContainer;

      public ActiveNodeWarningsSubscriber( CommissioningNodeTaggingContainerBase segmentContainer )
      {
        _commissioningNodeTaggingContainer = segmentContainer;
      }

      public void Calculate()
      {
        // Example: NodesAdditional 0 and NodesMissing 2 give true. This overwrites a false left by
        // the ignore command.
        bool active = _commissioningNodeTaggingContainer.NodesAdditional.Value > 0 ||
                      _commissioningNodeTaggingContainer.NodesMissing.Value > 0;

          _commissioningNodeTaggingContainer.NodeWarningsActive.Value = active;
      }

      #region ISyncSubscriber Members

      public void ChangedIndication( object sender, IPublishingReasons reason, object argument )
      {
        if( reason.ValueChanged )
          Calculate();
      }

      #endregion
    }

    #endregion
  }
}
