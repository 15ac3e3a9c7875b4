/*
 * Declares two UI mode containers that share segment id, enabled and locked data objects. The
 * first is activated once with per-segment enable flags, a fixed segment, a sequence domain, a
 * communication server and a timer server. The second has parameterless activate and deactivate
 * calls, sequence steps for direct communication, and exposes the selected segment and lock
 * ownership.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel
{
	public interface IUIModeOnlineContainer
	{
		U8DataObject SegmentId_ {get;}
		BooleanDataObject Enabled_ { get; }
		BooleanDataObject Locked_ { get; }
		IUIModeManager UIModeManager { get; }
		
		void Activate(
            BooleanDataObject[] C_H1_ENABLE,
            I8DataObject fixedSegment,
            string sequenceDomain,
            IExplicitDataObjectCommunicationServer explicitCommServer,
            IModuleTimerServer timerServer);
	}

	public interface IUIModeOnlineSessionContainer
	{
		void Activate();
		void Deactivate();
		
		/// <summary>
		/// The request takes the desired segment, whether UI mode and a lock are needed, and a
		/// timeout whose unit the signature does not state.
		/// </summary>
		void Sequence_RequestDirectCommunication(SequenceContext context, Briririx.Adm.DeviceModel.DataObjects.SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout);
		void Sequence_ReleaseDirectCommunication(SequenceContext context);

		PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.Adm.DeviceModel.DataObjects.SegmentEnum> SelectedSegment_ { get; }
		U8DataObject SegmentId_ {get;}
		BooleanDataObject Enabled_ { get; }
		BooleanDataObject Locked_ { get; }
		BooleanDataObject IsLockOwner_ { get; }
	}
}
