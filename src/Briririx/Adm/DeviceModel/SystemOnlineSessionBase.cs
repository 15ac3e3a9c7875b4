namespace Briririx.Adm.DeviceModel
{
    using Briririx.Adm.DeviceModel.Container;
    using Briririx.Adm.DeviceModel.Container.DmaSegment;
    using Briririx.Adm.DeviceModel.Container.DmaSystem;
    using Briririx.Adm.DeviceModel.Container.Snapshot.Segment;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
    using Briririx.DataTypes;
    using Briririx.DataTypes.Snapshot;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
    using PrireLin.Services.Implementation.Application.Communication;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System;
    
    
    /// <summary>
    /// This is the root online session for the system level. It groups the system containers and
    /// owns the command that resets supply-voltage minimum and maximum values. Segment and UI-mode
    /// access are supplied by derived sessions through the virtual getters.
    /// </summary>
    public class SystemOnlineSessionBase : OnlineSessionBase
    {
        public DmaCommunicationInformationContainer CommInformation;

        public AlarmOnlineContainer Alarm;

        public BoardOnlineContainer Board;

        public ConfigurationOnlineContainer Configuration;

        public DeviceIdentificationContainer DeviceIdentification;

        public SystemGeneralOnlineSessionContainer General;

        public ManagementOnlineContainer Management;

        public SupplyVoltageOnlineSessionContainer SupplyVoltage;

        public MonitoringOnlineSessionContainer Monitoring;

        /// <summary>
        /// This is the factory-reset container for the system session.
        /// </summary>
        public DmaStructure.DmaSystem.SystemResetToFactoryDefaultsContainerSession FactoryReset;

        /// <summary>
        /// Reset Min. and Max. Values.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "ResetSystemActualMinMax.Label", "e75b7b49-9e9f-4111-b4fb-9a457baab347", "Reset Min. and Max. Values", "Label reset min and max values")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "ResetSystemActualMinMax.Help", "e9c49b2f-674d-45b4-b5b8-57c4eb2cfdaf", "Reset Min. and Max. Values.", "Helptext reset min and max values")]
        [DAWritable]
        [NoConstraints]
        public CommandDataObject ResetSystemActualMinMax;

        /// <summary>
        /// Gets the segment hierarchy.
        /// </summary>
        /// <value>
        /// The segment hierarchy.
        /// </value>
        public virtual SegmentOnlineSessionContainer[] Segment_
        {
            // The base class exposes no segments. A derived session must override this to supply
            // the segment hierarchy, and callers must handle the null returned here.
            get { return null; }
        }

        /// <summary>
        /// Gets the U i_ mode.
        /// </summary>
        /// <value>The U i_ mode.</value>
        public virtual IUIModeOnlineSessionContainer UIMode_
        {
            // Null here means there is no UI-mode container. Activate and Deactivate depend on an
            // override returning an instance.
            get { return null; }
        }

        /// <summary>
        /// Activates the session if the session usage is managed externaly
        /// </summary>
        public virtual void Activate()
        {
            // This method dereferences UIMode_ without a null check. The base getter returns null,
            // so calling Activate on an instance that doesn't override UIMode_ throws
            // NullReferenceException.
            this.UIMode_.Activate();
        }

        /// <summary>
        /// Deactivates the session if the session usage is managed externaly
        /// </summary>
        public virtual void Deactivate()
        {
            // Same precondition as Activate: UIMode_ must be overridden to return a non-null
            // container, or this call throws.
            this.UIMode_.Deactivate();
        }

        /// <summary>
        /// Decorates the device application module and all it's sub-data objects
        /// with the labels, help, units and filters.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="forceInternal">Force the communicationtype to be "Internal" 
        /// in all data objects.</param>
        /// <param name="initializationFinished">The initialization finished event handler.</param>
        /// <param name="isSession">Informs the metadata visitor if the device application module
        /// describes a session or not.</param>
        public override void Decorate(
            string name, 
            bool forceInternal, 
            DecorationFinishedHandler initializationFinished, 
            bool isSession)
        {
            // The base decoration runs first so that labels, help, units and filters are in place
            // before the command handler is attached.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The handler is attached after base.Decorate. This way the command data object and
            // the SupplyVoltage tree are already decorated when it is wired. Each Decorate call on
            // the same instance adds another subscription, so a repeated call runs the reset body
            // once per call.
            this.ResetSystemActualMinMax.ExecuteCommandEvent += (s, e) =>
                {
                    // Resetting sets both the minimum and the maximum to the current actual
                    // reading, so after the reset the recorded range is collapsed to a single
                    // point, min == max == actual. Later readings then widen it from there.
                    this.SupplyVoltage.U_PWR_PRI.ActualMinimum.Value = this.SupplyVoltage.U_PWR_PRI.Actual.Value;
                    // Both the primary and secondary supply channels are reset together. The
                    // command has no per-channel variant, so one execution always clears both.
                    this.SupplyVoltage.U_PWR_PRI.ActualMaximum.Value = this.SupplyVoltage.U_PWR_PRI.Actual.Value;
                    this.SupplyVoltage.U_PWR_SEC.ActualMinimum.Value = this.SupplyVoltage.U_PWR_SEC.Actual.Value;
                    this.SupplyVoltage.U_PWR_SEC.ActualMaximum.Value = this.SupplyVoltage.U_PWR_SEC.Actual.Value;
                    // Success is reported only after all four values have been assigned. If any of
                    // the containers or data objects is null, the handler throws before this call,
                    // and the command is never marked as finished.
                    this.ResetSystemActualMinMax.ExecutionFinishedWithSuccess();
                };
        }

#pragma warning disable 1591
    } //SystemOnlineSessionBase
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel
