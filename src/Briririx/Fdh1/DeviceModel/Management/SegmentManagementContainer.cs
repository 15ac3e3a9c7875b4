using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using BrinoLin.Infrastructure.AsynchronousExecution;

using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;

using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Communication;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.Communication;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using static Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1NvMeiHelper;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using static Briririx.Services.Fdh1Const;
using Briririx.Services;
using Briririx.Services.Snapshot;
using static Briririx.Services.CommonLibrary.SerializationHelper;
using static Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1GeneralMeiHelper;
using static Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1SnapshotMeiHelper;
using static Briririx.DataTypes.Fdh1.Fdh1NvDirectoryEnums;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.Management {
   [DeviceModelOnlyContainer()]
   public partial class SegmentManagementContainer : SegmentManagementContainerBase {
      private IMessagingServer _messagingServer;
      private IExplicitDataObjectCommunicationServer _explicitCommServer;
      private IDeviceModelCommunicationServer _commServer;
      private string _sequenceDomain;

      private DeviceMapping _deviceMapping;
      private NvDirectory _nvDirectoryFlash;
      private ConnectionHandle _connectionHandle;

      private Online.Fdh1SystemOnlineDeviceModel _onlineDeviceModel;

      public override void Initialize(System.Collections.IDictionary initData) {
         base.Initialize(initData);
         this._explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
         this._sequenceDomain = initData["SequenceDomain"] as string;
         this._messagingServer = initData["MessagingService"] as IMessagingServer;
         DbC.RequireMemberNotNull(this, this._explicitCommServer, this._sequenceDomain, this._messagingServer);
      }

      public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession) {
         base.Decorate(name, forceInternal, initializationFinished, isSession);

         // register events from configured data objects
         this.DownloadConfiguredSegments.ExecuteCommandEvent += (sender, e) => this.Sequence_DownloadConfiguredSegments(new SequenceContext(this._sequenceDomain), e.Command, e.Argument);
      }

#if COROUTINE_COMPILER_INPUT_FORM
      [SequenceFragment(nameof(Sequence_ConnectionIndication))]
      private void Sequence_ConnectionIndication_Impl(SequenceContext context, Online.Fdh1SystemOnlineDeviceModel onlineDeviceModel, DeviceMapping deviceMapping, IDeviceModelCommunicationServer deviceModelCommunication, ConnectionHandle handle) {
         this._onlineDeviceModel = onlineDeviceModel;
         this._deviceMapping = deviceMapping;
         this._commServer = deviceModelCommunication;
         this._connectionHandle = handle;
         this.Sequence_ReadConfiguredSegments(context.NewChild());
      }
#else
      /// <summary>
      /// Step form of Sequence_ConnectionIndication: it waits for the configured segments' read.
      /// </summary>
      private IEnumerable Sequence_ConnectionIndication_Steps(SequenceContext context, Online.Fdh1SystemOnlineDeviceModel onlineDeviceModel, DeviceMapping deviceMapping, IDeviceModelCommunicationServer deviceModelCommunication, ConnectionHandle handle) {
         this._onlineDeviceModel = onlineDeviceModel;
         this._deviceMapping = deviceMapping;
         this._commServer = deviceModelCommunication;
         this._connectionHandle = handle;
         this.Sequence_ReadConfiguredSegments(context.NewChild());
         yield return context.WaitForResponse();
      }
#endif

      /// <summary>
      /// Once the connection is lost the device values are no longer known to be current, so they
      /// are marked as not synchronized.
      /// </summary>
      public void DisconnectionIndication() {
         ///// mark configured segments as unknown
         this.ConfiguredSegments.IsSourceSynchronized = false;
         this.OverallSegmentSectionCount.IsSourceSynchronized = false;
         this.FreeSegmentSectionCount.IsSourceSynchronized = false;
      }

#if COROUTINE_COMPILER_INPUT_FORM
      [SequenceFunction(nameof(Sequence_ReadConfiguredSegments))]
      private IEnumerable Sequence_ReadConfiguredSegments_Impl(SequenceContext context) {
         // read NV directory from flash
         DbC.RequireMemberNotNull(this, this._onlineDeviceModel, this._deviceMapping);
         this._onlineDeviceModel.NvManagement.Sequence_ReadDirectory(context.NewChild(), this._explicitCommServer, EStorageType.Flash1, this._deviceMapping);
         if (context.WaitForResponse()) {
            if (context.ExecutionResult.IsSuccessful()) {
               this._nvDirectoryFlash = context.ExecutionResult.Result.ToObject() as NvDirectory;
               List<NvDirectory.MainSection> sections = new List<NvDirectory.MainSection>();
               int segmentSectionCount = 0, otherSectionCount = 0;
               if(this._nvDirectoryFlash.AvailableSections != null) {
                  foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.AvailableSections) {
                     if(section.SectionType == ESectionType.OperationalSegment || section.SectionType == ESectionType.HistoricSegment) {
                        sections.Add(section);
                        // Each section takes one main entry plus its continuation entries.
                        // Example: a section with 2 continuations takes 3 sections.
                        segmentSectionCount += Convert.ToInt32(1 + section.NumberOfContinuationEntries);
                     } else {
                        otherSectionCount += Convert.ToInt32(1 + section.NumberOfContinuationEntries);
                     }
                  }//for
               }

               // Free = total - other - segment, and Overall = total - other. Example: with 64
               // total, 10 other and 6 segment sections, Free is 48 and Overall is 54.
               Int32 flashSectionCount = Convert.ToInt32(this._deviceMapping.NVSTORAGE_TYPE_1_SECTION_COUNT);
               DbC.Assert(this, segmentSectionCount <= flashSectionCount, "There cannot be more sections used than available!");

               this.FreeSegmentSectionCount.DeviceValue = new I32Value(flashSectionCount - otherSectionCount - segmentSectionCount);
               this.OverallSegmentSectionCount.DeviceValue = new I32Value(flashSectionCount - otherSectionCount);

               // determine if a customized segment exist
               this._explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.D_CUSTOMIZEDSEG_CTR);
               if (context.WaitForResponse()) {
                  if (context.ExecutionResult.IsSuccessful()) {
                     // The customized segment is always listed first, under the index
                     // UInt16.MaxValue, so it cannot clash with a real section index.
                     ConfiguredSegment customizedSegment = new ConfiguredSegment(UInt16.MaxValue, CustomizedSegmentUuid, "", D_CUSTOMIZEDSEG_CTR.Value);
                     // Size is sections.Count + 1 because slot 0 is taken by the customized
                     // segment.
                     ConfiguredSegment[] configuredSegments = new ConfiguredSegment[sections.Count + 1];
                     configuredSegments[0] = customizedSegment;

                     // add nv registered segments if any
                     for (int i = 0; i < sections.Count; ++i) {
                        NvDirectory.MainSection section = sections[i];
                        configuredSegments[i + 1] = new ConfiguredSegment((UInt16)section.SectionIndex, section.SegmentUuid, section.SegmentTag, section.ChangeCounter);
                     }
                     this.ConfiguredSegments.DeviceValue = new GenericListValue<ConfiguredSegment>(configuredSegments);
                  } else {
                     // failed to fetch D_CUSTOMIZEDSEG_CTR
                     Log.Warn(this, "SessionManagementContainer: Error reading D_CUSTOMIZEDSEG_CTR: " + context.ExecutionResult.Result.ResponseCode.Message);
                     this._messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadCustomizedSegmentCounter.Title", "1f237352-2cb1-4403-8cfc-7042d559f185", "Error reading configured segments", "Error title if reading of configured segments fail")
                                                                    , new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadCustomizedSegmentCounter.Text", "14f2ec6b-7d17-4e84-ba83-59c2344ef5b0", "Error reading the customized segments counter. The internal error code is: {0}.", "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message)
                                                                    , InputDialogIcon.Error, InputDialogButtons.Ok, InputDialogButton.Ok);
                     yield return context.Break();
                  }
               }
            } else {
               // failed to fetch nv directory
               this._nvDirectoryFlash = null;
               Log.Warn(this, "SessionManagementContainer: Error reading NvManagement: " + context.ExecutionResult.Result.ResponseCode.Message);
               this._messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadConfiguredSegments.Title", "098a082e-1f62-42d3-9a80-bcb3160ee301", "Error reading configured segments", "Error title if reading of configured segments fail")
                                                              , new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadConfiguredSegments.Text", "7dd24ce0-2919-44fe-bd03-0c2c5e2341a9", "Error reading the configured segments entry. The internal error code is: {0}.", "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message)
                                                              , InputDialogIcon.Error, InputDialogButtons.Ok, InputDialogButton.Ok);
               yield return context.Break();
            }
         }
      }
#else
      /// <summary>
      /// Step form of Sequence_ReadConfiguredSegments: each wait of the input form
      /// (if (context.WaitForResponse())) and Break yields until the answer is there.
      /// </summary>
      private IEnumerable Sequence_ReadConfiguredSegments_Steps(SequenceContext context) {
         // read NV directory from flash
         DbC.RequireMemberNotNull(this, this._onlineDeviceModel, this._deviceMapping);
         this._onlineDeviceModel.NvManagement.Sequence_ReadDirectory(context.NewChild(), this._explicitCommServer, EStorageType.Flash1, this._deviceMapping);
         yield return context.WaitForResponse(); {
            if (context.ExecutionResult.IsSuccessful()) {
               this._nvDirectoryFlash = context.ExecutionResult.Result.ToObject() as NvDirectory;
               List<NvDirectory.MainSection> sections = new List<NvDirectory.MainSection>();
               int segmentSectionCount = 0, otherSectionCount = 0;
               if(this._nvDirectoryFlash.AvailableSections != null) {
                  foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.AvailableSections) {
                     if(section.SectionType == ESectionType.OperationalSegment || section.SectionType == ESectionType.HistoricSegment) {
                        sections.Add(section);
                        // Each section takes one main entry plus its continuation entries.
                        // Example: a section with 2 continuations takes 3 sections.
                        segmentSectionCount += Convert.ToInt32(1 + section.NumberOfContinuationEntries);
                     } else {
                        otherSectionCount += Convert.ToInt32(1 + section.NumberOfContinuationEntries);
                     }
                  }//for
               }

               // Free = total - other - segment, and Overall = total - other. Example: with 64
               // total, 10 other and 6 segment sections, Free is 48 and Overall is 54.
               Int32 flashSectionCount = Convert.ToInt32(this._deviceMapping.NVSTORAGE_TYPE_1_SECTION_COUNT);
               DbC.Assert(this, segmentSectionCount <= flashSectionCount, "There cannot be more sections used than available!");

               this.FreeSegmentSectionCount.DeviceValue = new I32Value(flashSectionCount - otherSectionCount - segmentSectionCount);
               this.OverallSegmentSectionCount.DeviceValue = new I32Value(flashSectionCount - otherSectionCount);

               // determine if a customized segment exist
               this._explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.D_CUSTOMIZEDSEG_CTR);
               yield return context.WaitForResponse(); {
                  if (context.ExecutionResult.IsSuccessful()) {
                     // The customized segment is always listed first, under the index
                     // UInt16.MaxValue, so it cannot clash with a real section index.
                     ConfiguredSegment customizedSegment = new ConfiguredSegment(UInt16.MaxValue, CustomizedSegmentUuid, "", D_CUSTOMIZEDSEG_CTR.Value);
                     // Size is sections.Count + 1 because slot 0 is taken by the customized
                     // segment.
                     ConfiguredSegment[] configuredSegments = new ConfiguredSegment[sections.Count + 1];
                     configuredSegments[0] = customizedSegment;

                     // add nv registered segments if any
                     for (int i = 0; i < sections.Count; ++i) {
                        NvDirectory.MainSection section = sections[i];
                        configuredSegments[i + 1] = new ConfiguredSegment((UInt16)section.SectionIndex, section.SegmentUuid, section.SegmentTag, section.ChangeCounter);
                     }
                     this.ConfiguredSegments.DeviceValue = new GenericListValue<ConfiguredSegment>(configuredSegments);
                  } else {
                     // failed to fetch D_CUSTOMIZEDSEG_CTR
                     Log.Warn(this, "SessionManagementContainer: Error reading D_CUSTOMIZEDSEG_CTR: " + context.ExecutionResult.Result.ResponseCode.Message);
                     this._messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadCustomizedSegmentCounter.Title", "1f237352-2cb1-4403-8cfc-7042d559f185", "Error reading configured segments", "Error title if reading of configured segments fail")
                                                                    , new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadCustomizedSegmentCounter.Text", "14f2ec6b-7d17-4e84-ba83-59c2344ef5b0", "Error reading the customized segments counter. The internal error code is: {0}.", "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message)
                                                                    , InputDialogIcon.Error, InputDialogButtons.Ok, InputDialogButton.Ok);
                     yield return context.WaitForResponse();
                  }
               }
            } else {
               // failed to fetch nv directory
               this._nvDirectoryFlash = null;
               Log.Warn(this, "SessionManagementContainer: Error reading NvManagement: " + context.ExecutionResult.Result.ResponseCode.Message);
               this._messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadConfiguredSegments.Title", "098a082e-1f62-42d3-9a80-bcb3160ee301", "Error reading configured segments", "Error title if reading of configured segments fail")
                                                              , new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.Error.ReadConfiguredSegments.Text", "7dd24ce0-2919-44fe-bd03-0c2c5e2341a9", "Error reading the configured segments entry. The internal error code is: {0}.", "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message)
                                                              , InputDialogIcon.Error, InputDialogButtons.Ok, InputDialogButton.Ok);
               yield return context.WaitForResponse();
            }
         }
      }
#endif

      private static ESectionType GetSectionType(Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore store) {
         ESectionType retVal = ESectionType.OperationalSegment;
         // Baseline reports and commissioning runs are stored as historic segments. Everything
         // else is stored as operational.
         if(store.IsBaselineReport || store.IsCommissioningRun) {
            retVal = ESectionType.HistoricSegment;
         }
         return retVal;
      }

#if COROUTINE_COMPILER_INPUT_FORM
      [SequenceFunction(nameof(Sequence_DownloadConfiguredSegments))]
      private IEnumerable Sequence_DownloadConfiguredSegments_Impl(SequenceContext context, CommandDataObject sender, String argument) {
         DbC.RequireMemberNotNull(this, this._nvDirectoryFlash);

         // set download status to active
         this.DownloadConfiguredSegmentsStatus.Status.Value = LocalizedStringValue.Empty;
         this.DownloadConfiguredSegmentsStatus.Progress.Value = 0;

         BaseSnapshotWrapper[] baseSnapshots = BaseSnapshotWrapperArray.Deserialize(argument);
         BaseSnapshotWrapper baseSnapshotCustomizedSegment = null;
         Dictionary<Guid, BaseSnapshotWrapper> baseSnapshotDictionary = new Dictionary<Guid, BaseSnapshotWrapper>(baseSnapshots.Length);
         foreach(BaseSnapshotWrapper current in baseSnapshots) {
            // The customized segment is not kept in a flash section. It is written separately
            // through DEFAULT_SEGMENT_LIMITS after the sector loop.
            if (CustomizedSegmentUuid == current.SegmentGuid) baseSnapshotCustomizedSegment = current;
            else baseSnapshotDictionary.Add(current.SegmentGuid, current);
         }//foreach

         // The map holds one entry per flash section, indexed by SectionIndex. Every index has to
         // be filled, either from the free list or from the available list, before the sector loop
         // can run.
         SegmentStorageSection[] sectionMap = new SegmentStorageSection[(int)this._nvDirectoryFlash.TotalNumberOfSections];

         // free sections
         foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.FreeSections) {
            // Each section index may belong to only one entry. A duplicate would mean the
            // directory read from the device is inconsistent.
            DbC.Assert(this, sectionMap[section.SectionIndex] == null, "SectionIndex already used by another section!");
            sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Free);
         }
         // populated segment sections
         foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.AvailableSections) {
            DbC.Assert(this, sectionMap[section.SectionIndex] == null, "SectionIndex already used by another section!");
            if(section.SectionType != ESectionType.OperationalSegment && section.SectionType != ESectionType.HistoricSegment) {
               // custom data
               sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Unknown);
               if(section.ContinuationSections != null) {
                  foreach(NvDirectory.ContinuationSection continuation in section.ContinuationSections) {
                     DbC.Assert(this, sectionMap[continuation.SectionIndex] == null, "SectionIndex already used by another section!");
                     sectionMap[continuation.SectionIndex] = new SegmentStorageSection(continuation, SegmentStorageSection.DataType.Unknown);
                  }//foreach
               }
            } else {
               // segment section
               DbC.Assert(this, section.ContinuationSections == null || section.ContinuationSections.Length == 0, "Unexpectedly found section with ContinuationSection(s)!");

               BaseSnapshotWrapper baseSnapshot;
               // The device holds a segment for which no reference data was sent, so the section
               // is freed during the download.
               if(!baseSnapshotDictionary.TryGetValue(section.SegmentUuid, out baseSnapshot)) {
                  // we have no reference data because BaseSnapshot element could not be found
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Free, needsChange: true);

               } else if (baseSnapshot.BaseSnapshot == null) {
                  // we have no reference data because the uuid is zero or something else went wrong during fetch in host controller
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Unknown);
                  // Entries that match a section on the device are removed from the dictionary.
                  // Whatever is left afterwards are new segments that still need a free section.
                  baseSnapshotDictionary.Remove(section.SegmentUuid);

               } else {
                  // we have reference data
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, baseSnapshot, baseSnapshot.IsChanged);
                  baseSnapshotDictionary.Remove(section.SegmentUuid);
               }
            }
         }//foreach
         
         foreach(var section in sectionMap) {
            // Any gap in the map would cause a null dereference in the sector loop below.
            DbC.Assert(this, section != null, "NV section map shall not have gaps at this point!");
         }

         // allocate known data to free sections
         int knownIndex = 0;
         // Each new segment takes the lowest free section that is still open. knownIndex only
         // moves forward, so no section is ever assigned twice.
         foreach(BaseSnapshotWrapper current in baseSnapshotDictionary.Values) {
            while ((knownIndex < sectionMap.Length) && (sectionMap[knownIndex].Type != SegmentStorageSection.DataType.Free)) {
               knownIndex++;
            }//while
            if (knownIndex < sectionMap.Length) {
               sectionMap[knownIndex].Type = SegmentStorageSection.DataType.Known;
               sectionMap[knownIndex].KnownData = current;
               sectionMap[knownIndex].NeedsChange = true;
               knownIndex++;
            } else {
               // The download stops before anything is written to the device, so the flash is left
               // unchanged when space runs out.
               Log.Error(this, "Not enough space to download all segments to device!");
               sender.ExecutionFinishedWithError();
               goto LAST;
            }
         }//foreach

         // begin download
         this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.DownloadConfiguredSegments.Progress", "0fad5239-4775-4bd9-b217-b002ae514068", "Updating device segment records.", "Text shown while configured segments are downloaded.");
         this.DownloadConfiguredSegmentsStatus.Progress.Value = 1;
         LocalizedString downloadFailed = new LocalizedString("Briririx.Fdh1.DeviceModel.Strings", "Management.Download.Failed", "0762920c-f7f3-4859-be16-a596366a4fb0", "Communication error during download!", "Text shown on final page when download failed due to a communication error.");

         // lock flash for write transaction
         this.C_NV_TRANSACTION_ACTIVE.Value = true; // Lock NV
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this.C_NV_TRANSACTION_ACTIVE);
         if (context.WaitForResponse()) {
            if(!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error writing C_NV_TRANSACTION_ACTIVE: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         } else {
            yield return context.Break();
         }

         // initiate download
         if(sender.Value.Arguments.Length >= 2) {
            // update database id
            this._onlineDeviceModel.Information.DATABASE_INFO.Value = sender.Value.Arguments[1];
            this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this._onlineDeviceModel.Information.DATABASE_INFO);
            if (context.WaitForResponse()) {
               if(!context.ExecutionResult.IsSuccessful()) {
                  Log.Error(this, "SegmentManagementContainer: Error writing DATABASE_INFO: " + context.ExecutionResult.Result.ResponseCode.Message);
                  sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                  goto LAST;
               }
            } else {
               yield return context.Break();
            }
         }//if

         // The sector loop assumes the total section count is a whole multiple of the sector size.
         // Otherwise the last sector would index past the end of the map.
         DbC.Assert(this, this._nvDirectoryFlash.TotalNumberOfSections % this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR == 0, "Section count shall be a multiple of sections per sector!");
         // Flash can only be erased a whole sector at a time, so the section map is walked one
         // sector per step. Example: 64 sections with 8 per sector give 8 sectors, starting at
         // sections 0, 8, 16 and so on up to 56.
         for (int sectorIndex = 0; sectorIndex < this._nvDirectoryFlash.TotalNumberOfSections; sectorIndex += (int)this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR) {
            //// step 1: free sections that are no longer used, detect sections that need a rewrite
            bool sectorNeedsErase = false;
            for (int dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
               if (sectionMap[sectorIndex + dirIndex].NeedsChange == true) {
                  if (sectionMap[sectorIndex + dirIndex].Type == SegmentStorageSection.DataType.Free) {
                     // Freeing only changes the directory entry, so nothing else in the sector has
                     // to be erased or rewritten for it.
                     this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), ESectionType.Free, this._explicitCommServer);
                     if (context.WaitForResponse()) {
                        if(!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not free configured segment: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                        // free is done: remove changed flag
                        sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType = ESectionType.Free;
                        sectionMap[sectorIndex + dirIndex].NeedsChange = false;
                     } else {
                        yield return context.Break();
                     }
                     continue;
                  } else {
                     // hold user data section back in cache, write it later!
                     sectorNeedsErase = true;
                     continue;
                  }
               }
            }//for

            if (sectorNeedsErase) {
               //// step 2: back up unmodified user data for write back and mark segments as free
               for (Int32 dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
                  // Any Unknown section in this sector has to be read out before the erase, or its
                  // data would be lost. This covers sections kept as they are and segments whose
                  // reference data could not be fetched.
                  if (sectionMap[sectorIndex + dirIndex].Type == SegmentStorageSection.DataType.Unknown) {
                     // cache un-modified data
                     List<byte> unknownData = new List<byte>();
                     this._onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), sectionMap[sectorIndex + dirIndex].DeviceSection, this._explicitCommServer, unknownData);
                     if (context.WaitForResponse()) {
                        if(!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not upload segment data: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                        sectionMap[sectorIndex + dirIndex].UnknownData = unknownData;
                     } else {
                        yield return context.Break();
                     }
                  }

                  // Before the erase, every section in the sector that is not already free is
                  // marked free. After the erase, only Known and Unknown sections are given their
                  // type back in step 4.
                  if (sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType != ESectionType.Free) {
                     this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), ESectionType.Free, this._explicitCommServer);
                     if (context.WaitForResponse()) {
                        if (!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not free configured segment: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                     } else {
                        yield return context.Break();
                     }
                  }
               }//for

               //// step 3: erase flash sector
               this._onlineDeviceModel.NvManagement.Sequence_EraseSection(context.NewChild(), sectionMap[sectorIndex].DeviceSection, this._explicitCommServer, this._deviceMapping);
               if (context.WaitForResponse()) {
                  if (!context.ExecutionResult.IsSuccessful()) {
                     Log.Error(this, "Failed to erase sector starting at section " + sectorIndex);
                     sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                     goto LAST;
                  }
               } else {
                  yield return context.Break();
               }

               //// step 4: iterate over sections and set type
               for (Int32 dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
                  // Sections of type Free stay free after the erase. This covers segments that
                  // were dropped and free sections that nothing was allocated to.
                  switch (sectionMap[sectorIndex + dirIndex].Type) {
                     case SegmentStorageSection.DataType.Known: {
                           // The tag from the wrapper overrides the tag in the stored snapshot
                           // before it is written. The section type also depends on the
                           // deserialized store.
                           Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore storage = Fdh1SnapshotHelper.DeserializeSnapshotStore(sectionMap[sectorIndex + dirIndex].KnownData.BaseSnapshot);
                           storage.Segment.TAG = sectionMap[sectorIndex + dirIndex].KnownData.Tag;
                           ESectionType sectionType = GetSectionType(storage);

                           // change section mode
                           this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionType, this._explicitCommServer);
                           if (context.WaitForResponse()) {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not change section type: " + sectionType + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                           } else {
                              yield return context.Break();
                           }

                           this._onlineDeviceModel.NvManagement.Sequence_WriteSectionData(context.NewChild(), this._deviceMapping, EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionType, this._commServer, this._connectionHandle, sectionMap[sectorIndex + dirIndex].KnownData.BaseSnapshotRevision, storage);
                           if (context.WaitForResponse()) {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not download segment data: " + sectionMap[sectorIndex + dirIndex].KnownData.SegmentGuid + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                           } else {
                              yield return context.Break();
                           }
                           break;
                        }
                     case SegmentStorageSection.DataType.Unknown: {
                           // update the section type
                           this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType, this._explicitCommServer);
                           if (context.WaitForResponse()) {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not change section type: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                              MemoryStream stream = new MemoryStream(sectionMap[sectorIndex + dirIndex].UnknownData.ToArray());
                              {
                                 this._onlineDeviceModel.NvManagement.Sequence_WriteSectionData(context.NewChild(), this._deviceMapping, EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), this._commServer, this._connectionHandle, stream);
                                 if (context.WaitForResponse()) {
                                    if (!context.ExecutionResult.IsSuccessful()) {
                                       Log.Error(this, "Could not download segment data: Section Index " + (sectorIndex + dirIndex));
                                       sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                       goto LAST;
                                    }
                                    stream.Close();
                                 } else {
                                    yield return context.Break();
                                 }
                              }
                           } else {
                              yield return context.Break();
                           }
                           break;
                        }
                     case SegmentStorageSection.DataType.Free: {
                           break;
                        }
                  }//switch
               }//for
            }

            // update status
            this.DownloadConfiguredSegmentsStatus.Progress.Value = Math.Min(this.DownloadConfiguredSegmentsStatus.Progress.Max, this.DownloadConfiguredSegmentsStatus.Progress.Max / this._nvDirectoryFlash.TotalNumberOfSections * Convert.ToUInt32(sectorIndex + this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR));
         }//for

         ///// if appropriate: handle customized data
         if(baseSnapshotCustomizedSegment != null) {
            // The customized segment is written only when it has changed, and only after the flash
            // sectors are done.
            if (baseSnapshotCustomizedSegment.IsChanged) {
               this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.DownloadCustomizedSegment.Progress", "23cbd1d9-6c74-4c0f-9dde-6d7477e377d7", "Updating customized segment record.", "Text shown while customized segment is downloaded.");
               this.Sequence_DownloadCustomizedSegmentData(context.NewChild(), baseSnapshotCustomizedSegment.BaseSnapshot, baseSnapshotCustomizedSegment.BaseSnapshotRevision);
               if (context.WaitForResponse()) {
                  if (!context.ExecutionResult.IsSuccessful()) {
                     Log.Error(this, "SegmentManagementContainer: Error from Sequence_DownloadCustomizedSegmentData: " + context.ExecutionResult.Result.ResponseCode.Message);
                     sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                     goto LAST;
                  }
               } else {
                  yield return context.Break();
               }
            }//if
         }//if

         // unlock nv-memory
         this.C_NV_TRANSACTION_ACTIVE.Value = false;
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this.C_NV_TRANSACTION_ACTIVE);
         if (context.WaitForResponse()) {
            if (!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error writing C_NV_TRANSACTION_ACTIVE: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         } else {
            yield return context.Break();
         }

         // read NV transaction revision
         this._explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_NV_TRANSACTION_REV);
         if (context.WaitForResponse()) {
            if (!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error reading D_NV_TRANSACTION_REV: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         } else {
            yield return context.Break();
         }
         this.DownloadConfiguredSegmentsStatus.Progress.Value = this.DownloadConfiguredSegmentsStatus.Progress.Max;
         this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.ReadConfiguredSegments.Progress", "71fbc902-e3e8-4cd0-aeb0-0e97fbb34e46", "Validating downloaded segment records.", "Text shown while configured segments are re-read after download.");

         // re-fetch configured segments
         this.Sequence_ReadConfiguredSegments(context.NewChild());
         if (context.WaitForResponse()) {
         } else {
            yield return context.Break();
         }
         // re-read snaphot from device
         this._onlineDeviceModel.Upload.Sequence_ReadAvailableFramData(context.NewChild());
         if (context.WaitForResponse()) {
         } else {
            yield return context.Break();
         }

         // raise download complete
         sender.ExecutionFinishedWithSuccess(this._onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, this.D_NV_TRANSACTION_REV.Value.ToString(CultureInfo.InvariantCulture));
         // All error paths jump here, after the ExecutionFinishedWithError call, so the command is
         // finished exactly once.
         LAST:;
      }
#else
      /// <summary>
      /// Step form of Sequence_DownloadConfiguredSegments: each wait of the input form (if (context.WaitForResponse())) yields until the answer is there (run in one piece on the application timer thread, which brings the answers, it waited for ever).
      /// </summary>
      private IEnumerable Sequence_DownloadConfiguredSegments_Steps(SequenceContext context, CommandDataObject sender, String argument) {
         DbC.RequireMemberNotNull(this, this._nvDirectoryFlash);

         // set download status to active
         this.DownloadConfiguredSegmentsStatus.Status.Value = LocalizedStringValue.Empty;
         this.DownloadConfiguredSegmentsStatus.Progress.Value = 0;

         BaseSnapshotWrapper[] baseSnapshots = BaseSnapshotWrapperArray.Deserialize(argument);
         BaseSnapshotWrapper baseSnapshotCustomizedSegment = null;
         Dictionary<Guid, BaseSnapshotWrapper> baseSnapshotDictionary = new Dictionary<Guid, BaseSnapshotWrapper>(baseSnapshots.Length);
         foreach(BaseSnapshotWrapper current in baseSnapshots) {
            // The customized segment is not kept in a flash section. It is written separately
            // through DEFAULT_SEGMENT_LIMITS after the sector loop.
            if (CustomizedSegmentUuid == current.SegmentGuid) baseSnapshotCustomizedSegment = current;
            else baseSnapshotDictionary.Add(current.SegmentGuid, current);
         }//foreach

         // The map holds one entry per flash section, indexed by SectionIndex. Every index has to
         // be filled, either from the free list or from the available list, before the sector loop
         // can run.
         SegmentStorageSection[] sectionMap = new SegmentStorageSection[(int)this._nvDirectoryFlash.TotalNumberOfSections];

         // free sections
         foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.FreeSections) {
            // Each section index may belong to only one entry. A duplicate would mean the
            // directory read from the device is inconsistent.
            DbC.Assert(this, sectionMap[section.SectionIndex] == null, "SectionIndex already used by another section!");
            sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Free);
         }
         // populated segment sections
         foreach(NvDirectory.MainSection section in this._nvDirectoryFlash.AvailableSections) {
            DbC.Assert(this, sectionMap[section.SectionIndex] == null, "SectionIndex already used by another section!");
            if(section.SectionType != ESectionType.OperationalSegment && section.SectionType != ESectionType.HistoricSegment) {
               // custom data
               sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Unknown);
               if(section.ContinuationSections != null) {
                  foreach(NvDirectory.ContinuationSection continuation in section.ContinuationSections) {
                     DbC.Assert(this, sectionMap[continuation.SectionIndex] == null, "SectionIndex already used by another section!");
                     sectionMap[continuation.SectionIndex] = new SegmentStorageSection(continuation, SegmentStorageSection.DataType.Unknown);
                  }//foreach
               }
            } else {
               // segment section
               DbC.Assert(this, section.ContinuationSections == null || section.ContinuationSections.Length == 0, "Unexpectedly found section with ContinuationSection(s)!");

               BaseSnapshotWrapper baseSnapshot;
               // The device holds a segment for which no reference data was sent, so the section
               // is freed during the download.
               if(!baseSnapshotDictionary.TryGetValue(section.SegmentUuid, out baseSnapshot)) {
                  // we have no reference data because BaseSnapshot element could not be found
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Free, needsChange: true);

               } else if (baseSnapshot.BaseSnapshot == null) {
                  // we have no reference data because the uuid is zero or something else went wrong during fetch in host controller
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, SegmentStorageSection.DataType.Unknown);
                  // Entries that match a section on the device are removed from the dictionary.
                  // Whatever is left afterwards are new segments that still need a free section.
                  baseSnapshotDictionary.Remove(section.SegmentUuid);

               } else {
                  // we have reference data
                  sectionMap[section.SectionIndex] = new SegmentStorageSection(section, baseSnapshot, baseSnapshot.IsChanged);
                  baseSnapshotDictionary.Remove(section.SegmentUuid);
               }
            }
         }//foreach
         
         foreach(var section in sectionMap) {
            // Any gap in the map would cause a null dereference in the sector loop below.
            DbC.Assert(this, section != null, "NV section map shall not have gaps at this point!");
         }

         // allocate known data to free sections
         int knownIndex = 0;
         // Each new segment takes the lowest free section that is still open. knownIndex only
         // moves forward, so no section is ever assigned twice.
         foreach(BaseSnapshotWrapper current in baseSnapshotDictionary.Values) {
            while ((knownIndex < sectionMap.Length) && (sectionMap[knownIndex].Type != SegmentStorageSection.DataType.Free)) {
               knownIndex++;
            }//while
            if (knownIndex < sectionMap.Length) {
               sectionMap[knownIndex].Type = SegmentStorageSection.DataType.Known;
               sectionMap[knownIndex].KnownData = current;
               sectionMap[knownIndex].NeedsChange = true;
               knownIndex++;
            } else {
               // The download stops before anything is written to the device, so the flash is left
               // unchanged when space runs out.
               Log.Error(this, "Not enough space to download all segments to device!");
               sender.ExecutionFinishedWithError();
               goto LAST;
            }
         }//foreach

         // begin download
         this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.DownloadConfiguredSegments.Progress", "0fad5239-4775-4bd9-b217-b002ae514068", "Updating device segment records.", "Text shown while configured segments are downloaded.");
         this.DownloadConfiguredSegmentsStatus.Progress.Value = 1;
         LocalizedString downloadFailed = new LocalizedString("Briririx.Fdh1.DeviceModel.Strings", "Management.Download.Failed", "0762920c-f7f3-4859-be16-a596366a4fb0", "Communication error during download!", "Text shown on final page when download failed due to a communication error.");

         // lock flash for write transaction
         this.C_NV_TRANSACTION_ACTIVE.Value = true; // Lock NV
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this.C_NV_TRANSACTION_ACTIVE);
         yield return context.WaitForResponse(); {
            if(!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error writing C_NV_TRANSACTION_ACTIVE: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         }

         // initiate download
         if(sender.Value.Arguments.Length >= 2) {
            // update database id
            this._onlineDeviceModel.Information.DATABASE_INFO.Value = sender.Value.Arguments[1];
            this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this._onlineDeviceModel.Information.DATABASE_INFO);
            yield return context.WaitForResponse(); {
               if(!context.ExecutionResult.IsSuccessful()) {
                  Log.Error(this, "SegmentManagementContainer: Error writing DATABASE_INFO: " + context.ExecutionResult.Result.ResponseCode.Message);
                  sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                  goto LAST;
               }
            }
         }//if

         // The sector loop assumes the total section count is a whole multiple of the sector size.
         // Otherwise the last sector would index past the end of the map.
         DbC.Assert(this, this._nvDirectoryFlash.TotalNumberOfSections % this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR == 0, "Section count shall be a multiple of sections per sector!");
         // Flash can only be erased a whole sector at a time, so the section map is walked one
         // sector per step. Example: 64 sections with 8 per sector give 8 sectors, starting at
         // sections 0, 8, 16 and so on up to 56.
         for (int sectorIndex = 0; sectorIndex < this._nvDirectoryFlash.TotalNumberOfSections; sectorIndex += (int)this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR) {
            //// step 1: free sections that are no longer used, detect sections that need a rewrite
            bool sectorNeedsErase = false;
            for (int dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
               if (sectionMap[sectorIndex + dirIndex].NeedsChange == true) {
                  if (sectionMap[sectorIndex + dirIndex].Type == SegmentStorageSection.DataType.Free) {
                     // Freeing only changes the directory entry, so nothing else in the sector has
                     // to be erased or rewritten for it.
                     this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), ESectionType.Free, this._explicitCommServer);
                     yield return context.WaitForResponse(); {
                        if(!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not free configured segment: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                        // free is done: remove changed flag
                        sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType = ESectionType.Free;
                        sectionMap[sectorIndex + dirIndex].NeedsChange = false;
                     }
                     continue;
                  } else {
                     // hold user data section back in cache, write it later!
                     sectorNeedsErase = true;
                     continue;
                  }
               }
            }//for

            if (sectorNeedsErase) {
               //// step 2: back up unmodified user data for write back and mark segments as free
               for (Int32 dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
                  // Any Unknown section in this sector has to be read out before the erase, or its
                  // data would be lost. This covers sections kept as they are and segments whose
                  // reference data could not be fetched.
                  if (sectionMap[sectorIndex + dirIndex].Type == SegmentStorageSection.DataType.Unknown) {
                     // cache un-modified data
                     List<byte> unknownData = new List<byte>();
                     this._onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), sectionMap[sectorIndex + dirIndex].DeviceSection, this._explicitCommServer, unknownData);
                     yield return context.WaitForResponse(); {
                        if(!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not upload segment data: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                        sectionMap[sectorIndex + dirIndex].UnknownData = unknownData;
                     }
                  }

                  // Before the erase, every section in the sector that is not already free is
                  // marked free. After the erase, only Known and Unknown sections are given their
                  // type back in step 4.
                  if (sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType != ESectionType.Free) {
                     this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), ESectionType.Free, this._explicitCommServer);
                     yield return context.WaitForResponse(); {
                        if (!context.ExecutionResult.IsSuccessful()) {
                           Log.Error(this, "Could not free configured segment: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SegmentUuid + " on Section Index " + (sectorIndex + dirIndex));
                           sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                           goto LAST;
                        }
                     }
                  }
               }//for

               //// step 3: erase flash sector
               this._onlineDeviceModel.NvManagement.Sequence_EraseSection(context.NewChild(), sectionMap[sectorIndex].DeviceSection, this._explicitCommServer, this._deviceMapping);
               yield return context.WaitForResponse(); {
                  if (!context.ExecutionResult.IsSuccessful()) {
                     Log.Error(this, "Failed to erase sector starting at section " + sectorIndex);
                     sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                     goto LAST;
                  }
               }

               //// step 4: iterate over sections and set type
               for (Int32 dirIndex = 0; dirIndex < this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; ++dirIndex) {
                  // Sections of type Free stay free after the erase. This covers segments that
                  // were dropped and free sections that nothing was allocated to.
                  switch (sectionMap[sectorIndex + dirIndex].Type) {
                     case SegmentStorageSection.DataType.Known: {
                           // The tag from the wrapper overrides the tag in the stored snapshot
                           // before it is written. The section type also depends on the
                           // deserialized store.
                           Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore storage = Fdh1SnapshotHelper.DeserializeSnapshotStore(sectionMap[sectorIndex + dirIndex].KnownData.BaseSnapshot);
                           storage.Segment.TAG = sectionMap[sectorIndex + dirIndex].KnownData.Tag;
                           ESectionType sectionType = GetSectionType(storage);

                           // change section mode
                           this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionType, this._explicitCommServer);
                           yield return context.WaitForResponse(); {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not change section type: " + sectionType + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                           }

                           this._onlineDeviceModel.NvManagement.Sequence_WriteSectionData(context.NewChild(), this._deviceMapping, EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionType, this._commServer, this._connectionHandle, sectionMap[sectorIndex + dirIndex].KnownData.BaseSnapshotRevision, storage);
                           yield return context.WaitForResponse(); {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not download segment data: " + sectionMap[sectorIndex + dirIndex].KnownData.SegmentGuid + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                           }
                           break;
                        }
                     case SegmentStorageSection.DataType.Unknown: {
                           // update the section type
                           this._onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType, this._explicitCommServer);
                           yield return context.WaitForResponse(); {
                              if (!context.ExecutionResult.IsSuccessful()) {
                                 Log.Error(this, "Could not change section type: " + sectionMap[sectorIndex + dirIndex].DeviceSection.SectionType + " on Section Index " + (sectorIndex + dirIndex));
                                 sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                 goto LAST;
                              }
                              MemoryStream stream = new MemoryStream(sectionMap[sectorIndex + dirIndex].UnknownData.ToArray());
                              {
                                 this._onlineDeviceModel.NvManagement.Sequence_WriteSectionData(context.NewChild(), this._deviceMapping, EStorageType.Flash1, (Byte)(sectorIndex + dirIndex), this._commServer, this._connectionHandle, stream);
                                 yield return context.WaitForResponse(); {
                                    if (!context.ExecutionResult.IsSuccessful()) {
                                       Log.Error(this, "Could not download segment data: Section Index " + (sectorIndex + dirIndex));
                                       sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                                       goto LAST;
                                    }
                                    stream.Close();
                                 }
                              }
                           }
                           break;
                        }
                     case SegmentStorageSection.DataType.Free: {
                           break;
                        }
                  }//switch
               }//for
            }

            // update status
            this.DownloadConfiguredSegmentsStatus.Progress.Value = Math.Min(this.DownloadConfiguredSegmentsStatus.Progress.Max, this.DownloadConfiguredSegmentsStatus.Progress.Max / this._nvDirectoryFlash.TotalNumberOfSections * Convert.ToUInt32(sectorIndex + this._deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR));
         }//for

         ///// if appropriate: handle customized data
         if(baseSnapshotCustomizedSegment != null) {
            // The customized segment is written only when it has changed, and only after the flash
            // sectors are done.
            if (baseSnapshotCustomizedSegment.IsChanged) {
               this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.DownloadCustomizedSegment.Progress", "23cbd1d9-6c74-4c0f-9dde-6d7477e377d7", "Updating customized segment record.", "Text shown while customized segment is downloaded.");
               this.Sequence_DownloadCustomizedSegmentData(context.NewChild(), baseSnapshotCustomizedSegment.BaseSnapshot, baseSnapshotCustomizedSegment.BaseSnapshotRevision);
               yield return context.WaitForResponse(); {
                  if (!context.ExecutionResult.IsSuccessful()) {
                     Log.Error(this, "SegmentManagementContainer: Error from Sequence_DownloadCustomizedSegmentData: " + context.ExecutionResult.Result.ResponseCode.Message);
                     sender.ExecutionFinishedWithError(Serialize(downloadFailed));
                     goto LAST;
                  }
               }
            }//if
         }//if

         // unlock nv-memory
         this.C_NV_TRANSACTION_ACTIVE.Value = false;
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this.C_NV_TRANSACTION_ACTIVE);
         yield return context.WaitForResponse(); {
            if (!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error writing C_NV_TRANSACTION_ACTIVE: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         }

         // read NV transaction revision
         this._explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_NV_TRANSACTION_REV);
         yield return context.WaitForResponse(); {
            if (!context.ExecutionResult.IsSuccessful()) {
               Log.Error(this, "SegmentManagementContainer: Error reading D_NV_TRANSACTION_REV: " + context.ExecutionResult.Result.ResponseCode.Message);
               sender.ExecutionFinishedWithError(Serialize(downloadFailed));
               goto LAST;
            }
         }
         this.DownloadConfiguredSegmentsStatus.Progress.Value = this.DownloadConfiguredSegmentsStatus.Progress.Max;
         this.DownloadConfiguredSegmentsStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Management.ReadConfiguredSegments.Progress", "71fbc902-e3e8-4cd0-aeb0-0e97fbb34e46", "Validating downloaded segment records.", "Text shown while configured segments are re-read after download.");

         // re-fetch configured segments
         this.Sequence_ReadConfiguredSegments(context.NewChild());
         yield return context.WaitForResponse(); {
         }
         // re-read snaphot from device
         this._onlineDeviceModel.Upload.Sequence_ReadAvailableFramData(context.NewChild());
         yield return context.WaitForResponse(); {
         }

         // raise download complete
         sender.ExecutionFinishedWithSuccess(this._onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, this.D_NV_TRANSACTION_REV.Value.ToString(CultureInfo.InvariantCulture));
         // All error paths jump here, after the ExecutionFinishedWithError call, so the command is
         // finished exactly once.
         LAST:;
      }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
      [SequenceFragment(nameof(Sequence_DownloadCustomizedSegmentData))]
      private IEnumerable Sequence_DownloadCustomizedSegmentData_Impl(SequenceContext context, string baseSnapshot, UInt32 baseSnapshotRevision) {
         DbC.RequireMemberNotNull(this, this._explicitCommServer, this._onlineDeviceModel, this._deviceMapping);

         Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore cfg = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
         {
            using (MemoryStream buffer = new MemoryStream()) {
               using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
                  Serialize_DETAILED_SEGMENT_LIMITS_BASE(writer, baseSnapshotRevision, cfg, this._deviceMapping);
                  this._onlineDeviceModel.Segment.DEFAULT_SEGMENT_LIMITS.Value = buffer.ToArray();
               }
            }
         }
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this._onlineDeviceModel.Segment.DEFAULT_SEGMENT_LIMITS);
         if (context.WaitForResponse()) {
         } else {
            yield return context.Break();
         }
      }
#else
      /// <summary>
      /// Step form of Sequence_DownloadCustomizedSegmentData: it yields until the write is answered.
      /// </summary>
      private IEnumerable Sequence_DownloadCustomizedSegmentData_Steps(SequenceContext context, string baseSnapshot, UInt32 baseSnapshotRevision) {
         DbC.RequireMemberNotNull(this, this._explicitCommServer, this._onlineDeviceModel, this._deviceMapping);

         Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore cfg = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
         {
            using (MemoryStream buffer = new MemoryStream()) {
               using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
                  Serialize_DETAILED_SEGMENT_LIMITS_BASE(writer, baseSnapshotRevision, cfg, this._deviceMapping);
                  this._onlineDeviceModel.Segment.DEFAULT_SEGMENT_LIMITS.Value = buffer.ToArray();
               }
            }
         }
         this._explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), this._onlineDeviceModel.Segment.DEFAULT_SEGMENT_LIMITS);
         yield return context.WaitForResponse(); {
         }
      }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
      [SequenceFragment(nameof(Sequence_Download_CURRENT_SEGMENT_LIMITS))]
      private IEnumerable Sequence_Download_CURRENT_SEGMENT_LIMITS_Impl(SequenceContext context, Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore baseSnapshot, UInt32 baseSnapshotRevision) {
         Int32 numNodes = baseSnapshot.CommissionedLimits.Fielddevice.Length;
         // The customized segment must carry no nodes, so it always goes out as a single value.
         DbC.Assert(this, (baseSnapshot.Segment.Id != CustomizedSegmentUuid) || (numNodes == 0), "Customized Segment must not have any nodes configured!");

         DeviceParameterValue[] values;
         if (numNodes > 0) {
            values = new DeviceParameterValue[2];
         } else {
            values = new DeviceParameterValue[1];
         }

         ContextDictionary segmentValueContext = new ContextDictionary(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.Context);
         // The first value carries the segment-level limits. TransferDone is set on it right away
         // only when there are no node records.
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.WriteSystemSegment", true); // Info: While at least one ob is in the context this is an easy way to determine if download or upload direction should be used
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.FirstNodeIndex", 0);
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.NumNodes", 0);
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.TransferDone", (numNodes == 0));
         using (MemoryStream buffer = new MemoryStream()) {
            using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
               Serialize_DETAILED_SEGMENT_LIMITS_BASE(writer, baseSnapshotRevision, baseSnapshot, this._deviceMapping);
               values[0] = new DeviceParameterValue(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.DeviceParameterName, segmentValueContext, 0, new ByteArrayValue(buffer.ToArray()));
            }
         }//using

         // All node limit records go out in a second value, index 1, which marks the end of the
         // transfer.
         if (numNodes > 0) {
            ContextDictionary nodesValueContext = new ContextDictionary(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.Context);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.WriteSystemSegment", false);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.FirstNodeIndex", 0);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.TransferDone", true);
            using (MemoryStream buffer = new MemoryStream()) {
               using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
                  CTCommissionedLimitsFielddevice[] commissionedLimits = baseSnapshot.CommissionedLimits.Fielddevice;
                  for (int i = 0; i < commissionedLimits.Length; ++i) {
                     CTCommissionedLimitsFielddevice current = commissionedLimits[i];
                     Serialize_DETAILED_NODE_LIMITS_BASIC(writer, current, this._deviceMapping);
                  }
                  nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.NumNodes", numNodes);
                  values[1] = new DeviceParameterValue(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.DeviceParameterName, nodesValueContext, 1, new ByteArrayValue(buffer.ToArray()));
               }
            }
         }
         this._commServer.WriteDeviceParametersRequest(context.RequestIdentifier, this._connectionHandle, (byte)0, values);

         if (context.WaitForResponse()) {
         } else {
            yield return context.Break();
         }
      }
#else
      /// <summary>
      /// Step form of Sequence_Download_CURRENT_SEGMENT_LIMITS: it yields until the write is
      /// answered.
      /// </summary>
      private IEnumerable Sequence_Download_CURRENT_SEGMENT_LIMITS_Steps(SequenceContext context, Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore baseSnapshot, UInt32 baseSnapshotRevision) {
         Int32 numNodes = baseSnapshot.CommissionedLimits.Fielddevice.Length;
         // The customized segment must carry no nodes, so it always goes out as a single value.
         DbC.Assert(this, (baseSnapshot.Segment.Id != CustomizedSegmentUuid) || (numNodes == 0), "Customized Segment must not have any nodes configured!");

         DeviceParameterValue[] values;
         if (numNodes > 0) {
            values = new DeviceParameterValue[2];
         } else {
            values = new DeviceParameterValue[1];
         }

         ContextDictionary segmentValueContext = new ContextDictionary(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.Context);
         // The first value carries the segment-level limits. TransferDone is set on it right away
         // only when there are no node records.
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.WriteSystemSegment", true); // Info: While at least one ob is in the context this is an easy way to determine if download or upload direction should be used
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.FirstNodeIndex", 0);
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.NumNodes", 0);
         segmentValueContext.Add("Fdh1.WriteCurrentSegmentLimits.TransferDone", (numNodes == 0));
         using (MemoryStream buffer = new MemoryStream()) {
            using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
               Serialize_DETAILED_SEGMENT_LIMITS_BASE(writer, baseSnapshotRevision, baseSnapshot, this._deviceMapping);
               values[0] = new DeviceParameterValue(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.DeviceParameterName, segmentValueContext, 0, new ByteArrayValue(buffer.ToArray()));
            }
         }//using

         // All node limit records go out in a second value, index 1, which marks the end of the
         // transfer.
         if (numNodes > 0) {
            ContextDictionary nodesValueContext = new ContextDictionary(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.Context);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.WriteSystemSegment", false);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.FirstNodeIndex", 0);
            nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.TransferDone", true);
            using (MemoryStream buffer = new MemoryStream()) {
               using (BinaryWriter writer = new PrireLin.Infrastructure.Helper.EndianBinaryWriter(buffer, Endianness.LittleEndian)) {
                  CTCommissionedLimitsFielddevice[] commissionedLimits = baseSnapshot.CommissionedLimits.Fielddevice;
                  for (int i = 0; i < commissionedLimits.Length; ++i) {
                     CTCommissionedLimitsFielddevice current = commissionedLimits[i];
                     Serialize_DETAILED_NODE_LIMITS_BASIC(writer, current, this._deviceMapping);
                  }
                  nodesValueContext.Add("Fdh1.WriteCurrentSegmentLimits.NumNodes", numNodes);
                  values[1] = new DeviceParameterValue(this._onlineDeviceModel.Segment.CURRENT_SEGMENT_LIMITS.DeviceParameterName, nodesValueContext, 1, new ByteArrayValue(buffer.ToArray()));
               }
            }
         }
         this._commServer.WriteDeviceParametersRequest(context.RequestIdentifier, this._connectionHandle, (byte)0, values);

         yield return context.WaitForResponse();
      }
#endif

      /// <summary>
      /// Working entry for one flash section during a download. Type says what the section will
      /// hold after the sector is rewritten, and NeedsChange says whether it has to be touched at
      /// all.
      /// </summary>
      private class SegmentStorageSection {
         public enum DataType {
            Known = 0,
            Unknown = 1,
            Free = 2,
         }

         public NvDirectory.SectionBase DeviceSection { get; private set; }
         public bool NeedsChange { get; set; }
         public DataType Type { get; set; }
         public BaseSnapshotWrapper KnownData { get; set; }
         /// <summary>
         /// Raw bytes read back from the section before the sector is erased, and written back to
         /// it afterwards.
         /// </summary>
         public List<byte> UnknownData { get; set; }

         private SegmentStorageSection(NvDirectory.SectionBase deviceSection, bool needsChange) {
            this.DeviceSection = deviceSection;
            this.NeedsChange = needsChange;
         }

         public SegmentStorageSection(NvDirectory.SectionBase deviceSection, DataType type, bool needsChange = false) : this(deviceSection, needsChange) {
            this.Type = type;
         }

         public SegmentStorageSection(NvDirectory.SectionBase deviceSection, BaseSnapshotWrapper knownData, bool needsChange = false) : this(deviceSection, needsChange) {
            this.Type = DataType.Known;
            this.KnownData = knownData;
         }
      }
   }
}
