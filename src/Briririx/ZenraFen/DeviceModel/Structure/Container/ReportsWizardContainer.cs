/*
 * Builds a surge protector status report for each H1 segment of an online device, as a resumable
 * sequence that talks to the device between steps. Initialize stores the communication server and
 * the resource manager, and SetOnlineDeviceModel stores the device model; both must run before
 * Sequence_Execute. Sequence_Execute registers a proxy and hands control to CoRoutine, and the
 * proxy unpacks the report type for the implementation method. The implementation loops over the
 * ADM transducer blocks. For each block it sends one multi-object read, suspends until the
 * response arrives, then rates every segment through the commissioned, non-commissioned or
 * not-in-auto helpers. When the loop ends it turns the collected segments plus a fixed explanation
 * footer into a SurgeProtectorStatusData result, or into an ErrorReportResult if the loop failed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Infrastructure.Helper;
using Briririx.Shared.DataObjects.ReportsWizard;
using Briririx.DataTypes.ZenraFen;
using Briririx.DataTypes;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Segment = Briririx.DataTypes.Reports.SurgeProtectorStatusData.Segment;
using ErrorExplanation = Briririx.DataTypes.Reports.SurgeProtectorStatusData.ErrorExplanation;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    #region generated code, do NOT change head

    /// <summary>
    /// These attributes give ReportTypes a constant default of 0 and restrict it to EReportTypes.
    /// Value 0 is SurgeProtectorStatus, the only report type the sequence implementation accepts.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.ApplyToAttribute("ReportTypes", typeof(PrireLin.Frameworks.DataObjects.ConstantI32DefaultAttribute), 0)]
    [PrireLin.Frameworks.DataObjects.ApplyToAttribute("ReportTypes", typeof(PrireLin.Frameworks.DataObjects.ConstantEnumerationEnumAttribute), typeof(EReportTypes))]
    public class ReportsWizardContainer : ReportsWizardContainerBase

    {
        /// <summary>
        /// Has a single member, so SurgeProtectorStatus has the value 0, which matches the report
        /// type checked by DbC.Assert in the implementation.
        /// </summary>
        public enum EReportTypes
        {
            [PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("DataTypes.Strings", "SurgeProtectorReport.ReportHelp", "ffc82b31-48e7-4406-b5fb-8e8e85aafb1c", "Creates an overview of surge protector statuses of each segment", "Usage in ZENRAFEN DTM")]
            [PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("DataTypes.Strings", "SurgeProtectorReport.ReportName", "308b7f8b-766b-4030-8612-79107f7ebedc", "Surge Protector Status", "Usage in ZENRAFEN DTM")]
            SurgeProtectorStatus,
        };

        /// <summary>
        /// Does no setup; the container gets its collaborators later from Initialize and
        /// SetOnlineDeviceModel.
        /// </summary>
        public ReportsWizardContainer()
        {
        }
    #endregion
    #region User code

        /// <summary>
        /// Implements initialization of object. Can be empty method.
        /// </summary>
        /// <param name="initData">Initialization data. This parameter will fill collection base function Setup.</param>
        public override void Initialize(IDictionary initData)
        {
            // The base call runs first so the base setup of the collection is done before this
            // class reads its own entries.
            base.Initialize(initData);

            // The "as" casts give null when the entry is not of the expected interface.
            // _explicitComm sends the read request in the sequence, and _resourceManager turns the
            // device type into a display name for the report header.
            _explicitComm   = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _resourceManager = initData["ResourceManager"] as BrinoLin.Infrastructure.Localization.IResourceManager;
        }

        /// <summary>
        /// Holds the ADM transducer blocks, resource block and environment data that the sequence
        /// reads. It must be set through SetOnlineDeviceModel before a sequence runs, because the
        /// implementation dereferences it without a check.
        /// </summary>
        private SystemOnlineDeviceModel _onlineDeviceModel;
        private IExplicitDataObjectCommunicationServer _explicitComm;
        private BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;

        public void SetOnlineDeviceModel(SystemOnlineDeviceModel onlineDeviceModel)
        {
            _onlineDeviceModel = onlineDeviceModel;
        }

        /// <summary>
        /// When no context is passed, a new SequenceContext is created. A disposed one is rejected,
        /// because its earlier run already finished. The proxy is stored as the sequence function
        /// before CoRoutine.ExecuteSequence starts, so the coroutine knows which method to call on
        /// the first entry and on each resume.
        /// </summary>
        protected override void Sequence_Execute(SequenceContext context, int reportType)
        {
            SequenceFunction function =
               new SequenceFunction(Sequence_Execute_Proxy_D4FF565E);
        
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, reportType);
        }

        /// <summary>
        /// Every entry into the sequence comes through here. The report type arrives in
        /// SequenceParameters[0], and the implementation writes it back there before it suspends,
        /// so a resumed call gets the same value.
        /// </summary>
        [SequenceImplementationFoundAttribute]
        private void Sequence_Execute_Proxy_D4FF565E(SequenceContext context)
        {
            object[] arguments = context.SequenceParameters;
            Sequence_Execute_Impl_D4FF565E(context, (int)arguments[0]);
        }

        /// <summary>
        /// Works as a hand-written state machine. ExecutionPosition 0 starts fresh and 1 resumes
        /// after the single wait for the read response. Any larger value means the run has finished
        /// and throws. All state that must outlive a suspension is pushed onto the context and
        /// popped back on the next entry.
        /// </summary>
        private void Sequence_Execute_Impl_D4FF565E(SequenceContext context, int reportType)
        {
            // A negative position means the coroutine never set the sequence up for running.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            // Every local is declared and defaulted up front so the same fixed set can be pushed
            // and popped, whichever point of the loop the method left from.
            ArrayList segmentList = null;
            int i = 0;
            TBAdmOnlineContainer currentADM = null;
            ArrayList requestList = null;
            TBAdmSegmentOnlineContainer currentSegment = null;
            TBAdmFDConfiguredOnlineContainer configuredDevice = null;
            TBAdmFDUnconfiguredOnlineContainer unconfiguredDevice = null;
            IDataObjectBase[] readResult = null;

            // Segment related data
            TBAdmSegmentOnlineContainer segment = null;
            Segment segmenErrorData = null;
            
            Segment[] segmentErrors = null;
            ArrayList segmentExplArrayList = null;
            string resourcesPath = null;
            ReportResult rr = null;
            ErrorReportResult errorResult = null;

            // Loop data
            TBAdmSegmentOnlineContainer[] allSegments_1 = null;
            int l = 0;
            TBAdmFDConfiguredOnlineContainer[] allConfiguredDevices = null;
            int k = 0;
            TBAdmFDUnconfiguredOnlineContainer[] allUnconfiguredDevices = null;
            int j = 0;
            TBAdmSegmentOnlineContainer[] allSegments = null;
            int m = 0;

            // The locals come back in the exact reverse of the push order at the wait point,
            // because the context works like a stack. For example, segmentList is pushed first and
            // popped last, and m is pushed last and popped first. Adding a local means changing
            // both lists in mirrored order.
            if (context.ExecutionPosition != 0)
            {
                // Restore local variables
                m                                = (int)context.PopObject();
                allSegments                      = (TBAdmSegmentOnlineContainer[])context.PopObject();
                j                                = (int)context.PopObject();
                allUnconfiguredDevices           = (TBAdmFDUnconfiguredOnlineContainer[])context.PopObject();
                k                                = (int)context.PopObject();
                allConfiguredDevices             = (TBAdmFDConfiguredOnlineContainer[])context.PopObject();
                l                                = (int)context.PopObject();
                allSegments_1                    = (TBAdmSegmentOnlineContainer[])context.PopObject();
                errorResult                      = (ErrorReportResult)context.PopObject();
                rr                               = (ReportResult)context.PopObject();
                resourcesPath                    = (string)context.PopObject();
                segmentExplArrayList             = (ArrayList)context.PopObject();
                segmentErrors                    = (Segment[])context.PopObject();
                segmenErrorData                  = (Segment)context.PopObject();
                segment                          = (TBAdmSegmentOnlineContainer)context.PopObject();
                readResult                       = (IDataObjectBase[])context.PopObject();
                unconfiguredDevice               = (TBAdmFDUnconfiguredOnlineContainer)context.PopObject();
                configuredDevice                 = (TBAdmFDConfiguredOnlineContainer)context.PopObject();
                currentSegment                   = (TBAdmSegmentOnlineContainer)context.PopObject();
                requestList                      = (ArrayList)context.PopObject();
                currentADM                       = (TBAdmOnlineContainer)context.PopObject();
                i                                = (int)context.PopObject();
                segmentList                      = (ArrayList)context.PopObject();
            }

            // Position 1 marks a resume. In that case request building is skipped and the current
            // ADM continues straight from the response handling.
            bool resumed = (context.ExecutionPosition == 1);
            if (!resumed)
            {
                // Outside a resume, only position 0 is valid; anything above 1 means the run
                // already reached its end.
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                // Stops in the debugger when diagnostic automatic breakpoints ask for it at this
                // point of the sequence.
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // Check parameter (loop bounds)
                DbC.Assert(this, reportType == 0, "Unsupported report type: " + reportType);

                ((U32DataObject)Progress.Progress).Value = 0;

                // Initialize list which collects the results of all segments
                segmentList = new ArrayList();
                // i is the index of the ADM transducer block. It grows only at the end of a fully
                // handled block, and it survives suspensions through the push/pop set.
                i = 0;
            }

            // The "resumed" term forces entry into the loop after a resume, with the restored i,
            // even though the index check is not done again for that pass.
            while (resumed || (i < _onlineDeviceModel.TransducerBlockAdm.Length))
            {
                if (!resumed)
                {
                    // Get next ADM_TB
                    currentADM = _onlineDeviceModel.TransducerBlockAdm[i];

                    // Create list that stores the data
                    requestList = new ArrayList();

                    // Prepare read request
                    if (i == 0)
                        requestList.Add(_onlineDeviceModel.ResourceBlock.BLOCK_TAG);

                    // Reads the block mode, tag and board type of this ADM. The segment rating
                    // needs the mode, the not-in-auto remark needs the tag, and the trunk alarm
                    // rules need the board type.
                    requestList.Add(currentADM.MODE_BLK);
                    requestList.Add(currentADM.BLOCK_TAG);
                    requestList.Add(currentADM.System.BOARD_TYPE);

                    // Create request for each segment
                    allSegments_1 = currentADM.Segment;
                    l = 0;
                    // For each segment, adds every value the helper methods later evaluate: the H1
                    // status and alarm values, the expert system data, and the topology settings
                    // used by TopologyRules and the coupler diagnostic rule.
                    for (; l < allSegments_1.Length; l++)
                    {
                        currentSegment = allSegments_1[l];

                        // Relevant values of 'Get Trunk Alarms Status'
                        requestList.Add(currentSegment.H1_TAG);
                        requestList.Add(currentSegment.H1_MODE);
                        requestList.Add(currentSegment.H1_TRUNK_ALARM);
                        requestList.Add(currentSegment.H1_SEGMENT_ALARMS);
                        requestList.Add(currentSegment.H1_SEGMENT_NONCOMM_STATUS);
                        // Get Expert System Data
                        requestList.Add(currentSegment.EXPERT_SYSTEM);
                        // Relevant values of 'Get Ignore Topology Status'
                        requestList.Add(currentSegment.Topology.IgnoreTopologySettings);
                        // Relevant values of 'Get Coupler Count Status'
                        requestList.Add(currentSegment.Topology.COUPLER_TYPE);
                        requestList.Add(currentSegment.Topology.COUPLER_COUNT);
                        // Relevant values of 'Get TOPO_OPTIONS Status'
                        requestList.Add(currentSegment.Topology.TOPO_OPTIONS);

                        // Relevant values of 'Get Coupler State'
                        allConfiguredDevices = currentSegment.FDConfigured;
                        k = 0;
                        // Configured devices contribute their address, status and coupler error,
                        // which HandleCommissionedSegment checks device by device.
                        for (; k < allConfiguredDevices.Length; k++)
                        {
                            configuredDevice = allConfiguredDevices[k];
                            requestList.Add(configuredDevice.DEVICE_ADDRESS);
                            requestList.Add(configuredDevice.DEVICE_STATUS);
                            requestList.Add(configuredDevice.DEVICE_COUPLER_ERROR);
                        }

                        // Relevant values of 'Hibernate the Couplers'
                        allUnconfiguredDevices = currentSegment.FDUnconfigured;
                        j = 0;
                        // Unconfigured devices contribute only their address and status. Neither
                        // handler looks at a coupler error for them.
                        for (; j < allUnconfiguredDevices.Length; j++)
                        {
                            unconfiguredDevice = allUnconfiguredDevices[j];
                            requestList.Add(unconfiguredDevice.DEVICE_ADDRESS);
                            requestList.Add(unconfiguredDevice.DEVICE_STATUS);
                        }
                    }

                    // Execute request
                    readResult = requestList.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
                    // The read runs as a child sequence under this context, with the parent's
                    // request identifier.
                    _explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, readResult);
                    context.Yield();
                    // When the response is still pending, every local is saved and the method
                    // returns. The coroutine calls it again later with ExecutionPosition 1.
                    if (context.WaitForResponse(1))
                    {
                        // Save local variables and wait for the response
                        context.PushObject(segmentList);
                        // This push order must stay the exact mirror of the pops in the restore
                        // block above.
                        context.PushObject(i);
                        context.PushObject(currentADM);
                        context.PushObject(requestList);
                        context.PushObject(currentSegment);
                        context.PushObject(configuredDevice);
                        context.PushObject(unconfiguredDevice);
                        context.PushObject(readResult);
                        context.PushObject(segment);
                        context.PushObject(segmenErrorData);
                        context.PushObject(segmentErrors);
                        context.PushObject(segmentExplArrayList);
                        context.PushObject(resourcesPath);
                        context.PushObject(rr);
                        context.PushObject(errorResult);
                        context.PushObject(allSegments_1);
                        context.PushObject(l);
                        context.PushObject(allConfiguredDevices);
                        context.PushObject(k);
                        context.PushObject(allUnconfiguredDevices);
                        context.PushObject(j);
                        context.PushObject(allSegments);
                        context.PushObject(m);
                        // Puts the report type back into the parameters so the proxy can hand it
                        // over again on resume.
                        context.SequenceParameters[0] = reportType;
                        return;
                    }
                    // Reached when no wait is needed. The flag is set and execution falls through
                    // to the response handling in the same call.
                    context.BreakAfterYield = true;
                }
                // Clearing the flag makes the next pass of the loop build a fresh request for the
                // next ADM.
                resumed = false;

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // A failed read ends the loop early. The result is then built by the error branch
                // after the loop.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    break;
                }

                // For each segment check if there is a trunk alarm
                allSegments = currentADM.Segment;
                m = 0;
                for (; m < allSegments.Length; m++)
                {
                    segment = allSegments[m];
                    segmenErrorData = null;

                    // Special cases
                    if ((int)currentADM.MODE_BLK.ACTUAL.Value != 128)
                    {
                        // ModeNoCommSegment goes to the non-commissioned rating, and any other
                        // non-default mode goes to the commissioned rating.
                        if (segment.H1_MODE.Value == SegmentModeEnum.ModeNoCommSegment)
                        {
                            // The H1 module has no coupler connected
                            segmenErrorData = HandleNonCommissionedSegment(currentADM, segment);
                        }
                        else if (segment.H1_MODE.Value != default(SegmentModeEnum))
                        {
                            // The H1 module is commissioned
                            segmenErrorData = HandleCommissionedSegment(currentADM, segment);
                        }
                    }
                    else if (((U32DataObject)currentADM.MODE_BLK.NORMAL).Value != 128u)
                    {
                        // Gives the segment Good quality on both sides, with the not-in-auto
                        // remark naming the block.
                        segmenErrorData = CreateADM_TBNotInAutoModeResult(currentADM, segment);
                    }

                    // Add non-null result to the list
                    if (segmenErrorData != null)
                    {
                        // Only non-null results are collected, so the report lists only the
                        // segments that were rated or given a remark.
                        segmentList.Add(segmenErrorData);
                    }
                }

                // Report Progress
                ((U32DataObject)Progress.Progress).Value = (uint)((i + 1) * 100 / _onlineDeviceModel.TransducerBlockAdm.Length);
                // Cancellation is checked once per ADM, after its progress is written. The failing
                // result it sets sends the run to the error branch below.
                if (IsCancelled)
                {
                    context.SetSequenceResult(new CoDIAException("Cancelled"));
                    break;
                }

                // i moves forward only here, so both a break and a suspension keep the index of
                // the ADM still in work.
                i++;
            }

            // Reached after all ADMs were handled without a failed read or a cancellation.
            if (context.ExecutionResult.IsSuccessful())
            {
                // Convert segment list to static arrray
                segmentErrors = (Segment[])segmentList.ToArray(typeof(Segment)) as Segment[];

                // Create header of explanations for report footer
                segmentExplArrayList = new ArrayList();
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.TrunkSurgeProtectorAlarmActive, SurgeProtectorStatusData.ExplTrunkSurgeProtectorAlarmActive));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.CouplerAlarmDisclaimer, SurgeProtectorStatusData.ExplCouplerAlarmDisclaimer));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.BoardTypeDoesNotSupportTrunkAlarm, SurgeProtectorStatusData.ExplBoardTypeDoesNotSupportTrunkAlarm));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.NonComNoSurgeProtectorConnected, SurgeProtectorStatusData.ExplNonComNoSurgeProtectorConnected));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.NonComNoDiagCoupler, SurgeProtectorStatusData.ExplNonComNoDiagCoupler));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.ComCouplerAlarmDisabled, SurgeProtectorStatusData.ExplComCouplerAlarmDisabled));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.ComTrunkAlarmDisabled, SurgeProtectorStatusData.ExplComTrunkAlarmDisabled));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.ComNoDiagCoupler, SurgeProtectorStatusData.ComNoDiagCoupler));
                segmentExplArrayList.Add(new ErrorExplanation(SurgeProtectorStatusData.SegmentQualityTooBadToAnalyze, SurgeProtectorStatusData.ExplSegmentQualityTooBadToAnalyze));
                segmentExplArrayList.Add(new ErrorExplanation( new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "ReportWizardContainer.Remark.AdmTbNotInAutoMode", "2d711cae-af2b-4388-b07e-93b2f21bf903", "Block {0} is not in AUTO mode" , "Remark when ADM_TB is not in AUTO mode (but NORMAL mode is AUTO) so surge protector status is undefined. Parameter: Block Tag", "<Block Tag>"), new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "ReportWizardContainer.Explanation.AdmTbNotInAutoMode", "43266d7d-333d-40e7-9c73-732465d63648","The affected ADM_TB has a normal mode of AUTO, but its actual mode is OOS. Check TB block configuration." , "Explanation when block is not in AUTO mode")));

                // Create the output file
                resourcesPath = System.IO.Path.Combine(_onlineDeviceModel.EnvironmentInformation.ResourcesPath.Value, "SurgeProtectorStatus.rst");
                // The header data comes from the report comment, the localized device type name,
                // the PD tag, the serial number and the DTM version. The body is the segment rows
                // and the footer is the explanation rows.
                rr = new SurgeProtectorStatusData(resourcesPath,
                                                  ReportComment.Value,
                                                  _resourceManager.GetString(_onlineDeviceModel.ResourceBlock.DeviceType.Value.Value),
                                                  _onlineDeviceModel.FFAddress.PDTag.Value,
                                                  _onlineDeviceModel.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER.Value,
                                                  _onlineDeviceModel.DtmInformation.Version.Value,
                                                  segmentErrors,
                                                  (ErrorExplanation[])segmentExplArrayList.ToArray(typeof(ErrorExplanation)) as ErrorExplanation[]);

                // The finished report is passed on as the sequence result, together with a success
                // code.
                context.SetSequenceResult(CoDIAException.Success, rr);
            }
            else
            {
                // Reached after a failed read or a cancellation. The message comes from the
                // response code of the current execution result, and it is used both for the
                // exception and for the error report.
                errorResult = new ErrorReportResult(context.ExecutionResult.Result.ResponseCode.Message);
                context.SetSequenceResult(new CoDIAException(errorResult.ErrorMessage), errorResult);
            }
            
            // Marks the run as finished, whichever branch produced the result.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// Both the trunk side and the coupler side get Good quality and the same not-in-auto
        /// remark, formatted with the ADM block tag. No real alarm data is judged.
        /// </summary>
        private Segment CreateADM_TBNotInAutoModeResult(TBAdmOnlineContainer adm, TBAdmSegmentOnlineContainer segment)
        {
            return new SurgeProtectorStatusData.Segment(
                            segment.H1_TAG.Value,
                            STEQuality.Good,
                            new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "ReportWizardContainer.Remark.AdmTbNotInAutoMode", "386e4d92-3502-4fca-bb32-c6f55471bee8", "Block {0} is not in AUTO mode", "Remark when ADM_TB is not in AUTO mode (but NORMAL mode is AUTO) so surge protector status is undefined. Parameter: Block Tag", adm.BLOCK_TAG.Value),
                            STEQuality.Good,
                            new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "ReportWizardContainer.Remark.AdmTbNotInAutoMode", "d7fd18f0-7ac8-499b-89c7-29df18865803", "Block {0} is not in AUTO mode", "Remark when ADM_TB is not in AUTO mode (but NORMAL mode is AUTO) so surge protector status is undefined. Parameter: Block Tag", adm.BLOCK_TAG.Value));
        }

        /// <summary>
        /// Each side starts as Good with no remark. It stays Good only when its check cannot be
        /// done, and a remark then says why. When the check can be done, the side becomes Unknown
        /// for "no alarm found" or Bad for "alarm active".
        /// </summary>
        private Segment HandleNonCommissionedSegment(TBAdmOnlineContainer adm, TBAdmSegmentOnlineContainer segment)
        {
            STEQuality trunkAlarm = STEQuality.Good;
            STEQuality couplerAlarm = STEQuality.Good;
            LocalizedString trunkAlarmRemark = LocalizedString.Empty;
            LocalizedString couplerAlarmRemark = LocalizedString.Empty;

            // Check trunk diagnostics                    
            if (TopologyRules.BoardTypeSupportsTrunkAlarm(adm.System.BOARD_TYPE.Value))
            {
                // Even on a board type that supports trunk alarms, the topology settings decide
                // whether a trunk alarm check applies to this segment.
                if (TopologyRules.TrunkAlarmSupported(
                    segment.Topology.IgnoreTopologySettings.Value,
                    segment.Topology.TOPO_OPTIONS.Value,
                    adm.System.BOARD_TYPE.Value))
                {
                    // For a non-commissioned segment, the trunk alarm comes from bit 0x00400000 of
                    // H1_SEGMENT_NONCOMM_STATUS. When the bit is set the side is Bad, otherwise
                    // Unknown.
                    if ((segment.H1_SEGMENT_NONCOMM_STATUS.Value & 0x00400000) != 0)
                    {
                        trunkAlarm = STEQuality.Bad;
                    }
                    else
                    {
                        trunkAlarm = STEQuality.Unknown;
                    }
                }
                else
                {
                    trunkAlarmRemark = SurgeProtectorStatusData.NonComNoSurgeProtectorConnected;
                }
            }
            else
            {
                trunkAlarmRemark = SurgeProtectorStatusData.BoardTypeDoesNotSupportTrunkAlarm;
            }

            // Check couplers diagnostics
            if (TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule.Calculate(
                segment.Topology.IgnoreTopologySettings.Value,
                segment.Topology.COUPLER_TYPE.Value,
                segment.Topology.COUPLER_COUNT.Value))
            {
                // Couplers type is known or 'Ignore Topology' is true so we are able to communicate with couplers using explicit protocol
                // Assume coupler alarm is not active unless we find one
                couplerAlarm = STEQuality.Unknown;

                // Devices at address 0 are skipped. Any other configured device reporting
                // CouplerOOS makes the coupler side Bad. A non-commissioned segment does not look
                // at the coupler error value.
                foreach (TBAdmFDConfiguredOnlineContainer configuredDevice in segment.FDConfigured)
                {
                    if ((configuredDevice.DEVICE_ADDRESS.Value != 0) &&
                        (configuredDevice.DEVICE_STATUS.CouplerOOS.Value))
                    {
                        couplerAlarm = SnapshotAnalysis.GetWorseQuality(couplerAlarm, STEQuality.Bad);
                    }
                }

                // Unconfigured devices are judged by the same address and CouplerOOS test as the
                // configured ones.
                foreach (TBAdmFDUnconfiguredOnlineContainer unconfiguredDevice in segment.FDUnconfigured)
                {
                    if ((unconfiguredDevice.DEVICE_ADDRESS.Value != 0) &&
                        (unconfiguredDevice.DEVICE_STATUS.CouplerOOS.Value))
                    {
                        couplerAlarm = SnapshotAnalysis.GetWorseQuality(couplerAlarm, STEQuality.Bad);
                    }
                }
            }
            else
            {
                couplerAlarmRemark = SurgeProtectorStatusData.NonComNoDiagCoupler;
            }

            // Check for "bad quality"
            STEQuality rawSegmentQuality = SnapshotAnalysis.GetWorseQuality(trunkAlarm, couplerAlarm);
            // The expert system is consulted only when the combined quality of both sides is
            // Unknown. Each side is then changed only if it is Unknown itself.
            if (rawSegmentQuality == STEQuality.Unknown)
            {
                // Check if DEVICE_COMM_H1_BUS.MONITORING.DYNAMIC_FUNCTION.EXPERT_SYSTEM displays something unexpected
                CheckSegmentQuality(segment, ref trunkAlarm, ref trunkAlarmRemark);
                CheckSegmentQuality(segment, ref couplerAlarm, ref couplerAlarmRemark);
            }

            // Return result for a ADM_TB
            return new SurgeProtectorStatusData.Segment(
                segment.H1_TAG.Value,
                trunkAlarm,
                trunkAlarmRemark,
                couplerAlarm,
                couplerAlarmRemark);
        }

        /// <summary>
        /// Follows the same Good/Unknown/Bad scheme as the non-commissioned case. Here, though, the
        /// trunk check depends on the H1_TRUNK_ALARM flag and the H1_SEGMENT_ALARMS bit, and
        /// configured devices must also have OutOfSpecification set before their CouplerOOS counts.
        /// </summary>
        private Segment HandleCommissionedSegment(TBAdmOnlineContainer adm, TBAdmSegmentOnlineContainer segment)
        {
            STEQuality trunkAlarm = STEQuality.Good;
            LocalizedString trunkAlarmRemark = LocalizedString.Empty;
            STEQuality couplerAlarm = STEQuality.Good;
            LocalizedString couplerAlarmRemark = LocalizedString.Empty;

            // Check trunk diagnostics                    
            if (TopologyRules.BoardTypeSupportsTrunkAlarm(adm.System.BOARD_TYPE.Value))
            {
                // A cleared H1_TRUNK_ALARM leaves the trunk side Good with the
                // trunk-alarm-disabled remark.
                if (segment.H1_TRUNK_ALARM.Value)
                {
                    // Same bit test as in the non-commissioned case, but on H1_SEGMENT_ALARMS. For
                    // example, a value with 0x00400000 set gives Bad, and 0 gives Unknown.
                    if ((segment.H1_SEGMENT_ALARMS.Value & 0x00400000) != 0)
                    {
                        trunkAlarm = STEQuality.Bad;
                    }
                    else
                    {
                        trunkAlarm = STEQuality.Unknown;
                    }
                }
                else
                {
                    trunkAlarmRemark = SurgeProtectorStatusData.ComTrunkAlarmDisabled;
                }
            }
            else
            {
                trunkAlarmRemark = SurgeProtectorStatusData.BoardTypeDoesNotSupportTrunkAlarm;
            }

            // Check couplers diagnostics
            if (TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule.Calculate(
                segment.Topology.IgnoreTopologySettings.Value,
                segment.Topology.COUPLER_TYPE.Value,
                segment.Topology.COUPLER_COUNT.Value))
            {
                // Couplers type is known or 'Ignore Topology' is true so we are able to communicate with couplers using explicit protocol
                // Assume coupler alarm is not active unless we find one
                couplerAlarm = STEQuality.Unknown;

                foreach (TBAdmFDConfiguredOnlineContainer configuredDevice in segment.FDConfigured)
                {
                    // Ignore TP's
                    if (configuredDevice.DEVICE_ADDRESS.Value != 0)
                    {
                        // When OutOfSpecification is not set on a device, that device's CouplerOOS
                        // is ignored.
                        if (configuredDevice.DEVICE_COUPLER_ERROR.OutOfSpecification.Value)
                        {
                            // Couplers are commissioned so disturbance list is known
                            if (configuredDevice.DEVICE_STATUS.CouplerOOS.Value)
                            {
                                couplerAlarm = SnapshotAnalysis.GetWorseQuality(couplerAlarm, STEQuality.Bad);
                            }
                        }
                        else
                        {
                            // The coupler-alarm-disabled remark is only added here; the coupler
                            // quality itself is not changed. So a segment can show Unknown, or
                            // even Bad from another device, together with this remark.
                            couplerAlarmRemark = SurgeProtectorStatusData.ComCouplerAlarmDisabled;
                        }
                    }
                }
                // For unconfigured devices only CouplerOOS is checked. There is no
                // OutOfSpecification condition on them.
                foreach (TBAdmFDUnconfiguredOnlineContainer unconfiguredDevice in segment.FDUnconfigured)
                {
                    // Ignore TP's
                    if (unconfiguredDevice.DEVICE_ADDRESS.Value != 0)
                    {
                        if (unconfiguredDevice.DEVICE_STATUS.CouplerOOS.Value)
                        {
                            couplerAlarm = SnapshotAnalysis.GetWorseQuality(couplerAlarm, STEQuality.Bad);
                        }
                    }
                }
            }
            else
            {
                couplerAlarmRemark = SurgeProtectorStatusData.ComNoDiagCoupler;
            }

            // Check for "bad quality"
            STEQuality rawSegmentQuality = SnapshotAnalysis.GetWorseQuality(trunkAlarm, couplerAlarm);
            // As in the non-commissioned case, the expert system status is only used when the
            // trunk and coupler results combine to Unknown.
            if (rawSegmentQuality == STEQuality.Unknown)
            {
                // Check if DEVICE_COMM_H1_BUS.MONITORING.DYNAMIC_FUNCTION.EXPERT_SYSTEM displays something unexpected
                CheckSegmentQuality(segment, ref trunkAlarm, ref trunkAlarmRemark);
                CheckSegmentQuality(segment, ref couplerAlarm, ref couplerAlarmRemark);
            }

            // Return result for a ADM_TB
            return new SurgeProtectorStatusData.Segment(
                segment.H1_TAG.Value,
                trunkAlarm,
                trunkAlarmRemark,
                couplerAlarm,
                couplerAlarmRemark);
        }

        /// <summary>
        /// Changes only a side whose quality is Unknown. A Good or Bad value, and its remark, stay
        /// as they are.
        /// </summary>
        private void CheckSegmentQuality(TBAdmSegmentOnlineContainer segment, ref STEQuality quality, ref LocalizedString remark)
        {
            // Check if DEVICE_COMM_H1_BUS.MONITORING.DYNAMIC_FUNCTION.EXPERT_SYSTEM displays something unexpected
            if (quality == STEQuality.Unknown)
            {
                // OVERALL_STATUS values 0, 16 and 17 leave the side Unknown. Any other value, for
                // example 5, turns it into Bad and replaces its remark with the
                // segment-quality-too-bad remark.
                if ((segment.EXPERT_SYSTEM.OVERALL_STATUS.Value != 16) &&
                    (segment.EXPERT_SYSTEM.OVERALL_STATUS.Value != 17) &&
                    (segment.EXPERT_SYSTEM.OVERALL_STATUS.Value != 0))
                {
                    quality = STEQuality.Bad;
                    remark = SurgeProtectorStatusData.SegmentQualityTooBadToAnalyze;
                }
            }
        }

    #endregion
    }
}
