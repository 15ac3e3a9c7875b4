/*
 * Holds, per session, the enumerated type of a segment's module A together with a SnapshotQuality,
 * and exposes both through IQualityContainer. The module type defaults to MODULE_NONE_EN. It
 * depends on the board type found two container levels up ("^.^.System.D_BOARD_TYPE"), and
 * DataObjectNotApplicableOnStandaloneBoard evaluates that dependency.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment {
    /// <summary>
    /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_A" />
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class ModuleAContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the module type of this sub homogenous segment.
        /// concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_A" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_H1_MODULE_TYPE_A.Label", "5833c97c-d174-4250-9d6f-69924ba82197", "Module A Type", "Device Model Parameter"),
        DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard), "^.^.System.D_BOARD_TYPE" ),
        DynamicEnumerationEnum(typeof(ModuleTypeEnum)),
        NoConstraints,
        ConstantEnumerationDefault((byte)ModuleTypeEnum.MODULE_NONE_EN)]
        public PrireLin.Frameworks.DataObjects.EnumerationDataObject D_H1_MODULE_TYPE_A;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;

        /// <summary>
        /// A new LocalizedString is built on every read from a fixed resource key, with "Module A
        /// Status" as fallback text and no format arguments, so the label does not depend on
        /// D_H1_MODULE_TYPE_A being populated.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return new BrinoLin.Infrastructure.Localization.LocalizedString("Briririx.Adm.DeviceModel", "Snapshot.ModuleAContainer.Label", "58f05d19-db9a-4c69-bd60-854c0570175f", "Module A Status", "Device Model Parameter", new object[0]); }
        }

        /// <summary>
        /// Returns the public Quality field itself, so interface callers see whatever instance was
        /// stored there, or null if nothing was.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality {
            get { return this.Quality; }
        }

        #endregion

    }
}
