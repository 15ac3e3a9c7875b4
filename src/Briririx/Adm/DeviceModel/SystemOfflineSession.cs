/*
 * Declares the offline session's data tree: a dataset tag whose SessionManagementBaseTarget
 * attribute names General.Tag, the system-level offline containers and a four-element segment
 * array. The class has no methods of its own, so its behaviour comes from OfflineSessionBase and
 * the framework attributes.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Implementation.Application.Licensing.LicensingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Snapshot;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

#endregion

namespace Briririx.Adm.DeviceModel
{
		/// <summary>
		/// Session-only Sessioncontainerstructure for all containers
		/// which are influenced by the GuiPort.
		/// This class is a real container for Session-Masters with all
		/// containers.
		/// </summary>
		[SessionOnlyContainer]
		public class SystemOfflineSession : OfflineSessionBase
		{
			///<summary>
			/// Session-specific dataset-tag 
			///</summary>
			[ConstantHelp("Briririx.Adm.DeviceModel",
				"DATASET_TAG.Help", "44461194-4855-4c17-9cd3-8d8c0ca3e440",
				"The device tag", "Device Model Parameter")]
			[ConstantLabel("Briririx.Adm.DeviceModel",
				"DATASET_TAG.Label", "6d816bb4-ae9a-4cf8-8b19-2d7059106f92",
				"Tag", "Device Model Parameter")]
			[SessionManagementBaseTarget("General.Tag")]
			[NoConstraints()]
			public StringDataObject DatasetTag;

			/// <summary>
			/// Compared with SystemOnlineSessionBase, this offline tree has no Alarm,
			/// Configuration, Monitoring or FactoryReset containers and no UIMode, so it holds only
			/// the containers listed here.
			/// </summary>
			public DmaCommunicationInformationContainer CommInformation;
			public Container.DmaSystem.BoardOfflineSessionContainer Board;
			public Container.DmaSystem.DeviceIdentificationContainer DeviceIdentification;
			public Container.DmaSystem.SystemGeneralOfflineContainer General;
			public Container.DmaSystem.ManagementOfflineSessionContainer Management;
			/// <summary>
			/// This is an offline container type. The supply-voltage min/max reset command lives
			/// only on the online session base and acts on its own SupplyVoltage, not on this one.
			/// </summary>
			public Container.DmaSystem.SupplyVoltageOfflineContainer SupplyVoltage;


			/// <summary>
			/// Four segment containers, the same count as the other sessions.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.DataObjectContainerArray(4)]
			public SegmentOfflineSessionContainer[] Segment;
		}
}
