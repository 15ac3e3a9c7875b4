namespace Briririx.Shared.FdtTopologyAdapter
{
    using System;
    using Briririx.Services;
    using BrinoLin.Frameworks.BasicDataObjects;
    using PrireLin.Frameworks.DataObjects;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Exceptions;
    using BrinoLin.Infrastructure.Logging;
    using BrinoLin.Services.Extension.Fdt.Topology;
    using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
    using static BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData;


    /// <summary>
    /// Offers the existing functions of <see cref="Uuid2DtmReferenceTable" /> 
    /// enriched so that the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" /> 
    /// addresses an existing <see cref="CoDIA.Services.Extension.Fdt.Topology.IDtmInstance" />. 
    /// The cache is cleared when the system tag of the topology server has changed
    /// and the own frame is one of the frames assigned via 
    /// method <see cref="SetSelectedFrames" />.
    /// </summary>
    /// <para>
    /// The following table presents the configuration items which may be set
    /// on a <see cref="Uuid2DtmReferenceTable" />
    /// via <see cref="IConfigurable" />:
    /// <list type="table">
    /// <listheader>
    /// <term>Key</term>
    /// <description>Owned configuration data</description>
    /// </listheader>
    /// <item>
    /// <term>SelectedFrames</term>
    /// <description>Semicolon-separated list of the <see cref="FdtTopologyFrame" />
    /// names which persist the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference.SystemTag" />.
    /// </description>
    /// </item>
    /// </list></para>
    public class Uuid2DtmReferenceCache: IUuid2DtmReferenceCache, IUuid2DtmReferenceTable
    {
        /// <summary>Key for <see cref="IConfigurable" /> property <c>SelectedFrames</c></summary>
        /// <remarks>Value: <c>&quot;SelectedFrames&quot;</c>, <c>System.String</c></remarks>
        public const string ConfigAttributeSelectedFrames = @"SelectedFrames";

        /// <summary>
        /// Remembers my <see cref="CoDIA.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer" />
        /// for allocating and releasing <see cref="CoDIA.Services.Extension.Fdt.Topology.IDtmInstance" /> instances.
        /// Initially <c>null</c>, but may be set via 
        /// <see cref="SetDtmAccessServer" />.
        /// </summary>
        /// <value>My <see cref="CoDIA.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer" />.</value>
        private ITopologyManagementServer _dtmServer;

        /// <summary>
        /// Returns my <see cref="Uuid2DtmReferenceDataObject" />.
        /// </summary>
        /// <value>My <see cref="Uuid2DtmReferenceDataObject" />.</value>
        private readonly Uuid2DtmReferenceDataObject _uuidObject;

        /// <summary>
        /// Returns my <see cref="StringDataObject" /> where the
        /// system tag on record is persisted.
        /// </summary>
        /// <value>The <see cref="StringDataObject" /> for the system tag.</value>
        private readonly StringDataObject _systemTagObject;

        /// <summary>
        /// The array of selected <see cref="FdtTopologyFrame" /> names.
        /// </summary>
        /// <value>The selected <see cref="FdtTopologyFrame" /> names array.</value>
        private string[] _selectedFrames;

        /// <summary>
        /// Is <c>True</c> once <see cref="Sequence_Initialize" /> has run.
        /// </summary>
        /// <value>Initialization flag.</value>
        private bool _initialized;

        /// <summary>
        /// Remembers my own <see cref="FdtTopologyFrame.FrameName" />. 
        /// It may be set via 
        /// <see cref="SetFrameName" />.
        /// </summary>
        /// <value>My own name.</value>
        private string _frameName;

        /// <summary>
        /// Constructs a new <see cref="Uuid2DtmReferenceCache" /> for the given 
        /// <see cref="Uuid2DtmReferenceDataObject" /> and <see cref="StringDataObject" />.
        /// </summary>
        /// <param name="uuidObject">The <see cref="Uuid2DtmReferenceDataObject" />.</param>
        /// <param name="systemTagObject">The <see cref="StringDataObject" /> for 
        /// the system tag.</param>
        /// <pre>
        /// uuidObject != null &amp;&amp;
        /// systemTagObject != null
        /// </pre>
        public Uuid2DtmReferenceCache(Uuid2DtmReferenceDataObject uuidObject, StringDataObject systemTagObject)
        {
            // Both data objects are shared with the caller, so clearing the table or storing a new
            // tag here is visible to whoever persists them.
            DbC.RequireParameterNotNull(this, uuidObject);
            DbC.RequireParameterNotNull(this, systemTagObject);

            _uuidObject = uuidObject;
            _systemTagObject = systemTagObject;
        }

        /// <summary>
        /// Returns the number of Uuids which have <c>DtmReferences</c>.
        /// </summary>
        /// <value>The number of elements in the table.</value>
        /// <pre>True</pre>
        /// <post>this.Count == this.Table.Count</post>
        public int Count
        {
            // Value on the data object returns a deep-copy clone, so each read of Count copies the
            // whole table just to count it.
            get { return _uuidObject.Value.Count; }
        }
        
        /// <summary>
        /// Gives this <see cref="Uuid2DtmReferenceCache" /> access to its 
        /// <see cref="CoDIA.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer" />.
        /// </summary>
        /// <param name="dtmServer">The <see cref="CoDIA.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer" />.</param>
        /// <pre>dtmServer != null</pre>
        public void SetDtmAccessServer(ITopologyManagementServer dtmServer)
        {
            // Only a non-null server is accepted; until this call, running the system-tag sequence
            // fails its precondition on the server.
            DbC.RequireParameterNotNull(this, dtmServer);

            _dtmServer = dtmServer;
        }

        /// <summary>
        /// Assigns my own <see cref="FdtTopologyFrame.FrameName" />.
        /// </summary>
        /// <param name="frameName">The frame's name.</param>
        public void SetFrameName(string frameName)
        {
            // Null is accepted, and a null name never equals any split entry, so such a frame
            // never keeps the system tag.
            _frameName = frameName;
        }

        /// <summary>
        /// Assigns the <see cref="FdtTopologyFrame" />
        /// names for which the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference.SystemTag" />
        /// is recorded in persistent memory.
        /// </summary>
        /// <param name="selectedFrames">The selected <see cref="FdtTopologyFrame" />
        /// names, separated by <c>;</c>.</param>
        /// <pre>selectedFrames != null</pre>
        public void SetSelectedFrames(string selectedFrames)
        {
            DbC.RequireParameterNotNull(this, selectedFrames);

            // Split keeps empty entries, so "A;;B" yields three names and an empty string is one
            // of them. Without this call Sequence_Initialize fails its precondition.
            _selectedFrames = selectedFrames.Split(new Char[] { ';' });
        }

        /// <summary>
        /// Reads the actual <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference.SystemTag" />,
        /// compares it with the one on record, and if it has changed the cache is cleared. 
        /// This method is called every time <see cref="IDcfSynchronization.Synchronize" />
        /// is called in order to prepare the cache for the next access using the translation table.
        /// Any call after the first will require zero asynchronous execution, because
        /// the initialization is done only once.
        /// </summary>
        private void Sequence_Initialize_Impl_9226D6DF(SequenceContext context, NestedCallHandle nestedCallHandle)
        {
            // These three locals are the whole state that survives a suspension; they are pushed
            // in this order and popped in reverse.
            bool clearTable = false;
            bool savesSystemTags = false;
            string systemTag = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionRunning;

            // Restore the state saved when the sequence was suspended.
            if (context.ExecutionPosition != 0)
            {
                // Pops run in the reverse order of the pushes below (clearTable, savesSystemTags,
                // systemTag), because the context behaves as a stack.
                systemTag = (string)context.PopObject();
                savesSystemTags = (bool)context.PopObject();
                clearTable = (bool)context.PopObject();
            }

            // Position 1 means the nested system-tag request has already been answered; position 0
            // is a fresh start, and anything above 1 is a finished run.
            bool systemTagRequested = context.ExecutionPosition == 1;
            if (!systemTagRequested)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.RequireMemberNotNull(this, _selectedFrames);
                // In this Dcf, no special TomsDcf-frame is chosen: Do nothing.
                clearTable = false;
                // Only the first run per instance checks the tag. Later runs fall through with
                // clearTable false and finish without yielding.
                if (!_initialized)
                {
                    // Lazy initialization of cache data object by means of the
                    // system tag.
                    _initialized = true;
                    savesSystemTags = SavesSystemTagsPersistently();
                    if (savesSystemTags)
                    {
                        // The child sequence runs on a new child context. Its result is read back
                        // from this context's ExecutionResult after the resume.
                        Sequence_GetSystemTag(context.NewChild(), nestedCallHandle);
                        context.Yield();
                        // True means the response is still pending. The state is saved and the
                        // call returns, so the sequence resumes later at position 1.
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(clearTable);
                            context.PushObject(savesSystemTags);
                            context.PushObject(systemTag);
                            context.SequenceParameters[0] = nestedCallHandle;
                            return;
                        }
                        // The response was already there, so the resume branch below runs at once
                        // within this same call.
                        context.BreakAfterYield = true;
                        systemTagRequested = true;
                    }
                }
            }

            if (systemTagRequested)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // A failed nested call stops here; the stored tag and the table stay as they were.
                DbC.AssertResponseSuccess(this, context);
                systemTag = context.ExecutionResult.Result.ToString();
                // A first tag that differs from the persisted one, including an empty or unset
                // stored tag, also clears the table.
                if (systemTag != _systemTagObject.Value)
                {
                    Log.Info(this, @"Clear system tag table because my system tag has changed: " 
                    + _systemTagObject.Value + @" -> " + systemTag, null);
                    // The new tag is stored before the table is cleared, so both persist in the
                    // same run.
                    _systemTagObject.Value = systemTag;
                    // Table needs to be cleared because TOMS may have restarted.
                    clearTable = true;
                }
            }

            if (clearTable)
                _uuidObject.Value = _uuidObject.Default;
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

		/// <summary>
		/// Resumes or starts the "Sequence_Initialize" sequence with the parameters stored in the <see cref="SequenceContext" />.
		/// </summary>
		/// <param name="context">The context holding the sequence parameters.</param>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute]
		private void Sequence_Initialize_Proxy_9226D6DF(SequenceContext context)
		{
			//Implementation wrapper for sequence Sequence_Initialize
			object[] args = context.SequenceParameters;
			//map input parameter from SequenceParameters
			Sequence_Initialize_Impl_9226D6DF(context, (NestedCallHandle)args[0]);
		}

		/// <summary>
		///     Initializes a SequenceContext to execute a "Sequence_Initialize" sequence.
		/// </summary>
		/// <param name="context">Provide the previous context here (if any)</param>
		/// <param name="nestedCallHandle">Input parameter wait completion mode</param>
		public void Sequence_Initialize(SequenceContext context, NestedCallHandle nestedCallHandle)
		{
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = Sequence_Initialize_Proxy_9226D6DF;
			// A null context starts a new run. A context passed back in resumes the run at its
			// saved position.
			if (context == null) context = new SequenceContext();

			// A finished context is disposed and cannot be reused to start again.
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = sequenceFunction;

			object[] paramList = new object[1];
			// This single parameter is read back by the proxy as SequenceParameters[0] on every
			// resume. Before each suspension the impl writes it back there.
			paramList[0] = nestedCallHandle;

			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, paramList);
		}

        /// <summary>
        /// Making my persistent <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference.SystemTag" /> synchronous to the 
        /// TOMS Manager is needed when my <see cref="FdtTopologyFrame.FrameName" />
        /// is one of the <see cref="FdtTopologyFrame" />
        /// names in <see cref="_selectedFrames" />.
        /// </summary>
        /// <returns><c>True</c> iff <see cref="_frameName" />
        /// is contained in <see cref="_selectedFrames" />.</returns>
        /// <pre>
        /// _selectedFrames != null</pre>
        private bool SavesSystemTagsPersistently()
        {
            bool result = false;

            // Ordinal, case-sensitive match against each name; the first hit ends the scan.
            foreach (string selectedFrameName in _selectedFrames)
            {
                if (_frameName == selectedFrameName)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Allocates a dTM <see cref="CoDIA.Services.Extension.Fdt.Topology.IDtmInstance" /> and then releases it again. Throughout this procedure the 
        /// <see cref="CoDIA.Services.Extension.Fdt.Topology.IDtmInstance.SystemTag" />
        /// is present and may be acquired - if it has changed you know that 
        /// TOMS has restarted and
        /// all <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference.DtmInstanceIndex" />es are void.
        /// </summary>
        /// <param name="context">Please give a new DtmAccessCall context and not have any output parameter specified.
        /// Context data object is <c>System.String</c> when successful else it is <c>null</c>.</param>
        /// <param name="nestedCallHandle">Input parameter wait completion mode</param>
        private void Sequence_GetSystemTag_Impl_71944500(SequenceContext context, NestedCallHandle nestedCallHandle)
        {
            // Locals persisted across suspensions: pushed as responseCode, systemTag,
            // allocateResponse, sequenceResult, and popped in reverse.
            CoDIAException responseCode = null;
            string systemTag = null;
            AllocateDtmInstanceResponse allocateResponse = null;
            object[] sequenceResult = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionRunning;

            // Restore the state saved when the sequence was suspended.
            if (context.ExecutionPosition != 0)
            {
                sequenceResult = (object[])context.PopObject();
                allocateResponse = (AllocateDtmInstanceResponse)context.PopObject();
                systemTag = (string)context.PopObject();
                responseCode = (CoDIAException)context.PopObject();
            }

            bool suspend = false;
            // Positions: 0 sends the allocate request, 1 has the allocate response pending, 2 has
            // the release response pending, and above 2 is finished.
            bool releaseRequested = context.ExecutionPosition == 2;
            if (!releaseRequested)
            {
                if (context.ExecutionPosition != 1)
                {
                    if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    DbC.RequireMemberNotNull(this, _dtmServer);
                    systemTag = null;
                    // Allocating the current reference is done only to read the server's system
                    // tag from the instance it returns; the instance is released right after.
                    _dtmServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, BrinoLin.Services.Extension.Fdt.Topology.DtmReference.CurrentDtmReference);
                    context.Yield();
                    suspend = context.WaitForResponse(1);
                    // An immediate response continues below within this call, with no suspension.
                    if (!suspend) context.BreakAfterYield = true;
                }

                if (!suspend)
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    DbC.AssertResponseType(this, context, typeof(AllocateDtmInstanceResponse));
                    responseCode = context.ExecutionResult.Result.ResponseCode;
                    // On failure no release is sent and the result carries the failing code with a
                    // null tag.
                    if (responseCode.IsSuccess())
                    {
                        allocateResponse = context.ExecutionResult.Result as AllocateDtmInstanceResponse;
                        // The tag is taken before the release, because it is read from the
                        // allocated instance.
                        systemTag = allocateResponse.DtmInstance.DtmReference.SystemTag;
                        // The release outcome does not change the result. Only the allocate
                        // responseCode is reported.
                        _dtmServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, 
                            allocateResponse.DtmInstance);
                        // Regardless what the response says: The TOMS must be there. Otherwise
                        // it could not have allocated the DtmInstance.
                        context.Yield();
                        suspend = context.WaitForResponse(2);
                        if (!suspend)
                        {
                            context.BreakAfterYield = true;
                            releaseRequested = true;
                        }
                    }
                }
            }

            // Return to wait for the pending response: the allocate answer at position 1 or the
            // release answer at position 2.
            if (suspend)
            {
                context.PushObject(responseCode);
                context.PushObject(systemTag);
                context.PushObject(allocateResponse);
                context.PushObject(sequenceResult);
                context.SequenceParameters[0] = nestedCallHandle;
                return;
            }

            if (releaseRequested)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Only the response type is checked here; a failed release still yields the tag
                // read earlier.
                DbC.AssertResponseType(this, context, typeof(ReleaseDtmInstanceResponse));
            }

            // The caller reads ExecutionResult.Result.ToString(), so this wrapper's string form is
            // what gets compared with the stored tag.
            sequenceResult = new object[] { systemTag };
            context.SetSequenceResult(responseCode, sequenceResult);
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

		/// <summary>
		/// Resumes or starts the "Sequence_GetSystemTag" sequence with the parameters stored in the <see cref="SequenceContext" />.
		/// </summary>
		/// <param name="context">The context holding the sequence parameters.</param>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute]
		private void Sequence_GetSystemTag_Proxy_71944500(SequenceContext context)
		{
			//Implementation wrapper for sequence Sequence_GetSystemTag
			object[] args = context.SequenceParameters;
			//map input parameter from SequenceParameters
			Sequence_GetSystemTag_Impl_71944500(context, (NestedCallHandle)args[0]);
		}

		/// <summary>
		///     Initializes a SequenceContext to execute a "Sequence_GetSystemTag" sequence.
		/// </summary>
		/// <param name="context">Provide the previous context here (if any)</param>
		/// <param name="nestedCallHandle">Input parameter wait completion mode</param>
		private void Sequence_GetSystemTag(SequenceContext context, NestedCallHandle nestedCallHandle)
		{
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = Sequence_GetSystemTag_Proxy_71944500;
			if (context == null) context = new SequenceContext();

			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = sequenceFunction;

			object[] paramList = new object[1];
			paramList[0] = nestedCallHandle;

			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, paramList);
		}

        /// <summary>
        /// Returns the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" /> on record at the given index.
        /// </summary>
        /// <param name="index">The index to look up.</param>
        /// <value>The accessed <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" />.</value>
        /// <pre>
        /// index != System.Guid.Empty and
        /// this.IsInitialized == true
        /// </pre>
        /// <all-post>var locVariable: table overrides {index
        /// -&gt; value}; result == old (var locVariable[index]) 
        /// and
        /// result.IsComplete == true</all-post>
        BrinoLin.Services.Extension.Fdt.Topology.DtmReference IUuid2DtmReferenceTable.this[Guid index]
        {
            // Every table access requires a completed Sequence_Initialize, even one that did not
            // need to check the tag.
            get { DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized"); return _uuidObject[index]; }
            // Each write goes through the data object, which clones the table, changes the copy
            // and stores it back.
            set { DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized"); _uuidObject[index] = value; }
        }
        
        /// <summary>
        /// Returns the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" /> 
        /// to the given Uuid.
        /// </summary>
        /// <param name="uuid">The <see cref="FdtTopologyItem.Identification" /> to search for.</param>
        /// <returns>The found <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" />.</returns>
        /// <all-post>var locVariable: table overrides {index -&gt; value};
        /// result == old (var locVariable.GetDtmReference (uuid))</all-post>
        /// <variant>var locVariable: table overrides {index -&gt; value};
        /// variant result == old (var locVariable.GetDtmReference (uuid))</variant>
        BrinoLin.Services.Extension.Fdt.Topology.DtmReference IUuid2DtmReferenceTable.GetDtmReference(Guid uuid)
        {
            DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized");
            // Reads go through the uncloned table, so lookups do not copy it.
            return _uuidObject.GetDtmReference(uuid);
        }

        /// <summary>
        /// Returns the <see cref="FdtTopologyItem.Identification" /> 
        /// to the given <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" />.
        /// </summary>
        /// <param name="dtmReference">The <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" /> to search the Uuid for.</param>
        /// <post>all (uuid in Dom(table) for which table[uuid] == dtmReference) 
        /// result == uuid</post>
        Guid IUuid2DtmReferenceTable.GetUuid(BrinoLin.Services.Extension.Fdt.Topology.DtmReference dtmReference)
        {
            DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized");
            return _uuidObject.GetUuid(dtmReference);
        }


        /// <summary>
        /// Removes the <see cref="CoDIA.Services.Extension.Fdt.Topology.DtmReference" /> at the given index. If the <see cref="Uuid2DtmReferenceCache" />
        /// does not contain any element with that index, it is unchanged.
        /// </summary>
        /// <param name="uuid">The index to remove.</param>
        /// <pre>
        /// uuid != System.Guid.Empty and
        /// this.IsInitialized == true
        /// </pre>
        /// <post>var locVariable: table overrides {index
        /// -&gt; value}; result == old (typeof (Uuid2DtmReferenceCache).Remove([C]this, index)) and
        /// Dom (locVariable) == (Dom (locVariable) - {index}) 
        /// and
        /// forall (i)
        /// i in Dom (locVariable) -&gt; (i != index) 
        /// -&gt; 
        ///     locVariable[i] == old locVariable[i]</post>
        void IUuid2DtmReferenceTable.Remove(Guid uuid)
        {
            DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized");
            // Removal rebuilds the whole value, as every mutation on the data object does.
            _uuidObject.Remove(uuid);
        }
        
        /// <summary>
        /// Checks for the existence of the given index within the <see cref="Uuid2DtmReferenceCache" />.
        /// </summary>
        /// <param name="uuid">The index to check for. May not be System.Guid.Empty.</param>
        /// <returns>Result.</returns>
        /// <pre>
        /// uuid != System.Guid.Empty and
        /// this.IsInitialized == true
        /// </pre>
        /// <all-post>var locVariable: table overrides {index
        /// -&gt; value}; result == (var locVariable.ContainsKey (index))</all-post>
        bool IUuid2DtmReferenceTable.Contains(Guid uuid)
        {
            DbC.Assert(this, _initialized, "Uuid2DtmReferenceCache not initialized");
            return _uuidObject.Contains(uuid);
        }

    }
}
