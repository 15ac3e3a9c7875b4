using System;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes
{
    /// <summary>
    /// A line of the ALVATEC diagnostics list: the segment (its port, ADM and own tag and id) with
    /// its alarm status as text and icon and the time of its last alarm.
    /// </summary>
    [Serializable]
    public class AlvatecAlarmsAndWarningsItem : ICloneable
    {
        public string PortAddress;
        public string PortTag;
        public byte AdmAddress;
        public string AdmTag;
        public Guid SegmentUuid;
        public string SegmentTag;
        public LocalizedString StatusText;
        public LocalizedImage StatusIcon;
        public LocalizedString LastAlarmTime;
        public DateTime LastAlarmTimeValue;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
