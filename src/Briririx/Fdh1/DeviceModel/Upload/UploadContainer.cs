using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using Briririx.Adm.DeviceModel;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.CommonLibrary;
using Briririx.Services.History.Converter;
using Briririx.Services.History.Writer;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Fdh1.DeviceModel.Upload
{
  [DeviceModelOnlyContainer]
  public class UploadContainer : UploadContainerBase
  {
    public override void Initialize(IDictionary initData)
    {
      base.Initialize(initData);

      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      _sequenceDomain = initData["SequenceDomain"] as String;
      _messagingServer = initData["MessagingService"] as IMessagingServer;
      _resourceManager = initData["ResourceManager"] as IResourceManager;

      // The resource manager is not checked here, but the report builders use it.
      DbC.RequireMemberNotNull(this, _explicitCommServer, _sequenceDomain, _messagingServer);
    }

    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      UploadFramData.ExecuteCommandEvent += (sender, e) => Sequence_UploadFramData(new SequenceContext(_sequenceDomain), e.Command);
      DeleteFramData.ExecuteCommandEvent += (sender, e) => Sequence_DeleteFramData(new SequenceContext(_sequenceDomain), e.Command);
      CancelCommand.ExecuteCommandEvent += (sender, e) =>
        {   // Allow to cancel breaking or while break
          // A cancel only takes effect while an upload or delete is already stopping. The running
          // sequence checks the flag between records, so a cancel at any other time is only
          // acknowledged.
          if (UploadFramData.Value.State == ECommandState.Stopping || DeleteFramData.Value.State == ECommandState.Stopping)
            _canceled = true;
          e.Command.ExecutionFinishedWithSuccess();
        };
    }

#if COROUTINE_COMPILER_INPUT_FORM
    public void Sequence_ConnectionIndication(SequenceContext context, Fdh1SystemOnlineDeviceModel onlineDeviceModel,
                                              Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                              IDeviceModelCommunicationServer deviceModelCommunication,
                                              ConnectionHandle handle, Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                              DataTypes.FieldbusTypeEnum fieldbusType, string deviceName, string deviceTag)
    {
      _onlineDeviceModel = onlineDeviceModel;
      _deviceMapping = deviceMapping;
      _commServer = deviceModelCommunication;
      _connectionHandle = handle;
      _oosLimits = oosLimits;
      _fieldbusType = fieldbusType;
      _deviceName = deviceName;
      _deviceTag = deviceTag;

      // The record directory is read as soon as a connection is indicated. All fields above must
      // be set first, because the read and every later upload use them.
      Sequence_ReadAvailableFramData(context.NewChild());
      context.Yield();
    }
#else
    public void Sequence_ConnectionIndication(SequenceContext context, Fdh1SystemOnlineDeviceModel onlineDeviceModel,
                                              Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                              IDeviceModelCommunicationServer deviceModelCommunication,
                                              ConnectionHandle handle, Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                              DataTypes.FieldbusTypeEnum fieldbusType, string deviceName, string deviceTag)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ConnectionIndication_Steps(context, onlineDeviceModel, deviceMapping, deviceModelCommunication, handle, oosLimits, fieldbusType, deviceName, deviceTag));
    }

    /// <summary>
    /// Step form of Sequence_ConnectionIndication: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_ConnectionIndication_Steps(SequenceContext context, Fdh1SystemOnlineDeviceModel onlineDeviceModel, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, IDeviceModelCommunicationServer deviceModelCommunication, ConnectionHandle handle, Fdh1GeneralMeiHelper.OosLimits oosLimits, DataTypes.FieldbusTypeEnum fieldbusType, string deviceName, string deviceTag)
    {
      _onlineDeviceModel = onlineDeviceModel;
      _deviceMapping = deviceMapping;
      _commServer = deviceModelCommunication;
      _connectionHandle = handle;
      _oosLimits = oosLimits;
      _fieldbusType = fieldbusType;
      _deviceName = deviceName;
      _deviceTag = deviceTag;

      // The record directory is read as soon as a connection is indicated. All fields above must
      // be set first, because the read and every later upload use them.
      Sequence_ReadAvailableFramData(context.NewChild());
      yield return context.WaitForResponse();
    }
#endif

    public void DisconnectionIndication()
    {
      // The values are marked out of sync on disconnect, so the UI does not treat the old
      // directory as current.
      FramData.IsSourceSynchronized = false;
      FramDataAvailable.IsSourceSynchronized = false;
    }

#if COROUTINE_COMPILER_INPUT_FORM
    public void Sequence_ReadAvailableFramData(SequenceContext context)
    {
      DbC.RequireMemberNotNull(this, _onlineDeviceModel, _deviceMapping);

      // Only the FRAM storage directory is read. The sections found there are the only ones that
      // upload and delete accept.
      _onlineDeviceModel.NvManagement.Sequence_ReadDirectory(context.NewChild(), _explicitCommServer, Fdh1NvDirectoryEnums.EStorageType.STORAGE_TYPE_FRAM, _deviceMapping);
      context.Yield();

      if (context.ExecutionResult.IsSuccessful())
      {
        _nvDirectoryFram = (Fdh1NvMeiHelper.NvDirectory)context.ExecutionResult.Result.ToObject();
        List<DataTypes.Fdh1.Fdh1UploadDirectoryItem> itemsList = new List<DataTypes.Fdh1.Fdh1UploadDirectoryItem>();
        foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
        {
          DataTypes.Fdh1.Fdh1UploadDirectoryItem item = new DataTypes.Fdh1.Fdh1UploadDirectoryItem();
          item.SegmentUuid = nvSection.SegmentUuid;
          item.SectionType = nvSection.SectionType;
          item.EntryId = nvSection.EntryId;
          itemsList.Add(item);
        }
        FramData.DeviceValue = new GenericListValue<DataTypes.Fdh1.Fdh1UploadDirectoryItem>(itemsList.ToArray());
        // Upload UIs use this flag to tell whether any record is present. An empty directory still
        // counts as a successful read.
        FramDataAvailable.DeviceValue = new BooleanValue(itemsList.Count > 0);
      }
      else
      {
        // The cached directory is cleared, so later upload or delete commands fail their
        // precondition until a read succeeds.
        _nvDirectoryFram = null;
        Log.Warn(this, "UploadContainer: Error reading NvManagement: " + context.ExecutionResult.Result.ResponseCode.Message);
        _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                                  new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                           "Upload.Error.ReadAvailableFramData.Title", "4bdeab50-aef6-492a-a882-0d72bd276560",
                                                           "Error reading available FRAM data",
                                                           "Error title if reading of configured segments fail"),
                                  new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                           "Upload.Error.ReadAvailableFramData.Text", "a11ba97c-7651-4b61-beec-02335ab48d1b",
                                                           "Error reading FRAM data. The internal error code is: {0}.",
                                                           "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message),
                                  InputDialogIcon.Information, InputDialogButtons.Ok, InputDialogButton.Button1);
        context.Yield();
      }
    }
#else
    public void Sequence_ReadAvailableFramData(SequenceContext context)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadAvailableFramData_Steps(context));
    }

    /// <summary>
    /// Step form of Sequence_ReadAvailableFramData: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_ReadAvailableFramData_Steps(SequenceContext context)
    {
      DbC.RequireMemberNotNull(this, _onlineDeviceModel, _deviceMapping);

      // Only the FRAM storage directory is read. The sections found there are the only ones that
      // upload and delete accept.
      _onlineDeviceModel.NvManagement.Sequence_ReadDirectory(context.NewChild(), _explicitCommServer, Fdh1NvDirectoryEnums.EStorageType.STORAGE_TYPE_FRAM, _deviceMapping);
      yield return context.WaitForResponse();

      if (context.ExecutionResult.IsSuccessful())
      {
        _nvDirectoryFram = (Fdh1NvMeiHelper.NvDirectory)context.ExecutionResult.Result.ToObject();
        List<DataTypes.Fdh1.Fdh1UploadDirectoryItem> itemsList = new List<DataTypes.Fdh1.Fdh1UploadDirectoryItem>();
        foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
        {
          DataTypes.Fdh1.Fdh1UploadDirectoryItem item = new DataTypes.Fdh1.Fdh1UploadDirectoryItem();
          item.SegmentUuid = nvSection.SegmentUuid;
          item.SectionType = nvSection.SectionType;
          item.EntryId = nvSection.EntryId;
          itemsList.Add(item);
        }
        FramData.DeviceValue = new GenericListValue<DataTypes.Fdh1.Fdh1UploadDirectoryItem>(itemsList.ToArray());
        // Upload UIs use this flag to tell whether any record is present. An empty directory still
        // counts as a successful read.
        FramDataAvailable.DeviceValue = new BooleanValue(itemsList.Count > 0);
      }
      else
      {
        // The cached directory is cleared, so later upload or delete commands fail their
        // precondition until a read succeeds.
        _nvDirectoryFram = null;
        Log.Warn(this, "UploadContainer: Error reading NvManagement: " + context.ExecutionResult.Result.ResponseCode.Message);
        _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                                  new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                           "Upload.Error.ReadAvailableFramData.Title", "4bdeab50-aef6-492a-a882-0d72bd276560",
                                                           "Error reading available FRAM data",
                                                           "Error title if reading of configured segments fail"),
                                  new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                           "Upload.Error.ReadAvailableFramData.Text", "a11ba97c-7651-4b61-beec-02335ab48d1b",
                                                           "Error reading FRAM data. The internal error code is: {0}.",
                                                           "Error title if reading of configured segments fail", context.ExecutionResult.Result.ResponseCode.Message),
                                  InputDialogIcon.Information, InputDialogButtons.Ok, InputDialogButton.Button1);
        yield return context.WaitForResponse();
      }
    }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_UploadFramData(SequenceContext context, CommandDataObject sender)
    {
      DbC.RequireMemberNotNull(this, _nvDirectoryFram);
      // The flag is reset at the start of each run so that a cancel from an earlier run does not
      // stop this one.
      _canceled = false;
      List<Fdh1NvMeiHelper.NvDirectory.MainSection> sections = new List<Fdh1NvMeiHelper.NvDirectory.MainSection>();
      UInt32 numberOfRecords = 0;
      UInt16 minRecordId = UInt16.MaxValue;
      UInt16 maxRecordId = 0;
      if (sender.Arguments != null)
      {
        foreach (string str in sender.Arguments)
        {
          // Each argument is an entry id as text. Convert.ToUInt16 throws on text outside
          // 0..65535. If the same id is given twice, its record is uploaded twice.
          UInt16 entryId = Convert.ToUInt16(str);
          foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
          {
            if (nvSection.EntryId == entryId)
            {
              sections.Add(nvSection);
              numberOfRecords++;
              numberOfRecords += nvSection.NumberOfContinuationEntries;
              minRecordId = Math.Min(minRecordId, nvSection.EntryId);
              maxRecordId = Math.Max(maxRecordId, nvSection.EntryId);
            }
          }
        }
      }
      // If no argument matches a known record, the command ends with success and no report. This
      // also avoids dividing by zero when working out the progress step.
      if (sections.Count == 0)
      {
        sender.ExecutionFinishedWithSuccess();
        return;
      }

      // check if wraparound:
      if (maxRecordId - minRecordId > 10000)
        sections.Sort(CompareSectionEntryIdWraparound);
      else
        sections.Sort(CompareSectionEntryIdRegular);

      // Each record and each of its continuation entries gets one equal share of the progress
      // range, so the bar ends close to Max after the last record. The quotient is truncated: with
      // Max 100 and 3 records, each step is 33 and the bar stops at 99.
      _progressStep = CommandStatus.Progress.Max / numberOfRecords;
      CommandStatus.Progress.Value = 0;
      List<DataTypes.Fdh1.Fdh1UploadContentItem> uploadReport = new List<DataTypes.Fdh1.Fdh1UploadContentItem>();
      List<Fdh1NvMeiHelper.NvDirectory.MainSection>.Enumerator enumerator = sections.GetEnumerator();

      while (enumerator.MoveNext())
      {
        CommandStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                              "Upload.Upload.Progress", "ec807ece-b473-4bb5-ab7a-2988dd666e5c",
                                                              "Uploading Record with Id #{0}",
                                                              "Progress Status text when record is uploaded", enumerator.Current.EntryId);
        if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SNAPSHOT
          || enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_TPR
          || enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_PD)
        {
          Sequence_UploadSnapshot(context.NewChild(), enumerator.Current);
          context.Yield();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE)
        {
          Sequence_UploadScopeData(context.NewChild(), enumerator.Current);
          context.Yield();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_HISTORY_BUFFER)
        {
          Sequence_UploadHistoryData(context.NewChild(), enumerator.Current);
          context.Yield();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_FAILURE_MARGIN)
        {
          Sequence_UploadFailureMargin(context.NewChild(), enumerator.Current);
          context.Yield();
        }
        else
          DbC.Fail(this, "Unknown item to upload! " + enumerator.Current.SectionType);

        // ResponseParameters[1] must be a DateTime for every record type uploaded here. Index 2,
        // when present, is used as the info text. If the device stores no time, the report falls
        // back to the current time.
        if (context.ExecutionResult.IsSuccessful() && !_canceled)
        {
          DateTime dateTime = (DateTime)((object[])context.ExecutionResult.Result.ResponseParameters)[1];
          String info = ((object[])context.ExecutionResult.Result.ResponseParameters).Length >= 3 ? ((object[])context.ExecutionResult.Result.ResponseParameters)[2].ToString() : "";
          uploadReport.Add(new DataTypes.Fdh1.Fdh1UploadContentItem(enumerator.Current.EntryId, enumerator.Current.ChangeCounter,
                                                                    dateTime != DateTime.MinValue ? dateTime : DateTime.Now, info, context.ExecutionResult.Result.ToString()));
        }
        else
        {
          // The loop stops at the first failed or canceled record. The enumerator then still
          // points at that record, which the error message below relies on.
          break;
        }
      }

      if (_canceled)
        sender.ExecutionCanceled();
      else
      {
        // This branch also catches a failure on the last record, because context.ExecutionResult
        // still holds the result of the last child sequence run.
        if (!context.ExecutionResult.IsSuccessful())
        {
          Log.Warn(this, "Error during upload of record with id " + enumerator.Current.EntryId + " (SectionType: " + enumerator.Current.SectionType + ")", context.ExecutionResult.Result.ResponseCode);

          sender.ExecutionFinishedWithError(SerializationHelper.Serialize(new LocalizedString("Briririx.Fdh1.DeviceModel.Strings",
                                                                                              "Upload.Upload.Failed", "e19d5e18-8f3e-48ca-8326-543eae49c6ab",
                                                                                              "Upload failed during upload of record with id {0}!",
                                                                                              "Text shown on final page when upload of a specific item failed.", enumerator.Current.EntryId)));
        }
        else
        {
          sender.ExecutionFinishedWithSuccess(new string[] { SerializationHelper.Serialize(uploadReport) });
        }
      }
    }
#else
    private void Sequence_UploadFramData(SequenceContext context, CommandDataObject sender)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UploadFramData_Steps(context, sender));
    }

    /// <summary>
    /// Step form of Sequence_UploadFramData: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_UploadFramData_Steps(SequenceContext context, CommandDataObject sender)
    {
      DbC.RequireMemberNotNull(this, _nvDirectoryFram);
      // The flag is reset at the start of each run so that a cancel from an earlier run does not
      // stop this one.
      _canceled = false;
      List<Fdh1NvMeiHelper.NvDirectory.MainSection> sections = new List<Fdh1NvMeiHelper.NvDirectory.MainSection>();
      UInt32 numberOfRecords = 0;
      UInt16 minRecordId = UInt16.MaxValue;
      UInt16 maxRecordId = 0;
      if (sender.Arguments != null)
      {
        foreach (string str in sender.Arguments)
        {
          // Each argument is an entry id as text. Convert.ToUInt16 throws on text outside
          // 0..65535. If the same id is given twice, its record is uploaded twice.
          UInt16 entryId = Convert.ToUInt16(str);
          foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
          {
            if (nvSection.EntryId == entryId)
            {
              sections.Add(nvSection);
              numberOfRecords++;
              numberOfRecords += nvSection.NumberOfContinuationEntries;
              minRecordId = Math.Min(minRecordId, nvSection.EntryId);
              maxRecordId = Math.Max(maxRecordId, nvSection.EntryId);
            }
          }
        }
      }
      // If no argument matches a known record, the command ends with success and no report. This
      // also avoids dividing by zero when working out the progress step.
      if (sections.Count == 0)
      {
        sender.ExecutionFinishedWithSuccess();
        yield break;
      }

      // check if wraparound:
      if (maxRecordId - minRecordId > 10000)
        sections.Sort(CompareSectionEntryIdWraparound);
      else
        sections.Sort(CompareSectionEntryIdRegular);

      // Each record and each of its continuation entries gets one equal share of the progress
      // range, so the bar ends close to Max after the last record. The quotient is truncated: with
      // Max 100 and 3 records, each step is 33 and the bar stops at 99.
      _progressStep = CommandStatus.Progress.Max / numberOfRecords;
      CommandStatus.Progress.Value = 0;
      List<DataTypes.Fdh1.Fdh1UploadContentItem> uploadReport = new List<DataTypes.Fdh1.Fdh1UploadContentItem>();
      List<Fdh1NvMeiHelper.NvDirectory.MainSection>.Enumerator enumerator = sections.GetEnumerator();

      while (enumerator.MoveNext())
      {
        CommandStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                              "Upload.Upload.Progress", "ec807ece-b473-4bb5-ab7a-2988dd666e5c",
                                                              "Uploading Record with Id #{0}",
                                                              "Progress Status text when record is uploaded", enumerator.Current.EntryId);
        if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SNAPSHOT
          || enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_TPR
          || enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_PD)
        {
          Sequence_UploadSnapshot(context.NewChild(), enumerator.Current);
          yield return context.WaitForResponse();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE)
        {
          Sequence_UploadScopeData(context.NewChild(), enumerator.Current);
          yield return context.WaitForResponse();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_HISTORY_BUFFER)
        {
          Sequence_UploadHistoryData(context.NewChild(), enumerator.Current);
          yield return context.WaitForResponse();
        }
        else if (enumerator.Current.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_FAILURE_MARGIN)
        {
          Sequence_UploadFailureMargin(context.NewChild(), enumerator.Current);
          yield return context.WaitForResponse();
        }
        else
          DbC.Fail(this, "Unknown item to upload! " + enumerator.Current.SectionType);

        // ResponseParameters[1] must be a DateTime for every record type uploaded here. Index 2,
        // when present, is used as the info text. If the device stores no time, the report falls
        // back to the current time.
        if (context.ExecutionResult.IsSuccessful() && !_canceled)
        {
          DateTime dateTime = (DateTime)((object[])context.ExecutionResult.Result.ResponseParameters)[1];
          String info = ((object[])context.ExecutionResult.Result.ResponseParameters).Length >= 3 ? ((object[])context.ExecutionResult.Result.ResponseParameters)[2].ToString() : "";
          uploadReport.Add(new DataTypes.Fdh1.Fdh1UploadContentItem(enumerator.Current.EntryId, enumerator.Current.ChangeCounter,
                                                                    dateTime != DateTime.MinValue ? dateTime : DateTime.Now, info, context.ExecutionResult.Result.ToString()));
        }
        else
        {
          // The loop stops at the first failed or canceled record. The enumerator then still
          // points at that record, which the error message below relies on.
          break;
        }
      }

      if (_canceled)
        sender.ExecutionCanceled();
      else
      {
        // This branch also catches a failure on the last record, because context.ExecutionResult
        // still holds the result of the last child sequence run.
        if (!context.ExecutionResult.IsSuccessful())
        {
          Log.Warn(this, "Error during upload of record with id " + enumerator.Current.EntryId + " (SectionType: " + enumerator.Current.SectionType + ")", context.ExecutionResult.Result.ResponseCode);

          sender.ExecutionFinishedWithError(SerializationHelper.Serialize(new LocalizedString("Briririx.Fdh1.DeviceModel.Strings",
                                                                                              "Upload.Upload.Failed", "e19d5e18-8f3e-48ca-8326-543eae49c6ab",
                                                                                              "Upload failed during upload of record with id {0}!",
                                                                                              "Text shown on final page when upload of a specific item failed.", enumerator.Current.EntryId)));
        }
        else
        {
          sender.ExecutionFinishedWithSuccess(new string[] { SerializationHelper.Serialize(uploadReport) });
        }
      }
    }
#endif

    #region internal functions

    private static Int32 CompareSectionEntryIdRegular(Fdh1NvMeiHelper.NvDirectory.MainSection x, Fdh1NvMeiHelper.NvDirectory.MainSection y)
    {
      return x.EntryId.CompareTo(y.EntryId);
    }

    /// <summary>
    /// Used only when the selected ids span more than 10000. Such a spread is taken as the counter
    /// having wrapped past 65535, and this comparer puts the records back in write order.
    /// </summary>
    private static Int32 CompareSectionEntryIdWraparound(Fdh1NvMeiHelper.NvDirectory.MainSection x, Fdh1NvMeiHelper.NvDirectory.MainSection y)
    {
      // wraparound, so compare appropriate:
      if (x.EntryId <= 32767 && y.EntryId > 32767) return 1;  // x (small numbers) is higher then y which is a large number
      else if (y.EntryId <= 32767 && x.EntryId > 32767) return -1;  // y (small numbers) is higher then x which is a large number
      else
        return x.EntryId.CompareTo(y.EntryId); // compare trivial
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_UploadSnapshot(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.SnapshotReader.Sequence_ReadNvSnapshot(context.NewChild(), _commServer, _connectionHandle, _deviceMapping,
                                                                _oosLimits, section.StorageType, section.SectionIndex);
      context.Yield();

      // Progress moves forward before the result is checked, so a failed read still uses up its
      // share of the bar. A snapshot continuation was read along with the main record, so it also
      // gets one step here.
      CommandStatus.Progress.Value += _progressStep;
      foreach (Fdh1NvMeiHelper.NvDirectory.ContinuationSection item in section.ContinuationSections)
      {
        if (item.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SNAPSHOT)
          CommandStatus.Progress.Value += _progressStep;
      }
      if (context.ExecutionResult.IsSuccessful())
      {
        Fdh1SnapshotNodesExtended snapshot = context.ExecutionResult.Result.ResponseParameters[0] as Fdh1SnapshotNodesExtended;

        Log.Debug(this, "Upload report from FRAM sectionIndex " + section.SectionIndex);

        // Only the PD oscilloscope section type is analysed as an exception report. Snapshots and
        // TPR captures are analysed the normal way.
        Boolean isSmarExceptionReport = (section.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_PD);
        Fdh1LoggingReport logReport = Fdh1LoggingReport.CreateFromSnapshotNodesExtended(_resourceManager,
                    _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                    _deviceName + " (" + _deviceTag + ")", _onlineDeviceModel.DtmInformation.Version.Value,
                    section.SegmentTag, section.SegmentUuid, _onlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value,
                    _onlineDeviceModel.Capabilities.Value, isSmarExceptionReport, snapshot, null, null);
        logReport.Analyse(isSmarExceptionReport, _resourceManager);

        List<Byte> contSecData = new List<byte>();
        Boolean successfulExec = true;
        foreach (Fdh1NvMeiHelper.NvDirectory.ContinuationSection cSec in section.ContinuationSections)
        {
          if (cSec.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SCOPADDATA)
          {
            _onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), cSec, _explicitCommServer, contSecData);
            context.Yield();
            // Scope-pad continuations are read one by one and add their own step. Together with
            // the step above, this makes the snapshot path use one step per entry counted in
            // numberOfRecords.
            CommandStatus.Progress.Value += _progressStep;
            if (!context.ExecutionResult.IsSuccessful())
            {
              successfulExec = false;
              break;
            }
          }
        }
        if (successfulExec && (contSecData.Count > 0))
          Fdh1ScopeDataReader.ReadSnapshotScopeData(logReport.Snapshot, _resourceManager, _deviceMapping.OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE, contSecData.ToArray());
        if (successfulExec)
          context.SetSequenceResult(CoDIAException.Success, new Object[] { SnapshotReader.Serialize(logReport.Snapshot.SerializableReport),
                                                                          logReport.Snapshot.StartTime, EnumerationConverter.ConvertQuality(logReport.Snapshot.ReportResult).ToString(),
                                                                          logReport });
        else
          context.SetSequenceResult(new CoDIAException("Error uploading scope data"), null);
      }
    }
#else
    private void Sequence_UploadSnapshot(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UploadSnapshot_Steps(context, section));
    }

    /// <summary>
    /// Step form of Sequence_UploadSnapshot: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_UploadSnapshot_Steps(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.SnapshotReader.Sequence_ReadNvSnapshot(context.NewChild(), _commServer, _connectionHandle, _deviceMapping,
                                                                _oosLimits, section.StorageType, section.SectionIndex);
      yield return context.WaitForResponse();

      // Progress moves forward before the result is checked, so a failed read still uses up its
      // share of the bar. A snapshot continuation was read along with the main record, so it also
      // gets one step here.
      CommandStatus.Progress.Value += _progressStep;
      foreach (Fdh1NvMeiHelper.NvDirectory.ContinuationSection item in section.ContinuationSections)
      {
        if (item.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SNAPSHOT)
          CommandStatus.Progress.Value += _progressStep;
      }
      if (context.ExecutionResult.IsSuccessful())
      {
        Fdh1SnapshotNodesExtended snapshot = context.ExecutionResult.Result.ResponseParameters[0] as Fdh1SnapshotNodesExtended;

        Log.Debug(this, "Upload report from FRAM sectionIndex " + section.SectionIndex);

        // Only the PD oscilloscope section type is analysed as an exception report. Snapshots and
        // TPR captures are analysed the normal way.
        Boolean isSmarExceptionReport = (section.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_OSCILLOSCOPE_PD);
        Fdh1LoggingReport logReport = Fdh1LoggingReport.CreateFromSnapshotNodesExtended(_resourceManager,
                    _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                    _deviceName + " (" + _deviceTag + ")", _onlineDeviceModel.DtmInformation.Version.Value,
                    section.SegmentTag, section.SegmentUuid, _onlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value,
                    _onlineDeviceModel.Capabilities.Value, isSmarExceptionReport, snapshot, null, null);
        logReport.Analyse(isSmarExceptionReport, _resourceManager);

        List<Byte> contSecData = new List<byte>();
        Boolean successfulExec = true;
        foreach (Fdh1NvMeiHelper.NvDirectory.ContinuationSection cSec in section.ContinuationSections)
        {
          if (cSec.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_SCOPADDATA)
          {
            _onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), cSec, _explicitCommServer, contSecData);
            yield return context.WaitForResponse();
            // Scope-pad continuations are read one by one and add their own step. Together with
            // the step above, this makes the snapshot path use one step per entry counted in
            // numberOfRecords.
            CommandStatus.Progress.Value += _progressStep;
            if (!context.ExecutionResult.IsSuccessful())
            {
              successfulExec = false;
              break;
            }
          }
        }
        if (successfulExec && (contSecData.Count > 0))
          Fdh1ScopeDataReader.ReadSnapshotScopeData(logReport.Snapshot, _resourceManager, _deviceMapping.OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE, contSecData.ToArray());
        if (successfulExec)
          context.SetSequenceResult(CoDIAException.Success, new Object[] { SnapshotReader.Serialize(logReport.Snapshot.SerializableReport),
                                                                          logReport.Snapshot.StartTime, EnumerationConverter.ConvertQuality(logReport.Snapshot.ReportResult).ToString(),
                                                                          logReport });
        else
          context.SetSequenceResult(new CoDIAException("Error uploading scope data"), null);
      }
    }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_UploadHistoryData(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.NvManagement.Sequence_ReadMainSection(context.NewChild(), section, _explicitCommServer,
                                                               ReadSectionComplete);
      context.Yield();

      // On cancel no result is set, so the caller sees the cancel flag and does not take the
      // partial data.
      if (context.ExecutionResult.IsSuccessful() && !_canceled)
      {
        Byte[] sectionRaw = (Byte[])((object[])context.ExecutionResult.Result.ResponseParameters)[0];

        // Default to now for bundling history into file.
        DateTime fileDate = DateTime.Now;

        HistoryWriter historyWriter = Fdh1HistoryDataReader.ReadHistoryData(sectionRaw, _deviceTag, _deviceName, section.SegmentTag,
                                                             _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _resourceManager,
                                                             _fieldbusType, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                                                             _onlineDeviceModel.DtmInformation.Version.Value, fileDate);

        // Check if an internal date/time exists in the history data, and use this value instead.
        // This is necessary to correct the date shown in the generated history report.

        String xml = historyWriter.getXml();
        HistoryConverter historyConverter = new HistoryConverter(xml);
        DateTime startTime;
        DateTime endTime;
        // The recording start is read from the bus-time field as UTC. DateTime.MinValue means the
        // data holds no usable time.
        historyConverter.GetRecordingTimes(new HCDate("E_H1_BUS_TIME", HCComplexDataElement.Mask.ONLY_DATE, HistoryConverter.ConvertSyncTime2DateTime, 0, CommonFunctions.EAdmTime.ADM_TIME_UTC), out startTime, out endTime);

        // The history is parsed a second time so that the report file carries the device's own
        // recording date instead of the current time.
        if (startTime != DateTime.MinValue)
        {
          historyWriter = Fdh1HistoryDataReader.ReadHistoryData(sectionRaw, _deviceTag, _deviceName, section.SegmentTag,
                                                              _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _resourceManager,
                                                              _fieldbusType, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                                                              _onlineDeviceModel.DtmInformation.Version.Value, startTime);
          xml = historyWriter.getXml();
          fileDate = startTime;
        }

        context.SetSequenceResult(CoDIAException.Success, new Object[] { xml, fileDate });
      }
    }
#else
    private void Sequence_UploadHistoryData(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UploadHistoryData_Steps(context, section));
    }

    /// <summary>
    /// Step form of Sequence_UploadHistoryData: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_UploadHistoryData_Steps(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.NvManagement.Sequence_ReadMainSection(context.NewChild(), section, _explicitCommServer,
                                                               ReadSectionComplete);
      yield return context.WaitForResponse();

      // On cancel no result is set, so the caller sees the cancel flag and does not take the
      // partial data.
      if (context.ExecutionResult.IsSuccessful() && !_canceled)
      {
        Byte[] sectionRaw = (Byte[])((object[])context.ExecutionResult.Result.ResponseParameters)[0];

        // Default to now for bundling history into file.
        DateTime fileDate = DateTime.Now;

        HistoryWriter historyWriter = Fdh1HistoryDataReader.ReadHistoryData(sectionRaw, _deviceTag, _deviceName, section.SegmentTag,
                                                             _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _resourceManager,
                                                             _fieldbusType, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                                                             _onlineDeviceModel.DtmInformation.Version.Value, fileDate);

        // Check if an internal date/time exists in the history data, and use this value instead.
        // This is necessary to correct the date shown in the generated history report.

        String xml = historyWriter.getXml();
        HistoryConverter historyConverter = new HistoryConverter(xml);
        DateTime startTime;
        DateTime endTime;
        // The recording start is read from the bus-time field as UTC. DateTime.MinValue means the
        // data holds no usable time.
        historyConverter.GetRecordingTimes(new HCDate("E_H1_BUS_TIME", HCComplexDataElement.Mask.ONLY_DATE, HistoryConverter.ConvertSyncTime2DateTime, 0, CommonFunctions.EAdmTime.ADM_TIME_UTC), out startTime, out endTime);

        // The history is parsed a second time so that the report file carries the device's own
        // recording date instead of the current time.
        if (startTime != DateTime.MinValue)
        {
          historyWriter = Fdh1HistoryDataReader.ReadHistoryData(sectionRaw, _deviceTag, _deviceName, section.SegmentTag,
                                                              _onlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, _resourceManager,
                                                              _fieldbusType, _onlineDeviceModel.DeviceIdentification.SW_REVISION.Value,
                                                              _onlineDeviceModel.DtmInformation.Version.Value, startTime);
          xml = historyWriter.getXml();
          fileDate = startTime;
        }

        context.SetSequenceResult(CoDIAException.Success, new Object[] { xml, fileDate });
      }
    }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_UploadFailureMargin(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      Sequence_UploadSnapshot(context.NewChild(), section);
      context.Yield();

      if (context.ExecutionResult.IsSuccessful())
      {
        // Index 3 is the logging report that Sequence_UploadSnapshot puts at the end of its result
        // array.
        Fdh1LoggingReport logReport = (Fdh1LoggingReport)context.ExecutionResult.Result.ResponseParameters[3];

        List<Byte> contSectionData = new List<byte>();

        // Retrieve the last continuation section
        Fdh1NvMeiHelper.NvDirectory.ContinuationSection sec = section.ContinuationSections[section.NumberOfContinuationEntries - 1];

        DbC.Assert(this, sec.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_FAILURE_PROTOCOL, "Expected failure margin data in last continuation section of a failure margin report, but got " + sec);

        _onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), sec, _explicitCommServer, contSectionData);
        context.Yield();

        if (context.ExecutionResult.IsSuccessful())
        {
          Fdh1FailureMarginReport failureMarginReport = Fdh1FailureMarginReportReader.ReadFailureMarginData(contSectionData.ToArray());

          // If the reader returns null, the upload fails with an error result rather than sending
          // an empty report.
          if (failureMarginReport == null)
          {
            context.SetSequenceResult(new CoDIAException("Failed to generate Failure Margin report!"));
            return;
          }

          failureMarginReport.Snapshot = SnapshotReader.Serialize(logReport.Snapshot.SerializableReport);
          context.SetSequenceResult(CoDIAException.Success, new Object[] { Fdh1FailureMarginReport.Serialize(failureMarginReport), logReport.Snapshot.StartTime });
        }
      }
    }
#else
    private void Sequence_UploadFailureMargin(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UploadFailureMargin_Steps(context, section));
    }

    /// <summary>
    /// Step form of Sequence_UploadFailureMargin: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_UploadFailureMargin_Steps(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      Sequence_UploadSnapshot(context.NewChild(), section);
      yield return context.WaitForResponse();

      if (context.ExecutionResult.IsSuccessful())
      {
        // Index 3 is the logging report that Sequence_UploadSnapshot puts at the end of its result
        // array.
        Fdh1LoggingReport logReport = (Fdh1LoggingReport)context.ExecutionResult.Result.ResponseParameters[3];

        List<Byte> contSectionData = new List<byte>();

        // Retrieve the last continuation section
        Fdh1NvMeiHelper.NvDirectory.ContinuationSection sec = section.ContinuationSections[section.NumberOfContinuationEntries - 1];

        DbC.Assert(this, sec.SectionType == Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_FAILURE_PROTOCOL, "Expected failure margin data in last continuation section of a failure margin report, but got " + sec);

        _onlineDeviceModel.NvManagement.Sequence_ReadSection(context.NewChild(), sec, _explicitCommServer, contSectionData);
        yield return context.WaitForResponse();

        if (context.ExecutionResult.IsSuccessful())
        {
          Fdh1FailureMarginReport failureMarginReport = Fdh1FailureMarginReportReader.ReadFailureMarginData(contSectionData.ToArray());

          // If the reader returns null, the upload fails with an error result rather than sending
          // an empty report.
          if (failureMarginReport == null)
          {
            context.SetSequenceResult(new CoDIAException("Failed to generate Failure Margin report!"));
            yield break;
          }

          failureMarginReport.Snapshot = SnapshotReader.Serialize(logReport.Snapshot.SerializableReport);
          context.SetSequenceResult(CoDIAException.Success, new Object[] { Fdh1FailureMarginReport.Serialize(failureMarginReport), logReport.Snapshot.StartTime });
        }
      }
    }
#endif

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_UploadScopeData(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.NvManagement.Sequence_ReadMainSection(context.NewChild(), section, _explicitCommServer,
                                                               ReadSectionComplete);
      context.Yield();

      // The raw data is only turned into oscilloscope XML when the read succeeded and was not
      // canceled. Parsing errors are reported as the sequence result instead of being thrown.
      if (context.ExecutionResult.IsSuccessful() && !_canceled)
      {
        try
        {
          Byte[] sectionRaw = context.ExecutionResult.Result.ToObject() as Byte[];
          OscilloscopeData oscData = Fdh1ScopeDataReader.ReadScopeShot(_fieldbusType, _resourceManager, sectionRaw);

          XmlDocument xmlDoc = new XmlDocument();
          oscData.SaveToXml(xmlDoc);

          context.SetSequenceResult(CoDIAException.Success, new Object[] { xmlDoc.OuterXml, oscData.RecordDate });
        }
        catch (Exception ex)
        {
          context.SetSequenceResult(new CoDIAException("Error during processing of uploaded oscilloscope data!", ex));
        }
      }
    }
#else
    private void Sequence_UploadScopeData(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UploadScopeData_Steps(context, section));
    }

    /// <summary>
    /// Step form of Sequence_UploadScopeData: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_UploadScopeData_Steps(SequenceContext context, Fdh1NvMeiHelper.NvDirectory.MainSection section)
    {
      _onlineDeviceModel.NvManagement.Sequence_ReadMainSection(context.NewChild(), section, _explicitCommServer,
                                                               ReadSectionComplete);
      yield return context.WaitForResponse();

      // The raw data is only turned into oscilloscope XML when the read succeeded and was not
      // canceled. Parsing errors are reported as the sequence result instead of being thrown.
      if (context.ExecutionResult.IsSuccessful() && !_canceled)
      {
        try
        {
          Byte[] sectionRaw = context.ExecutionResult.Result.ToObject() as Byte[];
          OscilloscopeData oscData = Fdh1ScopeDataReader.ReadScopeShot(_fieldbusType, _resourceManager, sectionRaw);

          XmlDocument xmlDoc = new XmlDocument();
          oscData.SaveToXml(xmlDoc);

          context.SetSequenceResult(CoDIAException.Success, new Object[] { xmlDoc.OuterXml, oscData.RecordDate });
        }
        catch (Exception ex)
        {
          context.SetSequenceResult(new CoDIAException("Error during processing of uploaded oscilloscope data!", ex));
        }
      }
    }
#endif

    /// <summary>
    /// Called after each chunk of a main-section read. It moves the progress forward, and a false
    /// canContinue stops the read early once cancel was requested.
    /// </summary>
    private void ReadSectionComplete(out Boolean canContinue)
    {
      CommandStatus.Progress.Value += _progressStep;
      canContinue = !_canceled;
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_DeleteFramData(SequenceContext context, CommandDataObject sender)
    {
      DbC.RequireMemberNotNull(this, _nvDirectoryFram);
      _canceled = false;
      List<Fdh1NvMeiHelper.NvDirectory.MainSection> sectionsToDelete = new List<Fdh1NvMeiHelper.NvDirectory.MainSection>();
      if (sender.Arguments != null)
      {
        foreach (string str in sender.Arguments)
        {
          UInt16 entryId = Convert.ToUInt16(str);
          foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
          {
            if (nvSection.EntryId == entryId)
              sectionsToDelete.Add(nvSection);
          }
        }
      }
      // Deletion has no fine-grained progress, so the bar is set to half for the whole run.
      CommandStatus.Progress.Value = CommandStatus.Progress.Max / 2; // Simulate 50%
      CommandStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                            "Upload.Delete.Progress", "02c728db-9a99-48f3-930e-fa1727be1019",
                                                            "Deleting sections",
                                                            "Progress Status text when sections are deleted");

      List<Fdh1NvMeiHelper.NvDirectory.MainSection>.Enumerator enumerator = sectionsToDelete.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Log.Debug(this, "Delete FRAM-entry at section Index " + enumerator.Current.SectionIndex);
        // A record is deleted by changing its main section type to excess, not by erasing the
        // data.
        _onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), enumerator.Current.StorageType, enumerator.Current.SectionIndex, Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_EXCESS, _explicitCommServer);
        context.Yield();

        if (_canceled || !context.ExecutionResult.IsSuccessful())
          break;
      }

      if (_canceled)
        sender.ExecutionCanceled();
      else
      {
        // As with upload, the enumerator still points at the record that failed.
        if (!context.ExecutionResult.IsSuccessful())
        {
          Log.Warn(this, "Error during deletion of record with id " + enumerator.Current.EntryId + " (SectionType: " + enumerator.Current.SectionType + ")", context.ExecutionResult.Result.ResponseCode);

          sender.ExecutionFinishedWithError(SerializationHelper.Serialize(new LocalizedString("Briririx.Fdh1.DeviceModel.Strings",
                                                                                              "Upload.Delete.Failed", "0d1a13f1-3075-4b05-a70f-be874876ec4e",
                                                                                              "Deletion failed during deletion of record with id {0}!",
                                                                                              "Text shown on final page when deletion of a specific item failed.", enumerator.Current.EntryId)));
        }
        else
        {
          sender.ExecutionFinishedWithSuccess();
        }
      }

      /* Reread FRAM directory to update possible other Upload UIs*/
      Sequence_ReadAvailableFramData(context.NewChild());
      context.Yield();
    }
#else
    private void Sequence_DeleteFramData(SequenceContext context, CommandDataObject sender)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_DeleteFramData_Steps(context, sender));
    }

    /// <summary>
    /// Step form of Sequence_DeleteFramData: each wait of the input form (Yield) yields until the answer is there.
    /// </summary>
    private IEnumerable Sequence_DeleteFramData_Steps(SequenceContext context, CommandDataObject sender)
    {
      DbC.RequireMemberNotNull(this, _nvDirectoryFram);
      _canceled = false;
      List<Fdh1NvMeiHelper.NvDirectory.MainSection> sectionsToDelete = new List<Fdh1NvMeiHelper.NvDirectory.MainSection>();
      if (sender.Arguments != null)
      {
        foreach (string str in sender.Arguments)
        {
          UInt16 entryId = Convert.ToUInt16(str);
          foreach (Fdh1NvMeiHelper.NvDirectory.MainSection nvSection in _nvDirectoryFram.AvailableSections)
          {
            if (nvSection.EntryId == entryId)
              sectionsToDelete.Add(nvSection);
          }
        }
      }
      // Deletion has no fine-grained progress, so the bar is set to half for the whole run.
      CommandStatus.Progress.Value = CommandStatus.Progress.Max / 2; // Simulate 50%
      CommandStatus.Status.Value = new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings",
                                                            "Upload.Delete.Progress", "02c728db-9a99-48f3-930e-fa1727be1019",
                                                            "Deleting sections",
                                                            "Progress Status text when sections are deleted");

      List<Fdh1NvMeiHelper.NvDirectory.MainSection>.Enumerator enumerator = sectionsToDelete.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Log.Debug(this, "Delete FRAM-entry at section Index " + enumerator.Current.SectionIndex);
        // A record is deleted by changing its main section type to excess, not by erasing the
        // data.
        _onlineDeviceModel.NvManagement.Sequence_ChangeMainSection(context.NewChild(), enumerator.Current.StorageType, enumerator.Current.SectionIndex, Fdh1NvDirectoryEnums.ESectionType.SECTION_TYPE_EXCESS, _explicitCommServer);
        yield return context.WaitForResponse();

        if (_canceled || !context.ExecutionResult.IsSuccessful())
          break;
      }

      if (_canceled)
        sender.ExecutionCanceled();
      else
      {
        // As with upload, the enumerator still points at the record that failed.
        if (!context.ExecutionResult.IsSuccessful())
        {
          Log.Warn(this, "Error during deletion of record with id " + enumerator.Current.EntryId + " (SectionType: " + enumerator.Current.SectionType + ")", context.ExecutionResult.Result.ResponseCode);

          sender.ExecutionFinishedWithError(SerializationHelper.Serialize(new LocalizedString("Briririx.Fdh1.DeviceModel.Strings",
                                                                                              "Upload.Delete.Failed", "0d1a13f1-3075-4b05-a70f-be874876ec4e",
                                                                                              "Deletion failed during deletion of record with id {0}!",
                                                                                              "Text shown on final page when deletion of a specific item failed.", enumerator.Current.EntryId)));
        }
        else
        {
          sender.ExecutionFinishedWithSuccess();
        }
      }

      /* Reread FRAM directory to update possible other Upload UIs*/
      Sequence_ReadAvailableFramData(context.NewChild());
      yield return context.WaitForResponse();
    }
#endif
    #endregion
    #region private members

    private IExplicitDataObjectCommunicationServer _explicitCommServer;

    private String _sequenceDomain;

    private IMessagingServer _messagingServer;

    private IResourceManager _resourceManager;

    private Fdh1SystemOnlineDeviceModel _onlineDeviceModel;

    private Fdh1GeneralMeiHelper.DeviceMapping _deviceMapping;

    private IDeviceModelCommunicationServer _commServer;

    private ConnectionHandle _connectionHandle;

    private Fdh1GeneralMeiHelper.OosLimits _oosLimits;

    private DataTypes.FieldbusTypeEnum _fieldbusType;

    private string _deviceName;

    private string _deviceTag;

    private Fdh1NvMeiHelper.NvDirectory _nvDirectoryFram;

    private UInt32 _progressStep;

    private Boolean _canceled = false;
    #endregion
  }
}
