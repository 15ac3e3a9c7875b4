/*
 * Holds, per session, the enumerated type of a segment's module B together with a SnapshotQuality,
 * and exposes both through IQualityContainer. The module type defaults to MODULE_NONE_EN. Unlike
 * module A, its applicability rule, DataObjectNotApplicableOnStandaloneAndNonRedundantBoard, reads
 * two parameters two levels up: the board type and "^.^.System.D_BOARD_RED".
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
    /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_B" />
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class ModuleBContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the module type of this sub homogenous segment.
        /// concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_B" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_H1_MODULE_TYPE_B.Label", "9a06f10e-f0f8-4668-8c46-07d12729c48c", "Module B Type", "Device Model Parameter"),
        DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
                                        "^.^.System.D_BOARD_TYPE",
                                        "^.^.System.D_BOARD_RED"),
        DynamicEnumerationEnum(typeof(ModuleTypeEnum)),
        NoConstraints,
        ConstantEnumerationDefault((byte)ModuleTypeEnum.MODULE_NONE_EN)]
        public EnumerationDataObject D_H1_MODULE_TYPE_B;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;

        /// <summary>
        /// The label is rebuilt on every read from a fixed resource key with the fallback "Module B
        /// Status", independent of the module type value.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return new BrinoLin.Infrastructure.Localization.LocalizedString("Briririx.Adm.DeviceModel", "Snapshot.ModuleBContainer.Label", "4a4c843f-bec6-47ab-8fd6-05950f66c6d6", "Module B Status", "Device Model Parameter", new object[0]); }
        }

        /// <summary>
        /// Hands out the public Quality field directly; if the field was never set this yields
        /// null.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality {
            get { return this.Quality; }
        }

        #endregion
    }
}
