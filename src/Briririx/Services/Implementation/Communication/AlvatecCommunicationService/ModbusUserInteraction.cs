/*
 * Turns Modbus and ALVATEC communication failures into error messages shown to the user, and holds
 * back repeats and messages from layers this instance does not cover. The public Show methods map
 * an error code and exception code to a Message value and pass it, with its details, to
 * ShowMessageInternal. That method starts a coroutine sequence, which takes the mutex, asks
 * SuppressMessage whether to drop the message, and otherwise records it in _lastMessage. It then
 * builds the text with GetMessageText and has the messaging server show it through
 * Sequence_ShowErrorMessage. ResetMessage clears _lastMessage so the same message can show again.
 * The messaging and timer servers are set after construction; while no messaging server is set,
 * messages are not displayed.
 */
#region Using Directives

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Windows.Forms;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;

#endregion

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
  public partial class ModbusUserInteraction
  {
    /// <summary>
    /// Each bit enables one layer whose messages this instance shows. The bits are combined with
    /// AddLayer and tested one by one in SuppressMessage.
    /// </summary>
    [Flags]
    public enum ModbusCommunicationLayer
    {
      Device=0x000000001,
      Port=0x000000002,
      Alvatec=0x000000004
    }

    /// <summary>
    /// Bits 24 to 30 of each value hold its layer, and the lower bits count up within the layer.
    /// For example, AlvatecServerNotAvailable is 0x01000000 and AlvatecServerLockingFailed is
    /// 0x01000001. GetMessageText uses each member's name as its resource id, so renaming a member
    /// changes which text is found.
    /// </summary>
    public enum Message
    {
      /// <summary>
      /// Invalid is 0, so its layer bits are 0. It matches no layer, and SuppressMessage applies no
      /// layer filter to it.
      /// </summary>
      Invalid = 0,
      AlvatecServerNotAvailable = _alvatecMessages | 0,
      AlvatecServerLockingFailed,
      AlvatecServerLockingFailedOldAlvatec,
      AlvatecServerConnectionLost,
      GetAlvatecConfigurationFailed,
      SetAlvatecConfigurationFailed, // for MFDS Only
      AlvatecServerNotCompatible, // Server does not support DGW
      AlvatecServerOutdated, // Server does not support the required transaction versions
      AlvatecServerNotCompatibleNoDgwSupport, // Server does not support DGW
      AlvatecTransactionError,

      /// <summary>
      /// These members continue the count from _alvatecMessages, so they are ALVATEC-layer values
      /// and only show when the Alvatec bit is set.
      /// </summary>
      AdmOpenConnectionAlvatecError,
      AdmOpenConnectionUnassignedDgwError,
      AdmOpenConnectionNotCompatibleNoDgwSupport,
      AlvatecOpenConnectionError,
      AlvatecTransactionErrorInvalidHandle,
      AlvatecTransactionErrorShuttingDown,      

      PrmIdInvalid,

      /// <summary>
      /// The ScanPort messages still belong to the ALVATEC block by their value, not to the port
      /// block that starts below.
      /// </summary>
      ScanPortPortDoesNotExist,
      ScanPortPortOpenFailed,

      /// <summary>
      /// The port block restarts the count at 0x02000000, so this member is 33554432 and
      /// PortTransactionError is 33554433.
      /// </summary>
      AlvatecConfigurationPortNotConfigured = _portMessages | 0,
      PortTransactionError,
      PortFFTransactionError, // only relevant for MPT. If FieldFox is disconnected, a port restart does not help.
      PortTransactionErrorOpenFailed,
      PortTransactionErrorDoesNotExist,
      PortTransactionErrorDgwNotReachable,
      PortOpenConnectionErrorZenraFenInFFMode,
      AdmOpenConnectionPortError,
      AdmOpenConnectionPortErrorDoesNotExist,
      AdmOpenConnectionPortErrorDgwAlreadyUsed,
      PortOpenConnectionDgwNotReachable,

      /// <summary>
      /// The device block restarts the count at 0x03000000, so UnknownTransactionError is 50331648.
      /// </summary>
      UnknownTransactionError = _deviceMessages | 0,
      AdmOpenConnectionError,
      AdmOpenConnectionErrorTimeout,
      AdmOpenConnectionErrorAlreadyLocked,
      AdmOpenConnectionErrorDgwDuplicateAddress,
      AdmConnectionErrorTimeout,
      AdmConnectionErrorDgwDuplicateAddress,
      FF_ERROR_CODE, // an FF device answered with an error class and code (the AlvatecPort's FF requests)

      /// <summary>
      /// 0x7ffffffe masked with _messageLayerMask gives 0x7F000000, which matches none of the three
      /// layers. NoError gives the same layer, so neither value is filtered by layer.
      /// </summary>
      ConversionError = 0x7ffffffe,
      NoError = 0x7fffffff
    }

    /// <summary>
    /// Selects the title of the error dialog and names the mutex.
    /// </summary>
    private readonly DmaConst.EProduct _product;

    /// <summary>
    /// Added to a message value to step one layer up, e.g. _alvatecMessages + _messageLayerOffset
    /// equals _portMessages.
    /// </summary>
    private const int _messageLayerOffset = 0x01 << 24;
    /// <summary>
    /// Selects bits 24 to 30, the layer number of a message value, so a message can be sorted into
    /// ALVATEC, port or device without a lookup table. Bit 31 is left out, so the layer stays
    /// non-negative.
    /// </summary>
    private const int _messageLayerMask = 0x7F << 24;
    /// <summary>
    /// Layer 1: ALVATEC messages start at 0x01000000, so AlvatecServerNotAvailable is 16777216 and each
    /// later member counts up by one.
    /// </summary>
    private const int _alvatecMessages = 0x01 << 24;
    /// <summary>
    /// Layer 2: port messages start at 0x02000000. The ALVATEC block must stay below 16777216 members,
    /// or it would run into this layer.
    /// </summary>
    private const int _portMessages = 0x02 << 24;
    /// <summary>
    /// Layer 3: device messages start at 0x03000000, which is 50331648.
    /// </summary>
    private const int _deviceMessages = 0x03 << 24;

    /// <summary>
    /// The last message that passed SuppressMessage. Repeats of it, and of its group, are dropped.
    /// NoError means nothing has been shown since creation or the last reset.
    /// </summary>
    private Message _lastMessage = Message.NoError;
    /// <summary>
    /// Starts as the constructor's value and can only gain bits through AddLayer. No method shown
    /// here removes a bit.
    /// </summary>
    private ModbusCommunicationLayer _commLayer;
    private readonly IResourceManager _resourceManager;
    /// <summary>
    /// Null until SetMessagingServer is called. While it is null, Sequence_ShowErrorMessage
    /// finishes without showing anything.
    /// </summary>
    private IMessagingServer _server;
    /// <summary>
    /// Passed to the SequenceContext that each ShowMessageInternal call creates.
    /// </summary>
    private readonly string _sequenceDomain;

    /// <summary>
    /// Set by ResetMessage when a show sequence holds the mutex. The sequence applies the reset
    /// when it finishes, after it has stored its own message.
    /// </summary>
    private bool _resetMessagePending = false;

    /// <summary>
    /// Serializes the show sequences with each other and with ResetMessage.
    /// </summary>
    private readonly CoRoutineMutex _mutex;

    /// <summary>
    /// Null until SetTimerServer is called. Sequence_Synchronize requires it to be set.
    /// </summary>
    private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _timerServer;

    /// <summary>
    /// Only resourceManager is checked for null. The messaging and timer servers are supplied later
    /// through their setters.
    /// </summary>
    public ModbusUserInteraction(string sequenceDomain, IResourceManager resourceManager, ModbusCommunicationLayer commLayer, DmaConst.EProduct product)
    {
      DbC.RequireParameterNotNull(this, resourceManager);
      _sequenceDomain = sequenceDomain;
      _resourceManager = resourceManager;
      _product = product;
      _mutex = new CoRoutineMutex(_product.ToString());
      _commLayer = commLayer;
    }

    /// <summary>
    /// Adds layers and never removes them. For example, Device followed by AddLayer(Port) gives
    /// Device|Port, which is 0x3.
    /// </summary>
    public void AddLayer(ModbusCommunicationLayer commLayer)
    {
      _commLayer |= commLayer;
    }

    /// <summary>
    /// Replaces any earlier server. Passing null fails the DbC precondition.
    /// </summary>
    public void SetMessagingServer(IMessagingServer server)
    {
      DbC.RequireParameterNotNull(this, server);
      _server=server;
    }
    /// <summary>
    /// Must be called before Sequence_Synchronize runs, or its precondition fails.
    /// </summary>
    public void SetTimerServer(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer)
    {
      DbC.RequireParameterNotNull(this, timerServer);

      _timerServer=timerServer;
    }
    /// <summary>
    /// Entry point of the synchronize sequence. A null context is replaced by a new one, and a
    /// disposed context throws. The step method is registered so CoRoutine can call it again after
    /// a suspension.
    /// </summary>
    [Sequence()]

    protected virtual void Sequence_Synchronize(SequenceContext context)
    {
  		if (context == null)
			context = new SequenceContext();
		
  	  if (context.IsDisposed())
				throw new ObjectDisposedException(
					"SequenceContext", 
					"Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again."
				);		

      context.ContextInformation.SequenceFunction=new SequenceFunction(Sequence_Synchronize_Proxy_36712D6C);
      object[] p_parameters=new object[] { 
      };
      CoRoutine.ExecuteSequence(context, p_parameters); 
    }
    /// <summary>
    /// CoRoutine calls this proxy for each step. The sequence has no parameters to unpack.
    /// </summary>
    [SequenceImplementationFound()]

    private void Sequence_Synchronize_Proxy_36712D6C(SequenceContext context)
    {
      object[] p_args = context.SequenceParameters;
      Sequence_Synchronize_Impl_36712D6C(context);
    }

    /// <summary>
    /// Position 0 sends the synchronize request and may suspend. Position 1 is where it resumes
    /// once the answer came. Any position above 1 means the sequence already ended, and this
    /// throws.
    /// </summary>
    private void Sequence_Synchronize_Impl_36712D6C(SequenceContext context)
    {
      if(context.ExecutionPosition<0) throw new ExecutionNotStartedException();
      context.ExecutionState=SequenceContext.SequenceExecutionState.Running;
      switch(context.ExecutionPosition)
      {
      case 0: break;
      }

      switch(context.ExecutionPosition)
      {
      case 0: 
        if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// Fails the DbC member check when SetTimerServer was never called.
				if (_timerServer == null)
				  DbC.RequireMemberNotNull(this, _timerServer);
 
        _timerServer.SynchronizeRequest(context.RequestIdentifier); 
        // When WaitForResponse(1) returns true, the step returns and the sequence later re-enters
        // at position 1. Otherwise it runs on to the end in this same call.
        context.Yield(); if (context.WaitForResponse(1)) return;
        context.BreakAfterYield=true; break; 

      case 1: break;
    	  default: if(context.ExecutionPosition>1) throw new ExecutionFinishedException(); break;
      }
      if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

		  // Checked again here, because the sequence may have resumed at position 1 without
		  // passing case 0.
		  DbC.RequireMemberNotNull(this, _timerServer);

      context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Clears a pending reset before the new sequence starts. A ResetMessage that was deferred
    /// while an earlier message was showing is therefore dropped when another message follows. Each
    /// call gets its own SequenceContext, so several messages can be in flight, and the mutex
    /// orders them.
    /// </summary>
    [Sequence()]

    private void ShowMessageInternal(Message m, object errorCause, byte modbusAddress, string comPortName, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, ushort errorCode, UInt32 exceptionCode, byte meiType, UInt32 lockingClientIpv4)
    {

      _resetMessagePending = false;
      Sequence_ShowMessageInternal(new SequenceContext(_sequenceDomain), m, errorCause, modbusAddress, comPortName, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, errorCode, exceptionCode, meiType, lockingClientIpv4); }

    /// <summary>
    /// The casts must follow the order in which Sequence_ShowMessageInternal packs p_parameters.
    /// Index 0 is the Message and index 12 is the locking client address.
    /// </summary>
    [SequenceImplementationFound(SequenceSynchronizationType.NonBlocking)]
    private void Sequence_ShowMessageInternal_Proxy_972592FB(SequenceContext context)
    {
			object[] p_args = context.SequenceParameters;
      Sequence_ShowMessageInternal_Impl_972592FB(context, ((Message)(p_args[ 0])), ((object)(p_args[ 1])), ((byte)(p_args[ 2])), ((string)(p_args[ 3])), ((string)(p_args[ 4])), ((ushort)(p_args[ 5])), ((string)(p_args[ 6])), ((ushort)(p_args[ 7])), ((enumSoapProxy)(p_args[ 8])), ((ushort)(p_args[ 9])), ((UInt32)(p_args[ 10])), ((byte)(p_args[ 11])), ((UInt32)(p_args[ 12])));
    }

    /// <summary>
    /// Step form of Sequence_ShowMessageInternal: waits for the mutex (position 1), shows the
    /// message unless SuppressMessage drops it (position 2), then applies a ResetMessage that came
    /// while the mutex was held and releases the mutex.
    /// </summary>
    private void Sequence_ShowMessageInternal_Impl_972592FB(SequenceContext context, Message m, object errorCause, byte modbusAddress, string comPortName, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, ushort errorCode, UInt32 exceptionCode, byte meiType, UInt32 lockingClientIpv4)
    {
      if(context.ExecutionPosition<0) throw new ExecutionNotStartedException();
      context.ExecutionState=SequenceContext.SequenceExecutionState.Running;
      switch(context.ExecutionPosition)
      {
      case 0:
        if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        // Logs the message together with both codes before the mutex wait, so the log also records
        // messages that are later suppressed.
        LogTrace.Method.Enter(this, "Sequence_ShowMessageInternal", m, errorCode, exceptionCode);
        // A true result from WaitOne makes the sequence wait and resume at position 1. Otherwise
        // it goes straight on to case 1 with the mutex taken.
        if(_mutex.WaitOne(context.RequestIdentifier))
        {
          context.Yield(); if (context.WaitForResponse(1)) return;
          context.BreakAfterYield=true;
        }
        goto case 1;

      case 1:
        if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        // A suppressed message leaves _lastMessage unchanged and skips to the end, where the mutex
        // is still released.
        if(SuppressMessage(m))
          break;
        // Stored before the dialog is shown. A message that arrives while this one is showing is
        // then compared with it and can be suppressed as a repeat.
        _lastMessage = m;
        // Runs in a child context of this sequence. Position 2 is where this sequence resumes
        // after the dialog's response.
        Sequence_ShowErrorMessage(new SequenceContext(context), GetMessageText(m, errorCause, modbusAddress, comPortName, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, errorCode, exceptionCode, meiType, lockingClientIpv4));
        context.Yield(); if (context.WaitForResponse(2)) return;
        context.BreakAfterYield=true;
        break;

      case 2: break;
      default: throw new ExecutionFinishedException();
      }
      if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
      // A reset that arrived while the mutex was held is applied here, after this message was
      // stored. The next identical message will therefore show again.
      if(_resetMessagePending)
      {
        _lastMessage = Message.NoError;
        _resetMessagePending = false;
      }
      // Reached on the suppressed path and on the shown path, so the mutex is freed in both cases.
      _mutex.ReleaseMutex();
      context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// The text shown for a message: its own text (resource namespace MessageResourceNamespace,
    /// id = the Message name), then the cause, the port, address, ALVATEC and codes it concerns.
    /// </summary>
    private string GetMessageText(Message m, object errorCause, byte modbusAddress, string comPortName, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, ushort errorCode, UInt32 exceptionCode, byte meiType, UInt32 lockingClientIpv4)
    {
      // The resource id is the enum name. The fallback id ends with the numeric value as 12 hex
      // digits; for AlvatecServerNotAvailable, 16777216 gives 000001000000. DefaultText supplies
      // the text used when the resources hold none.
      System.Text.StringBuilder text = new System.Text.StringBuilder(_resourceManager.GetString(MessageResourceNamespace, m.ToString(), String.Format("5a0d3c1e-0000-4000-8000-{0:x12}", (int)m), DefaultText(m), "ModbusUserInteraction.Message"));
      // A LocalizedString is resolved through the resource manager and a string is appended as it
      // is. Any other cause, such as a ModbusRequest or ModbusOpenRequestParameters, adds no line.
      if(errorCause is LocalizedString)
        text.AppendLine().Append(_resourceManager.GetString((LocalizedString)errorCause));
      else if(errorCause is string)
        text.AppendLine().Append((string)errorCause);
      // Each detail gets its own line and only appears when set. A null port or host, address 0, a
      // proxy type other than ManualProxy, a lock address of 0, or both codes being 0 leave that
      // line out.
      if(comPortName != null)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.Port", "5a0d3c1e-0000-4000-8001-000000000001", "Port: {0}", "Port the message concerns", comPortName));
      if(modbusAddress != 0)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.ModbusAddress", "5a0d3c1e-0000-4000-8001-000000000002", "Modbus address: {0}", "Device address the message concerns", modbusAddress));
      if(alvatecIpOrHost != null)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.Alvatec", "5a0d3c1e-0000-4000-8001-000000000003", "ALVATEC server: {0}:{1}", "ALVATEC server the message concerns", alvatecIpOrHost, alvatecTcpPort));
      if(alvatecProxyType == enumSoapProxy.ManualProxy)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.Proxy", "5a0d3c1e-0000-4000-8001-000000000004", "Proxy: {0}:{1}", "Proxy used to reach the ALVATEC server", alvatecProxyAddress, alvatecProxyPort));
      // IPAddress(long) takes the lowest byte as the first octet, so 0x0100007F prints as
      // 127.0.0.1.
      if(lockingClientIpv4 != 0)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.LockedBy", "5a0d3c1e-0000-4000-8001-000000000005", "Locked by: {0}", "Client that holds the device", new System.Net.IPAddress(lockingClientIpv4).ToString()));
      // The line appears when either code is non-zero. The MEI type is added as hex after " / "
      // only when it is not 0.
      if(errorCode != 0 || exceptionCode != 0)
        text.AppendLine().Append(_resourceManager.GetString(MessageResourceNamespace, "Detail.Codes", "5a0d3c1e-0000-4000-8001-000000000006", "Error: {0} / {1}", "Error and exception code of the failure", ErrorCodeHelper.FormatErrorString(errorCode), ErrorCodeHelper.FormatExceptionString(errorCode, exceptionCode) + (meiType != 0 ? " / " + ErrorCodeHelper.ConvertToHexString(meiType) : "")));
      return text.ToString();
    }

    /// <summary>
    /// Shared by the per-message texts and the Detail.* lines in GetMessageText.
    /// </summary>
    private const string MessageResourceNamespace = "Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction";

    /// <summary>
    /// The text of a message where the resources hold none.
    /// </summary>
    private static string DefaultText(Message m)
    {
      switch(m)
      {
        case Message.AlvatecServerNotAvailable: return "The ALVATEC server is not available.";
        case Message.AlvatecServerLockingFailed: return "The ALVATEC server could not be locked.";
        case Message.AlvatecServerLockingFailedOldAlvatec: return "The ALVATEC server could not be locked. The ALVATEC server is too old.";
        case Message.AlvatecServerConnectionLost: return "The connection to the ALVATEC server was lost.";
        case Message.GetAlvatecConfigurationFailed: return "The ALVATEC configuration could not be read.";
        case Message.SetAlvatecConfigurationFailed: return "The ALVATEC configuration could not be written.";
        case Message.AlvatecServerNotCompatible: return "The ALVATEC server is not compatible.";
        case Message.AlvatecServerOutdated: return "The ALVATEC server is outdated. It does not support the required transactions.";
        case Message.AlvatecServerNotCompatibleNoDgwSupport: return "The ALVATEC server does not support diagnostic gateways.";
        case Message.AlvatecTransactionError: return "A transaction with the ALVATEC server failed.";
        case Message.AdmOpenConnectionAlvatecError: return "The connection to the device could not be opened: ALVATEC server error.";
        case Message.AdmOpenConnectionUnassignedDgwError: return "The connection to the device could not be opened: the diagnostic gateway is not assigned.";
        case Message.AdmOpenConnectionNotCompatibleNoDgwSupport: return "The connection to the device could not be opened: the ALVATEC server does not support diagnostic gateways.";
        case Message.AlvatecOpenConnectionError: return "The connection to the ALVATEC server could not be opened.";
        case Message.AlvatecTransactionErrorInvalidHandle: return "A transaction with the ALVATEC server failed: invalid handle.";
        case Message.AlvatecTransactionErrorShuttingDown: return "A transaction with the ALVATEC server failed: the ALVATEC server is shutting down.";
        case Message.PrmIdInvalid: return "The PRM ID is invalid.";
        case Message.ScanPortPortDoesNotExist: return "The port cannot be scanned: it does not exist.";
        case Message.ScanPortPortOpenFailed: return "The port cannot be scanned: it could not be opened.";
        case Message.AlvatecConfigurationPortNotConfigured: return "The port is not configured in the ALVATEC server.";
        case Message.PortTransactionError: return "Communication on the port failed.";
        case Message.PortFFTransactionError: return "Communication on the port failed. Check the connection of the FieldFox.";
        case Message.PortTransactionErrorOpenFailed: return "Communication on the port failed: the port could not be opened.";
        case Message.PortTransactionErrorDoesNotExist: return "Communication on the port failed: the port does not exist.";
        case Message.PortTransactionErrorDgwNotReachable: return "Communication on the port failed: the diagnostic gateway is not reachable.";
        case Message.PortOpenConnectionErrorZenraFenInFFMode: return "The connection could not be opened: the device is in FF mode.";
        case Message.AdmOpenConnectionPortError: return "The connection to the device could not be opened: port error.";
        case Message.AdmOpenConnectionPortErrorDoesNotExist: return "The connection to the device could not be opened: the port does not exist.";
        case Message.AdmOpenConnectionPortErrorDgwAlreadyUsed: return "The connection to the device could not be opened: the diagnostic gateway is already in use.";
        case Message.PortOpenConnectionDgwNotReachable: return "The connection could not be opened: the diagnostic gateway is not reachable.";
        case Message.UnknownTransactionError: return "Communication with the device failed.";
        case Message.AdmOpenConnectionError: return "The connection to the device could not be opened.";
        case Message.AdmOpenConnectionErrorTimeout: return "The connection to the device could not be opened: the device does not answer.";
        case Message.AdmOpenConnectionErrorAlreadyLocked: return "The connection to the device could not be opened: the device is locked by another client.";
        case Message.AdmOpenConnectionErrorDgwDuplicateAddress: return "The connection to the device could not be opened: the address is used twice behind the diagnostic gateway.";
        case Message.AdmConnectionErrorTimeout: return "Communication with the device failed: the device does not answer.";
        case Message.AdmConnectionErrorDgwDuplicateAddress: return "Communication with the device failed: the address is used twice behind the diagnostic gateway.";
        case Message.FF_ERROR_CODE: return "The device reported a fieldbus error.";
        case Message.ConversionError: return "The response could not be converted.";
        default: return m.ToString();
      }
    }



    /// <summary>
    /// Packs the 13 arguments into p_parameters in the order the proxy unpacks them. A null context
    /// is replaced, and a disposed context throws.
    /// </summary>
    private void Sequence_ShowMessageInternal(SequenceContext context, Message m, object errorCause, byte modbusAddress, string comPortName, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, ushort errorCode, UInt32 exceptionCode, byte meiType, UInt32 lockingClientIpv4)
    {
  		if (context == null)
			context = new SequenceContext();
		
  	  if (context.IsDisposed())
				throw new ObjectDisposedException(
					"SequenceContext", 
					"Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again."
				);		

      context.ContextInformation.SequenceFunction=new SequenceFunction(Sequence_ShowMessageInternal_Proxy_972592FB);
      object[] p_parameters=new object[] { ((Message)(m)), errorCause, ((byte)(modbusAddress)), ((string)(comPortName)), ((string)(alvatecIpOrHost)), ((ushort)(alvatecTcpPort)), ((string)(alvatecProxyAddress)), ((ushort)(alvatecProxyPort)), ((enumSoapProxy)(alvatecProxyType)), ((ushort)(errorCode)), ((UInt32)(exceptionCode)), ((byte)(meiType)), ((UInt32)(lockingClientIpv4))
      };
      CoRoutine.ExecuteSequence(context, p_parameters); 
    }
    /// <summary>
    /// Starts the dialog sequence with the already-built message text as its only parameter.
    /// </summary>
    [Sequence()]

    protected virtual void Sequence_ShowErrorMessage(SequenceContext context, string message)
    {
  		if (context == null)
			context = new SequenceContext();
		
  	  if (context.IsDisposed())
				throw new ObjectDisposedException(
					"SequenceContext", 
					"Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again."
				);		

      context.ContextInformation.SequenceFunction=new SequenceFunction(Sequence_ShowErrorMessage_Proxy_0873495A);
      object[] p_parameters=new object[] { ((string)(message))
      };
      CoRoutine.ExecuteSequence(context, p_parameters); 
    }
    [SequenceImplementationFound(SequenceSynchronizationType.NonBlocking)]

    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_ShowErrorMessage_Proxy_0873495A(SequenceContext context)
    {
      object[] p_args = context.SequenceParameters;
      Sequence_ShowErrorMessage_Impl_0873495A(context, ((string)(p_args[ 0])));
    }

    /// <summary>
    /// Local variables do not survive a suspension. The title, the log array and the product are
    /// therefore pushed onto the context before waiting and popped again when the sequence resumes
    /// at any position other than 0.
    /// </summary>
    private void Sequence_ShowErrorMessage_Impl_0873495A(SequenceContext context, string message)
    {
      if(context.ExecutionPosition<0) throw new ExecutionNotStartedException();
      context.ExecutionState=SequenceContext.SequenceExecutionState.Running;
      string title__ = null;
      object[] msgButtons__ = null;
      DmaConst.EProduct product__ = _product;
      switch(context.ExecutionPosition)
      {
      case 0: break;
      default:
				// Restore required objects
        product__ = (DmaConst.EProduct) context.PopObject(); // temp.pop: Variable 'product'
				msgButtons__ = (object[]) context.PopObject(); // temp.pop: Variable 'msgButtons'
				title__ = (string) context.PopObject(); // temp.pop: Variable 'title'
        break;
      }

      switch(context.ExecutionPosition)
      {
      case 0: 
        if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        // This array only carries the message into the trace call. No buttons are passed to the
        // server.
        msgButtons__ = new object[] { message };
        LogTrace.Method.Enter(this, "Sequence_ShowErrorMessage", msgButtons__);
				// Without a messaging server, the sequence ends at position 0 without sending a
				// request or checking a response.
				if (_server == null)
        {
          context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
          return;
        }

        product__ = _product;
					// Any product not listed gets the title "HD2-DM-A".
					switch (product__)
					{
						case DmaConst.EProduct.DM_AM:
							title__ = "DM-AM"; 
							break;
						case DmaConst.EProduct.FDH_1:
							title__ = "FDH-1";
							break;
						case DmaConst.EProduct.AlvatecPort:
							title__ = "ALVATEC Port";
							break;
						case DmaConst.EProduct.ALVATEC:
							title__ = "QuameRen Diagnostic Server";
							break;
						default:
							title__ = "HD2-DM-A";
							break;
					}
					// Both strings are wrapped as UnlocalizedString, because GetMessageText has
					// already localized the text.
					_server.ShowErrorMessageRequest(context.RequestIdentifier, new LocalizedStringValue(new UnlocalizedString(title__)), new LocalizedStringValue(new UnlocalizedString(message))); 
          context.Yield(); if (context.WaitForResponse(1)) {
  					// Saved here only on the path where the sequence suspends. The pops at
  					// re-entry restore them.
  					context.PushObject((object)title__); // temp.push: Variable 'title' 
  					context.PushObject((object)msgButtons__); // temp.push: Variable 'msgButtons' 
  					context.PushObject((object)product__); // temp.push: Variable 'product' 

            ((object[])context.SequenceParameters)[ 0] = message;
            return;
          }
        context.BreakAfterYield=true;
        break; 

      case 1: break;

      // Negative positions were rejected at the top, so this only catches positions after the end.
      default: if(context.ExecutionPosition>1) throw new ExecutionFinishedException(); break;
      }
      if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
      // Fails the DbC check if the answer that resumed the sequence is not a
      // ShowErrorMessageResponse.
      DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
      context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Returns true to drop a message. The checks run in this order: layer filter, always show
    /// SetAlvatecConfigurationFailed, exact repeat of _lastMessage, repeat within a group, and
    /// no-DGW follow-ups. For example, a last message of AdmOpenConnectionErrorTimeout followed by
    /// AdmConnectionErrorTimeout falls in the same group, so the second is dropped.
    /// </summary>
    private bool SuppressMessage(Message msg)
    {
      // ConversionError skips the layer filter and so shows whatever layers are enabled.
      if( msg != Message.ConversionError)
      {
        // For example, PortTransactionError is 0x02000001, and masking it with 0x7F000000 gives
        // 0x02000000, which equals _portMessages.
        int msgLayer = ((int)(msg) & _messageLayerMask);
        if(msgLayer == _alvatecMessages)
        {
          if( (_commLayer & ModbusCommunicationLayer.Alvatec) == 0 )
          {
            return true;
          }
        }
        else if (msgLayer ==  _portMessages)
        {
          if( (_commLayer & ModbusCommunicationLayer.Port) == 0 )
          {
            return true;
          }
        }
        else if (msgLayer == _deviceMessages)
        {
          if( (_commLayer & ModbusCommunicationLayer.Device) == 0 )
          {
            return true;
          }
        }
      }

      // SOAP errors can only show after a locking was made, therefore we must always show these errors 
      if(msg == Message.SetAlvatecConfigurationFailed)
        return false;

      // Because _lastMessage starts as NoError, a NoError message is dropped until something else
      // has been shown.
      if(msg == _lastMessage)
      {
        // if the last message was the same, supress it
        return true;
      }
      
      // The device-layer connection failures form one group. After any of them, another from the
      // group is dropped until a different message or a reset comes in.
      if(AreCurrentAndLastMessageOneOfThese(msg, Message.AdmConnectionErrorTimeout, Message.AdmOpenConnectionError, Message.AdmOpenConnectionErrorAlreadyLocked, Message.AdmOpenConnectionErrorDgwDuplicateAddress, Message.AdmOpenConnectionErrorTimeout, Message.AdmConnectionErrorDgwDuplicateAddress, Message.UnknownTransactionError))
        return true;


      // The two diagnostic-gateway-not-reachable messages, one from opening and one from a
      // transaction, count as one.
      if(AreCurrentAndLastMessageOneOfThese(msg, Message.PortTransactionErrorDgwNotReachable, Message.PortOpenConnectionDgwNotReachable))
        return true;

      // The port open and transaction failures form one group.
      if(AreCurrentAndLastMessageOneOfThese(msg, Message.AdmOpenConnectionPortError, Message.AdmOpenConnectionPortErrorDoesNotExist, Message.AdmOpenConnectionPortErrorDgwAlreadyUsed, Message.PortTransactionErrorOpenFailed, Message.PortTransactionErrorDoesNotExist, Message.PortTransactionError))
        return true;

      // ALVATEC connection and transaction failures are grouped in the same way.
      if(AreCurrentAndLastMessageOneOfThese(msg, Message.AdmOpenConnectionAlvatecError, Message.AlvatecOpenConnectionError, Message.AlvatecTransactionErrorShuttingDown, Message.AlvatecTransactionErrorInvalidHandle, Message.AlvatecTransactionError, Message.AlvatecServerNotAvailable, Message.AlvatecServerConnectionLost))
        return true;

      // Only this direction is checked. A NoDgwSupport message that follows NotCompatible or
      // Outdated is still shown.
      if(_lastMessage == Message.AlvatecServerNotCompatibleNoDgwSupport || _lastMessage == Message.AdmOpenConnectionNotCompatibleNoDgwSupport)
      {
        if(msg == Message.AlvatecServerNotCompatible || msg == Message.AlvatecServerOutdated)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Returns true only when both the current message and _lastMessage are in the group. For a
    /// group {A, B}, current A with last B gives true, while current A with last C gives false. An
    /// empty group gives false.
    /// </summary>
    private bool AreCurrentAndLastMessageOneOfThese(Message current, params Message[] messageGroup) 
    {
      bool currentFound = false;
      bool lastFound = false;
      foreach(Message m in messageGroup)
      {
        if(current == m)
          currentFound = true;
        if(_lastMessage ==  m)
          lastFound = true;
      }
      if(currentFound) return lastFound;
      return false;
    }

    /// <summary>
    /// If the mutex is free, the reset happens at once. Otherwise it is marked pending and applied
    /// when the running show sequence ends.
    /// </summary>
    public void ResetMessage()
    {
      if(_mutex.TryWait()) {
        _lastMessage = Message.NoError;
        _mutex.ReleaseMutex();
      }
      else
      {
        _resetMessagePending = true;
      }
    }
    /// <summary>
    /// The nulls and zeros are the values that GetMessageText treats as "no detail", so only the
    /// message text is shown.
    /// </summary>
    public void ShowMessage(Message msg)
    {
      ShowMessageInternal(msg, null, 0, null, null, 0, null, 0, enumSoapProxy.NoProxy, 0, 0, 0, 0);
    }
    public void ShowMessage(Message msg, object errorCause)
    {
      ShowMessageInternal(msg, errorCause, 0, null, null, 0, null, 0, enumSoapProxy.NoProxy, 0, 0, 0, 0);
    }
    /// <summary>
    /// Shows the given message with the cause and the error line. It performs no mapping from the
    /// codes.
    /// </summary>
    public void ShowCommErrorMessage(Message msg, LocalizedString errorCause, ushort errorCode, UInt32 exceptionCode)
    {
      ShowMessageInternal(msg, errorCause, 0, null, null, 0, null, 0, enumSoapProxy.NoProxy, errorCode, exceptionCode, 0, 0);
    }
    /// <summary>
    /// The failed request is both the cause, which adds no text line, and the source of the Modbus
    /// address.
    /// </summary>
    public void ShowCommErrorMessage(ModbusRequest failedMBRequest, MBError err, string comPort)
    {
      DbC.RequireParameterNotNull(this, err);
      ShowCommErrorMessage(failedMBRequest, failedMBRequest.ModbusAddress, err.ErrorCode, err.ExceptionCode, err.MeiType, comPort);
    }
    /// <summary>
    /// Maps the codes like the full overload, without ALVATEC server or proxy details.
    /// </summary>
    private void ShowCommErrorMessage(object errorCause, byte modbusAddress, ushort errCode, UInt32 exCode, byte meiType, string comPort)
    {
      ShowCommErrorMessage(errorCause, modbusAddress, errCode, exCode, meiType, comPort, null, 0, null, 0, enumSoapProxy.NoProxy);
    }
    private void ShowCommErrorMessage(object errorCause, byte modbusAddress, ushort errCode, UInt32 exCode, byte meiType, string comPort, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType)
    {
      // An error code that AlvatecErrorCode does not define falls back to AlvatecServerProxy,
      // which is mapped to the device-layer messages further down.
      AlvatecErrorCode errCodeEnum = AlvatecErrorCode.AlvatecServerProxy;// stating that the error type is not known
      if(Enum.IsDefined(typeof(AlvatecErrorCode), (int)errCode))
        errCodeEnum = (AlvatecErrorCode)errCode;

      // Exception codes that are not defined become Unknown, which always takes the
      // default branch of each inner switch.
      AlvatecExceptionCode exCodeEnum = AlvatecExceptionCode.Unknown;
      if(Enum.IsDefined(typeof(AlvatecExceptionCode), (int)exCode))
        exCodeEnum = (AlvatecExceptionCode)exCode;

      // Every branch assigns msg. For example, a Port error with PF_ErrorHessian_Timeout maps to
      // PortTransactionErrorDgwNotReachable, and a Device error with System_ErrorTimeout maps to
      // AdmConnectionErrorTimeout.
      Message msg;
      switch(errCodeEnum)
      {
        case AlvatecErrorCode.Port:
          // Connection errors are reported as port messages, so a COM port name is required unless
          // this instance does not show port-layer messages. In that case the message is filtered out.
          DbC.Require(this, comPort != null || (_commLayer & ModbusCommunicationLayer.Port) == 0, 
            new LazyString("No COM port given although COM port error message shall be shown. ComPort: ", comPort, 
                            ", modbusAddress: ", modbusAddress, ", _commLayer: ", _commLayer, ", errCode: ", errCode,
                            ", exCode: ", exCode)
            );
          switch(exCodeEnum)
          {
            case AlvatecExceptionCode.System_ErrorOpenFailed:
              msg = Message.PortTransactionErrorOpenFailed; 
              break;
            case AlvatecExceptionCode.PF_ErrorPortDoesNorExist:
              msg = Message.PortTransactionErrorDoesNotExist; 
              break;
            case AlvatecExceptionCode.PF_ErrorHessian_Timeout:
            case AlvatecExceptionCode.PF_ErrorHessian_BadResponseData:// connect and no response from CoNneXlink
              msg = Message.PortTransactionErrorDgwNotReachable; 
              break; 
            case AlvatecExceptionCode.PF_ErrorDgw_InFFMode:
              msg = Message.PortOpenConnectionErrorZenraFenInFFMode; 
              break; 
            default:
              msg = Message.PortTransactionError; 
              break;
          }
          break;
        // The three ALVATEC error codes share one mapping. Port open or port-missing exceptions
        // map to the ScanPort messages, and any other exception maps to AlvatecTransactionError.
        case AlvatecErrorCode.AlvatecSvr:
        case AlvatecErrorCode.AlvatecSystem:
        case AlvatecErrorCode.AlvatecCommService:
          switch (exCodeEnum)
          {
            case AlvatecExceptionCode.System_ErrorOpenFailed:
            case AlvatecExceptionCode.PF_ErrorPortOpenFailed:
              msg = Message.ScanPortPortOpenFailed; 
              break;
            case AlvatecExceptionCode.PF_ErrorPortDoesNorExist:
              msg = Message.ScanPortPortDoesNotExist; 
              break;
            case AlvatecExceptionCode.PF_ErrorAlvatecIsShuttingDown:
              msg = Message.AlvatecTransactionErrorShuttingDown; 
              break;
            case AlvatecExceptionCode.System_ErrorInvalidHandle:
              msg = Message.AlvatecTransactionErrorInvalidHandle; 
              break;
            case AlvatecExceptionCode.System_SockConnectionRefused:
              msg = Message.AlvatecServerNotAvailable;
              break;
            case AlvatecExceptionCode.PF_ErrorDgwNotSupported:
              msg = Message.AlvatecServerNotCompatibleNoDgwSupport;
              break;
            default:
              msg = Message.AlvatecTransactionError; 
              break;
          }
          break;
        // Fails the DbC check, then sets NoError so that msg stays assigned. The value then goes
        // through ShowMessageInternal like any other.
        case AlvatecErrorCode.Invalid:
          DbC.Fail(this, "not implemented: ALVATEC should not send this error via SOAP: " + errCodeEnum);
          msg = Message.NoError;
          break;
        case AlvatecErrorCode.AlvatecServerProxy:
        case AlvatecErrorCode.Device:
        {
          switch(exCodeEnum)
          {
            case AlvatecExceptionCode.System_ErrorTimeout:
              msg = Message.AdmConnectionErrorTimeout; 
              break;
            case AlvatecExceptionCode.PF_ErrorDgw_AddressConflict:
              msg = Message.AdmConnectionErrorDgwDuplicateAddress;
              break;
            default:
              msg = Message.UnknownTransactionError;
              break;
          }
          break;
        }
        default:
          DbC.Fail(this, "unhandled enum: " + errCodeEnum);
          msg = Message.NoError;
          break;
      }
      // The lock address is 0, so transaction errors never add a "Locked by" line.
      ShowMessageInternal(msg, errorCause, modbusAddress, comPort, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, errCode, exCode, meiType, 0);
    }
    /// <summary>
    /// Shows the open error without ALVATEC server or proxy details.
    /// </summary>
    public void ShowOpenErrorMessage(ModbusOpenRequestParameters failedOpenReq, MBError err, string comPort,  byte modbusAddress)
    {
      ShowOpenErrorMessage(failedOpenReq, err, comPort, modbusAddress, null, 0, null, 0, enumSoapProxy.NoProxy);
    }
    /// <summary>
    /// Maps open failures to the Adm and Open messages rather than the transaction messages. A
    /// request marked MayFail returns before mapping, so it shows nothing and leaves _lastMessage
    /// unchanged.
    /// </summary>
    public void ShowOpenErrorMessage(ModbusOpenRequestParameters failedOpenReq, MBError err, string comPort,  byte modbusAddress, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType)
    {
      DbC.RequireParameterNotNull(this, err);
      if(failedOpenReq.MayFail)
        return;
      Message msg;
      // Switches on the raw code. A value not named in a case goes to the default and yields
      // AlvatecOpenConnectionError.
      switch(err.ErrorCode)
      {
        case (ushort)AlvatecErrorCode.Device:
          if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDmaAlreadyLocked)
            msg = Message.AdmOpenConnectionErrorAlreadyLocked;
          else if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.System_ErrorTimeout)
            msg = Message.AdmOpenConnectionErrorTimeout;
          else if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDgw_AddressConflict)
            msg = Message.AdmOpenConnectionErrorDgwDuplicateAddress;
          else
            msg = Message.AdmOpenConnectionError;
          break;
        case (ushort)AlvatecErrorCode.Port: 
          DbC.Require(this, comPort != null || (_commLayer & ModbusCommunicationLayer.Port) == 0, 
            new LazyString("No COM port given although COM port error message shall be shown. ComPort: ", comPort, 
                            ", modbusAddress: ", modbusAddress, ", _commLayer: ", _commLayer, ", Error: ", err,
                            ", failedOpenReq: ", failedOpenReq)
            );
          if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorPortDoesNorExist)
            msg = Message.AdmOpenConnectionPortErrorDoesNotExist;
          else if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDgwLocked)
            msg = Message.AdmOpenConnectionPortErrorDgwAlreadyUsed;
          else if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDgw_InFFMode)
            msg = Message.PortOpenConnectionErrorZenraFenInFFMode;
          else if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorHessian_BadResponseData)
            msg = Message.PortOpenConnectionDgwNotReachable;
          else
            msg = Message.AdmOpenConnectionPortError;
          break;
        // PortIsNotConfigured wins first. Otherwise, a port name together with a non-zero address
        // gives the device-specific Adm messages. For example, "COM3" with address 0 gives
        // AlvatecOpenConnectionError.
        case (ushort)AlvatecErrorCode.AlvatecSvr:
          if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorPortIsNotConfigured)
          {
            // This checks the ALVATEC layer instead of the port layer, because
            // AlvatecConfigurationPortNotConfigured is an ALVATEC-layer message value.
            DbC.Require(this, comPort != null || (_commLayer & ModbusCommunicationLayer.Alvatec) == 0, 
              new LazyString("No COM port given although COM port error message shall be shown. ComPort: ", comPort, 
                              ", modbusAddress: ", modbusAddress, ", _commLayer: ", _commLayer, ", Error: ", err,
                              ", failedOpenReq: ", failedOpenReq)
              );
            
            msg = Message.AlvatecConfigurationPortNotConfigured;
          }
          else if(comPort != null && modbusAddress != 0)
          {
            if(err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorConfigFaultUnassignedDgw) // DHW does not support assigned Devices when this error is thrown
              msg = Message.AdmOpenConnectionUnassignedDgwError;
            else if (err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDgwNotSupported)
              msg = Message.AdmOpenConnectionNotCompatibleNoDgwSupport;
            else
              msg = Message.AdmOpenConnectionAlvatecError;
          }
          else
            msg = Message.AlvatecOpenConnectionError;
          break;
        case (ushort)AlvatecErrorCode.AlvatecSystem:
        case (ushort)AlvatecErrorCode.AlvatecCommService:
          if(comPort != null && comPort.StartsWith("fdsh://") && 
            err.ExceptionCode == (UInt32)AlvatecExceptionCode.PF_ErrorDgwNotSupported)
            msg = Message.AlvatecServerNotCompatibleNoDgwSupport;
          else
            msg = Message.AlvatecOpenConnectionError;
          break;
        default: 
          msg = Message.AlvatecOpenConnectionError;
          break;
      }
      // Passes err.LockedBy, so an already-locked device can show the address of the client that
      // holds it.
      ShowMessageInternal(msg, failedOpenReq, modbusAddress, comPort, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, err.ErrorCode, err.ExceptionCode, err.MeiType, err.LockedBy);
    }

    /// <summary>
    /// Same as the next overload, with no COM port.
    /// </summary>
    public void ShowAlvatecCommError(object errorCause, CoDIAException exception, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType)
    {
      ShowAlvatecCommError(errorCause, exception, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, null);
    }
    public void ShowAlvatecCommError(object errorCause, CoDIAException exception, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, string comPort)
    {
      // A CoDIAException of any other type gives null here, so the default codes are used.
      AlvatecCommunicationException alvatecEx = exception as AlvatecCommunicationException;
      // 261 is the error code used when the exception is not an AlvatecCommunicationException. Its
      // exception code then stays 0.
      ushort errorCode = (ushort)AlvatecErrorCode.AlvatecServerProxy;
      UInt32 exceptionCode = 0;
      if(alvatecEx != null)
      {
        // 0xFFFF from the exception is mapped to 258 before the lookup, so local connection errors
        // go through the AlvatecErrorCode mapping with a defined code.
        if(alvatecEx.ErrorCode == (ushort)AlvatecErrorCode.Invalid)// connex local error
          errorCode = (ushort)AlvatecErrorCode.AlvatecSvr;
        else 
          errorCode = alvatecEx.ErrorCode;
        exceptionCode = alvatecEx.ExceptionCode;
      }
      // The Modbus address and MEI type are 0 because these errors come from the ALVATEC server, not
      // from a device request.
      this.ShowCommErrorMessage(errorCause, 0, errorCode, exceptionCode, 0, comPort, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType);
    }
    /// <summary>
    /// Shows the given message with the ALVATEC details and both codes. No mapping from the codes
    /// is done.
    /// </summary>
    public void ShowAlvatecCommError(object errorCause, Message msg, string alvatecIpOrHost, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType, ushort errorCode, UInt32 exceptionCode)
    {
      ShowMessageInternal(msg, errorCause, 0, null, alvatecIpOrHost, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, errorCode, exceptionCode, 0, 0);
    }

  }
}
