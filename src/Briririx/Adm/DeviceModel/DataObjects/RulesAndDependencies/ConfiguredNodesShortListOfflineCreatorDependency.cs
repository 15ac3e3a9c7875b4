/*
 * Builds the list of configured nodes from 32 fixed entries under the data object's parent.
 * AddArguments must run before Calculate. It prepends 64 internal slots to Arguments: node address
 * objects in 0–31 and CONFIGURED flags in 32–63. Any externally configured arguments are shifted
 * to index 64 and above. Tag objects are resolved into a separate array, and the dependency
 * subscribes to each of them. Calculate lists every node whose flag is set and writes the list
 * together with session-modified and synchronization flags. The virtual hooks SegmentEnabled,
 * GetNodeStatus and GetDiagStatus let the online subclass change how the list is filled.
 */
using System;
using System.Collections.Generic;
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
    /// Creates a ShortList containing the offline configured nodes
    /// No arguments needed
    /// </summary>
    public class ConfiguredNodesShortListOfflineCreatorDependency : ExtendedListeningDependencyBase
    {
        #region private constants
        /// <summary>
        /// Two slots per node for the 32 nodes: an address object and its CONFIGURED flag.
        /// </summary>
        protected const int NumberOfInternalArguments = 64;
        #endregion private constants

        #region private variables
        protected uint _segmentIndex;
        private RefreshCountingStringDataObject[] _tagObject;
        #endregion
 
        #region functions
        public override void PerformDbCChecks()
        {
            DbC.Require(this, DataObject is GenericListDataObject<NodesShortListItem>, "DataObject is incorrect: != NodesShortListArrayDataObject");
            // Lengths include the 64 internal slots, so the optional segment-enabled flag, if
            // given, sits at index 64.
            DbC.Require(this, (Arguments.Length == NumberOfInternalArguments) || (Arguments.Length == NumberOfInternalArguments + 1), "This rule needs no or one (C_H1_Enabled) argument!");
            if (Arguments.Length > NumberOfInternalArguments)
            {
                DbC.Require(this, Arguments[NumberOfInternalArguments] is BooleanDataObject, "argument0 needs to be BooleanDataObject");
            }
        }

        public override void AddArguments()
        {
            base.AddArguments();

            // The segment number comes from the data object's context entry "Segment". Only the
            // online subclass uses it, in its diagnostic status calculation.
            _segmentIndex = ((GenericNumericTypeBase<UInt32>)((U32Value)DataObject.Context["Segment"])).Value;

            // The externally configured arguments are copied to start at index 64. For example,
            // one external flag becomes Arguments[64] in an array of 65.
            IAttribute[] newArguments = new IAttribute[Arguments.Length + NumberOfInternalArguments];
            Arguments.CopyTo(newArguments, NumberOfInternalArguments);
            this.Arguments = newArguments;


            _tagObject = new RefreshCountingStringDataObject[32];
            for (int address = 0; address < 32; address++)
            {
                // Node k uses Arguments[k] for its address and Arguments[k + 32] for its
                // CONFIGURED flag. For example, node 5 uses slots 5 and 37.
                string configuredNodeAddrPath = "CONFIGURED_NODES_LIST[" + address + "].General.Address.ADDRESS";
                string addressConfiguredNodePath = "CONFIGURED_NODES_LIST[" + address + "].General.Address.CONFIGURED";
                string nodeTagNamePath = "CONFIGURED_NODES_LIST[" + address + "].RAW_DATA.TAG";

                DataObjectBase configuredNodeAddrDataObj = DataObject.Parent.FindDataObject(configuredNodeAddrPath) as DataObjectBase;
                // Any missing or wrongly typed entry fails the contract, so all 32 list entries
                // must exist under the parent.
                DbC.Require(this, (configuredNodeAddrDataObj != null), "Object not found: " + configuredNodeAddrPath);
                DbC.Require(this, (configuredNodeAddrDataObj is U8DataObject), "Argument object is no ConfiguredNodeAddressRecordDataObject");
                this.Arguments[address] = configuredNodeAddrDataObj;


                DataObjectBase addressConfiguredNodeObj = DataObject.Parent.FindDataObject(addressConfiguredNodePath) as DataObjectBase;
                DbC.Require(this, (addressConfiguredNodeObj != null), "Object not found: " + addressConfiguredNodePath);
                DbC.Require(this, (addressConfiguredNodeObj is BooleanDataObject), "Argument object is no ConfiguredNodeAddressRecordDataObject");
                this.Arguments[address + NumberOfInternalArguments/2] = addressConfiguredNodeObj;

				
                DataObjectBase tagDataObj = DataObject.Parent.FindDataObject(nodeTagNamePath) as DataObjectBase;

                DbC.Require(this, (tagDataObj != null), "Object not found: " + nodeTagNamePath);
                DbC.Require(this, (tagDataObj is RefreshCountingStringDataObject), "Argument object is no RefreshCountingStringDataObject");

                _tagObject[address] = (RefreshCountingStringDataObject)tagDataObj;

                tagDataObj.AddListeningSubscriber(this);
            }
        }

        public override bool Calculatable()
        {
            return true;
        }

 
        public override void Calculate(object sender)
        {
            // calculate new value for DataObject
            List<NodesShortListItem> resultList = new List<NodesShortListItem>();

            // Both values are accumulated over all 32 nodes. When the segment is disabled they
            // keep these defaults.
            bool allArgumentsSourceSynchronized = true;
            bool sessionModified = false;

            if (SegmentEnabled())
            {

                for (byte index = 0; index < 32; index++)
                {
                    U8DataObject addressDataObject = Arguments[index] as U8DataObject;
                    BooleanDataObject addressEnabledDataObject = Arguments[index + NumberOfInternalArguments/2] as BooleanDataObject;

                    if (!addressDataObject.IsSourceSynchronized ||
                            !addressEnabledDataObject.IsSourceSynchronized)
                    {
                        allArgumentsSourceSynchronized = false;
                    }

					if (addressDataObject.IsSessionModified || addressEnabledDataObject.IsSessionModified)
                    {
                        sessionModified = true;
                    }

                    // Only entries whose CONFIGURED flag is true are listed. Each item also stores
                    // its slot index next to the node address.
                    if (addressEnabledDataObject.Value)
                    {
                        byte nodeAddress = addressDataObject.Value;

                        NodeStatus state = GetNodeStatus(nodeAddress);
                        NodesShortListItem shortListItem = new NodesShortListItem(nodeAddress, state, index);
                        shortListItem.DiagState = GetDiagStatus(state);

                        // An insecure tag is not copied, so the item keeps the TAG its constructor
                        // gave it.
                        if (!_tagObject[index].IsInsecure)
                        {
                            shortListItem.TAG = _tagObject[index].Value;
                        }

                        resultList.Add(shortListItem);
                    }
                }
            }
            else
            {
                //nothing to do, because the list will be empty
            }

            // Set all in-flags and out-flags
            EDataObjectFlags newInFlags = (sessionModified ? EDataObjectFlags.DfDIMndtry : EDataObjectFlags.None);
            EDataObjectFlags newOutFlags = (sessionModified ? EDataObjectFlags.None : EDataObjectFlags.DfDIMndtry);

            // Each flag lands in exactly one of the two sets. DfDIMndtry goes into the in set when
            // any argument was session-modified, and into the out set otherwise. DfIOMndtry goes
            // into the in set when any argument is unsynchronized. A disabled segment therefore
            // writes an empty list with both flags in the out set.
            newInFlags |= (allArgumentsSourceSynchronized ? EDataObjectFlags.None : EDataObjectFlags.DfIOMndtry);
            newOutFlags |= (allArgumentsSourceSynchronized ? EDataObjectFlags.DfIOMndtry : EDataObjectFlags.None);

            ((IDataObjectBase)DataObject).SetVariantValueAndFlags(new GenericListValue<NodesShortListItem>(resultList.ToArray()), newInFlags, newOutFlags);
        }

        /// <summary>
        /// Only with exactly 65 arguments does the flag at index 64 decide. Without it, or when
        /// that slot is not a BooleanDataObject, the segment counts as enabled.
        /// </summary>
        protected virtual bool SegmentEnabled()
        {
            if (Arguments.Length == NumberOfInternalArguments + 1)
            {
                BooleanDataObject isEnabled = Arguments[NumberOfInternalArguments] as BooleanDataObject; // UIMode.C_H1_ENABLED
                if (null != isEnabled)
                {
                    return isEnabled.Value;
                }
            }
            return true;
        }

		/// <summary>
		/// These offline defaults give every listed node the configured-address state only and a
		/// diagnostic status of 0.
		/// </summary>
		protected virtual NodeStatus GetNodeStatus(byte address)
		{
			return new NodeStatus(NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet);
		}

		protected virtual int GetDiagStatus(NodeStatus status)
		{
			return 0;
		}
        #endregion functions

        #region private functions
        #endregion private functions
    }
}
