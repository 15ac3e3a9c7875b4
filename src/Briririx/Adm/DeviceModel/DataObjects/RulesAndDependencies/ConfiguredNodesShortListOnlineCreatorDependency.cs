/*
 * Builds the same configured-node list as its base, but takes each node's status from the offline
 * short list and derives a diagnostic state per node. It needs exactly three external arguments,
 * placed after the 64 internal slots: the offline list, the UI mode segment id and the UI mode
 * enabled flag. SegmentEnabled always returns true here, so index 64 is never read as an enabled
 * flag.
 */
using BrinoLin.Infrastructure;
using PrireLin.Frameworks;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;


namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Creates a ShortList containing the online configured nodes for the current segment. Other segments are not
    /// evaluated. In UI_MODE the selected segment only is evaluated.
    /// 
    /// Arguments: 
    /// 0: Offline Configured ConfiguredNodesShortListOffline
    ///    (node attributes like name and address, list creation should be automatically done by ConfiguredNodesShortListOfflineCreatorDependency)
    /// 1: UI_MODE_SEGMENT ID
    /// 2: UI_MODE Enabled state
	/// </summary>
	public class ConfiguredNodesShortListOnlineCreatorDependency : ConfiguredNodesShortListOfflineCreatorDependency
	{
		/// <summary>
		/// External argument n is found at Arguments[_offset + n], because the base AddArguments
		/// prepends the internal slots.
		/// </summary>
		private const int _offset = NumberOfInternalArguments;

		#region functions
		public override void PerformDbCChecks()
		{
            DbC.Require(this, Arguments.Length == NumberOfInternalArguments + 3, "Exactly 3 arguments needed for this rule (except the ones automatically added in AddArguments)");
            DbC.Require(this, Arguments[_offset] is GenericListDataObject<NodesShortListItem>, "argument0 needs to be NodesShortListArrayDataObject");
            DbC.Require(this, DataObject is GenericListDataObject<NodesShortListItem>, "DataObject is incorrect: != NodesShortListArrayDataObject");
            DbC.Require(this, Arguments[_offset + 1] is U8DataObject, "argument1 needs to be U8DataObject: UIMode.SegmentId");
            DbC.Require(this, Arguments[_offset + 2] is BooleanDataObject, "argument1 needs to be BooleanDataObject: UIMode.Enabled");
		}

        protected override bool SegmentEnabled()
        {
            return true;
        }

		protected override NodeStatus GetNodeStatus(byte address)
		{
			return this.GetConfiguredStatusFromShortList(address);
		}

		/// <summary>
		/// Combines this rule's own segment index with the UI mode segment and enabled flag. For
		/// example, with UI mode enabled and a different segment selected, a node with an active
		/// alarm maps to IsInOtherAlarmSegment instead of IsInMyAlarmSegment.
		/// </summary>
		protected override int GetDiagStatus(NodeStatus status)
		{
			return (int)DiagnosticSegmentStateCalculationRule.CalculateConfiguredNodeStatus(
				_segmentIndex,
				((U8DataObject)Arguments[_offset + 1]).Value,
				((BooleanDataObject)Arguments[_offset + 2]).Value,
				status);
		}
        #endregion functions

        #region private functions
        /// <summary>
        /// Returns the status of the first offline entry whose address matches, with the
        /// ConfiguredNodeAddressSet bit forced on by OR-ing it into the stored value. An address
        /// not in the list gets a status with only that bit set.
        /// </summary>
        private NodeStatus GetConfiguredStatusFromShortList(byte address)
        {
            GenericListDataObject<NodesShortListItem> shortListDataObj =
            Arguments[_offset] as GenericListDataObject<NodesShortListItem>;

            foreach (NodesShortListItem item in shortListDataObj.Value)
            {
                if (item.ADDRESS == address)
                {
                    if (item.STATUS.ConfiguredNodeAddressSet)
                    {
                        //all fine
                        return item.STATUS;
                    }
                    else
                    {
                        // add configured flag
                        return new NodeStatus((ushort) ( item.STATUS.Value | (ushort) NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet));
                    }
                }
            }
            // Address not in ShortList --> means not configured anymore
			return new NodeStatus(NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet);
        }
        #endregion private functions
    }
}
