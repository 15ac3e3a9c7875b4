/*
 * Parses binary replies that describe a device's non-volatile storage into section objects.
 * ParseReadNvDirectoryMei reads a directory header and then fixed-size entries. It sorts main
 * entries into available and free lists, groups continuation entries by the index of their main
 * section, and attaches each group to the matching available main section. The first
 * ParseNvSectionDetails overload then fills length, UUID, tag and change counter into the sections
 * of that parsed directory, which it finds through FindSection. The second overload builds
 * standalone sections from a details reply. For every record the parser reads its known fields and
 * then skips the rest up to the record size given by the DeviceMapping, so the reader always ends
 * at the start of the next record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes.Fdh1;
using BrinoLin.Infrastructure.DesignByContract;
using System.Collections;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.MeiHelper
{
    public class Fdh1NvMeiHelper
    {
        /// <summary>
        /// Model of one parsed directory reply, with continuation sections nested inside their main
        /// sections.
        /// </summary>
        public class NvDirectory
        {
            /// <summary>
            /// Fields shared by main and continuation entries; the directory parse sets only the
            /// first four, and DataLength, SegmentUuid and SegmentTag are filled later by
            /// ParseNvSectionDetails.
            /// </summary>
            public abstract class SectionBase
            {
                public Fdh1NvDirectoryEnums.EStorageType StorageType;
                public byte SectionIndex;
                public Fdh1NvDirectoryEnums.ESectionType SectionType;
                public bool DataValid;
                public System.UInt16 DataLength;
                public System.Guid SegmentUuid;

                public string SegmentTag;

                public override string ToString()
                {
                    return base.ToString() +
                        ": StorageType " + StorageType +
                        "; SectionIndex " + SectionIndex +
                        "; SectionType " + SectionType +
                        "; DataValid " + DataValid +
                        "; DataLength " + DataLength +
                        "; SegmentUuid " + SegmentUuid +
                        "; SegmentTag " + SegmentTag;
                }
            }

            public class MainSection : SectionBase
            {
                public System.UInt16 EntryId;
                public uint ChangeCounter;
                /// <summary>
                /// Taken as the device reports it and never compared with the number of sections
                /// actually attached.
                /// </summary>
                public UInt32 NumberOfContinuationEntries;
                /// <summary>
                /// Starts as an empty array, so FindSection and ToString can loop over it without a
                /// null check; it stays empty when no continuation entry names this section as its
                /// main.
                /// </summary>
                public ContinuationSection[] ContinuationSections = new ContinuationSection[0];

                public override string ToString()
                {
                    return base.ToString() +
                        "; EntryId " + EntryId +
                    "; ChangeCounter " + ChangeCounter +
                        "; NumberOfContinuationEntries " + NumberOfContinuationEntries +
                        "; ContinuationSections: " + StringUtils.ArrayToStringBuilder(ContinuationSections);
                }
            }

            public class ContinuationSection : SectionBase
            {
                public uint ContinuationIndex;
            }

            public Fdh1NvDirectoryEnums.EStorageType StorageType;
            public UInt32 SectionSize;
            public UInt32 NumFreeSections;
            /// <summary>
            /// Set to the number of directory entries read, which counts main, free and
            /// continuation entries alike.
            /// </summary>
            public byte TotalNumberOfSections;

            /// <summary>
            /// AvailableSections holds main sections whose type is not Free and FreeSections holds
            /// those with type Free; continuation entries appear only inside a main section.
            /// </summary>
            public MainSection[] AvailableSections;
            public MainSection[] FreeSections;

            /// <summary>
            /// Lists available sections only; FreeSections is not included.
            /// </summary>
            public override string ToString()
            {
                return base.ToString() +
                    ": StorageType " + StorageType +
                    "; SectionSize " + SectionSize +
                    "; NumFreeSections " + NumFreeSections +
                    "; TotalNumberOfSections " + TotalNumberOfSections +
                    "; AvailableSections: " + StringUtils.ArrayToStringBuilder(AvailableSections);
            }
        }

        public static Fdh1NvMeiHelper.NvDirectory ParseReadNvDirectoryMei(BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            NvDirectory tAnsw = new Fdh1NvMeiHelper.NvDirectory();

            // Header layout: storage type byte, section size as UInt16 (little-endian, as
            // BinaryReader reads), entry count byte, free section count byte.
            tAnsw.StorageType = (Fdh1NvDirectoryEnums.EStorageType)reader.ReadByte();
            tAnsw.SectionSize = reader.ReadUInt16();
            // Bounds the entry loop; a count of zero yields empty AvailableSections and
            // FreeSections.
            Byte tReadableEntriesCount = reader.ReadByte();
            tAnsw.NumFreeSections = reader.ReadByte();

            List<NvDirectory.MainSection> tAvailableSectionsList = new List<NvDirectory.MainSection>();
            List<NvDirectory.MainSection> tFreeSectionsList = new List<NvDirectory.MainSection>();
            Hashtable tContinuationSections = new Hashtable();

            // Each entry starts with section index, section type, valid flag and main section
            // index; the next fields depend on whether the entry is a main or a continuation
            // entry.
            for (int i = 0; i < tReadableEntriesCount; i++)
            {
                long tStartPos = reader.BaseStream.Position;
                Byte tSectionIndex = reader.ReadByte();

                Fdh1NvDirectoryEnums.ESectionType tSectionType = (Fdh1NvDirectoryEnums.ESectionType)reader.ReadByte();
                bool tDataValid = Convert.ToBoolean(reader.ReadByte());
                Byte tMainSectionIndex = reader.ReadByte();

                // An entry whose main section index equals its own index is a main section. For
                // example, index 5 with main index 5 is a main section, while index 7 with main
                // index 5 is a continuation of section 5.
                if (tMainSectionIndex == tSectionIndex)
                {
                    // Main section
                    NvDirectory.MainSection tSection = new NvDirectory.MainSection();
                    tSection.StorageType = tAnsw.StorageType;
                    tSection.SectionType = tSectionType;
                    tSection.SectionIndex = tSectionIndex;
                    tSection.DataValid = tDataValid;
                    tSection.NumberOfContinuationEntries = reader.ReadByte();
                    // EntryId is present only for Normal storage; for other storage types it stays
                    // 0 and those two bytes count as padding.
                    if (tAnsw.StorageType == Fdh1NvDirectoryEnums.EStorageType.Normal)
                        tSection.EntryId = reader.ReadUInt16();

                    if (tSection.SectionType != Fdh1NvDirectoryEnums.ESectionType.Free)
                        tAvailableSectionsList.Add(tSection);
                    else
                        tFreeSectionsList.Add(tSection);
                }
                else
                {
                    // Continuation section
                    NvDirectory.ContinuationSection tContinuationSection = new NvDirectory.ContinuationSection();
                    tContinuationSection.StorageType = tAnsw.StorageType;
                    tContinuationSection.SectionType = tSectionType;
                    tContinuationSection.SectionIndex = tSectionIndex;
                    tContinuationSection.DataValid = tDataValid;
                    tContinuationSection.ContinuationIndex = reader.ReadByte();

                    // Keys are boxed bytes, which is why each key is cast back to Byte when the
                    // groups are attached below.
                    if (!tContinuationSections.ContainsKey(tMainSectionIndex))
                        tContinuationSections.Add(tMainSectionIndex, new ArrayList());

                    ArrayList tContinuationSectionsList = (ArrayList)tContinuationSections[tMainSectionIndex];
                    tContinuationSectionsList.Add(tContinuationSection);
                }

                // Skips to the next entry. With an entry size of 16, a Normal main entry consumes
                // 7 bytes and 9 are skipped, and a continuation entry consumes 5 bytes and 11 are
                // skipped. If the mapping size is smaller than the bytes consumed, ReadBytes
                // receives a negative count and throws.
                long tParsedEntrySize = reader.BaseStream.Position - tStartPos;
                reader.ReadBytes((int)(mapping.NVDIRECTORY_ENTRY_SIZE - tParsedEntrySize));
            }

            // Find main and set continuation sections
            foreach (DictionaryEntry tContinuationSectionEntry in tContinuationSections)
            {
                Byte tMainSectionIndex = (Byte)tContinuationSectionEntry.Key;

                NvDirectory.MainSection tMainSection = null;
                // Only available main sections are searched, so a continuation group whose main
                // section is free or absent is logged and dropped.
                foreach (NvDirectory.MainSection tPossibleMainSection in tAvailableSectionsList)
                {
                    if (tPossibleMainSection.SectionIndex == tMainSectionIndex)
                    {
                        tMainSection = tPossibleMainSection;
                        break;
                    }
                }

                if (tMainSection != null)
                {
                    ArrayList tContinuationSectionsList = (ArrayList)tContinuationSectionEntry.Value;
                    // Orders the group by ascending ContinuationIndex, whatever order the entries
                    // had in the reply.
                    tContinuationSectionsList.Sort(ContinuationSectionsSorter.Instance);
                    tMainSection.ContinuationSections = tContinuationSectionsList.ToArray(typeof(NvDirectory.ContinuationSection)) as NvDirectory.ContinuationSection[];
                }
                else
                    Log.Warn(typeof(Fdh1NvMeiHelper), "Unable to find main section for continuation section: " + tMainSectionIndex, null);
            }

            tAnsw.AvailableSections = tAvailableSectionsList.ToArray();
            tAnsw.FreeSections = tFreeSectionsList.ToArray();

            tAnsw.TotalNumberOfSections = tReadableEntriesCount;

            return tAnsw;
        }

        /// <summary>
        /// Orders continuation sections by ContinuationIndex; it casts both arguments, so any other
        /// element type throws InvalidCastException.
        /// </summary>
        private class ContinuationSectionsSorter : IComparer
        {
            public static readonly ContinuationSectionsSorter Instance = new ContinuationSectionsSorter();

            public int Compare(object x, object y)
            {
                NvDirectory.ContinuationSection tContinuationSectionX = (NvDirectory.ContinuationSection)x;
                NvDirectory.ContinuationSection tContinuationSectionY = (NvDirectory.ContinuationSection)y;

                return tContinuationSectionX.ContinuationIndex.CompareTo(tContinuationSectionY.ContinuationIndex);
            }
        }

        /// <summary>
        /// Linear search that checks each main section and then its continuation sections, and
        /// returns the first match or null.
        /// </summary>
        private static NvDirectory.SectionBase FindSection(IEnumerable<NvDirectory.MainSection> sections, Byte sectionIndex)
        {
            foreach (NvDirectory.MainSection tSection in sections)
            {
                if (tSection.SectionIndex == sectionIndex)
                    return tSection;

                foreach (NvDirectory.ContinuationSection tContinuationSection in tSection.ContinuationSections)
                {
                    if (tContinuationSection.SectionIndex == sectionIndex)
                        return tContinuationSection;
                }
            }

            return null;
        }

        /// <summary>
        /// Fills detail fields into sections of an already parsed directory. With
        /// readSectionDetailsOnly set, type and valid flag are only asserted against the directory
        /// values; otherwise the reply overwrites them.
        /// </summary>
        public static void ParseNvSectionDetails(BinaryReader reader, NvDirectory.MainSection[] sections, Fdh1GeneralMeiHelper.DeviceMapping mapping, bool readSectionDetailsOnly)
        {
            // Discards the leading storage type byte, which the other overload reads.
            reader.ReadByte();

            // Each record has the same layout as in the other overload, but the record is matched
            // to an existing section by its index and no new object is created.
            Byte tNumElements = reader.ReadByte();
            for (int i = 0; i < tNumElements; i++)
            {
                long tStartPos = reader.BaseStream.Position;

                Byte tSectionIndex = reader.ReadByte();
                NvDirectory.SectionBase tSection = FindSection(sections, tSectionIndex);
                DbC.Assert(typeof(Fdh1NvMeiHelper), tSection != null, "Unable to find section for index " + tSectionIndex);

                Fdh1NvDirectoryEnums.ESectionType tSectionType = (Fdh1NvDirectoryEnums.ESectionType)reader.ReadByte();
                if (readSectionDetailsOnly)
                    DbC.Assert(typeof(Fdh1NvMeiHelper), tSection.SectionType == tSectionType, "SectionType does not match");
                else
                    tSection.SectionType = tSectionType;

                Boolean tDataValid = Convert.ToBoolean(reader.ReadByte());
                if (readSectionDetailsOnly)
                    DbC.Assert(typeof(Fdh1NvMeiHelper), tSection.DataValid == tDataValid, "DataValid does not match");
                else
                    tSection.DataValid = tDataValid;

                reader.ReadByte(); // Skip "main section index" (list is only provided for main sections)
                reader.ReadByte(); // Skip "continuation info"

                // DataLength is a UInt16, the UUID is built from 16 bytes with the Guid(byte[])
                // constructor, and the tag is a fixed 32-byte field turned into a string by the
                // Fdh1GeneralMeiHelper conversion helpers.
                tSection.DataLength = reader.ReadUInt16();
                tSection.SegmentUuid = new Guid(reader.ReadBytes(16));
                tSection.SegmentTag = Fdh1GeneralMeiHelper.FixupDeviceString(Fdh1GeneralMeiHelper.DeviceBytes2String(reader.ReadBytes(32)));

                // Only main sections carry a change counter; a continuation record ends after the
                // tag.
                NvDirectory.MainSection tMainSection = tSection as NvDirectory.MainSection;
                if (tMainSection != null)
                    tMainSection.ChangeCounter = reader.ReadUInt32();

                // A main record consumes 59 bytes (1+1+1+1+1+2+16+32+4) and a continuation record
                // 55, and the remainder up to NVSECTION_DETAILS_SIZE is skipped.
                long parsedDetailsSize = reader.BaseStream.Position - tStartPos;

                reader.ReadBytes((int)(mapping.NVSECTION_DETAILS_SIZE - parsedDetailsSize));
            }
        }

        /// <summary>
        /// Builds standalone section objects from a details reply, without a directory. Unlike the
        /// overload above, it does not keep the segment tag.
        /// </summary>
        public static NvDirectory.SectionBase[] ParseNvSectionDetails(BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // The storage type from the reply header is applied to every returned section.
            Fdh1NvDirectoryEnums.EStorageType tStorageType = (Fdh1NvDirectoryEnums.EStorageType)reader.ReadByte();

            Byte tNumElements = reader.ReadByte();
            // Sections are returned in reply order, main and continuation mixed, and continuations
            // are not linked to their main sections.
            NvDirectory.SectionBase[] tAnsw = new NvDirectory.SectionBase[tNumElements];

            for (int i = 0; i < tNumElements; i++)
            {
                long tStartPos = reader.BaseStream.Position;

                Byte tSectionIndex = reader.ReadByte();
                Fdh1NvDirectoryEnums.ESectionType tSectionType = (Fdh1NvDirectoryEnums.ESectionType)reader.ReadByte();

                Boolean tDataValid = Convert.ToBoolean(reader.ReadByte());

                // Same rule as in the directory parse: an entry is a main section when this index
                // equals its own index.
                Byte tCommonSectionIndex = reader.ReadByte();

                NvDirectory.SectionBase tSection;
                if (tCommonSectionIndex == tSectionIndex)
                {
                    // Main section
                    NvDirectory.MainSection tMainSection = new NvDirectory.MainSection();
                    // Unlike the directory parse, no EntryId follows here, so EntryId stays 0.
                    tMainSection.NumberOfContinuationEntries = reader.ReadByte();
                    tSection = tMainSection;
                }
                else
                {
                    // Continuation section
                    NvDirectory.ContinuationSection tContinuationSection = new NvDirectory.ContinuationSection();
                    tContinuationSection.ContinuationIndex = reader.ReadByte();
                    tSection = tContinuationSection;
                }

                tSection.StorageType = tStorageType;
                tSection.SectionIndex = tSectionIndex;
                tSection.SectionType = tSectionType;
                tSection.DataValid = tDataValid;
                tSection.DataLength = reader.ReadUInt16();

                tSection.SegmentUuid = new Guid(reader.ReadBytes(16));
                reader.ReadBytes(32); // Skip segment tag, which precedes the change counter

                if (tSection is NvDirectory.MainSection)
                {
                    NvDirectory.MainSection tMainSection = tSection as NvDirectory.MainSection;
                    tMainSection.ChangeCounter = reader.ReadUInt32();
                }

                tAnsw[i] = tSection;

                // The bytes consumed are 59 for a main record and 55 for a continuation record, as
                // in the other overload.
                long tParsedDetailsSize = reader.BaseStream.Position - tStartPos;

                // Skips the padding at the end of the fixed-size record.
                reader.ReadBytes((int)(mapping.NVSECTION_DETAILS_SIZE - tParsedDetailsSize));
            }

            return tAnsw;
        }
    }
}
