/*
 * Manages a fixed table of 32 configured-node slots that subclasses expose through
 * CONFIGURED_NODES_LIST_PROP, finding free slots, finding free bus addresses and resetting slots
 * to defaults. After decoration has finished, it looks up the fieldbus type in the tree;
 * GetAvailableNodeAddress requires that lookup, so it works only after decoration. An address
 * counts as used when a configured slot holds it or when IsAddressUsedInShortLists finds it, by
 * default in ConfiguredNodeAddressListInternal and extended by subclasses. Adding a node resets
 * its slot to defaults before the address and configured flag are set.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment
{
    public abstract class NodesContainerBase : DataObjectContainerBase
    {
        /// <summary>
        /// Loops run to this count regardless of the array length, so a subclass array shorter than
        /// 32 throws IndexOutOfRangeException.
        /// </summary>
        private const int POSITIONS_IN_CONFIGURED_NODES_LIST = 32;
        private const int INVALID_INDEX = -1;
        /// <summary>
        /// Zero lies outside both address ranges below, so it never collides with a real address.
        /// </summary>
        private const byte INVALID_ADDRESS = 0;
        /// <summary>
        /// FF addresses run from 32 to 95 inclusive; PA addresses run from 1 to 125 inclusive.
        /// </summary>
        private const byte ADDRESS_LIMIT_MSF_LOWER = 32;
        private const byte ADDRESS_LIMIT_MSF_UPPER = 95;
        private const byte ADDRESS_LIMIT_PROFIBUS_LOWER = 1;
        private const byte ADDRESS_LIMIT_PROFIBUS_UPPER = 125;

        /// <summary>
        /// Value is recalculated by ConfiguredNodeAddressListCalcRule; the base
        /// IsAddressUsedInShortLists scans it byte by byte.
        /// </summary>
        [DependencyAttribute(typeof(ConfiguredNodeAddressListCalcRule))]
        [NoConstraints]
        public ByteArrayDataObject ConfiguredNodeAddressListInternal;

        #region Decoration

        public override void Decorate(string name,
            bool forceInternal,
            DecorationFinishedHandler initializationFinished,
            bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // The lookup waits for this event; until it fires, _fieldbusType stays null and
            // GetAvailableNodeAddress fails its precondition.
            initializationFinished.DecorationFinished += new DecorationFinishedDelegate(DecorationFinished);
        }

        #endregion

        #region Consistency

        private GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> _fieldbusType;
        private void DecorationFinished()
        {
            // `as` gives null both for a missing path and for an object of another type; the
            // assert reports both cases.
            _fieldbusType = Treenode.FindDataObject("$.Management.C_FIELDBUS_TYPE") as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
            DbC.Assert(this, _fieldbusType != null, "C_FIELDBUS_TYPE not found");
        }
        #endregion

        #region Configured Nodes List

        protected abstract DmaNodeConfigured[] CONFIGURED_NODES_LIST_PROP
        {
            get;
        }

        /// <summary>
        /// Finds the next available index within the fixed list CONFIGURED_NODES_LIST.
        /// </summary>
        /// <returns>(int) Index within the fixed list, -1 (meaning not found) when not found.</returns>
        public int FindAvailableIndex()
        {
            // Returns the lowest unconfigured slot; for example, with slots 0 and 1 configured and
            // slot 2 free it returns 2.
            for (int i = 0; i < POSITIONS_IN_CONFIGURED_NODES_LIST; i++)
            {
                if (!CONFIGURED_NODES_LIST_PROP[i].IsConfigured)
                {
                    return i;
                }
            }

            return INVALID_INDEX;
        }

        private bool AddressAlreadyUsedInConfigured(byte address)
        {
            if (FindConfiguredAddressIndex(address) != INVALID_INDEX)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks configured slots first, then the overridable short-list check, so subclass
        /// overrides widen what counts as used.
        /// </summary>
        protected bool AddressAlreadyUsed(byte address)
        {
            if (AddressAlreadyUsedInConfigured(address))
            {
                return true;
            }
            if (IsAddressUsedInShortLists(address))
            {
                return true;
            }
            return false;
        }

        protected int FindConfiguredAddressIndex(byte address)
        {
            for (int i = 0; i < POSITIONS_IN_CONFIGURED_NODES_LIST; i++)
            {
                DmaNodeConfigured dmaNodeConfigured = CONFIGURED_NODES_LIST_PROP[i];
                // Both conditions must hold, so an unconfigured slot whose Address still equals
                // the value is ignored.
                if ((dmaNodeConfigured.Address == address) && (dmaNodeConfigured.IsConfigured))
                {
                    return i;
                }
            }

            return INVALID_INDEX;
        }

        protected virtual bool IsAddressUsedInShortLists(byte address)
        {
            foreach (byte nodesShortListItemAddress in ConfiguredNodeAddressListInternal.Value)
            {
                if (nodesShortListItemAddress == address) return true;
            }

            return false;
        }

        public byte GetAvailableNodeAddress()
        {
            DbC.Require(this, _fieldbusType != null, "C_FIELDBUS_TYPE not found");
            byte lowerBound;
            byte upperBound;
            FieldbusTypeEnum fieldbusType = _fieldbusType.Value;

            // FF selects 32..95; every other type must be PA, otherwise the assert reports an
            // unknown fieldbus type.
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                lowerBound = ADDRESS_LIMIT_MSF_LOWER;
                upperBound = ADDRESS_LIMIT_MSF_UPPER;
            }
            else
            {
                DbC.Assert(this, fieldbusType == FieldbusTypeEnum.PA, "Unknown fieldbus type");
                lowerBound = ADDRESS_LIMIT_PROFIBUS_LOWER;
                upperBound = ADDRESS_LIMIT_PROFIBUS_UPPER;
            }

            // The byte counter is safe only because both upper bounds stay below 255; with 255 it
            // would wrap to 0 and never end. Example: on FF with 32 and 33 in use, the result is
            // 34.
            for (byte i = lowerBound; i <= upperBound; i++)
            {
                if (!AddressAlreadyUsed(i))
                {
                    return i;
                }
            }

            DbC.Fail(this, "No free address found in CONFIGURED_NODES_LIST");
            // Reached only if DbC.Fail returns; 0 is outside both ranges.
            return INVALID_ADDRESS;
        }

        protected virtual void SetConfiguredNodeDefaults(int index)
        {
            // Only -1 is rejected here; bounds against the array length are checked by the
            // callers.
            DbC.Require(this, index != INVALID_INDEX, "Index into CONFIGURED_NODES_LIST is invalid: " + index);

            DmaNodeConfigured dmaNodeConfigured = CONFIGURED_NODES_LIST_PROP[index];
            // The visitor walks the slot's whole data-object hierarchy rather than just the node
            // object.
            var visitor = new SetDefaultVisitor();
            dmaNodeConfigured.Treenode.VisitHierarchy(visitor);
        }

        public virtual void AddNewConfiguredNodeToConfiguredNodesList(int index, byte address)
        {
            DbC.Require(this, (index != INVALID_INDEX) && (index < CONFIGURED_NODES_LIST_PROP.Length),
                            "Index into CONFIGURED_NODES_LIST is invalid: " + index);
            // Only configured slots are checked; an address held only in the short lists passes
            // this precondition.
            DbC.Require(this, !AddressAlreadyUsedInConfigured(address),
                "Address is already used in CONFIGURED_NODES_LIST: " + address);


            DmaNodeConfigured dmaNodeConfigured = CONFIGURED_NODES_LIST_PROP[index];
            DbC.Require(this, !dmaNodeConfigured.IsConfigured, "Node index is already configured!");

            // Defaults go first so that the visitor cannot overwrite the address and flag set just
            // after.
            SetConfiguredNodeDefaults(index);

            dmaNodeConfigured.Address = address;
            dmaNodeConfigured.IsConfigured = true;
        }

        public virtual bool RemoveConfiguredNodeByAddress(byte address)
        {
            int index = FindConfiguredAddressIndex(address);
            if (index != INVALID_INDEX)
            {
                // The slot is freed for FindAvailableIndex only if the default reset clears
                // IsConfigured, because nothing here sets it directly; the result is false when no
                // configured slot has the address.
                SetConfiguredNodeDefaults(index);
                return true;
            }

            return false;
        }

        protected virtual void RemoveConfiguredNodeByIndex(int index)
        {
            DbC.Require(this, (index != INVALID_INDEX) && (index < CONFIGURED_NODES_LIST_PROP.Length),
                "Index into CONFIGURED_NODES_LIST is invalid: " + index);

            SetConfiguredNodeDefaults(index);
        }
        #endregion
    }
}
