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
    }
}
