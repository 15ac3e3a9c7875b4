/*
 * Builds a surge protector status report for an ALVATEC device: it reads the device configuration,
 * then queries each diagnostic module over Modbus, one segment at a time. Initialize and
 * SetOnlineDeviceModel supply the communication server and the online and offline device models
 * that the report sequence later uses. Sequence_Execute hands an iterator to the coroutine runner.
 * Each request is issued as a child of the sequence context and followed by a yield that waits for
 * its response. Replies become Segment rows holding trunk-alarm and coupler-error quality and
 * text, and GenerateCommErrorMessage and GetErrorMessage supply rows and texts for failed reads.
 * The rows and a fixed list of message explanations then become a SurgeProtectorStatusData result,
 * or an error result is set instead.
 */
using System;
using System.IO;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using AlleLix;
using System.Collections;
using System.Collections.Generic;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Reports;
using Briririx.Shared.DataObjects.ReportsWizard;
using Segment = Briririx.DataTypes.Reports.SurgeProtectorStatusData.Segment;
using ErrorExplanation = Briririx.DataTypes.Reports.SurgeProtectorStatusData.ErrorExplanation;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{

	/// <summary>
	/// The ReportTypes value defaults to 0, which is SurgeProtectorStatus, and its choices are
	/// limited to the EReportTypes entries.
	/// </summary>
	[ApplyTo("ReportTypes", typeof(ConstantI32DefaultAttribute), 0)]
	[ApplyTo("ReportTypes", typeof(ConstantEnumerationEnumAttribute), typeof(EReportTypes))]
	public class AlvatecReportWizardContainer : ReportsWizardContainerBase 
	{
		/// <summary>
		/// The report kinds this container offers; Sequence_Execute_Steps asserts that the
		/// requested type is the single entry here.
		/// </summary>
		public enum EReportTypes
		{
			[ EnumEntryLabel( "DataTypes.Strings", "SurgeProtectorReport.ReportName", "7a7cf36c-dfbd-4086-86ae-1b3bac554028", "Surge Protector Status", "Usage in ALVATEC DTM" )]
			[ EnumEntryHelp( "DataTypes.Strings", "SurgeProtectorReport.ReportHelp", "7b4f8b83-4e1e-4cd8-bc65-305cb7905bbb", "Creates an overview of surge protector statuses of each segment", "Usage in ALVATEC DTM" )]
			SurgeProtectorStatus = 0
		}

        /// <summary>
        /// These values match the reference numbers passed as the second argument of each Modbus
        /// request built in the step sequence. Holding-register replies are told apart by that
        /// reference: 6 is segment config and 7 is segment alarm config.
        /// </summary>
        private enum ETelegramReference : uint
        {
            DeviceMapping = 0,
            MeasurementData_0_15 = 1,
            MeasurementData_16_31 = 2,
            NodeConfig_0_15 = 3,
            NodeConfig_16_31 = 4,
            AlarmStatus = 5,
            SegmentConfig = 6,
            SegmentAlarmConfig = 7
        }

		/// <summary>
		/// Not set by Initialize, so SetOnlineDeviceModel must be called before a report runs; the
		/// step sequence dereferences this field without a null check.
		/// </summary>
		private AlvatecOnlineDeviceModel _onlineDeviceModel;
		/// <summary>
		/// Only read at the end of a successful run, to put the device TAG on the report.
		/// </summary>
		private AlvatecOfflineDeviceModelBase _offlineDeviceModel;
		/// <summary>
		/// Every read in the sequence goes through this server, including the configuration read
		/// and all Modbus telegrams.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _explicitComm;

		/// <summary>
		/// Both entries are fetched with an "as" cast, so a missing key or an object of another
		/// type leaves the field null, and nothing here checks for that.
		/// </summary>
		public override void Initialize( IDictionary initData )
		{
			base.Initialize( initData );
			_explicitComm = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
			_offlineDeviceModel = initData["OfflineDeviceModel"] as AlvatecOfflineDeviceModelBase;
		}

		/// <summary>
		/// Holds the model that carries the CONFIGURATION and MODBUSCOMMUNICATION parameters the
		/// step sequence reads and writes.
		/// </summary>
		public void SetOnlineDeviceModel( AlvatecOnlineDeviceModel onlineDeviceModel )
		{
			_onlineDeviceModel = onlineDeviceModel;
		}

		/// <summary>
		/// The iterator's body runs only as the coroutine runner advances it, so no request is sent
		/// until the runner starts it.
		/// </summary>
		protected override void Sequence_Execute( SequenceContext context, int reportType )
		{
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequenceFunction(context, Sequence_Execute_Steps(context, reportType));
		}

		/// <summary>
		/// Step form of the report sequence: each wait a yield.
		/// </summary>
		private IEnumerable Sequence_Execute_Steps( SequenceContext context, int reportType )
		{
            // Any report type other than SurgeProtectorStatus breaks this contract.
            DbC.Assert(this, reportType == (int)EReportTypes.SurgeProtectorStatus, string.Format( "Unsupported report type: {0}", reportType ) );
            // Progress is reset here and raised after each DMA handle, in whole percent.
            Progress.Progress.Value = 0;
            // Collects the Segment rows of the report, both good results and error rows, in port,
            // DMA and segment order.
            ArrayList errorMessageStation = new ArrayList();
            // The configuration read must succeed first, because the port and DMA lists walked
            // below come from its value.
            _explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), _onlineDeviceModel.Parameters.CONFIGURATION);
            yield return context.WaitForResponse();

            // The total over all ports is computed first so the progress percentage can be worked
            // out per handled DMA. When it is 0 no DMA loop runs, so the later division never
            // executes.
            int dmaCount = 0;
            if (context.ExecutionResult.IsSuccessful())
            {
                foreach (ConfigPort countPort in _onlineDeviceModel.Parameters.CONFIGURATION.Value.Config)
                    dmaCount += countPort.Dmas.Length;

                // Once a device-mapping reply carries one of the error codes 258 to 261, this flag
                // stops the loop before the next port, and the run ends with an error result
                // instead of a report.
                bool comError = false;
                int processedDmaCount = 0;
                foreach (ConfigPort port in _onlineDeviceModel.Parameters.CONFIGURATION.Value.Config)
                {
                    if (comError)
                        break;
                    // Cancellation is checked only between ports, so a port already under way is
                    // read to its end.
                    if (IsCancelled)
                    {
                        context.SetSequenceResult(new CoDIAException("Cancelled"));
                        break;
                    }
                    // The port name is put on the communication parameter before any request for
                    // this port's DMAs, together with the request list set further on.
                    _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.SetContextEntry("Alvatec.ComPort", port.Port.Name);
                    foreach (DmaHandle dmaHandle in port.Dmas)
                    {
                        // A handle with address 0 gets no requests, but it still counts toward
                        // progress.
                        if (dmaHandle.DmaAddress != 0)
                        {
                            // The first telegram for each DMA is a single device-mapping MEI read
                            // with reference 0. Its reply sits in Value[0] and gives the mapping
                            // that later measurement telegrams are decoded with.
                            ModbusRequest[] request = new ModbusRequest[1] { new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 0, 0, (byte)ModbusMeiType.DmaDeviceMapping, new byte[1]) };
                            _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.SetContextEntry("Alvatec.ModbusRequests", request);
                            _explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION);
                            yield return context.WaitForResponse();

                            // When the whole request fails, every segment of this DMA gets the
                            // generic communication error row. The continue then goes on to the
                            // next DMA and skips the progress update for this one.
                            if (!context.ExecutionResult.IsSuccessful())
                            {
                                errorMessageStation.AddRange(GenerateCommErrorMessage(port, dmaHandle));
                                continue;
                            }
                            // An exception reply to the device-mapping read marks every segment of
                            // the DMA with one shared message. The exception is that error codes
                            // 258 to 261 do not produce rows; they set the communication-error
                            // flag instead.
                            if (_onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.Value[0] is MBExceptionRes)
                            {
                                MBExceptionRes exceptionResponse = _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.Value[0] as MBExceptionRes;
                                if ((exceptionResponse.Error.ErrorCode == 260) || (exceptionResponse.Error.ErrorCode == 261) || (exceptionResponse.Error.ErrorCode == 258) || (exceptionResponse.Error.ErrorCode == 259))
                                {
                                    comError = true;
                                }
                                else
                                {
                                    LocalizedString errorMessage;
                                    // ExceptionCode 1 yields AdmTooOld, and the one other listed
                                    // code yields the FF-mode message naming the trimmed port tag.
                                    // All remaining cases take their text from GetErrorMessage by
                                    // error code.
                                    if (exceptionResponse.Error.ExceptionCode == 1)
                                        errorMessage = Briririx.DataTypes.Reports.SurgeProtectorStatusData.AdmTooOld;
                                    else
                                    {
                                        if (exceptionResponse.Error.ExceptionCode == 571473937)
                                            errorMessage = new LocalizedString("Alvatec.Strings", "Reports.DgwInFFMode", "c0179b5f-b2fc-46be-b4e2-d115a31d27bd", "Diagnostic gateway {0} is in FF mode", "Error message when device mapping MEI fails - DGW in FF mode. Argument: Port Tag", new object[1] { port.Port.Tag.Trim() });
                                        else
                                            errorMessage = GetErrorMessage(exceptionResponse.Error.ErrorCode, port, dmaHandle);
                                    }
                                    // Trunk and coupler columns get the same Bad quality and the
                                    // same message, one row per segment tag.
                                    foreach (string segment in dmaHandle.SegmentTags)
                                        errorMessageStation.Add(new Segment(segment, STEQuality.Bad, errorMessage, STEQuality.Bad, errorMessage));
                                }
                            }
                            else
                            {
                                MBReadEncapsulatedRes meiRes = _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.Value[0] as MBReadEncapsulatedRes;
                                // Built once per DMA and reused to decode the measurement
                                // telegrams of each of its segments.
                                DeviceMappingRes dmapping = new DeviceMappingRes(meiRes);
                                // The loop index q selects the segment. It is sent as q + 1 in the
                                // MEI payloads and used to pick the register block and the alarm
                                // status entry.
                                for (int q = 0; q < dmaHandle.SegmentTags.Length; q++)
                                {
                                    // Seven telegrams go out in one batch per segment, their
                                    // references 1 to 7 matching ETelegramReference. Register
                                    // addresses come from the segment number: for q = 1 the
                                    // segment config is read at 0x2000 (1 register) and the alarm
                                    // config at 0x8000 + 0x2000 = 0xA000 (18 registers).
                                    request = new ModbusRequest[7];
                                    // Measurement data 0 to 15
                                    request[0] = new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 1, 0, (byte)ModbusMeiType.DmaMeasurementDataNonBaseline, new byte[4] { 4, (byte)(q + 1), 16, 0 });
                                    // Measurement data 16 to 31
                                    request[1] = new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 2, 0, (byte)ModbusMeiType.DmaMeasurementDataNonBaseline, new byte[4] { 4, (byte)(q + 1), 16, 16 });
                                    // Node config data 0 to 15
                                    request[2] = new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 3, 0, (byte)ModbusMeiType.DmaNodeConfigRead, new byte[4] { 3, (byte)(q + 1), 0, 16 });
                                    // Node config data 16 to 31
                                    request[3] = new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 4, 0, (byte)ModbusMeiType.DmaNodeConfigRead, new byte[4] { 3, (byte)(q + 1), 16, 16 });
                                    // Alarm status
                                    request[4] = new MBReadEncapsulatedReq(dmaHandle.DmaAddress, 5, 0, (byte)ModbusMeiType.DmaAlarmStatus, new byte[3] { 2, 0, 0 });
                                    // Segment config
                                    request[5] = new MBReadHoldingRegistersReq(dmaHandle.DmaAddress, 6, 0, (ushort)(0x1000 * (q + 1)), 1);
                                    // Segment alarm config
                                    request[6] = new MBReadHoldingRegistersReq(dmaHandle.DmaAddress, 7, 0, (ushort)(0x8000 + 0x1000 * (q + 1)), 18);
                                    _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.SetContextEntry("Alvatec.ModbusRequests", request);
                                    _explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION);
                                    yield return context.WaitForResponse();

                                    // When the batch fails, this segment gets no row of its own.
                                    // Instead every segment tag of the DMA gets a communication
                                    // error row, so a DMA with several segments can produce
                                    // repeated rows.
                                    if (!context.ExecutionResult.IsSuccessful())
                                        errorMessageStation.AddRange(GenerateCommErrorMessage(port, dmaHandle));
                                    else
                                    {
                                        // Each segment starts from Good with empty texts. The
                                        // replies below can only make trunk or coupler quality
                                        // worse or set an explanatory text.
                                        STEQuality surgeProtectorTrunkAlarm = STEQuality.Good;
                                        LocalizedString strTrunkAlarm = LocalizedString.Empty;
                                        STEQuality surgeProtectorCouplerError = STEQuality.Good;
                                        LocalizedString strCouplerAlarmDisabled = LocalizedString.Empty;
                                        // If more than one reply is an exception, the last one in
                                        // reply order is kept, and its error code drives the
                                        // segment's message.
                                        MBExceptionRes measurementDataErrorResponse = null;
                                        bool admFailureDetected = false;
                                        bool localAlarmsPresent = false;
                                        bool surgetAlarmMonitoringEnabled = false;
                                        bool trunkAlarmEnabled = false;
                                        // Replies are handled in the order the communication
                                        // parameter returns them. The order matters for the trunk
                                        // alarm: a measurement telegram from an unsupported board
                                        // type sets Unknown even after an earlier telegram set
                                        // Bad.
                                        foreach (ModbusResponse value in _onlineDeviceModel.Parameters.MODBUSCOMMUNICATION.Value)
                                        {
                                            if (value is MBExceptionRes)
                                                measurementDataErrorResponse = value as MBExceptionRes;
                                            else if (value is MBReadEncapsulatedRes)
                                            {
                                                MBReadEncapsulatedRes encapsulatedResponse = value as MBReadEncapsulatedRes;
                                                switch (encapsulatedResponse.MeiType)
                                                {
                                                    // Both measurement telegrams (nodes 0 to 15 and 16
                                                    // to 31) come through here. A trunk alarm in either
                                                    // one makes the trunk quality Bad, and a positive
                                                    // coupler error count in either one makes the
                                                    // coupler quality Bad.
                                                    case (byte)ModbusMeiType.DmaMeasurementDataNonBaseline:
                                                        MeasurementDataNonBaselineRes measurementTelegram = new MeasurementDataNonBaselineRes(dmapping, encapsulatedResponse);
                                                        if (TopologyRules.BoardTypeSupportsTrunkAlarm(measurementTelegram.BoardType))
                                                        {
                                                            if (measurementTelegram.H1_TRUNKALARM_DETECTED)
                                                                surgeProtectorTrunkAlarm = STEQuality.Bad;
                                                        }
                                                        else
                                                        {
                                                            surgeProtectorTrunkAlarm = STEQuality.Unknown;
                                                            strTrunkAlarm = Briririx.DataTypes.Reports.SurgeProtectorStatusData.BoardTypeDoesNotSupportTrunkAlarm;
                                                        }
                                                        if (measurementTelegram.NumberOfCouplerErrors <= 0)
                                                            break;
                                                        surgeProtectorCouplerError = STEQuality.Bad;
                                                        break;
                                                    // The disabled-alarm text is set if any node in
                                                    // either node-config telegram has its coupler error
                                                    // alarm turned off. Quality is not changed here.
                                                    case (byte)ModbusMeiType.DmaNodeConfigRead:
                                                        NodeConfigDataReadRes nodeConfig = new NodeConfigDataReadRes(encapsulatedResponse);
                                                        foreach (NodeConfigDataReadRes.NodeConfiguration node in nodeConfig.NodeConfig)
                                                        {
                                                            if (!node.AC_NODE_COUPLER_ERROR_Error_Enabled)
                                                                strCouplerAlarmDisabled = Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComCouplerAlarmDisabled;
                                                        }
                                                        break;
                                                    // The alarm status reply covers all segments. Entry
                                                    // q is picked for the current segment, and an active
                                                    // alarm or warning counts as a local alarm.
                                                    case (byte)ModbusMeiType.DmaAlarmStatus:
                                                        AlarmStatusRes alarmStatus = new AlarmStatusRes(encapsulatedResponse);
                                                        localAlarmsPresent = ((alarmStatus.SegmentStatus[q].AlarmActive) || (alarmStatus.SegmentStatus[q].WarningActive));
                                                        admFailureDetected = alarmStatus.Failure;
                                                        break;
                                                    // Any other MEI type fails the design-by-contract
                                                    // check; an unknown reply is not skipped quietly.
                                                    default:
                                                        DbC.Fail(this, "Unsupported MEI rype");
                                                        break;
                                                }
                                            }
                                            else if (value is MBReadHoldingRegistersRes)
                                            {
                                                MBReadHoldingRegistersRes holdingRegistersResponse = value as MBReadHoldingRegistersRes;
                                                // References 6 and 7 are the two holding-register
                                                // reads queued above. A holding-register reply with
                                                // any other reference is ignored.
                                                if (holdingRegistersResponse.Reference == 6)
                                                {
                                                    ReadSegmentConfigDataRes segmentConfig = new ReadSegmentConfigDataRes(holdingRegistersResponse);
                                                    surgetAlarmMonitoringEnabled = segmentConfig.C_H1_ENABLE;
                                                }
                                                else if (holdingRegistersResponse.Reference == 7)
                                                {
                                                    ReadSegmentAlarmConfigRes segmentAlarmConfig = new ReadSegmentAlarmConfigRes(holdingRegistersResponse);
                                                    trunkAlarmEnabled = segmentAlarmConfig.AC_H1_TRUNK_ALARM_Alarm_Enabled;
                                                }
                                            }
                                            else
                                                DbC.Fail(this, string.Format("Unsupported response: {0}", value));
                                        }
                                        // Priority decides the row: an exception reply first, then
                                        // an ADM failure. Only if neither applies and surge alarm
                                        // monitoring is enabled on the segment is a trunk and
                                        // coupler row built. With monitoring off and no error, the
                                        // segment adds no row to the report.
                                        if (measurementDataErrorResponse != null)
                                            errorMessageStation.Add(new Segment(dmaHandle.SegmentTags[q], STEQuality.Bad, GetErrorMessage(measurementDataErrorResponse.Error.ErrorCode, port, dmaHandle), STEQuality.Bad, GetErrorMessage(measurementDataErrorResponse.Error.ErrorCode, port, dmaHandle)));
                                        else if (admFailureDetected)
                                            errorMessageStation.Add(new Segment(dmaHandle.SegmentTags[q], STEQuality.Bad, Briririx.DataTypes.Reports.SurgeProtectorStatusData.AdmFailure, STEQuality.Bad, Briririx.DataTypes.Reports.SurgeProtectorStatusData.AdmFailure));
                                        else if (surgetAlarmMonitoringEnabled)
                                        {
                                            // If both qualities are still Good but the segment has
                                            // a local alarm or warning, both columns are reported
                                            // Bad with the too-bad-to-analyze text. Otherwise a
                                            // disabled trunk alarm makes the trunk column Unknown
                                            // with its own text.
                                            STEQuality qual = SnapshotAnalysis.GetWorseQuality(surgeProtectorTrunkAlarm, surgeProtectorCouplerError);
                                            if (qual == STEQuality.Good && localAlarmsPresent != false)
                                            {
                                                surgeProtectorTrunkAlarm = STEQuality.Bad;
                                                strTrunkAlarm = Briririx.DataTypes.Reports.SurgeProtectorStatusData.SegmentQualityTooBadToAnalyze;
                                                surgeProtectorCouplerError = STEQuality.Bad;
                                                strCouplerAlarmDisabled = Briririx.DataTypes.Reports.SurgeProtectorStatusData.SegmentQualityTooBadToAnalyze;
                                            }
                                            else if (!trunkAlarmEnabled)
                                            {
                                                surgeProtectorTrunkAlarm = STEQuality.Unknown;
                                                strTrunkAlarm = Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComTrunkAlarmDisabled;
                                            }
                                            errorMessageStation.Add(new Segment(dmaHandle.SegmentTags[q], surgeProtectorTrunkAlarm, strTrunkAlarm, surgeProtectorCouplerError, strCouplerAlarmDisabled));
                                        }
                                    }
                                }
                            }
                        }
                        // Progress after each DMA: for example, 3 of 4 DMAs handled gives 3 *
                        // 100.0 / 4 = 75.
                        processedDmaCount++;
                        Progress.Progress.Value = (uint)(processedDmaCount * 100.0 / (double)dmaCount);
                    }
                }
                // The error text is taken from the response code of the last executed child
                // request.
                if (comError || IsCancelled)
                {
                    ErrorReportResult errorResult = new ErrorReportResult(context.ExecutionResult.Result.ResponseCode.Message);
                    context.SetSequenceResult(new CoDIAException(errorResult.ErrorMessage), errorResult);
                }
                else
                {
                    // Only Segment objects are ever added to the collection, so the typed ToArray
                    // holds every row.
                    Segment[] segmentArray = errorMessageStation.ToArray(typeof(Segment)) as Segment[];
                    // The explanation legend is fixed. It lists every message the report can show,
                    // whether or not the run produced it, and uses placeholder tags in place of
                    // real port or ADM tags.
                    ArrayList explanations = new ArrayList();
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.TrunkSurgeProtectorAlarmActive, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplTrunkSurgeProtectorAlarmActive));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.CouplerAlarmDisclaimer, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplCouplerAlarmDisclaimer));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.BoardTypeDoesNotSupportTrunkAlarm, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplBoardTypeDoesNotSupportTrunkAlarm));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComCouplerAlarmDisabled, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplComCouplerAlarmDisabled));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComTrunkAlarmDisabled, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplComTrunkAlarmDisabled));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComNoDiagCoupler, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ComNoDiagCoupler));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.SegmentQualityTooBadToAnalyze, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplSegmentQualityTooBadToAnalyze));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.AdmFailure, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplAdmFailure));
                    explanations.Add(new ErrorExplanation(Briririx.DataTypes.Reports.SurgeProtectorStatusData.AdmTooOld, Briririx.DataTypes.Reports.SurgeProtectorStatusData.ExplAdmTooOld));
                    explanations.Add(new ErrorExplanation(new LocalizedString("Alvatec.Strings", "Reports.DgwInFFMode", "66cd6c9e-1d04-421c-b9f9-cf101b3febe9", "Diagnostic gateway {0} is in FF mode", "Error message when device mapping MEI fails - DGW in FF mode. Argument: Port Tag", new object[1] { "<Port Tag>" }), new LocalizedString("Alvatec.Strings", "Reports.Explanation.DgwInFFMode", "77b3c0be-74d5-4243-92eb-36bd36054e9e", "Change Diagnostic Gateway Mode to ALVATEC for operation with ALVATEC servers.", "Error message explanation")));
                    explanations.Add(new ErrorExplanation(new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmData", "61c92542-bf7c-41db-a346-20c3f02f4f56", "Unable to read data from diagnostic module {0}", "Error message when device mapping MEI fails and we have no details. Arg: ADM tag.", new object[1] { "<ADM Tag>" }), new LocalizedString("Alvatec.Strings", "Reports.Explanation.UnableToReadAdmData", "3423a954-a2cd-4ccf-bc72-86b0711b2ec5", "Communication problem with specified ADM module. Check port and ADM module connection.", "Error message explanation")));
                    explanations.Add(new ErrorExplanation(new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmDataDmaError", "c9bdb789-8f39-4d07-b31e-c8c83c466d66", "ADM not reachable: {0}", "Error message when MEI access fails and ADM is error cause. Arg: ADM tag.", new object[1] { "<ADM Tag>" }), new LocalizedString("Alvatec.Strings", "Reports.Explanation.UnableToReadAdmDataDmaError", "fbcf9f08-835f-4b4a-8e38-bc7cd075c7bf", "The specified ADM module cannot be found. Check whether it is connected to the diagnostic bus.", "Error message explanation")));
                    explanations.Add(new ErrorExplanation(new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmDataPortError", "32708441-0560-4a21-8937-6424833f994a", "Port not reachable: {0}", "Error message when MEI access fails and Port is error cause. Arg: Port tag", new object[1] { "<Port Tag>" }), new LocalizedString("Alvatec.Strings", "Reports.Explanation.UnableToReadAdmDataPortError", "e0508ba4-1de4-4542-8d63-49c57d8d400a", "Communication problem with specified port. Check whether the port is available and can be reached.", "Error message explanation")));
                    // The report layout file is looked up by name in the device model's resources
                    // folder.
                    string reportPath = Path.Combine(_onlineDeviceModel.EnvironmentInformation.ResourcesPath.Value, "SurgeProtectorStatus.rst");
                    // The offline model supplies the device TAG, and the online model supplies the
                    // device name and DTM version.
                    ReportResult report = new SurgeProtectorStatusData(reportPath, ReportComment.Value, _onlineDeviceModel.DeviceTypeInformation.DeviceName.Value, _offlineDeviceModel.AlvatecDeviceInformation.TAG.Value, string.Empty, _onlineDeviceModel.DtmInformation.Version.Value, segmentArray, explanations.ToArray(typeof(ErrorExplanation)) as ErrorExplanation[]);
                    context.SetSequenceResult(CoDIAException.Success, report);
                }
            }
            else
            {
                // When the configuration read fails, no port is queried and an error result with a
                // fixed text is returned.
                ErrorReportResult errorResult2 = new ErrorReportResult("Reading ALVATEC Configuration failed");
                context.SetSequenceResult(new CoDIAException(errorResult2.ErrorMessage), errorResult2);
            }
        }

		#region Private implementation

		/// <summary>
		/// Creates one Bad row per segment tag of the DMA, with the same text in both columns.
		/// Passing ushort.MaxValue, which matches neither 256 nor 257 in GetErrorMessage, always
		/// picks the generic unable-to-read message naming the DMA tag. A DMA without segment tags
		/// gives an empty array.
		/// </summary>
		private static Segment[] GenerateCommErrorMessage( ConfigPort port, DmaHandle dma )
		{
			List< Segment > errorMessageCollection = new List<Segment>();

			foreach( string segmentTag in dma.SegmentTags )
			{
				errorMessageCollection.Add( new Segment(
							segmentTag,
							STEQuality.Bad,
                               GetErrorMessage(ushort.MaxValue, port, dma),
				            STEQuality.Bad,
                               GetErrorMessage(ushort.MaxValue, port, dma)));
			}
			return errorMessageCollection.ToArray();
		}

		/// <summary>
		/// Error code 256 names the trimmed DMA tag as not reachable, and 257 names the trimmed
		/// port tag as not reachable. Every other code, including ushort.MaxValue from
		/// GenerateCommErrorMessage, falls back to the generic unable-to-read text with the DMA
		/// tag.
		/// </summary>
		private static LocalizedString GetErrorMessage( ushort errorCode, ConfigPort port, DmaHandle dma )
		{
		    LocalizedString errorMessage;
            switch (errorCode)
            {
                case 256:
                    errorMessage = new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmDataDmaError", "a7d11ab7-7a62-4d80-a7db-e27cbc335082", "ADM not reachable: {0}", "Error message when MEI access fails and ADM is error cause. Arg: ADM tag.", new object[1]{dma.Tag.Trim()} );
                    break;
                case 257:
                    errorMessage = new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmDataPortError", "fbee4d26-f973-4964-a723-086d935a2e2a", "Port not reachable: {0}", "Error message when MEI access fails and Port is error cause. Arg: Port tag", new object[1]{port.Port.Tag.Trim()} );
                    break;
                default:
                    errorMessage = new LocalizedString("Alvatec.Strings", "Reports.UnableToReadAdmData", "32a05020-73a8-4147-8d78-1a5d10e1942d", "Unable to read data from diagnostic module {0}", "Error message when device mapping MEI fails and we have no details. Arg: ADM tag.", new object[1]{dma.Tag.Trim()});
                    break;
            }
			// A new LocalizedString is built on each call, so the two calls made for one row give
			// two separate objects with the same text.
			return errorMessage;
		}
		#endregion
	}
}
