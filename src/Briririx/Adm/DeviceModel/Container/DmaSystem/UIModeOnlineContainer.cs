using System;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    /// <summary>
    /// implementation of <see cref="IUIModeOnlineContainer" />
    /// </summary>
    public class UIModeOnlineContainer : DataObjectContainerBase, IUIModeOnlineContainer
    {
        #region public members

        #region data object members

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [DeviceParameter]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Genuine)]
        public UIModeTriggerCommandRecordDataObject C_UI_MODE;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        public BooleanDataObject Locked;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        [FireEventOnEveryWriteAccess]
        public U8DataObject SegmentId;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        public BooleanDataObject Enabled;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [ConstantU32Default(0)]
        [NoConstraints]
        public U32DataObject RelevantModifiedSessionCount;

        #endregion

        #region command objects

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelLock_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelUnlock_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelDesire_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelUndesire_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelSwitch_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelIncreaseRelevantModifiedSessionCount_Internal;

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        [NoConstraints]
        internal CommandDataObject DeviceModelDecreaseRelevantModifiedSessionCount_Internal;

        #endregion

        /// <summary>
        /// Set only by Activate; until Activate has run it stays null, so UIModeManager returns
        /// null and Deactivate would throw.
        /// </summary>
        private UIModeManager uiModeManager;

        #region interface members

        #region methods

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public IUIModeManager UIModeManager
        {
            // Returns whatever manager the last Activate built, or null if Activate has not run.
            get { return this.uiModeManager; }
        }

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public void Activate(BooleanDataObject[] C_H1_ENABLE, I8DataObject fixedSegment, String sequenceDomain, IExplicitDataObjectCommunicationServer explicitCommServer, IModuleTimerServer timerServer)
        {
            // Each call builds a new manager and replaces the reference without disposing the
            // previous one, so pair every Activate with a Deactivate first.
            this.uiModeManager = new UIModeManager(this, C_H1_ENABLE, fixedSegment, sequenceDomain, explicitCommServer, timerServer);
        }

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public void Deactivate()
        {
            // Needs a prior Activate, otherwise the field is null and this throws. The reference
            // is kept after disposal, so UIModeManager still returns the disposed manager.
            this.uiModeManager.Dispose();
        }
        #endregion

        #region properties

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public BooleanDataObject Locked_
        {
            // Read-only access to the public field so callers through the interface see the same
            // object the manager uses.
            get { return Locked; }
        }

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public U8DataObject SegmentId_
        {
            // Same object as the SegmentId field, which fires an event on every write, even when
            // the value does not change.
            get { return SegmentId; }
        }

        /// <summary>
        /// <depricated />see <see cref="IUIModeOnlineContainer.UIModeManager" />
        /// </summary>
        public BooleanDataObject Enabled_
        {
            // Returns the same data object as the Enabled field, not a copy of its value.
            get { return Enabled; }
        }

        #endregion

        #endregion

        #endregion

    }
}
