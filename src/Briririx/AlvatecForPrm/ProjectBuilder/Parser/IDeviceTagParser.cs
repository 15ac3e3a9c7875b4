/*
 * Contract for parsers that load device tag lists in ParseDeviceTags and then hand them out per
 * segment.
 */
using System.Collections.Generic;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.OfflineGui.Parser;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Parser
{
    public interface IDeviceTagParser
    {
        void ParseDeviceTags();
        ICollection<DeviceInfo> GetDeviceTagsForSegment(Segment seg);
    }
}
