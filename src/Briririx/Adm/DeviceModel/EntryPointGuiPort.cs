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
    
    
    // The entry port provides subscription and data-access services and requires a
    // data-synchronization service registered under the name "DataSync".
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    #pragma warning disable 1591
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    #pragma warning restore 1591
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    public class EntryPointGuiPort : MonitoringGuiPort
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointGuiPort" /> class.
        /// </summary>
        public EntryPointGuiPort() : this(true, new SnapshotSession()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointGuiPort" /> class.
        /// </summary>
        /// <param name="lockDataset">if set to <c>true</c> [lock dataset].</param>
        /// <param name="session">The session.</param>
        protected EntryPointGuiPort(bool lockDataset, SnapshotSessionBase session) : base(lockDataset, session) { }
    } //EntryPointGuiPort
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel
