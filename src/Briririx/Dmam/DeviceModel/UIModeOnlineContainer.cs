/*
 * Keeps the device-side UI-mode state (Locked, SegmentId, Enabled) and pairs it with a manager
 * that turns lock and unlock commands into a reference count. Activate creates the UIModeManager,
 * and that manager's constructor subscribes to both commands' ExecuteCommandEvent. Until Activate
 * runs, the UIModeManager property returns null. Each lock command raises the count and each
 * unlock lowers it, and Locked is recomputed as count > 0 after every change.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using Briririx.Adm.DeviceModel;

namespace Briririx.Dmam.DeviceModel
{
	/// <summary>
	/// The interface is met by the three underscore properties at the end; only UIModeManager uses
	/// the two command objects.
	/// </summary>
	public class UIModeOnlineContainer : DataObjectContainerBase, IUIModeOnlineContainer

	{
		/// <summary>
		/// Locked starts false and is written only by the manager's handlers.
		/// </summary>
		[ConstantBooleanDefaultAttribute(false)]
		[NoConstraintsAttribute()]
		public BooleanDataObject   Locked;
		[NoConstraintsAttribute()]
		[ConstantU8DefaultAttribute(0)]
		public U8DataObject   SegmentId;
		[NoConstraintsAttribute()]
		[ConstantBooleanDefaultAttribute(true)]
		public BooleanDataObject   Enabled;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  Lock device model.
 	    ///</summary>
		[NoConstraintsAttribute()]
		public CommandDataObject   DeviceModelLock_Internal;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  Unlock device model.
 	    ///</summary>
		[NoConstraintsAttribute()]
		public CommandDataObject   DeviceModelUnlock_Internal;		public IUIModeManager UIModeManager { get { return _uiModeManager; } }
		UIModeManager _uiModeManager;
		/// <summary>
		/// All the arguments are ignored; the only thing Activate does is create a manager bound to
		/// this container.
		/// </summary>
		public void Activate(BooleanDataObject[] C_H1_ENABLE, I8DataObject fixedSegment, string sequenceDomain, IExplicitDataObjectCommunicationServer explicitCommServer, PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer) { _uiModeManager = new UIModeManager(this); }
		/// <summary>
		/// Deactivate does nothing, so the manager and its event subscriptions stay in place.
		/// </summary>
		public void Deactivate() {  }


#region "Interface implementations"
		
		public BooleanDataObject Locked_ { get { return Locked; } }
		public U8DataObject SegmentId_ { get { return SegmentId; } }
		public BooleanDataObject Enabled_ { get { return Enabled; } }


#endregion

	}
	
	public class UIModeManager : ISyncSubscriber, IUIModeManager {
		UIModeOnlineContainer _uiModeContainer;
		/// <summary>
		/// This counter has no lower or upper bound of its own.
		/// </summary>
		int _lockCount;
		public UIModeManager (UIModeOnlineContainer Container){
			_uiModeContainer = Container;
			(this._uiModeContainer.DeviceModelLock_Internal).ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UIModeDeviceModelLock_ExecuteCommandEvent);
			(this._uiModeContainer.DeviceModelUnlock_Internal).ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UIModeDeviceModelUnlock_ExecuteCommandEvent);
		}
		
		private void UIModeDeviceModelLock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e){
			this._lockCount ++;
			// Two locks and then one unlock give counts 1, 2, 1, so Locked stays true until a
			// second unlock brings the count to 0. An unlock with no earlier lock makes the count
			// -1, so the next lock only reaches 0 and Locked stays false.
			this._uiModeContainer.Locked.Value = this._lockCount > 0;
			// The command always reports success, whatever the count.
			e.Command.ExecutionFinishedWithSuccess();
		}
		private void UIModeDeviceModelUnlock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e){
			this._lockCount --;
			this._uiModeContainer.Locked.Value = this._lockCount > 0;
			e.Command.ExecutionFinishedWithSuccess();
		}
		/// <summary>
		/// The ISyncSubscriber callbacks and the retrigger members below have empty bodies, so
		/// change notices, retrigger time and retrigger requests are accepted and dropped.
		/// </summary>
		public void ChangedIndication (object sender, IPublishingReasons reason, object argument){ }
		
		public void ConnectedIndication (){ }
		
		public void DisconnectedIndication (){ }
		
		public int RetriggerTimeInSec {
			set {
			}
		}
		
		public void RetriggerUIMode(SequenceContext context){ }
		
		public void StopRetrigger(){ }
	}
}
