/*
 * Coordinates an online host and an offline host through resumable sequences run by CoRoutine, and
 * routes their subscription data. Each public Sequence_ method packs its arguments into an object
 * array and hands a proxy to CoRoutine.ExecuteSequence. The proxy unpacks them and calls an _Impl
 * method, which reads context.ExecutionPosition to decide which yield point it is resuming from.
 * Before returning at a pending yield, an Impl pushes its locals onto the context and writes its
 * parameters back into SequenceParameters; the next entry pops them in reverse order. Function
 * execution replaces a missing or unusable host and keeps the container GUI disabled until the
 * function completes. Termination unsubscribes a host's subscriptions before terminating and
 * disposing it, while notifications from the one shared subscription client are routed to handlers
 * by subscription id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.StandAloneHost;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Services.Application.DataAccess;
using FunctionDescriptor = PrireLin.DataTypes.FunctionDescriptor;

namespace Briririx.Fdh1.Shared
{
  /// <summary>
  /// This class is responsible for providing an interface for executing 
  /// host sequences. The HostManager class manages the instantiation 
  /// of the online and the offline host and executes functions on them, 
  /// creating a new host where necessary.
  /// 
  /// The HostManager also collects the menu functions provided by each 
  /// host and manages the data subscriptions made on the hosts.
  /// </summary>
  public class HostManager 
  {
    /// <summary>
    /// Shared by all instances. Wherever ProcessAtomaticBreak returns true for a context, the Impl
    /// methods below call Debugger.Break, so each marked region is a point where a debugger can
    /// stop inside a resumable sequence.
    /// </summary>
    private static AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
    #region private fields
    /// <summary>
    /// Current online host. Sequence_ExecuteFunction replaces it when it is null, disposed, fatally
    /// failed or finished, and Sequence_TerminateOnlineHost sets it to null after termination.
    /// </summary>
    private Fdh1Host _onlineHost;
    /// <summary>
    /// Current offline host, with the same replacement and clearing rules as the online one, driven
    /// by the offline sequences.
    /// </summary>
    private Fdh1Host _offlineHost;
    /// <summary>
    /// Built with null arguments in the constructor and never executed or terminated here. It only
    /// backs HostRuntimeInformation and ResourceManager, so those are available before any real
    /// host exists.
    /// </summary>
    private readonly Fdh1Host _dummyHost;
    /// <summary>
    /// Disabled at the start of every manager-level function execution and enabled at its end. It
    /// is also handed to each newly created host.
    /// </summary>
    private readonly IContainerFormBase _containerForm;

    /// <summary>
    /// Contains an array of FunctionDescription objects that identify the externally executable functions for each host in the system.
    /// </summary>
    private readonly Dictionary<IHost, FunctionDescriptor[]> _functions = new Dictionary<IHost, FunctionDescriptor[]>();

    /// <summary>
    /// Subscription ids per host, appended when a subscribe response arrives.
    /// Sequence_TerminateHost copies and clears a host's list before unsubscribing each id; the key
    /// itself stays in the dictionary.
    /// </summary>
    private readonly Dictionary<IHost, List<int>> _subscriptions = new Dictionary<IHost, List<int>>();
    /// <summary>
    /// Maps a subscription id to the callback that PublishedHandler invokes. An id is removed just
    /// before its unsubscribe request is sent, so later notifications for it are dropped.
    /// </summary>
    private readonly Dictionary<int, PublishedSubscriptionDataHandler> _subscriptionHandlers = new Dictionary<int, PublishedSubscriptionDataHandler>();
    /// <summary>
    /// One client is shared by every host. Its Published event is wired once in the constructor,
    /// and the client is passed to each host when a subscription service is requested. All
    /// notifications therefore arrive through PublishedHandler and are told apart only by
    /// subscription id.
    /// </summary>
    private readonly BaseSubscriptionClient _bsClient = new BaseSubscriptionClient() ;

    /// <summary>
    /// Cache of each host's subscription server. It is filled on the first registration for that
    /// host and removed after the host is disposed, so later registrations for the same host skip
    /// the service request.
    /// </summary>
    private readonly Dictionary<IHost, IBaseSubscriptionServer> _bsServers = new Dictionary<IHost, IBaseSubscriptionServer>();
    #endregion

    #region constructors

    /// <summary>
    /// The client handler is attached once here, so every later subscription, on whichever host,
    /// reports through PublishedHandler.
    /// </summary>
    public HostManager( IContainerFormBase containerForm )
    {
      _containerForm = containerForm;
      _bsClient.Published += PublishedHandler;
      _dummyHost = new Fdh1Host( null);
    }

    #endregion

    /// <summary>
    /// Both this and ResourceManager read from the dummy host, so they do not change when the
    /// online or offline host is replaced.
    /// </summary>
    public HostRuntimeInformation HostRuntimeInformation => _dummyHost.HostRuntimeInformation;

    public IResourceManager ResourceManager => _dummyHost.ResourceManager;

    /// <summary>
    /// Domain given to the contexts that ExecuteOnlineFunction creates.
    /// </summary>
    public string SequenceDomain => "HostManager";

    /// <summary>
    /// Returns null before the first online execution and after termination; the offline getter
    /// below behaves the same way.
    /// </summary>
    public Fdh1Host GetOnlineHost() => _onlineHost;

    public Fdh1Host GetOfflineHost() => _offlineHost;

    #region sequences

    /// <summary>
    /// Resume points are 0 for the first entry and 1 after the host's function completes; any other
    /// value throws. This calls the online host's own Sequence_ExecuteFunction rather than the
    /// manager's. It therefore never creates a host and never disables the GUI, and it simply
    /// finishes when no online host exists.
    /// </summary>
    private void Sequence_ExecuteToggleServiceMode_Impl_2B168FD6(SequenceContext context)
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        if( _onlineHost == null )
        {
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;
        }
        _onlineHost.Sequence_ExecuteFunction( context. NewChild( ) , "ToggleServiceMode" ) ;
        context.Yield( ) ;
        // When WaitForResponse(1) returns true the child is still pending and the method returns;
        // re-entry at position 1 skips straight to the finish below. Otherwise execution carries
        // on within this call.
        if( context.WaitForResponse( 1 ) ) return;
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Proxies restore typed arguments from SequenceParameters. On re-entry those slots hold
    /// whatever the Impl wrote back before suspending.
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_ExecuteToggleServiceMode_Proxy_2B168FD6(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_ExecuteToggleServiceMode_Impl_2B168FD6(context);
    }

    /// <summary>
    /// Sequence that executes the "ToggleServiceMode" function on the 
    /// online host.
    /// </summary>
    public void Sequence_ExecuteToggleServiceMode(SequenceContext context)
    {
      // Every public Sequence_ wrapper follows this pattern. The proxy is recorded as the function
      // to run, and the arguments go into an object array whose order must match the indexes the
      // proxy casts.
      SequenceFunction realSequence = Sequence_ExecuteToggleServiceMode_Proxy_2B168FD6;
      // A null context is replaced by a fresh one, so callers can start a sequence without
      // building a context; a disposed context is rejected.
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Starts the function on a new context in the HostManager domain and returns without waiting
    /// for it. The online host is created if needed; with no persistence, a new host starts through
    /// Sequence_CreateNewDtm.
    /// </summary>
    public void ExecuteOnlineFunction(string function, IDictionary arguments = null)
    {
      var context = new SequenceContext(SequenceDomain);
      Sequence_ExecuteFunction(context, _onlineHost, function, true, arguments, null);
    }

    /// <summary>
    /// Executes a function on the online host 
    /// </summary>
    private void Sequence_ExecuteOnlineFunction_Impl_B3006626(SequenceContext context, string function, IDictionary arguments)
    {
      // There is a single resume point: position 1 follows completion of the child
      // Sequence_ExecuteFunction, which may have replaced _onlineHost.
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_ExecuteFunction(context.NewChild(), _onlineHost, function, true, arguments, null);
        context.Yield( ) ;
        // While the child is pending, function and arguments are written back so the proxy can
        // pass them again on re-entry at position 1.
        if( context.WaitForResponse( 1 ) )
        {
          ((object[])context.SequenceParameters)[0] = function;
          ((object[])context.SequenceParameters)[1] = arguments;
          return;
        }
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    private void Sequence_ExecuteOnlineFunction_Proxy_B3006626(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_ExecuteOnlineFunction_Impl_B3006626(context, (String)parameterList[0], (IDictionary)parameterList[1]);
    }

    /// <summary>
    /// Executes a function on the online host 
    /// </summary>
    public void Sequence_ExecuteOnlineFunction(SequenceContext context, string function, IDictionary arguments)
    {
      SequenceFunction realSequence = Sequence_ExecuteOnlineFunction_Proxy_B3006626;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
        function,
        arguments
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Resume points are 1 after the host's service request and 2 after the subscribe request. At
    /// 0, a cached server for the host is reused; otherwise the host is asked for one through the
    /// shared client, and the result is cached. The subscription id from the response is then
    /// recorded for the host and bound to the handler.
    /// </summary>
    private void Sequence_RegisterSubscriptionData_Impl_B18DB87D(SequenceContext context, string port, Fdh1Host host, DataReference[] references, PublishedSubscriptionDataHandler handler)
    {
      IBaseSubscriptionServer server = null;
      BaseSubscriptionClientData.SubscribeResponse response = null;
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // Locals survive a suspension only on the context stack. SaveRegisterSubscriptionDataState
      // pushed server and then response, so they pop in reverse order.
      if (context.ExecutionPosition != 0)
      {
        response = (BaseSubscriptionClientData.SubscribeResponse)context.PopObject();
        server = (IBaseSubscriptionServer)context.PopObject();
      }
      if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 2)
      {
        // True when re-entered at 1, and set below when the service request completed within this
        // call, so both paths read the new server in the same block.
        bool serviceRequested = context.ExecutionPosition == 1;
        if (!serviceRequested)
        {
          #region << :Mikrosequence: >>

          if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
          #endregion
          // A cache hit skips position 1 entirely and leaves serviceRequested false.
          if (_bsServers.ContainsKey(host))
          {
            server = _bsServers[host];
          }
          else
          {
            host.Sequence_RequestBSService(context.NewChild(), port, _bsClient);
            context.Yield();
            if (context.WaitForResponse(1))
            {
              // server and response are still null here, but they are pushed anyway so the pops on
              // re-entry stay balanced.
              SaveRegisterSubscriptionDataState(context, server, response, port, host, references, handler);
              return;
            }
            context.BreakAfterYield = true;
            serviceRequested = true;
          }
        }
        if (serviceRequested)
        {
          #region << :Mikrosequence: >>
          if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
          #endregion
          // The child's result carries the server the host returned; caching it here lets later
          // registrations for this host skip the request.
          server = (IBaseSubscriptionServer)context.ExecutionResult.Result.ToObject();
          _bsServers[host] = server;
        }
        // Sent with this context's own request identifier rather than a child context, so the
        // answer is read below from this sequence's ExecutionResult.
        server.SubscribeRequest(context.RequestIdentifier, references);
        context.Yield();
        if (context.WaitForResponse(2))
        {
          SaveRegisterSubscriptionDataState(context, server, response, port, host, references, handler);
          return;
        }
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      // Reached on re-entry at 2, or directly when the answer came within this call. For example,
      // SubscriptionId 5 adds 5 to the host's list and routes later notifications with id 5 to
      // handler; a repeated id overwrites the earlier handler.
      response = context.ExecutionResult.Result as BaseSubscriptionClientData.SubscribeResponse;
      if (!_subscriptions.ContainsKey(host)) _subscriptions[host] = new List<int>();
      _subscriptions[host].Add(response.SubscriptionId);
      _subscriptionHandlers[response.SubscriptionId] = handler;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// The pushes must mirror the pops at the top of the Impl (server first, response second). The
    /// parameter slots must match the order in which the proxy casts them.
    /// </summary>
    private static void SaveRegisterSubscriptionDataState(SequenceContext context, IBaseSubscriptionServer server, BaseSubscriptionClientData.SubscribeResponse response, string port, Fdh1Host host, DataReference[] references, PublishedSubscriptionDataHandler handler)
    {
      context.PushObject(server);
      context.PushObject(response);
      ((object[])context.SequenceParameters)[0] = port;
      ((object[])context.SequenceParameters)[1] = host;
      ((object[])context.SequenceParameters)[2] = references;
      ((object[])context.SequenceParameters)[3] = handler;
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the port's data access server answers the subscribe request before the yield
    private void Sequence_RegisterSubscriptionData_Proxy_B18DB87D(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_RegisterSubscriptionData_Impl_B18DB87D(context, (string)parameterList[0], (Fdh1Host)parameterList[1], (DataReference[])parameterList[2], (PublishedSubscriptionDataHandler)parameterList[3]);
    }

    /// <summary>
    /// port is used only when a new subscription server has to be requested from the host;
    /// references go into the subscribe request, and handler receives the resulting notifications.
    /// </summary>
    public void Sequence_RegisterSubscriptionData(SequenceContext context, string port, Fdh1Host host, DataReference[] references, PublishedSubscriptionDataHandler handler)
    {
      SequenceFunction realSequence = Sequence_RegisterSubscriptionData_Proxy_B18DB87D;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      object[] parameters = new Object[]
      {
        port,
        host,
        references,
        handler
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// A generic function to execute a function on the offline host.
    /// </summary>
    /// <param name="context">The context the sequence gets executed in.</param>
    /// <param name="function">The function to execute.</param>
    /// <param name="arguments">The functions optional arguments as a dictionary.</param>
    /// <param name="persistence">
    /// Optional byte array containing the persistence of a host running a 
    /// workbench. If this parameter is provided and a new host gets created, 
    /// the persistent data is loaded before the actual function gets executed. 
    /// </param>
    private void Sequence_ExecuteOfflineFunction_Impl_47E9D4F8(SequenceContext context, string function, IDictionary arguments, byte[] persistence)
    {
      // Same shape as the online variant, but it targets _offlineHost with isOnline false, so any
      // replacement host is stored in _offlineHost.
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_ExecuteFunction(context.NewChild(), _offlineHost, function, false, arguments, persistence);
        context.Yield();
        // persistence is saved in the third slot, alongside function and arguments, so the proxy
        // can recast it as byte[] on re-entry.
        if (context.WaitForResponse(1))
        {
          ((object[])context.SequenceParameters)[0] = function;
          ((object[])context.SequenceParameters)[1] = arguments;
          ((object[])context.SequenceParameters)[2] = persistence;
          return;
        }
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    private void Sequence_ExecuteOfflineFunction_Proxy_47E9D4F8(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_ExecuteOfflineFunction_Impl_47E9D4F8(context, (String)parameterList[0], (IDictionary)parameterList[1], (Byte[])parameterList[2]);
    }

    /// <summary>
    /// A generic function to execute a function on the offline host.
    /// </summary>
    /// <param name="context">The context the sequence gets executed in.</param>
    /// <param name="function">The function to execute.</param>
    /// <param name="arguments">The functions optional arguments as a dictionary.</param>
    /// <param name="persistence">
    /// Optional byte array containing the persistence of a host running a 
    /// workbench. If this parameter is provided and a new host gets created, 
    /// the persistent data is loaded before the actual function gets executed. 
    /// </param>
    public void Sequence_ExecuteOfflineFunction(SequenceContext context, string function, IDictionary arguments, byte[] persistence)
    {
      SequenceFunction realSequence = Sequence_ExecuteOfflineFunction_Proxy_47E9D4F8;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
        function,
        arguments,
        persistence
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Two resume points: 1 after the offline host is terminated and 2 after the online one. The
    /// offline host always goes first; on re-entry at 1 the first block is skipped and only the
    /// online termination runs.
    /// </summary>
    private void Sequence_TerminateAll_Impl_EDAF2C4D(SequenceContext context)
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_TerminateOfflineHost(context.NewChild());
        context.Yield();
        if (context.WaitForResponse(1)) return;
        context.BreakAfterYield = true;
      }
      if (context.ExecutionPosition < 2)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_TerminateOnlineHost(context.NewChild());
        context.Yield();
        if (context.WaitForResponse(2)) return;
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    private void Sequence_TerminateAll_Proxy_EDAF2C4D(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_TerminateAll_Impl_EDAF2C4D(context);
    }

    public void Sequence_TerminateAll(SequenceContext context)
    {
      SequenceFunction realSequence = Sequence_TerminateAll_Proxy_EDAF2C4D;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// A null or stopped host is fine here, because the child sees a host that is not running and
    /// finishes at once.
    /// </summary>
    private void Sequence_TerminateOfflineHost_Impl_81C8E123(SequenceContext context)
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_TerminateHost(context.NewChild(), _offlineHost);
        context.Yield();
        if (context.WaitForResponse(1)) return;
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      // Cleared only after the child completes, whether or not the host was running, so the next
      // offline execution creates a fresh host.
      _offlineHost = null;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    private void Sequence_TerminateOfflineHost_Proxy_81C8E123(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_TerminateOfflineHost_Impl_81C8E123(context);
    }

    public void Sequence_TerminateOfflineHost(SequenceContext context)
    {
      SequenceFunction realSequence = Sequence_TerminateOfflineHost_Proxy_81C8E123;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Mirrors the offline case for _onlineHost. Afterwards, Sequence_ExecuteToggleServiceMode
    /// finishes without doing anything until an online function creates a new host.
    /// </summary>
    private void Sequence_TerminateOnlineHost_Impl_9E58CDA9(SequenceContext context)
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      if (context.ExecutionPosition < 1)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        Sequence_TerminateHost(context.NewChild(), _onlineHost);
        context.Yield();
        if (context.WaitForResponse(1)) return;
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      _onlineHost = null;
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    private void Sequence_TerminateOnlineHost_Proxy_9E58CDA9(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_TerminateOnlineHost_Impl_9E58CDA9(context);
    }

    public void Sequence_TerminateOnlineHost(SequenceContext context)
    {
      SequenceFunction realSequence = Sequence_TerminateOnlineHost_Proxy_9E58CDA9;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }
    #endregion

    #region public methods
    /// <summary>
    /// True when at least one host exists, is not disposed and has not reached Finished.
    /// </summary>
    public bool IsHostRunning()
    {
      return IsHostRunning(_offlineHost) || IsHostRunning(_onlineHost);
    }
    #endregion

    #region private methods

    /// <summary>
    /// HadFatalError is not checked here, unlike the replacement test in Sequence_ExecuteFunction.
    /// A failed host that has not finished still counts as running, so Sequence_TerminateHost will
    /// unsubscribe and terminate it.
    /// </summary>
    private bool IsHostRunning(IHost host)
    {
      return host != null && !host.IsDisposed && host.HostState != HostBase.HostStateEnum.Finished;
    }

    /// <summary>
    /// Receives a batch of notifications from the shared client and routes each one by subscription
    /// id. Ids with no registered handler, including those removed during termination, are skipped.
    /// </summary>
    private void PublishedHandler( PublishNotificationData[] data )
    {
      foreach( PublishNotificationData notification in data )
        if( _subscriptionHandlers.ContainsKey( notification.SubscriptionId ) )
        {
          // call the subscription handlers passing the notification data
          _subscriptionHandlers[ notification.SubscriptionId ]( notification.Data ) ;
        }
    }

    /// <summary>
    /// Resume points are 1 after Sequence_CreateNewDtm, 2 after Sequence_LoadPersistentData and 3
    /// after the function itself. The GUI is disabled at entry and enabled only when the function
    /// completes, so it stays disabled across every suspension. A replacement host is stored in the
    /// online or offline field before it is initialised.
    /// </summary>
    private void Sequence_ExecuteFunction_Impl_537230CB(SequenceContext context, Fdh1Host host, string function, bool isOnline, IDictionary arguments, byte[] persistence)
    {
      MemoryStream readStream = null;
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // Every save pushes readStream, even when it is null, so each re-entry pops exactly one
      // object.
      if (context.ExecutionPosition != 0)
      {
        readStream = (MemoryStream)context.PopObject();
      }
      if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();
      if (context.ExecutionPosition == 0)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        _containerForm.DisableGui();
        // Example: with _offlineHost null and persistence null, a host is created and runs
        // Sequence_CreateNewDtm; if that is still pending, the sequence resumes at 1. With
        // persistence set, the host loads from a stream over those bytes and resumes at 2 instead.
        if (host == null || host.IsDisposed || host.HadFatalError || host.HostState == HostBase.HostStateEnum.Finished)
        {
          // arguments reach a host only through this constructor. For an existing host they are
          // not passed on, because the host's Sequence_ExecuteFunction below takes only the
          // function name.
          host = new Fdh1Host(arguments);
          host.SetContainerForm(_containerForm);
          // Only newly created hosts are wired to HostOnMenuDataChanged, which keeps _functions
          // current for GetFunction.
          host.MenuDataChanged += HostOnMenuDataChanged;
          if (isOnline) _onlineHost = host; else _offlineHost = host;
          #region instantiate new host

          if (persistence == null)
          {
            host.Sequence_CreateNewDtm(context.NewChild());
            context.Yield();
            if (context.WaitForResponse(1))
            {
              // SaveExecuteFunctionState writes the new host into parameter slot 0, so on re-entry
              // the proxy hands back this host rather than the stale one the caller passed.
              SaveExecuteFunctionState(context, readStream, host, function, isOnline, arguments, persistence);
              return;
            }
            context.BreakAfterYield = true;
            #region << :Mikrosequence: >>
            if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
            #endregion
          }
          else
          {
            // The stream wraps the caller's byte array. It is closed after loading completes,
            // either just below or at resume point 2.
            readStream = new MemoryStream(persistence);
            host.Sequence_LoadPersistentData(context.NewChild(), readStream);
            context.Yield();
            if (context.WaitForResponse(2))
            {
              SaveExecuteFunctionState(context, readStream, host, function, isOnline, arguments, persistence);
              return;
            }
            context.BreakAfterYield = true;
            #region << :Mikrosequence: >>
            if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
            #endregion
            readStream.Close();
          }

          Log.Debug(this, "New host created " + host.HostSequenceDomain);

          #endregion
        }
      }
      else if (context.ExecutionPosition == 1)
      {
        #region << :Mikrosequence: >>
        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        // Re-entry after Sequence_CreateNewDtm: no stream was opened, so only the log line
        // remains.
        Log.Debug(this, "New host created " + host.HostSequenceDomain);
      }
      else if (context.ExecutionPosition == 2)
      {
        #region << :Mikrosequence: >>
        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        // Re-entry after loading: the stream popped from the context is the one opened above, and
        // it is closed now.
        readStream.Close();
        Log.Debug(this, "New host created " + host.HostSequenceDomain);
      }
      // Reached at 0 for an existing or freshly initialised host, or on re-entry at 1 or 2; it is
      // skipped at 3.
      if (context.ExecutionPosition < 3)
      {
        host.Sequence_ExecuteFunction(context.NewChild(), function);
        context.Yield();
        if (context.WaitForResponse(3))
        {
          SaveExecuteFunctionState(context, readStream, host, function, isOnline, arguments, persistence);
          return;
        }
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      // Re-enables the GUI that was disabled at the start; this point is reached only after the
      // host function has completed.
      _containerForm.EnableGui();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Pushes the single local that the Impl pops on re-entry and rewrites all five parameter slots
    /// in the proxy's order. Slot 2 holds isOnline boxed, and the proxy unboxes it as Boolean.
    /// </summary>
    private static void SaveExecuteFunctionState(SequenceContext context, MemoryStream readStream, Fdh1Host host, string function, bool isOnline, IDictionary arguments, byte[] persistence)
    {
      context.PushObject(readStream);
      ((object[])context.SequenceParameters)[0] = host;
      ((object[])context.SequenceParameters)[1] = function;
      ((object[])context.SequenceParameters)[2] = isOnline;
      ((object[])context.SequenceParameters)[3] = arguments;
      ((object[])context.SequenceParameters)[4] = persistence;
    }

    [SequenceImplementationFound]
    private void Sequence_ExecuteFunction_Proxy_537230CB(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_ExecuteFunction_Impl_537230CB(context, (Fdh1Host)parameterList[0], (String)parameterList[1], (Boolean)parameterList[2], (IDictionary)parameterList[3], (Byte[])parameterList[4]);
    }

    /// <summary>
    /// Executes a function on a host instantiating the host if necessary.
    /// </summary>
    private void Sequence_ExecuteFunction(SequenceContext context, Fdh1Host host, string function, bool isOnline, IDictionary arguments, byte[] persistence)
    {
      // Shared entry for the online, offline and direct execution paths. host may be null, which
      // makes the Impl create one.
      SequenceFunction realSequence = Sequence_ExecuteFunction_Proxy_537230CB;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
        host,
        function,
        isOnline,
        arguments,
        persistence
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Resume points are 1 after an unsubscribe request and 2 after the host's Sequence_Terminate.
    /// Subscriptions are removed one at a time before the host is terminated; then the host is
    /// disposed and its cached server dropped.
    /// </summary>
    private void Sequence_TerminateHost_Impl_5F465350(SequenceContext context, Fdh1Host host)
    {
      List<int> subscriptions = null;
      int i = 0;
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // The saves push subscriptions and then i, so i pops first.
      if (context.ExecutionPosition != 0)
      {
        i = (int)context.PopObject();
        subscriptions = (List<int>)context.PopObject();
      }
      if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
      if (context.ExecutionPosition == 0)
      {
        #region << :Mikrosequence: >>

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        // A host that is null, disposed or finished ends the sequence here. Nothing is
        // unsubscribed, terminated or disposed, and any _bsServers entry is left as it is.
        if (!IsHostRunning(host))
        {
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;
        }
        if (_subscriptions.ContainsKey(host))
        {
          // The loop walks a copy while the shared list is emptied at once. A host with no entry
          // leaves subscriptions null, and the loop is skipped.
          subscriptions = new List<int>(_subscriptions[host]);
          _subscriptions[host].Clear();
        }
      }
      else if (context.ExecutionPosition == 1)
      {
        #region << :Mikrosequence: >>
        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
        #endregion
        // The saved i is the index whose unsubscribe was pending, so it is advanced to the next
        // one. Example: with ids [7, 9], if unsubscribing 7 is pending, i=0 is saved; re-entry
        // makes it 1, and the loop continues with 9.
        i++;
      }
      if (context.ExecutionPosition < 2)
      {
        for (; subscriptions != null && i < subscriptions.Count; i++)
        {
          // The handler is dropped before the request, so notifications for this id are ignored
          // from here on. The server lookup succeeds because ids are recorded only after the
          // host's server has been cached.
          _subscriptionHandlers.Remove(subscriptions[i]);
          _bsServers[host].UnsubscribeRequest(context.RequestIdentifier, subscriptions[i]);
          context.Yield();
          if (context.WaitForResponse(1))
          {
            context.PushObject(subscriptions);
            context.PushObject(i);
            ((object[])context.SequenceParameters)[0] = host;
            return;
          }
          context.BreakAfterYield = true;
          #region << :Mikrosequence: >>
          if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
          #endregion
        }
        // Runs once every id is unsubscribed, whether the loop finished in one call or across
        // several re-entries.
        host.Sequence_Terminate(context.NewChild());
        context.Yield();
        if (context.WaitForResponse(2))
        {
          context.PushObject(subscriptions);
          context.PushObject(i);
          ((object[])context.SequenceParameters)[0] = host;
          return;
        }
        context.BreakAfterYield = true;
      }
      #region << :Mikrosequence: >>
      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) System.Diagnostics.Debugger.Break( );
      #endregion
      // Reached at 2, or when termination completes within this call; the popped subscriptions and
      // i are no longer needed.
      host.Dispose();
      _bsServers.Remove(host);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the host's subscription server answers the unsubscribe request before the yield
    private void Sequence_TerminateHost_Proxy_5F465350(SequenceContext context)
    {
      Object[] parameterList = context.SequenceParameters;
      Sequence_TerminateHost_Impl_5F465350(context, (Fdh1Host)parameterList[0]);
    }

    private void Sequence_TerminateHost(SequenceContext context, Fdh1Host host)
    {
      SequenceFunction realSequence = Sequence_TerminateHost_Proxy_5F465350;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = realSequence;
      Object[] parameters = new Object[]
      {
        host
      };
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Replaces the sender's function list with the latest one. Senders are hosts created in
    /// Sequence_ExecuteFunction, and nothing in this class removes entries.
    /// </summary>
    private void HostOnMenuDataChanged( object sender, MenuDataChangedEventArgs args)
    {
      _functions[(IHost) sender] = args.Functions;
    }
    #endregion

    /// <summary>
    /// Signature of the callbacks stored in _subscriptionHandlers; each receives the Data of a
    /// matching notification.
    /// </summary>
    public delegate void PublishedSubscriptionDataHandler( SubscriptionData[] data ) ;

    /// <summary>
    /// Searches every host's latest function list for a matching InternalName and returns the first
    /// hit, or null if there is none. When more than one host offers the same name, the
    /// dictionary's enumeration order decides which descriptor is returned.
    /// </summary>
    public FunctionDescriptor GetFunction( string identifier )
    {
      foreach (var pair in _functions)
      {
        foreach (var f in pair.Value)
          if (f.InternalName == identifier) return f;
      }
      return null;
    }
  }
}
