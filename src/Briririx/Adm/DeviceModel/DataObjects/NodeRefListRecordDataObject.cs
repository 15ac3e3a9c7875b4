/*
 * Converts a node reference list record to and from a byte array. The first two bytes hold the
 * revision number, high byte first, and the raw list bytes follow. The getter prepends the
 * revision to the list's device bytes. The setter splits an incoming array the same way, stores
 * the revision, and passes the remaining bytes to the list field, which is declared with the
 * ByteArrayToNodeRefList device filter.
 */
#region Using Directives

using System;
using Briririx.DataTypes;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Filters;

#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class NodeRefListRecordDataObject : SimpleRecordDataObjectBase
    {
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeReferenceList.Label", "9ceef0a2-3945-4e22-9cb3-608decfe36cb", "Node Reference List", "Device Model Parameter"),
		ConstantHelp("Briririx.Adm.DeviceModel", "NodeReferenceList.Help", "2ffe61a1-b934-4a06-ad31-8d04cbe15998", "Node Reference List", "Device Model Parameter"),
		ConstantDeviceFilter(typeof(ByteArrayToNodeRefList))]
		[NoConstraints]
        public GenericListDataObject<NodeRefListItem> NODE_REF_LIST;

        [NoConstraints,
        ConstantLabel("Briririx.Adm.DeviceModel", "NodeReferenceListRevision.Label", "62cae93e-9906-47c1-82f7-af159f5b0a02", "Node Reference List Revision", "Device Model Parameter"),
        ConstantHelp("Briririx.Adm.DeviceModel", "NodeReferenceListRevision.Help", "87821b2d-e3cc-4929-b6c4-45eb92eb0958", "Node Reference List Revision", "Device Model Parameter")]
        public U16DataObject D_H1_NODE_REF_LIST_REVISION;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] nodeRefList = ((ByteArrayValue)NODE_REF_LIST.DeviceValue).Value;

                // A revision of 0x1234 yields { 0x12, 0x34 }, high byte first and low byte second.
                byte[] val = new byte[2] { (byte)(D_H1_NODE_REF_LIST_REVISION.Value >> 8), (byte)(D_H1_NODE_REF_LIST_REVISION.Value & 0x00FF) };
                byte[] rV = new byte[val.Length + nodeRefList.Length];
                val.CopyTo(rV, 0);
                // The list bytes start at offset 2, directly after the two-byte revision header.
                nodeRefList.CopyTo(rV, 2);

                return new ByteArrayValue(rV, false);
            }

            set
            {
                ByteArrayValue val = (ByteArrayValue)value;
                byte[] data = val.Value;

                // Rebuilds the revision high byte first, so data { 0x12, 0x34, ... } gives 0x1234.
                // An input shorter than two bytes fails here at the index reads.
                D_H1_NODE_REF_LIST_REVISION.DeviceValue = new U16Value((ushort)(data[0] << 8 | data[1]));

                // A two-byte input produces an empty list.
                byte[] nodeRefList = new byte[data.Length - 2];
                for (int i = 0; i < nodeRefList.Length; i++)
                {
                    // Copies every byte after the header, shifted down by two.
                    nodeRefList[i] = data[i + 2];
                }

                NODE_REF_LIST.DeviceValue = new ByteArrayValue(nodeRefList, false);
            }
        }
    }
}
