using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM segment's configured nodes list: the node address, its index in the
    /// configured nodes and whether it is in the node reference list.
    /// </summary>
    [Serializable]
    public class ConfiguredNodesListDeviceItem : ICloneable
    {
        public byte ADDRESS;
        public byte INDEX;
        public bool IsInNodeRefList;

        public ConfiguredNodesListDeviceItem(byte address, byte index, bool isInNodeRefList)
        {
            ADDRESS = address;
            INDEX = index;
            IsInNodeRefList = isInNodeRefList;
        }

        public object Clone()
        {
            return new ConfiguredNodesListDeviceItem(ADDRESS, INDEX, IsInNodeRefList);
        }
    }
}
