/*
 * Runs a device-model online session with one command that sets the Target and Normal modes of the
 * transducer blocks, plus a filter that rewrites reference paths. Decorate ties the command's
 * execute event to a coroutine sequence. Initialize pulls the messaging, communication and session
 * services from the init data. The sequence is a resumable state machine keyed on
 * ExecutionPosition: it refuses to run on a frozen session, reads stale mode and status records,
 * computes new modes, and writes only the blocks that changed.
 */
using System;
using System.Collections;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
	public class SystemOnlineSession : DgwOnlineSessionBase, IDataReferenceFilter
	{
		/// <summary>
		/// Each constant is used two ways: as a bit tested against the PERMITTED mask, and as the
		/// exact value written to NORMAL and TARGET.
		/// </summary>
		private const uint ModeAuto = 8;
		private const uint ModeOutOfService = 128;

		public ResourceBlockOnlineSessionContainer ResourceBlock;
		[DataObjectContainerArray(16)]
		public TBAdmOnlineSessionContainer[] TransducerBlockAdm;
		public TBIOOnlineSessionContainer TransducerBlockIO;
		[DataObjectContainerArray(4)]
		public FBMDIOnlineSessionContainer[] FunctionBlockMDI;
		public FBDIOnlineSessionContainer FunctionBlockDI;
		public FBMDOOnlineSessionContainer FunctionBlockMDO;
		public FBMAIOnlineSessionContainer FunctionBlockMAI;
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ConfigureADMModesCommand", "4ebaa9db-6289-4476-9b9c-ff3939357e00", "Configure ADM Modes", "Label configure ADM Modes")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "ConfigureADMModesCommand.Help", "048fbbda-fc2c-44a6-8dc5-2f87c58ec11d", "Set the Target and Normal block mode of all Transducer Blocks with exisiting ADMs to Auto.\r\nAll other Tranducer Blocks are set to Out of Service.", "Help configure ADM Modes")]
		[DAWritable]
		[NoConstraints]
		public CommandDataObject ConfigureADMModesCommand;
		/// <summary>
		/// These four services are filled by Initialize and must be non-null before the command
		/// sequence runs.
		/// </summary>
		private IMessagingServer _messagingServer;
		private String _sequenceDomain;
		private IDatasetSessionManager _sessionManager;
		private IExplicitDataObjectCommunicationServer _explicitCommServer;

		/// <summary>
		/// Only paths with more than three segments are rewritten. They are joined on '.', the two
		/// limit names are replaced as substrings, and the result is split again. For example,
		/// ["a","b","c","WarningHighLimit"] becomes ["a","b","c","WarningHigh","Value"], which
		/// gains one segment.
		/// </summary>
		public string[] Filter(string[] references)
		{
			int length = references.Length;
			if (length > 3)
			{
				string path = String.Join(".", references);
				path = path.Replace("WarningHighLimit", "WarningHigh.Value");
				path = path.Replace("WarningLowLimit", "WarningLow.Value");

				return path.Split('.');
			}

			return references;
		}

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Subscribing after base decoration routes every execution of the command into
			// Sequence_ConfigureADMModes.
			ConfigureADMModesCommand.ExecuteCommandEvent += ConfigureADMModesCommand_ExecuteCommandEvent;
		}

		public override void Initialize(IDictionary initData)
		{
			// An entry of another type becomes null through "as", and the DbC checks below then
			// reject it. The base class is initialized only after all four checks pass.
			_messagingServer = initData["MessagingService"] as IMessagingServer;
			_sequenceDomain = initData["SequenceDomain"] as String;
			_sessionManager = initData["SessionManager"] as IDatasetSessionManager;
			_explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
			DbC.RequireMemberNotNull(this, _messagingServer);
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _sessionManager);
			DbC.RequireMemberNotNull(this, _explicitCommServer);

			base.Initialize(initData);
		}

		private void ConfigureADMModesCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Each execution starts with a new context built from the sequence domain.
			Sequence_ConfigureADMModes(new SequenceContext(_sequenceDomain), e.Command);
		}

		private void Sequence_ConfigureADMModes(SequenceContext context, CommandDataObject sender)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ConfigureADMModes_Proxy);
			if (context == null)
			{
				context = new SequenceContext();
			}
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			// The proxy is stored as the function to run. The command is passed as the only
			// sequence parameter, and the proxy casts it back.
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}

		[SequenceImplementationFound]
		[SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
		private void Sequence_ConfigureADMModes_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ConfigureADMModes_Impl(context, (CommandDataObject)parameters[0]);
		}

		/// <summary>
		/// The list pushed here is popped by the implementation on every resume at a nonzero
		/// position, so each suspension must push exactly once.
		/// </summary>
		private static void SuspendSequence(SequenceContext context, CommandDataObject sender, ArrayList datasets)
		{
			context.PushObject(datasets);
			context.SequenceParameters[0] = sender;
		}

		void Sequence_ConfigureADMModes_Impl(SequenceContext context, CommandDataObject sender)
		{
			// A negative position means the sequence was never started.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			ArrayList datasets = null;
			if (context.ExecutionPosition != 0)
			{
				datasets = (ArrayList)context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				// Each step follows the same pattern: issue a request, Yield, then
				// WaitForResponse(n). True means the answer is still pending, so the state is
				// saved and the sequence later resumes at position n. False means the answer came
				// synchronously, so BreakAfterYield is set and control jumps straight to case n.
				case 0:
					// With a frozen session, an error dialog is shown and case 1 always ends the
					// command with an error, whichever button is pressed.
					if (SessionState.SessionFrozen.Value)
					{
						_messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "MsgBox.ConfigureAdmModes.Title", "b45618a1-f295-40b9-8f04-4ff8e6116c3a", "Cannot execute Configure ADM Modes command", "Error message title when configure ADM Modes command cannot be executed due to a frozen session"), new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "MsgBox.ConfigureAdmModes.Text", "c7521e00-9d06-4c53-8ab1-391cad3dec1a", "There are modified values on the GUI which are not written into the device.\r\nPlease apply or revert the changes first before you can continue.", "Error message text when configure ADM Modes command cannot be executed due to a frozen session"), InputDialogIcon.Error, InputDialogButtons.OK, InputDialogButton.Button1);
						context.Yield();
						if (context.WaitForResponse(1))
						{
							SuspendSequence(context, sender, datasets);
							return;
						}
						context.BreakAfterYield = true;
						goto case 1;
					}
					else
					{
						datasets = new ArrayList();

						// Each MODE_BLK that is not synchronized with the device is queued for
						// reading. The shared ADM_XD_STATUS is queued at most once, the first time
						// any block's XD_STATUS is found unsynchronized, because Contains prevents
						// duplicates.
						foreach (TBAdmOnlineSessionContainer tbAdm in TransducerBlockAdm)
						{
							if (!tbAdm.MODE_BLK.RecordIsSourceSynchronized)
							{
								datasets.Add(tbAdm.MODE_BLK);
							}
							if ((!tbAdm.System.XD_STATUS.RecordIsSourceSynchronized) && (!datasets.Contains(ResourceBlock.DgwResourceBlockParameters.ADM_XD_STATUS)))
							{
								datasets.Add(ResourceBlock.DgwResourceBlockParameters.ADM_XD_STATUS);
							}
						}

						// When nothing is stale, no read is sent and case 2 runs with an empty
						// list.
						if (datasets.Count > 0)
						{
							_explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, ((DataObjectBase[])datasets.ToArray(typeof(DataObjectBase))));
							context.Yield();
							if (context.WaitForResponse(2))
							{
								SuspendSequence(context, sender, datasets);
								return;
							}
							context.BreakAfterYield = true;
						}
						goto case 2;
					}
			
				case 1:
					sender.ExecutionFinishedWithError();
					break;

				case 2:
					// An empty list means no read was issued, so the read result is not inspected.
					if (datasets.Count > 0)
					{
						DbC.Assert(this, context.ExecutionResult.Result is ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse, "Sequence_ConfigureADMModes: ReadMultipleDataObjectsRequest: invalid response data: " + context.ExecutionResult.Result);
						if (context.ExecutionResult.IsSuccessful())
						{
							foreach (DataObjectBase dbo in datasets)
							{
								// Records are marked as synchronized after a successful read; a
								// non-record object, which here is only ADM_XD_STATUS, is marked
								// as not session-modified instead.
								if (dbo.IsRecord)
								{
									(dbo as RecordDataObjectBase).RecordIsSourceSynchronized = true;
								}
								else
								{
									dbo.IsSessionModified = false;
								}
							}
						}
						else
						{
							sender.ExecutionFinishedWithError("Could not read MODE_BLK");
							break;
						}
					}

					// The same list is reused to collect the blocks that need writing.
					datasets.Clear();

					foreach (TBAdmOnlineSessionContainer tbAdm in TransducerBlockAdm)
					{
						// When Overall equals 34, the block is set to out of service if that mode
						// is permitted and either mode differs. Otherwise it is set to auto if
						// auto is permitted. Blocks whose needed mode is not permitted are left
						// unchanged. For example, PERMITTED 136, NORMAL 8 and TARGET 128 with
						// another Overall value take the auto branch; TARGET differs, so both
						// become 8 and the block is queued.
						if (tbAdm.System.XD_STATUS.Overall.Value == 34)
						{
							if (((tbAdm.MODE_BLK.PERMITTED.Value & ModeOutOfService) != 0)
								&& ((tbAdm.MODE_BLK.NORMAL.Value != ModeOutOfService)
									|| (tbAdm.MODE_BLK.TARGET.Value != ModeOutOfService)))
							{
								tbAdm.MODE_BLK.NORMAL.Value = ModeOutOfService;
								tbAdm.MODE_BLK.TARGET.Value = ModeOutOfService;
								// Session-modified flags are cleared so the new values do not
								// count as pending GUI edits.
								tbAdm.MODE_BLK.NORMAL.IsSessionModified = false;
								tbAdm.MODE_BLK.TARGET.IsSessionModified = false;
								datasets.Add(tbAdm.MODE_BLK);
							}
						}
						else
						{
							if ((tbAdm.MODE_BLK.PERMITTED.Value & ModeAuto) != 0)
							{
								if ((tbAdm.MODE_BLK.NORMAL.Value != ModeAuto)
									|| (tbAdm.MODE_BLK.TARGET.Value != ModeAuto))
								{
									tbAdm.MODE_BLK.NORMAL.Value = ModeAuto;
									tbAdm.MODE_BLK.TARGET.Value = ModeAuto;
									tbAdm.MODE_BLK.NORMAL.IsSessionModified = false;
									tbAdm.MODE_BLK.TARGET.IsSessionModified = false;
									datasets.Add(tbAdm.MODE_BLK);
								}
							}
						}
					}

					// When no block changed, the command succeeds without any write.
					if (datasets.Count > 0)
					{
						_explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, ((DataObjectBase[])datasets.ToArray(typeof(DataObjectBase))));
						context.Yield();
						if (context.WaitForResponse(3))
						{
							SuspendSequence(context, sender, datasets);
							return;
						}
						context.BreakAfterYield = true;
						goto case 3;
					}
					else
					{
						sender.ExecutionFinishedWithSuccess();
					}
					break;

				case 3:
				// Case 3 is reached either by resuming after an asynchronous write or by falling
				// through after a synchronous one.
				DbC.Assert(this, context.ExecutionResult.Result is ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse, "Sequence_ConfigureADMModes: WriteMultipleDataObjectsResponse: invalid response data: " + context.ExecutionResult.Result);
				if (context.ExecutionResult.IsSuccessful())
				{
					sender.ExecutionFinishedWithSuccess();
				}
				else
				{
					sender.ExecutionFinishedWithError("Could not write MODE_BLK");
				}
				break;

				// Any other position means the sequence has already run to completion.
				default:
					throw new ExecutionFinishedException();

			}
			// Finished is set only on paths that reach this point; suspensions return earlier and
			// leave the state Running.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

	}
}
