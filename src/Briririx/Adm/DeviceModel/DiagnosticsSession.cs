/*
 * Extends the snapshot session with alarm data: the alarm history management parameters, a current
 * alarm list and summary, and the alarm history export container. It also runs a current alarm
 * subscriber and a history alarm subscriber. Initialize reads the ADM time mode from the init
 * data, creates both subscribers with this session, and only then initializes the base session.
 * Activate starts the base session before the subscribers, and Deactivate stops them in the
 * reverse order. Activate and Deactivate need Initialize first, because the subscriber fields are
 * assigned only there.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Infrastructure;
using PrireLin.Services;
using Briririx.DataTypes;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Algorithms.Diagnostics;
using Briririx.Components.DeviceModel.DMA.Algorithms.Diagnostics;

namespace Briririx.Adm.DeviceModel
{
	/// <summary>
	/// Diagnostics Session.
	/// </summary>
	public class DiagnosticsSession :
        SnapshotSession
	{
        #region Public properties

        // Holds alarm history management parameters
        public AlarmHistoryManagementOnlineContainer AlarmHistoryManagement;
        
        public PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer ExplicitCommServer { get; set; }

        /// <summary>
        /// Second explicit communication server, the one for the main port; both are set from
        /// outside through their public setters.
        /// </summary>
        public PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer ExplicitMainPortCommServer { get; set; }

        /// <summary>
        /// Will hold sequence domain for this device
        /// </summary>
        public string SequenceDomain { get; set; }

        [NoConstraints]
        public GenericListDataObject<AlarmListDeviceItem> CurrentAlarmList;

        /// <summary>
        /// Summary coded with the ExtendedNamurStatus enumeration; its static template sets the
        /// default to 0.
        /// </summary>
        [NoConstraints]
        public ExtendedNamurStatusDataObject CurrentAlarmSummary;

        /// <summary>
        /// This object will return history alarm information
        /// </summary>
        public Briririx.Adm.DeviceModel.Container.HistoryExport.AlarmHistoryContainer AlarmHistory;

        /// <summary>
        /// Current Alarm Subscriber for Live List update
        /// </summary>
        Briririx.Adm.DeviceModel.Algorithms.Diagnostics.CurrentAlarmSubscriber currentAlarmSubscriber;

        /// <summary>
        /// Using this class handle download alarm history
        /// </summary>
        Briririx.Components.DeviceModel.DMA.Algorithms.Diagnostics.HistoryAlarmSubscriber historyAlarmSubscriber;
        #endregion

        public override void Initialize(System.Collections.IDictionary initData)
        {
            // The init data is keyed by the full type name of EAdmTime. Without that entry the
            // contract check fails before any subscriber is created.
            DbC.Require(this, initData.Contains(typeof(EAdmTime).FullName), "ADM time mode not found in init data");

            // Unboxing throws if the entry holds anything other than an EAdmTime value.
            EAdmTime admTimeMode = (EAdmTime)initData[typeof(EAdmTime).FullName];

            currentAlarmSubscriber = new Briririx.Adm.DeviceModel.Algorithms.Diagnostics.CurrentAlarmSubscriber(this);
            // Only the history subscriber receives the time mode.
            historyAlarmSubscriber = new Briririx.Components.DeviceModel.DMA.Algorithms.Diagnostics.HistoryAlarmSubscriber(this, admTimeMode);

            base.Initialize(initData);
        }

        /// <summary>
        /// Sets this session to active.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            currentAlarmSubscriber.Activate();
            historyAlarmSubscriber.Activate();
        }

        /// <summary>
        /// Sets this session to inactive.
        /// </summary>
        public override void Deactivate()
        {
            // Subscribers stop first, mirroring Activate, so neither runs after the base session
            // is deactivated.
            currentAlarmSubscriber.Deactivate();
            historyAlarmSubscriber.Deactivate();
            base.Deactivate();
        }
	}
}
