using System.Collections.Generic;

namespace Briririx.DataTypes.Snapshot
{
    /// <summary>
    /// The field device tags found during commissioning, in the order they were added.
    /// </summary>
    public class FieldDeviceTagInfoList
    {
        public readonly List<FieldDeviceTagInfo> TagInfoList = new List<FieldDeviceTagInfo>();

        public int Count
        {
            get { return TagInfoList.Count; }
        }

        public void AddTagInfo(FieldDeviceTagInfo info)
        {
            TagInfoList.Add(info);
        }
    
        /// <summary>The tag information of the field device at the address, or null.</summary>
        public FieldDeviceTagInfo GetTagInfo(byte address)
        {
            return TagInfoList.Find(info => info.Address == address);
        }
    }
}
