/*
 * Exposes snapshot-report operations (select, import, delete, delete all, export, export all,
 * export to Excel) to a session as writable command objects, and runs each one as a coroutine
 * sequence against the snapshot store. Decorate hooks each command's execute event to a handler,
 * which checks and parses the argument strings and starts the matching Sequence_ method with a new
 * SequenceContext in the configured sequence domain. Every sequence calls child sequences through
 * context.NewChild() followed by WaitForResponse, reads context.ExecutionResult, and completes the
 * command with success or error. All sequences except Select also show a progress bar and then set
 * it not applicable. Both Initialize overloads must run before any command fires: the dictionary
 * overload supplies the domain and the store, and the session overload supplies the session, Excel
 * availability and the progress subscribers.
 */
using System;
using System.IO;

using BrinoLin.Infrastructure.AsynchronousExecution;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Infrastructure.Helper;

using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Services.Snapshot.Converter;
using Briririx.Services.CommonLibrary;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.SnapshotExplorer
{
  [SessionOnlyContainer]
  public class SnapshotReportContainer : DataObjectContainerBase
  {
    /// <summary>
    /// Holds the report string returned by the store for the last successful Select, and is reset
    /// to its default when that fetch fails.
    /// </summary>
    [NoConstraints]
    [FireEventOnEveryWriteAccess]
    public StringDataObject SelectedReport;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Select;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Import;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Delete;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject DeleteAll;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject Export;

    [DAWritable]
    [NoConstraints]
    public CommandDataObject ExportAll;


    /// <summary>
    /// Starts out not writable; the session Initialize turns writability on only when
    /// CommonFunctions.CheckForExcel() returns true.
    /// </summary>
    [DAWritable(Initial = false)]
    [NoConstraints]
    public CommandDataObject ExportToExcel;

    // private members
    private string _sequenceDomain;
    private IModuleTimerServer _moduleTimerServer;

    /// <summary>
    /// Created once in the session Initialize and subscribed to the session's import counters only
    /// while Sequence_Import waits for the store's import.
    /// </summary>
    private ImportCounterSubscriber _importCounterSubscriber;
    private ImportCounterMaxSubscriber _importCounterMaxSubscriber;
    /// <summary>
    /// Set by the session Initialize; every sequence except Select reads its SnapshotExplorer for
    /// the progress bar and labels.
    /// </summary>
    private ISnapshotExplorerSessionBase _snapshotExplorerSessionBase;
    /// <summary>
    /// Taken from init data under "SnapshotDataStore"; every sequence delegates its store work to
    /// it through child contexts.
    /// </summary>
    private SnapshotStoreDeviceModelBase _snapshotStore;

    // initialisation

    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // Each command's execute event goes to its own handler; a command executed before Decorate
      // has run reaches no handler in this class.
      Select.ExecuteCommandEvent += Select_ExecuteCommandEvent;
      Import.ExecuteCommandEvent += Import_ExecuteCommandEvent;
      Delete.ExecuteCommandEvent += Delete_ExecuteCommandEvent;
      DeleteAll.ExecuteCommandEvent += DeleteAll_ExecuteCommandEvent;
      Export.ExecuteCommandEvent += Export_ExecuteCommandEvent;
      ExportAll.ExecuteCommandEvent += ExportAll_ExecuteCommandEvent;
      ExportToExcel.ExecuteCommandEvent += ExportToExcel_ExecuteCommandEvent;
    }

    public override void Initialize(System.Collections.IDictionary initData)
    {
      // The values are read with "as", so a value of the wrong type becomes null and then fails
      // the DbC check below, as does a null value.
      _sequenceDomain = initData["SequenceDomain"] as string;
      _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
      DbC.RequireMemberNotNull(this, _sequenceDomain);
      DbC.RequireMemberNotNull(this, _moduleTimerServer);

      _snapshotStore = initData["SnapshotDataStore"] as SnapshotStoreDeviceModelBase;
      DbC.RequireMemberNotNull(this, _snapshotStore);

      // The base initialization runs only after all three members have passed their checks.
      base.Initialize(initData);
    }

    /// <summary>
    /// Must be called before any command executes, because the sequences dereference the session
    /// without checking it.
    /// </summary>
    public void Initialize(ISnapshotExplorerSessionBase snapshotExplorerSessionBase)
    {
      this._snapshotExplorerSessionBase = snapshotExplorerSessionBase;

      this.ExportToExcel.IsDAWritable = CommonFunctions.CheckForExcel();

      // Both subscribers write into the same Progress object: one updates its Value and the other
      // its Max.
      this._importCounterSubscriber = new ImportCounterSubscriber(this._snapshotExplorerSessionBase.SnapshotExplorer.Progress);
      this._importCounterMaxSubscriber = new ImportCounterMaxSubscriber(this._snapshotExplorerSessionBase.SnapshotExplorer.Progress);
    }

    private void Select_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Argument);

      // new Guid throws FormatException on a string that is not a GUID, before any sequence
      // starts; the empty-GUID check happens inside Sequence_Select.
      Sequence_Select(new SequenceContext(this._sequenceDomain), e.Command, new Guid(e.Argument));
    }

    private void Import_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Argument);

      // The filename is passed unchanged; the empty-string check happens inside the sequence.
      Sequence_Import(new SequenceContext(this._sequenceDomain), e.Command, e.Argument);
    }

    private void Delete_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Argument);

      // The raw argument is parsed into a Guid only inside Sequence_Delete.
      Sequence_Delete(new SequenceContext(this._sequenceDomain), e.Command, e.Argument);
    }

    private void DeleteAll_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Argument);

      // The argument is a comma-separated list of integers, parsed inside Sequence_DeleteAll.
      Sequence_DeleteAll(new SequenceContext(this._sequenceDomain), e.Command, e.Argument);
    }

    private void Export_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Unlike the other handlers, this one reads the Arguments array instead of the single
      // Argument string.
      DbC.RequireParameterNotNull(sender, e.Arguments);

      string[] arguments = e.Arguments;
      // Expects exactly three entries: GUID string, export type name, target file name.
      DbC.Require(this, arguments.Length == 3, "Invalid number of parameters");

      DbC.RequireParameterNotNull(arguments[0], arguments[1], arguments[2]);

      Guid guid = new Guid(e.Arguments[0]);
      // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name, but it
      // accepts a numeric string even when no member has that value; such a value reaches the
      // default branch of Sequence_Export.
      SnapshotExportTypeEnum type = (SnapshotExportTypeEnum)Enum.Parse(typeof(SnapshotExportTypeEnum), e.Arguments[1]);
      string filename = e.Arguments[2];

      Sequence_Export(new SequenceContext(this._sequenceDomain), e.Command, guid, type, filename);
    }

    private void ExportAll_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Argument);

      // The expected format is "segments;filename", e.g. "1,4,7;out.dat" gives segmentNr {1, 4, 7}
      // and filename "out.dat"; a filename containing ';' yields more than two parts and fails
      // this check.
      string[] arguments = e.Argument.Split(';');
      DbC.Require(this, arguments.Length == 2, "Invalid number of parameters");

      string[] parameter = arguments[0].Split(',');
      int[] segmentNr = new int[parameter.Length];
      for (int index = 0; index < parameter.Length; index++)
      {
        // Convert.ToInt32 throws FormatException on an empty piece, so "1,,2" or an empty segment
        // list fails here before the sequence starts.
        segmentNr[index] = Convert.ToInt32(parameter[index]);
      }

      string filename = arguments[1];

      Sequence_ExportAll(new SequenceContext(this._sequenceDomain), e.Command, filename, segmentNr);
    }

    private void ExportToExcel_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.RequireParameterNotNull(sender, e.Command, e.Argument);
      // The empty check comes before new Guid, which would otherwise throw on an empty string.
      DbC.Require(this, (e.Argument != String.Empty), "Invalid argument");

      Guid guid = new Guid(e.Argument);
      Sequence_ExportToExcel(new SequenceContext(this._sequenceDomain), e.Command, guid);
    }

    [Sequence("", ContextParameters = new object[] { "sender", "guid" })]
    private void Sequence_Select(SequenceContext context, CommandDataObject sender, Guid guid)
    {
      // Marks the start of the coroutine; each later child call is paired with WaitForResponse,
      // after which context.ExecutionResult holds that child's result.
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      DbC.Require(this, guid != Guid.Empty, "Invalid GUID");   
			
			// On success the store's response parameters are an object array whose first entry is
			// the report string.
			this._snapshotStore.Sequence_GetSnapshotReport(context.NewChild(), guid); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      if (context.ExecutionResult.IsSuccessful())
      {
        DbC.RequireMemberNotNull(this, (object[])context.ExecutionResult.Result.ResponseParameters);

        // "as string" stores null if the first response parameter is not a string.
        SelectedReport.Value = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as string;
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        SelectedReport.ResetToDefault();
        sender.ExecutionFinishedWithError();
      }
      // Every sequence ends by setting the state to Finished on each path that does not throw.
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "filename" })]
    private void Sequence_Import(SequenceContext context, CommandDataObject sender, string filename)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      DbC.RequireParameterNotNull(this, sender);
      DbC.RequireParameterNotNull(this, filename);
      DbC.Require(this, filename != String.Empty, "Invalid filename");

      // The progress bar is initialized before the counters are subscribed, so the import's
      // counter changes are the ones mirrored into the progress object.
      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.ImportLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // The subscribers are attached only for the duration of the store's import and detached
      // before the result is examined, so they are removed on both the success and the error path.
      this._snapshotExplorerSessionBase.ImportCounter.AddListeningSubscriber(this._importCounterSubscriber);
      this._snapshotExplorerSessionBase.ImportCounterMax.AddListeningSubscriber(this._importCounterMaxSubscriber);

			this._snapshotStore.Sequence_ImportSnapshotReport(context.NewChild(), filename); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      this._snapshotExplorerSessionBase.ImportCounterMax.RemoveListeningSubscriber(this._importCounterMaxSubscriber);
      this._snapshotExplorerSessionBase.ImportCounter.RemoveListeningSubscriber(this._importCounterSubscriber);

      // ExecutionResult here is the import's result, because the last WaitForResponse belongs to
      // the import call.
      if (context.ExecutionResult.IsSuccessful())
      {
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        sender.ExecutionFinishedWithError();
      }
      // The progress bar is hidden whatever the outcome.
      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "argument" })]
    private void Sequence_Delete(SequenceContext context, CommandDataObject sender, string argument)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.DeleteLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

			// new Guid throws on a malformed argument; unlike Select and Export, an empty GUID is
			// not rejected here.
			this._snapshotStore.Sequence_DeleteSnapshotReport(context.NewChild(), new Guid(argument)); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      if (context.ExecutionResult.IsSuccessful())
      {
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        sender.ExecutionFinishedWithError();
      }
      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "argument" })]
    private void Sequence_DeleteAll(SequenceContext context, CommandDataObject sender, string argument)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.DeleteLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // The argument is split on commas, e.g. "3,5" gives id {3, 5}; an empty string splits into
      // one empty piece, which Convert.ToInt32 rejects with a FormatException.
      string[] parameter = argument.Split(',');
      int[] id = new int[parameter.Length];
      for (int index = 0; index < parameter.Length; index++)
      {
        id[index] = Convert.ToInt32(parameter[index]);
      }

      this._snapshotStore.Sequence_DeleteAllSnapshotReports(context.NewChild(), id); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      if (context.ExecutionResult.IsSuccessful())
      {
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        sender.ExecutionFinishedWithError();
      }

      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "guid", "type", "filename" })]
    private void Sequence_Export(SequenceContext context, CommandDataObject sender, Guid guid, SnapshotExportTypeEnum type, string filename)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      DbC.Require(this, guid != Guid.Empty, "Invalid GUID");
      DbC.Require(this, filename != String.Empty, "Invalid filename");
      // Timing starts before the progress bar is initialized, so the logged duration includes that
      // step.
      DateTime start = DateTime.Now;

      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.ExportLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // XmlDmaLogging fetches the report and converts it to CSV in this class, while
      // SnapshotManagementFormat leaves the whole export to the store.
      switch (type)
      {
        case SnapshotExportTypeEnum.XmlDmaLogging:
          {
            this._snapshotStore.Sequence_GetSnapshotReport(context.NewChild(), guid); context.WaitForResponse();

            if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              System.Diagnostics.Debugger.Break();
            }
            if (context.ExecutionResult.IsSuccessful())
            {
              DbC.RequireMemberNotNull(this, (object[])context.ExecutionResult.Result.ResponseParameters);

              // The first response parameter is taken as the XML report; a null or empty value
              // makes WriteReportToCsv throw, which the catch handles.
              string xmlDmaLoggingRoot = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as string;

              // WriteReportToCsv throws on a null or empty report or on an I/O error. The catch
              // below logs such an exception and completes the command with an error.
              try
              {
                this.WriteReportToCsv(xmlDmaLoggingRoot, filename);

                sender.ExecutionFinishedWithSuccess();
              }
              catch (Exception ex)
              {
                Log.Error(this, "Export error", ex);
                sender.ExecutionFinishedWithError();
              }
            }
            else
            {
              Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
              sender.ExecutionFinishedWithError();
            }
            break;
          }
        case SnapshotExportTypeEnum.SnapshotManagementFormat:
          {
            this._snapshotStore.Sequence_ExportSnapshotReport(context.NewChild(), guid, filename); context.WaitForResponse();

            if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              System.Diagnostics.Debugger.Break();
            }
            if (context.ExecutionResult.IsSuccessful())
            {
              sender.ExecutionFinishedWithSuccess();
            }
            else
            {
              Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
              sender.ExecutionFinishedWithError();
            }
            break;
          }
        // Reached for any parsed type value that has no branch, including numeric values with no
        // named member.
        default:
          {
            Log.Error(this, "Export type not supported: " + type);
            sender.ExecutionFinishedWithError();
            break;
          }
      }
      // Runs after every branch, so the progress bar is hidden even for unsupported types.
      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;

      // The duration in milliseconds is measured from start, and the log also includes the current
      // time of day.
      Log.Debug(this, "Exported Snapshot (ID: " + guid + "). Duration [ms]: " + DateTime.Now.Subtract(start).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "filename", "segmentNr" })]
    private void Sequence_ExportAll(SequenceContext context, CommandDataObject sender, string filename, int[] segmentNr)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // segmentNr is not checked here; the handler always passes a non-null array parsed from the
      // argument.
      DbC.RequireParameterNotNull(this, filename);
      DbC.Require(this, filename != String.Empty, "Invalid filename");
      DateTime start = DateTime.Now;

      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.ExportLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // The segment list and target file go to the store unchanged, and the store writes the
      // export itself.
      this._snapshotStore.Sequence_ExportSegmentsSnapshotReports(context.NewChild(), segmentNr, filename); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      if (context.ExecutionResult.IsSuccessful())
      {
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        sender.ExecutionFinishedWithError();
      }
      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;

      // StringUtils.ArrayToStringBuilder formats the segment numbers for the debug message.
      Log.Debug(this, "Exported all Snapshots of Segment " + StringUtils.ArrayToStringBuilder(segmentNr) + ". Duration [ms]: " + DateTime.Now.Subtract(start).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [Sequence("", ContextParameters = new object[] { "sender", "guid" })]
    private void Sequence_ExportToExcel(SequenceContext context, CommandDataObject sender, Guid guid)
    {
      CoRoutine.BeginSequenceDefinition(context);

      // call of nested/subroutine

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      DbC.Require(this, guid != Guid.Empty, "Invalid GUID");

      this._snapshotExplorerSessionBase.SnapshotExplorer.Sequence_InitProgressBar(context.NewChild(), this._snapshotExplorerSessionBase.SnapshotExplorer.ExportLabel); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // Unlike Sequence_Export, timing starts after the progress bar is initialized.
      DateTime start = DateTime.Now;

      this._snapshotStore.Sequence_GetSnapshotReport(context.NewChild(), guid); context.WaitForResponse();

      if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }
      if (context.ExecutionResult.IsSuccessful())
      {
        DbC.RequireMemberNotNull(this, (object[])context.ExecutionResult.Result.ResponseParameters);

        string xmlDmaLoggingRoot = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as string;

        try
        {
          // A fixed file name in the user's temp folder is reused by every Excel export.
          string tempCsv = Path.Combine(Path.GetTempPath(), "~SnapshotExplorer.csv");

          // If the previous temp file is still open in another process, File.Delete throws an
          // IOException and the catch completes the command with an error.
          if (File.Exists(tempCsv)) 
          {
            File.Delete(tempCsv);
          }
            
          WriteReportToCsv(xmlDmaLoggingRoot, tempCsv);

          // The Excel template is read from the session's resources path.
          string excelTemplate = Path.Combine(this._snapshotExplorerSessionBase.EnvironmentInformation.ResourcesPath.Value, "TemplateSnapshot.xlt");

          // The CSV is handed to CommonFunctions.OpenExcel together with the template, after the
          // file has been fully written and closed.
          CommonFunctions.OpenExcel(tempCsv, excelTemplate);

          sender.ExecutionFinishedWithSuccess();
        }
        catch (Exception ex)
        {
          Log.Error(this, "ExportToExcel error", ex);
          sender.ExecutionFinishedWithError();
        }
      }
      else
      {
        Log.Error(this, context.ExecutionResult.Result.ResponseCode.Message);
        sender.ExecutionFinishedWithError();
      }
      this._snapshotExplorerSessionBase.SnapshotExplorer.Progress.IsNotApplicable = true;

      Log.Debug(this, "Exported Snapshot (ID: " + guid + ") to Excel. Duration [ms]: " + DateTime.Now.Subtract(start).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Converts an XML report string to CSV with CsvConverter and writes it to a file; it throws on
    /// invalid input or I/O errors, and both callers catch these.
    /// </summary>
    private void WriteReportToCsv(string xmlDmaLoggingRoot, string filename)
    {
      DbC.RequireParameterNotNull(xmlDmaLoggingRoot, filename);
      DbC.Require(this, xmlDmaLoggingRoot != String.Empty, "Invalid xmlDmaLoggingRoot!");
      DbC.Require(this, filename != String.Empty, "Invalid filename!");

      // The conversion runs before the file is created, so a conversion failure leaves any
      // existing file untouched.
      string report = CsvConverter.ConvertToCsv(xmlDmaLoggingRoot);
      StreamWriter sw = null;
      try
      {
        // File.CreateText creates the file or truncates an existing one and writes UTF-8 text.
        sw = File.CreateText(filename);
        sw.Write(report);
      }
      finally
      {
        // The finally block closes the writer even when Write throws, which releases the file
        // handle.
        if (sw != null) { sw.Close(); }
      }
    }

    /// <summary>
    /// Copies the session's import counter into the progress object's Value whenever the counter
    /// value changes.
    /// </summary>
    private class ImportCounterSubscriber : ISyncSubscriber
    {
      private readonly U32DataObject _progress;
      public ImportCounterSubscriber(U32DataObject progress)
      {
        this._progress = progress;
      }

      public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
      {
        if (reason.ValueChanged)
        {
          // The sender is assumed to be a U32DataObject; any other sender becomes null here.
          U32DataObject u32DataObject = sender as U32DataObject;
          this._progress.Value = u32DataObject.Value;
        }
      }
    }

    /// <summary>
    /// Copies the session's maximum import count into the progress object's Max on value changes.
    /// </summary>
    private class ImportCounterMaxSubscriber : ISyncSubscriber
    {
      private readonly U32DataObject _progress;
      public ImportCounterMaxSubscriber(U32DataObject progress)
      {
        this._progress = progress;
      }
      public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
      {
        if (reason.ValueChanged)
        {
          U32DataObject u32DataObject = sender as U32DataObject;

          // Max is updated only when the new maximum is at least the current Value, e.g. with
          // Value 40 a maximum of 100 sets Max to 100 but a maximum of 30 is ignored.
          if (this._progress.Value <= u32DataObject.Value)
          {
            this._progress.Max = u32DataObject.Value;
          }
        }
      }
    }
  }
}
