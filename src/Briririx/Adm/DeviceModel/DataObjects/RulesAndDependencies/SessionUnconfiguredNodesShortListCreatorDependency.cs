using System;
using System.Collections;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class SessionUnconfiguredNodesShortListCreatorDependency : ExtendedListeningDependencyBase
    {
        /// <summary>
        /// These indices must match the order in which the arguments are configured.
        /// </summary>
        private const int _indexNodesShortList = 0; // index that corresponds to NODES_SHORT_LIST argument
        private const int _indexSessionConfigured = 1; // index that corresponds to ConfiguredNodesShortList argument

        #region Checking and preparation methods

        /// <summary>
        /// Do some checks on the arguments passed to the evaluation method.
        /// </summary>
        /// <remarks>Using DbC assertions this may prevent a lot of additional code.
        /// It is assumed that the verification at this point canot be done at compile time
        /// because the dependency class is designed to be an universal engine.</remarks>
        public override void PerformDbCChecks()
        {
            // Only reports violations; later code still casts these arguments and fails if the
            // types differ.
            DbC.Assert(this, base.DataObject is GenericListDataObject<NodesShortListItem>,
                "This Dependency can only be used for SessionUnconfiguredNodesShortList");
            DbC.Assert(this, (base.Arguments.Length == 2), "2 Arguments are needed for this Dependency");

            DbC.Assert(this, base.Arguments[_indexNodesShortList] is GenericListDataObject<NodesShortListItem>,
                "Argument0 needs to be the NODES_SHORT_LIST");
            DbC.Assert(this, base.Arguments[_indexSessionConfigured] is GenericListDataObject<NodesShortListItem>,
                "Argument2 needs to be the ConfiguredNodesShortList");
            // The name check guards against swapping two lists of the same type.
            DbC.Assert(this, (base.Arguments[_indexSessionConfigured] as IDataObjectName).Name ==  "ConfiguredNodesShortList",
                "Argument2 needs to be the ConfiguredNodesShortList");
        }
    
        /// <summary>
        /// Check whether all necessary values are present for a calculation.
        /// </summary>
        /// <values>
        /// Returns true if all arguments are safe, is not in normal case used again if real calculation actually takes place.
        /// </values>
        public override bool Calculatable()
        {
            int argumentsCount = base.Arguments.Length;
            for (int i = 0; i < argumentsCount; i++)
            {
                // The configured list may be insecure and still not block calculation; it only
                // filters entries out.
                if (i == _indexSessionConfigured)
                    continue;

                if (((IDataObjectState)base.Arguments[i]).IsInsecure)
                    return false;
            }
            return true;
        }
    
        #endregion // Checking and preparation methods

        /// <summary>
        /// Calculates this instance.
        /// </summary>
        /// <param name="sender">The sender, normally a data object.</param>  
        public override void Calculate(object sender)
        {
            ArrayList unconfiguredNodes = new ArrayList(10);
            // A node is kept only if its address is absent from the configured list and it is not
            // flagged as configured only.
            foreach (NodesShortListItem item in 
                ((GenericListDataObject<NodesShortListItem>)base.Arguments[_indexNodesShortList]).Value)
            {
                // test if node is in configured shortlist and is member of this shortlist
                if (!(IsNodeInSessionConfiguredShortList(item.ADDRESS)) && !item.STATUS.OnlyConfiguredSet)
                {
                    int index = -1;
                    // A node with a configured address gets index -1 instead of its shortlist
                    // index.
                    if (!item.STATUS.ConfiguredNodeAddressSet) // Only take Index from Shortlist if it is known there because is configured
                    {
                        index = item.INDEX;
                    }
                    unconfiguredNodes.Add(new NodesShortListItem(item.ADDRESS, item.STATUS, index));
                }
            }
            
            NodesShortListItem[] unconfiguredNodeArray = unconfiguredNodes.ToArray(typeof(NodesShortListItem)) as NodesShortListItem[];
            ((GenericListDataObject<NodesShortListItem>)base.DataObject).Value = unconfiguredNodeArray;
            // Synchronize Flags
            bool sync = ((IDataObjectStateWritable)base.Arguments[_indexNodesShortList]).IsSourceSynchronized &&
                ((IDataObjectStateWritable)base.Arguments[_indexSessionConfigured]).IsSourceSynchronized;
            ((IDataObjectStateWritable)base.DataObject).IsSourceSynchronized = sync;
        }
    
        #region Private Methods

        /// <summary>
        /// Linear scan per node, so the whole calculation is quadratic in list sizes; duplicate
        /// addresses match once.
        /// </summary>
        private bool IsNodeInSessionConfiguredShortList(byte address)
        {
            foreach(NodesShortListItem item in 
                (((GenericListDataObject<NodesShortListItem>)base.Arguments[_indexSessionConfigured])).Value)
            {
                if (item.ADDRESS == address)
                    return true;
            }
            return false;
        }
    
        #endregion //Private Methods
    }
}
