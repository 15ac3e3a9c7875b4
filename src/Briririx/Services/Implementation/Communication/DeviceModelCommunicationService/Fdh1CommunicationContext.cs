/*
 * Groups the string keys for Fdh1 communication into nested classes by operation. Each key is
 * prefixed with "Fdh1." and its group name. NvSectionEntry is an immutable record of three byte
 * values.
 */
namespace Briririx.Services.Implementation.Communication.DeviceModelCommunicationService
{
    public class Fdh1CommunicationContext
    {
        public const string ProtocolRevisionMinor = "Fdh1.ProtocolRevisionMinor";

        /// <summary>
        /// Several groups reuse the same last key part, such as FirstNodeIndex in
        /// WriteCurrentSegmentLimits and Snapshot, or StartOffset in Nv and FailureMarginTest. The
        /// group part of the prefix keeps the full strings distinct, so any new key should follow
        /// the same prefix rule.
        /// </summary>
        public class WriteCurrentSegmentLimits
        {
            public const string WriteSystemSegment = "Fdh1.WriteCurrentSegmentLimits.WriteSystemSegment";
            public const string TransferDone = "Fdh1.WriteCurrentSegmentLimits.TransferDone";
            public const string FirstNodeIndex = "Fdh1.WriteCurrentSegmentLimits.FirstNodeIndex";
            public const string NumNodes = "Fdh1.WriteCurrentSegmentLimits.NumNodes";
        }

        public class Snapshot
        {
            public const string SnapshotType = "Fdh1.Snapshot.SnapshotType";
            public const string NvStorageType = "Fdh1.Snapshot.NvStorageType";
            /// <summary>
            /// Snapshot.NvSectionIndex ("Fdh1.Snapshot.NvSectionIndex") and Nv.SectionIndex
            /// ("Fdh1.Nv.SectionIndex") are separate keys that never collide.
            /// </summary>
            public const string NvSectionIndex = "Fdh1.Snapshot.NvSectionIndex";
            public const string NumExpertMessages = "Fdh1.Snapshot.NumExpertMessages";
            public const string ReadSystemAndSegment = "Fdh1.Snapshot.ReadSystemAndSegment";
            public const string FirstNodeIndex = "Fdh1.Snapshot.FirstNodeIndex";
            public const string NumNodes = "Fdh1.Snapshot.NumNodes";
            public const string FieldDeviceTagMismatchDetected = "Fdh1.Snapshot.FieldDeviceTagMismatchDetected";
        }

        public class NodeTags
        {
            public const string CyclicIndex = "Fdh1.NodeTags.CyclicIndex";
        }

        public class Nv
        {
            public const string StorageType = "Fdh1.Nv.StorageType";
            public const string SectionList = "Fdh1.Nv.SectionList";
            public const string ChangeSections = "Fdh1.Nv.ChangeSections";
            public const string SectionIndex = "Fdh1.Nv.SectionIndex";
            public const string StartOffset = "Fdh1.Nv.StartOffset";
            public const string MaxResponseBytes = "Fdh1.Nv.MaxResponseBytes";
            public const string TransferDone = "Fdh1.Nv.TransferDone";
            public const string SectionEntries = "Fdh1.Nv.SectionEntries";
        }
       
        public class NvSectionEntry
        {
            /// <summary>
            /// 255, which is byte.MaxValue, is the default for mainEntryIndex, so an entry built
            /// without that argument carries this value.
            /// </summary>
            public const byte NoContinuation = 255;
            public readonly byte SectionIndex;
            public readonly byte SectionType;
            public readonly byte MainEntryIndex;

            /// <summary>
            /// As with any C# optional parameter, the default is taken from the const and compiled
            /// into each call site that omits the argument.
            /// </summary>
            public NvSectionEntry(byte sectionIndex, byte sectionType, byte mainEntryIndex = NoContinuation)
            {
                SectionIndex = sectionIndex;
                SectionType = sectionType;
                MainEntryIndex = mainEntryIndex;
            }
        }

        public class FailureMarginTest
        {
            public const string StartOffset = "Fdh1.FailureMarginTest.StartOffset";
            public const string MaxResponseBytes = "Fdh1.FailureMarginTest.MaxResponseBytes";
        }
    }
}
