/*
 * Locates diagnostic gateways as a coroutine sequence run in the domain read at Initialize.
 * LocateGateways starts the sequence; its steps join the LocateGatewayList entries with
 * semicolons, start LocateGatewayCommand_ and yield until ChangedIndication sees that command
 * finish and resumes the stored request. Initialize must run first with a string under
 * "SequenceDomain", which DbC requires to be non-null.
 */
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	public class DiagnosticGatewayContainerSessionBase : DataObjectContainerBase, ISyncSubscriber
	{
		#region Ctrl
		[NoConstraints]
		public GenericListDataObject<DiagnosticGatewayDeviceItem> DiagnosticGatewayList_;
		[NoConstraints]
		public CommandDataObject LocateGatewayCommand_;
		[DAWritable]
		[NoConstraints]
		public StringArrayDataObject LocateGatewayList;

		#endregion

		#region Public Members
		protected string _sequenceDomain;

		public override void Initialize(IDictionary initData)
		{
			base.Initialize(initData);

			_sequenceDomain = initData["SequenceDomain"] as string;
			DbC.RequireMemberNotNull(this, _sequenceDomain);
		}

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			LocateGatewayList.FreezeBeforeWrite = false;
			LocateGatewayList.NoApplyOnWrite = true;
		}

		

		#endregion

		#region Internal Members

		protected void LocateGateways(CommandDataObject sender)
		{
			Sequence_LocateGateways(new SequenceContext(_sequenceDomain), sender);
		}

		[Sequence]
		private void Sequence_LocateGateways(SequenceContext context, CommandDataObject sender)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_LocateGateways_Steps(context, sender));
		}

		/// <summary>
		/// Step form of Sequence_LocateGateways: the wait a yield.
		/// </summary>
		private IEnumerable Sequence_LocateGateways_Steps(SequenceContext context, CommandDataObject sender)
		{
			string[] gateways = LocateGatewayList.Value;
			if (gateways.Length > 0)
			{
				string gatewayList = string.Join(";", gateways);
				// Subscribed only while the command runs, so ChangedIndication sees its state
				// changes; the subscription is removed once the sequence resumes.
				LocateGatewayCommand_.AddUsingSubscriber(this);
				// Stored before StartCommand so that a finish reported during the start already
				// resumes this request.
				_commandRequestIdentifier = context.RequestIdentifier;
				LocateGatewayCommand_.StartCommand(new string[] { gatewayList });
				yield return context.WaitForResponse();
				LocateGatewayCommand_.RemoveUsingSubscriber(this);
			}
			// Reached also with an empty list, where no command runs, and after a command that
			// finished with error: the sender is reported successful either way.
			sender.ExecutionFinishedWithSuccess(new string[0]);
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Holds one identifier, so a second run started before the first finishes overwrites it.
		/// </summary>
		private int _commandRequestIdentifier = -1;

		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if (sender == LocateGatewayCommand_)
			{
				if ((sender as CommandDataObject).State == ECommandState.FinishedWithSuccess || (sender as CommandDataObject).State == ECommandState.FinishedWithError)
				{
					CoRoutine.ContinueSequence(_commandRequestIdentifier);
				}
			}
		}
		#endregion
	}
}
