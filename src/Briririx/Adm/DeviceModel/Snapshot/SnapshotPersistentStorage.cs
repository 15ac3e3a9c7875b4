/*
 * Keeps snapshot reports and snapshot report lists for each segment, either in this container's
 * own Segment storage or as XML records in a snapshots.mdb file under a path supplied by the
 * snapshot location server. The sequences run step by step through a SequenceContext: each starts
 * a child sequence, yields, and returns early while the child's response is still pending.
 * Sequence_RequestSnapshotLocation sets _location, _snapshotPath and _uniqueClientID, which every
 * database step then reads, so it must complete before any database access. Sequence_Initialize
 * loads, migrates or seeds the data at start-up, and Sequence_SynchronizePersistentSnapshots
 * writes changes back, moving the data when the location changes between the internal store and
 * the external file.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;

using System.Data.OleDb;
using System.Xml;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;

using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.BasicDataTypes;

using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Implementation.Application.SnapshotLocationService;
using Briririx.Services.Snapshot.Converter;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.DataTypes.Snapshot;
using GetSnapshotLocationResponse = Briririx.Services.Implementation.Application.SnapshotLocationService.SnapshotLocationClientData.GetSnapshotLocationResponse;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	/// <summary>
	/// Storage for the persistent snapshot data.
	/// </summary>
	[DeviceModelOnlyContainer]		
	public class SnapshotPersistentStorage : DataObjectContainerBase
    {
        /// <summary>
        /// Database record keys: the client ID from the location server, then the 1-based segment
        /// number; for example, segment index 0 of client id gives "id-RSeg1" for reports and
        /// "id-RLSeg1" for the report list.
        /// </summary>
        private const string UniqueSegmentReportID = "{0}-RSeg{1}";
        private const string UniqueSegmentReportListID = "{0}-RLSeg{1}";

        /// <summary>
        /// Used as the root element name when serializing and as the XPath root when deserializing,
        /// so reading a record must use the same name that was used to write it.
        /// </summary>
        private const string XPathSnapshotsRoot = "Snapshots";
        private const string XPathSnapshotListRoot = "SnapshotList";

        [DataObjectContainerArrayAttribute(4)]
        public SnapshotSegmentPersistentStorage[] Segment;

        private string _sequenceDomain;
        private IMessagingServer _messagingServer;
        private IResourceManager _resourceManager;

        /// <summary>
        /// Location state shared by all sequences: set by Sequence_RequestSnapshotLocation, and
        /// read by the Store2 properties and the database helpers, which combine _snapshotPath with
        /// "snapshots.mdb".
        /// </summary>
        private string _snapshotPath = string.Empty;
        private bool _isMobile;
        private EnumSnapshotLocation _location;
        private string _uniqueClientID;
        private ISnapshotLocationServer _snapshotLocationServer;

		#region IInitializable Members

        /// <summary>
        /// Takes three required services from initData by key; the `as` casts yield null for a
        /// missing key or a wrong type, so either case fails the DbC checks before the base
        /// initialization runs.
        /// </summary>
        public override void Initialize(System.Collections.IDictionary initData)
		{
            _sequenceDomain = initData["SequenceDomain"] as string;
            _messagingServer = initData["MessagingService"] as IMessagingServer;
            _resourceManager = initData["ResourceManager"] as IResourceManager;

            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _messagingServer);
            DbC.RequireMemberNotNull(this, _resourceManager);
            
            base.Initialize(initData);
		}

		#endregion
							
        /// <summary>
        /// True only for an external file location on a non-mobile client;
        /// Sequence_CheckDatabaseFile requires this, so every database read, write or delete runs
        /// only in this state.
        /// </summary>
        public bool Store2Database
        {
            get { return (_location == EnumSnapshotLocation.ExternalFile) && !_isMobile; }
        }

        /// <summary>
        /// Mobile clients always count as internal storage, even if an external location were set;
        /// for a location that is neither value, both properties are false on a non-mobile client.
        /// </summary>
        public bool Store2DTM
        {
            get { return (_location == EnumSnapshotLocation.InternalDTM) || _isMobile; }
        }


        #region Sequence Initialize

        /// <summary>
        /// Start-up sequence that fills snapshotStore. It first asks for the location; for an
        /// external file it migrates any legacy record, otherwise seeds the database from local
        /// storage or reads it back, and for any other location it copies local storage into
        /// snapshotStore.
        /// </summary>
        [SequenceDefinition]
        public void Sequence_Initialize(SequenceContext context, SegmentOfflineDeviceModelContainer[] segment, bool isMobile, SnapshotStoreDeviceModel snapshotStore, ISnapshotLocationServer snapshotLocationServer)
        {
            CoRoutine.BeginSequenceDefinition(context);
            bool readDb;
            bool res;
            int segIdx;
            string uniqueSegmentReportID, dbString;
            int segIdx2;
            string uniqueSegmentReportListID, dbString2;
            string snapshotReportDBString, snapshotListDBString;
            CoDIAValue snapshotReports, snapshotReportList;

            DbC.RequireParameterNotNull(this, context, segment, snapshotStore);
			
			_isMobile = isMobile;
            _snapshotLocationServer = snapshotLocationServer;

            Sequence_RequestSnapshotLocation(context.NewChild());
            // The numbers passed to WaitForResponse differ for every wait point within a method;
            // when the child's response is still pending the method returns and resumes later.
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;
            {DbC.AssertResponseSuccess(this, context);};
            // Only the ExternalFile location reaches the database path; the mobile flag was stored
            // just above, so a mobile client gets InternalDTM from the location request and takes
            // the memory branch.
            if(_location == EnumSnapshotLocation.ExternalFile)
            {
                Sequence_CheckForOldDBPersistency(context.NewChild(), snapshotStore, segment);
                context.Yield(); if(context.WaitForResponse(2)) return; else context.BreakAfterYield=true;
                {DbC.AssertResponseSuccess(this, context);};
                // True means the legacy record was converted and already written into
                // snapshotStore and the database, so both the seeding and the reading below are
                // skipped.
                readDb = context.ExecutionResult.Result.ToBoolean();

                if(readDb == false)
                {
                    res = false;

                    //store to database
                    for(segIdx = 0; segIdx < Segment.Length; segIdx++)
                    {
                        // Only segments whose local Reports hold entries are written, with create
                        // set to true so a missing database file is built from the template;
                        // segments with no entries leave their records untouched.
                        if(Segment[segIdx].Reports.Length > 0)
                        {
                            uniqueSegmentReportID = string.Format(UniqueSegmentReportID,
                                                                _uniqueClientID, segIdx+1);
                            dbString = DBSerialize(XPathSnapshotsRoot, Segment[segIdx].Reports.VariantValue as IPersistenceSerializer);
                            Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID, dbString, true);
                            context.Yield(); if(context.WaitForResponse(3)) return; else context.BreakAfterYield=true;

                            //initialize to get no double values
                            snapshotStore.Segment[segIdx].Reports.InitialVariantValue =
                                new SnapshotArrayValue(Segment[segIdx].Reports.Value);
                            // After snapshotStore receives the entries as its initial value, the
                            // local initial value becomes an empty array, so the two containers do
                            // not both hold the same snapshots.
                            Segment[segIdx].Reports.InitialVariantValue = new SnapshotArrayValue();

        						
                            uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID, 
                                                                _uniqueClientID, segIdx+1);
                            dbString2 = DBSerialize(XPathSnapshotListRoot, Segment[segIdx].ReportList.VariantValue as IPersistenceSerializer);
                            Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID, dbString2, true);
                            context.Yield(); if(context.WaitForResponse(4)) return; else context.BreakAfterYield=true;

                            //initialize to get no double values
                            snapshotStore.Segment[segIdx].ReportList.InitialVariantValue =
                                new SnapshotListArrayValue(Segment[segIdx].ReportList.Value);
                            Segment[segIdx].ReportList.InitialVariantValue = new SnapshotListArrayValue();

                            // Set if at least one segment was written; then the database is not
                            // read back, because snapshotStore was just given the same data
                            // directly.
                            res = true;
                        }
                    }

                    // Nothing local to seed from, so each segment is loaded from its two records;
                    // an empty string, which is returned for a missing file or record, leaves that
                    // segment's values as they were.
                    if(res == false)
                    {
                        //read from database
                        for(segIdx2 = 0; segIdx2 < snapshotStore.Segment.Length; segIdx2++)
                        {
                            uniqueSegmentReportID = string.Format(UniqueSegmentReportID, 
                                                                _uniqueClientID, segIdx2+1);
                            Sequence_ReadSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID);
                            context.Yield(); if(context.WaitForResponse(5)) return; else context.BreakAfterYield=true;
                            {DbC.AssertResponseSuccess(this, context);};
                            snapshotReportDBString = context.ExecutionResult.Result.ToString();
                            if(snapshotReportDBString != string.Empty)
                            {
                                //converts to segmentstate
                                snapshotReports = DBDeserialize(snapshotReportDBString, XPathSnapshotsRoot, snapshotStore.Segment[segIdx2].SnapshotReports.VariantValue as IPersistenceSerializer);
                                snapshotStore.Segment[segIdx2].SnapshotReports.Value = 
                                    (snapshotReports as SnapshotArrayValue).Value;
                            }

                            uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID, 
                                                                _uniqueClientID, segIdx2+1);
                            Sequence_ReadSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID);
                            context.Yield(); if(context.WaitForResponse(6)) return; else context.BreakAfterYield=true;
                            {DbC.AssertResponseSuccess(this, context);};
                            snapshotListDBString = context.ExecutionResult.Result.ToString();
                            if(snapshotListDBString != string.Empty)
                            {
                                snapshotReportList = DBDeserialize(snapshotListDBString, XPathSnapshotListRoot, snapshotStore.Segment[segIdx2].SnapshotReportList.VariantValue as IPersistenceSerializer);
                                snapshotStore.Segment[segIdx2].SnapshotReportList.Value = 
                                    (snapshotReportList as SnapshotListArrayValue).Value;
                            }
                        }
                    }
                }
            }
            else
            {
                //store to memory
                DbC.Require(this, snapshotStore.Segment.Length == Segment.Length, "Segment count not equal!");
                
                // Copies segment by segment from this container's storage; the preceding
                // requirement makes sure both arrays have the same length, so no index goes out of
                // range.
                for(int segIdx3 = 0; segIdx3 < snapshotStore.Segment.Length; segIdx3++)
                {
                    snapshotStore.Segment[segIdx3].SnapshotReports.Value =
                        Segment[segIdx3].SnapshotReports.Value;
                    snapshotStore.Segment[segIdx3].SnapshotReportList.Value =
                        Segment[segIdx3].SnapshotReportList.Value;
                }
            }

            // Reports success on every path that gets here; save results and empty reads above do
            // not change the outcome.
            context.SetSequenceResult(CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return; //exit
        }


		#endregion

        #region Sequence CheckForOldDBPersistency
        /// <summary>
        /// Migrates the legacy single record stored under the bare client ID, with no segment
        /// suffix. The record is read and then deleted, so the migration only happens once; if it
        /// held data, the data is converted, split into per-segment storage in snapshotStore,
        /// written back as per-segment records, and true is returned.
        /// </summary>
        [SequenceDefinition]
        private void Sequence_CheckForOldDBPersistency(SequenceContext context, SnapshotStoreDeviceModel snapshotStore, SegmentOfflineDeviceModelContainer[] segment)
        {
            CoRoutine.BeginSequenceDefinition(context);
            bool readDB;
            string oldDBString;
            int converterVersion;
            DMALoggingRoot dmaSnapshotRoot;
            SnapshotItemsList snapshotItemsList;
            int segIdx;
            string uniqueSegmentReportID, reportDBString;
            string uniqueSegmentReportListID, reportListDBString;

            DbC.RequireParameterNotNull(this, context, snapshotStore);

            readDB = false;
            Sequence_ReadSnapshotCollectionDB(context.NewChild(), _uniqueClientID);
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;
            oldDBString = context.ExecutionResult.Result.ToString().Trim();

            //remove the old persistency
            Sequence_DeleteSnapshotCollectionDB(context.NewChild(), _uniqueClientID);
            // The old record is deleted whether or not it held data; an empty result, whether from
            // a missing file or a missing record, leads straight to returning false.
            context.Yield(); if(context.WaitForResponse(2)) return; else context.BreakAfterYield=true;

            if(oldDBString != string.Empty)
            {
                // Check version
                converterVersion = SnapshotConverter.GetSnapshotRevision(oldDBString);
                // Revision 1 or lower is first converted to the current schema; higher revisions
                // skip straight to building the snapshot items.
                if(converterVersion <= 1)
                {
                    // Convert ADM1 snapshots to BRIRIRIX persistence schema
                    oldDBString = SnapshotConverter.ConvertAdm1Snapshots(oldDBString);
                    
                    // The commissioning check runs only for non-mobile clients and works on the
                    // converted string, so it sees the new schema.
                    if(!_isMobile)
                    {
                        // Check commissioning and resetting snapshots
                        dmaSnapshotRoot = SnapshotReader.Deserialize(oldDBString);
                        SnapshotConversionHelper.CheckForCommissioning(dmaSnapshotRoot, segment);
                    }
                }
                
                // Convert old snapshots to new snapshot items lists 
                // to get new snapshot counters
                snapshotItemsList = SnapshotConverter.CreateSnapshotItems(oldDBString);

                // Initialize new persistency storage to preserve snapshots
                SnapshotConversionHelper.InitializeSnapshotSegmentStorage(
                    snapshotItemsList, snapshotStore.Segment, _resourceManager);

                // Store new persistency to database
                for(segIdx = 0; segIdx < snapshotStore.Segment.Length; segIdx++)
                {
                    uniqueSegmentReportID = string.Format(UniqueSegmentReportID, 
                        this._uniqueClientID, segIdx+1);
                    reportDBString = DBSerialize(XPathSnapshotsRoot, 
                        snapshotStore.Segment[segIdx].SnapshotReports.VariantValue as IPersistenceSerializer);
                    // Create is false here: the database file already existed because the legacy
                    // record was read from it, so no template copy is needed.
                    Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID, reportDBString, false);
                    // Wait for response
                    context.Yield(); if(context.WaitForResponse(3)) return; else context.BreakAfterYield=true;

                    uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID, 
                        _uniqueClientID, segIdx+1);
                    reportListDBString = DBSerialize(XPathSnapshotListRoot, 
                        snapshotStore.Segment[segIdx].SnapshotReportList.VariantValue as IPersistenceSerializer);
                    Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID, reportListDBString, false);
                    // Wait for response
                    context.Yield(); if(context.WaitForResponse(4)) return; else context.BreakAfterYield=true;

                }

                // Tells Sequence_Initialize that snapshotStore now holds the migrated data.
                readDB = true;
            }
            
            context.SetSequenceResult(CoDIAException.Success, readDB);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return; //exit
        }

        #endregion /* Sequence CheckForOldDBPersistency */


        #region Sequence SynchronizePersistentSnapshots

        /// <summary>
        /// Synchronizes snapshot persistency, i.e. the complete list of snapshots and the
        /// complete list of snapshot event list.
        /// </summary>
        /// <param name="context">Sequence context</param>
        /// <param name="snapshotStore">Snapshot store</param>
        /// <param name="index">Segment index</param>
        [SequenceDefinition]
        public void Sequence_SynchronizePersistentSnapshots(SequenceContext context, SnapshotStoreDeviceModelBase snapshotStore, int index)
        {
            CoRoutine.BeginSequenceDefinition(context);
            EnumSnapshotLocation cachedLocation;
            string cachedPath, uniqueSegmentReportID, uniqueSegmentReportListID;
            int segIdx;
            string reportDBString, reportListDBString;
            
            DbC.RequireParameterNotNull(this, context, snapshotStore);

            // The old location and path are kept because the request below overwrites them, and
            // they are needed to clean up or move data when the location changed.
            cachedLocation = _location;
            cachedPath = _snapshotPath;
            // Like every location request, this resets _uniqueClientID; the record keys below use
            // the new ID.
            Sequence_RequestSnapshotLocation(context.NewChild());
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;
            
            {DbC.AssertResponseSuccess(this, context);};
            
            switch(_location)
            {
                case EnumSnapshotLocation.InternalDTM:
                    // For internal storage only the given segment index is copied into this
                    // container's storage.
                    Segment[index].SnapshotReports.Value = snapshotStore.Segment_[index].SnapshotReports.Value;
                    Segment[index].SnapshotReportList.Value = snapshotStore.Segment_[index].SnapshotReportList.Value;

                    // When switching away from the external file, the old location and path are
                    // put back so the database helpers pass their Store2Database check and act on
                    // the old file; every segment's two records are then deleted.
                    if(cachedLocation == EnumSnapshotLocation.ExternalFile)
                    {
                        //clean up database
                        _location = cachedLocation;
                        _snapshotPath = cachedPath;
                        for (segIdx = 0; segIdx < Segment.Length; segIdx++)
                        {
                            uniqueSegmentReportID = string.Format(UniqueSegmentReportID,
                                                    _uniqueClientID, segIdx+1);
                            Sequence_DeleteSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID);
                            context.Yield(); if(context.WaitForResponse(2)) return; else context.BreakAfterYield=true;

                            uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID,
                                                    _uniqueClientID, segIdx+1);
                            Sequence_DeleteSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID);
                            context.Yield(); if(context.WaitForResponse(3)) return; else context.BreakAfterYield=true;
                        }

                        //request secondary location
                        Sequence_RequestSnapshotLocation(context.NewChild());
                        // Asked again so that _location, _snapshotPath and _uniqueClientID show
                        // the current internal location after the temporary restore.
                        context.Yield(); if(context.WaitForResponse(4)) return; else context.BreakAfterYield=true;
                        
                        {DbC.AssertResponseSuccess(this, context);};
                    }
                    break;

                case EnumSnapshotLocation.ExternalFile:
                    // When switching from internal storage to the external file, local storage is
                    // reset and all segments are written, with create true; otherwise only the
                    // segment at index is written.
                    if(cachedLocation == EnumSnapshotLocation.InternalDTM)
                    {
                        foreach(SnapshotSegmentPersistentStorage seg in this.Segment)
                        {
                            seg.SnapshotReports.ResetToDefault();
                            seg.SnapshotReportList.ResetToDefault();
                        }

                        //write into database
                        for (segIdx = 0; segIdx < snapshotStore.Segment_.Length; segIdx++)
                        {
                            uniqueSegmentReportID = string.Format(UniqueSegmentReportID, 
                                                this._uniqueClientID, segIdx+1);
                            reportDBString = DBSerialize(XPathSnapshotsRoot, 
                                            snapshotStore.Segment_[segIdx].SnapshotReports.VariantValue as IPersistenceSerializer);
                            Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID, reportDBString, true);
                            // Wait for response
                            context.Yield(); if(context.WaitForResponse(5)) return; else context.BreakAfterYield=true;

                            uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID, 
                                                _uniqueClientID, segIdx+1);
                            reportListDBString = DBSerialize(XPathSnapshotListRoot, 
                                            snapshotStore.Segment_[segIdx].SnapshotReportList.VariantValue as IPersistenceSerializer);
                            Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID, reportListDBString, true);
                            // Wait for response
                            context.Yield(); if(context.WaitForResponse(6)) return; else context.BreakAfterYield=true;
                        }
                    }
                    else
                    {
                        //write segment into database
                        uniqueSegmentReportID = string.Format(UniqueSegmentReportID, 
                                            this._uniqueClientID, index+1);
                        reportDBString = DBSerialize(XPathSnapshotsRoot, 
                                        snapshotStore.Segment_[index].SnapshotReports.VariantValue as IPersistenceSerializer);
                        Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportID, reportDBString, true);
                        // Wait for response
                        context.Yield(); if(context.WaitForResponse(7)) return; else context.BreakAfterYield=true;

                        uniqueSegmentReportListID = string.Format(UniqueSegmentReportListID, 
                                            _uniqueClientID, index+1);
                        reportListDBString = DBSerialize(XPathSnapshotListRoot, 
                                        snapshotStore.Segment_[index].SnapshotReportList.VariantValue as IPersistenceSerializer);
                        Sequence_SaveSnapshotCollectionDB(context.NewChild(), uniqueSegmentReportListID, reportListDBString, true);
                        // Wait for response
                        context.Yield(); if(context.WaitForResponse(8)) return; else context.BreakAfterYield=true;
                    }
                    break;

                // Any other location value leaves both storages unchanged.
                default:
                    //error, do nothing
                    break;
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        }

        #endregion


        #region Snapshot Location Management
        /// <summary>
        /// Sets the location state from the location server. Defaults are set first, so without a
        /// server, or after an unsuccessful response, the state is internal storage with an empty
        /// path and ID.
        /// </summary>
        [SequenceDefinition]
        private void Sequence_RequestSnapshotLocation(SequenceContext context)
        {
            CoRoutine.BeginSequenceDefinition(context);
            GetSnapshotLocationResponse response;
            Guid responseGuid;

            DbC.RequireParameterNotNull(this, context);

            this._location = EnumSnapshotLocation.InternalDTM;
            this._snapshotPath = string.Empty;
            this._uniqueClientID = string.Empty;

            // With no server the sequence finishes at once with the defaults, which keeps all
            // database access off.
            if (this._snapshotLocationServer != null)
            {
                this._snapshotLocationServer.GetSnapshotLocationRequest(context.RequestIdentifier);
                context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;

                {DbC.AssertResponseType(this, context, typeof(GetSnapshotLocationResponse));};
                // The response type is asserted before the success check, so an unexpected type
                // fails the sequence even when the result is unsuccessful.
                if (context.ExecutionResult.IsSuccessful())
                {
                    response = (context.ExecutionResult.Result as GetSnapshotLocationResponse);
                    // Mobile clients are forced to internal storage, but still take the path and
                    // client ID from the response.
                    this._location = _isMobile ? EnumSnapshotLocation.InternalDTM : response.SnapshotLocatationType;
                    this._snapshotPath = response.SnapshotLocationPath;
                    responseGuid = response.UniqueClientId;
                    // Guid.ToString() gives the hyphenated 36-character form, which becomes the
                    // prefix of every record key.
                    this._uniqueClientID = responseGuid.ToString();
                }
            }

            context.SetSequenceResult(CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return; //exit
        }


        #endregion /* Snapshot Location Management */

        #region Snapshot Database Management

        /// <summary>
        /// Saves the XML data to the database
        /// </summary>
        [SequenceDefinition]
        private void Sequence_SaveSnapshotCollectionDB(SequenceContext context, string uniqueID, string input, bool create)
        {
            CoRoutine.BeginSequenceDefinition(context);
            bool databaseAvailable;
            bool result;

            DbC.RequireParameterNotNull(this, context, uniqueID);

            // Make sure that database exists
            Sequence_CheckDatabaseFile(context.NewChild(), create);
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;

            {DbC.AssertResponseSuccess(this, context);};

            // The result is false when the file is missing and could not be created, or when the
            // path is empty; both still count as success, with a false result.
            databaseAvailable = context.ExecutionResult.Result.ToBoolean();
            if (!databaseAvailable)
            {
                context.SetSequenceResult(CoDIAException.Success, false);
            } 
            else
            {
                // The result of the save becomes the sequence result; callers see a failed write
                // only through this boolean.
                result = AccessDatabase.Save(this._snapshotPath, uniqueID, input);

                context.SetSequenceResult(CoDIAException.Success, result);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
		
        /// <summary>
        /// Loads the XML stored under uniqueID. It never creates the database file; a missing file
        /// is logged and gives an empty string, which callers treat as no data.
        /// </summary>
        [SequenceDefinition]
        private void Sequence_ReadSnapshotCollectionDB(SequenceContext context, string uniqueID)
        {
            CoRoutine.BeginSequenceDefinition(context);
            string snapshotString;
            bool databaseAvailable;

            DbC.RequireParameterNotNull(this, context, uniqueID);

            // Make sure that database exists
            Sequence_CheckDatabaseFile(context.NewChild(), false);
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;

            {DbC.AssertResponseSuccess(this, context);};

            databaseAvailable = context.ExecutionResult.Result.ToBoolean();
            if (databaseAvailable)
            {
                snapshotString = AccessDatabase.Load(this._snapshotPath, uniqueID);
            }
            else
            {
                Log.Debug(this, "Snapshot data base " + System.IO.Path.Combine(this._snapshotPath, "snapshots.mdb") 
                    + " was not found!", null);
                // An empty string also stands for no stored data, so callers cannot tell a missing
                // file from an empty record.
                snapshotString = string.Empty;
            }
            context.SetSequenceResult(CoDIAException.Success, snapshotString);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Removes the record stored under uniqueID without creating the database file; the boolean
        /// result is false when the file is missing, otherwise it is the delete outcome.
        /// </summary>
        [SequenceDefinition]
        private void Sequence_DeleteSnapshotCollectionDB(SequenceContext context, string uniqueId)
        {
            CoRoutine.BeginSequenceDefinition(context);
            bool databaseAvailable;
            bool result;

            DbC.RequireParameterNotNull(this, context, uniqueId);

            // Make sure that database exists
            Sequence_CheckDatabaseFile(context.NewChild(), false);
            context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;

            {DbC.AssertResponseSuccess(this, context);};

            databaseAvailable = context.ExecutionResult.Result.ToBoolean();
            if (databaseAvailable)
            {
                result = AccessDatabase.Delete(this._snapshotPath, uniqueId);
            }
            else
            {
                Log.Debug(this, "Snapshot data base " + System.IO.Path.Combine(this._snapshotPath, "snapshots.mdb") 
                    + " was not found!", null);
                // A missing file still finishes with a success code, so cleanup loops continue
                // over the remaining keys.
                result= false;
            }
            context.SetSequenceResult(CoDIAException.Success, result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        #endregion

        #region Generic Database Helper Functions
        /// <summary>
        /// Checks that snapshots.mdb exists under _snapshotPath, optionally creating it from an
        /// embedded template, and returns a boolean result. An empty path or a failed creation also
        /// shows an error box and waits for it; a missing file with create false fails silently.
        /// </summary>
        [SequenceDefinition]
        private void Sequence_CheckDatabaseFile(SequenceContext context, bool create)
        {
            CoRoutine.BeginSequenceDefinition(context);
            bool result;
            string fullSnapshotPath;
            string templateResource;
            System.IO.Stream templateStream;
            byte[] templateBytes;
            System.IO.FileStream templateFileStream;
            Exception exception;
            LocalizedString errorMsg;
            LocalizedString errorTitle;

            // Callers must have an external-file, non-mobile location; this is why synchronization
            // restores the old location before deleting records.
            DbC.Require(this, Store2Database, "CheckDatabaseFile: Called in invalid state");

            errorMsg = null;
            // A path of only whitespace counts as empty; the user gets the empty-path message, and
            // no file check is made.
            if (_snapshotPath.Trim().Length == 0)
            {
                errorMsg = new LocalizedString("Briririx.Adm.DeviceModel",
                                               "CheckDatabaseFilePathEmpty",
                                               "00000000-0003-0000-0003-000000000013",
                                               "The snapshot location path is empty and therefore no database can be found. Please set the snapshot location in the Parameter menu of the QuameRen Diagnostic Server to a valid path.",
                                               "Message box text shown if path of snapshot location is empty.");
                result = false;
            }
            else
            {
                fullSnapshotPath = System.IO.Path.Combine(_snapshotPath, "snapshots.mdb");
                // For example, a path of D:\Data gives D:\Data\snapshots.mdb; an existing file is
                // used as is, with no check of its content.
                if (!System.IO.File.Exists(fullSnapshotPath))
                {
                    if (create)
                    {
                        // Create database file from resource
                        try
                        {
                            // Read out template resource
                            templateResource = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".Resources.dbTemplate.mdb";
                            // The resource name is the executing assembly's simple name plus
                            // ".Resources.dbTemplate.mdb"; a missing resource gives a null stream,
                            // and the next line then throws, which lands in the catch below.
                            templateStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(templateResource);
                            templateBytes = new byte[templateStream.Length];
                            templateStream.Read(templateBytes,0,templateBytes.Length);

                            // Write data to database
                            System.IO.Directory.CreateDirectory(this._snapshotPath);
                            // The directory was created first, since File.Create does not create
                            // missing folders; File.Create overwrites, but the file was just found
                            // not to exist.
                            templateFileStream = System.IO.File.Create(fullSnapshotPath);
                            templateFileStream.Write(templateBytes, 0, templateBytes.Length);
                            
                            templateStream.Close();
                            templateFileStream.Close();
                            result = true;
                        }
                        catch (Exception x)
                        {
                            // Any failure while reading the template or writing the file is logged
                            // and turned into the creation error message, with the file name and
                            // path filled in.
                            exception = x;
                        	Log.Warn(this, "Error in Sequence_CheckDatabaseFile", exception);
                            errorMsg = new LocalizedString(    "Briririx.Adm.DeviceModel",
                                                            "CheckDatabaseFileCreateError",
                                                            "00000000-0003-0000-0003-000000000014",
                                                            "The database file \"{0}\" in the path \"{1}\" can not be created. Please check if you have write access and if the Snapshot Location is set to a valid path. The Snapshot Location can be set in the Parameter menu of the QuameRen Diagnostic Server.",
                                                            "Message box text shown when creating the database at the specified path failed",
                                                            "snapshots.mdb", _snapshotPath);
                            result = false;
                        }
                    }
                    else
                    {
                        // No message in this case, so reads and deletes against a missing database
                        // stay silent apart from their own debug log.
                        result = false;
                    }
                }
                else
                {
                    result = true;
                }
            }

            // The error box uses this sequence's request identifier, and the sequence waits for
            // its response before setting the result, so the caller resumes only after the message
            // was handled.
            if (errorMsg != null)
            {
                errorTitle = new LocalizedString("Briririx.Adm.DeviceModel",
                        "CheckDatabaseFileError",
                        "d75e0ce5-2609-4504-8a0a-f4b4c1bf7af3",
                        "Snapshot Location Error",
                        "Title of message box shown when checking/creating database file fails.");
                _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                        new LocalizedStringValue(errorTitle), new LocalizedStringValue(errorMsg));
                context.Yield(); if(context.WaitForResponse(1)) return; else context.BreakAfterYield=true;
            }

            context.SetSequenceResult(CoDIAException.Success, result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        #endregion

        #region Conversion between DT and Database
        /// <summary>
        /// Writes source into an XML string under a named root, pairing with DBDeserialize. The
        /// result has a UTF-8 declaration followed by the root element, for example
        /// &lt;Snapshots&gt;, into which source writes its children; a value that is not an
        /// IPersistenceSerializer arrives as null.
        /// </summary>
        string DBSerialize(string rootElement, IPersistenceSerializer source)
        {
            XmlDocument doc;
            XmlDeclaration header;
            XmlElement root;

            doc = new XmlDocument();
            header = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(header);
            root = doc.CreateElement(rootElement);
            doc.AppendChild(root);
            // The declaration is appended before the root, so OuterXml begins with it; the element
            // content is whatever Serialize adds under root.
            source.Serialize(root);

            return doc.OuterXml;
        }

        /// <summary>
        /// Parses a string from DBSerialize and lets target rebuild a value from its root element;
        /// rootElement must match the name used when writing, for example XPathSnapshotsRoot for
        /// reports.
        /// </summary>
        CoDIAValue DBDeserialize(string source, string rootElement, IPersistenceSerializer target)
        {
            PrireLin.Infrastructure.Helper.ExtendedXmlDocument xml;
            XmlNode root;
            CoDIAValue result;

            xml = new PrireLin.Infrastructure.Helper.ExtendedXmlDocument();
            // A null resolver stops external resources referenced by the stored XML from being
            // resolved while loading.
            xml.XmlResolver = null;
            xml.LoadXml(source);
            // The root is looked up with the "default:" prefix; if no node matches, root is null
            // and is passed to Deserialize as a null element.
            root = xml.SelectSingleNode("/default:" + rootElement);
            result = (CoDIAValue)target.Deserialize(root as XmlElement);

            return result;
        }
        #endregion
    }
}
