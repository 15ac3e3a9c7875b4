using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services;

namespace Briririx.Adm.DeviceModel.Snapshot {
    #region SnapshotSegmentStatistics

    /// <summary>
    /// concepttext: <see cref="CPT_Snapshot_Statistics" />
    /// </summary>
    public class SnapshotSegmentStatistics : PrireLin.Frameworks.DataObjects.DataObjectContainerBase {

        #region Container members

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_RECEIVED_FRAMES" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES.Help", "c33ab604-a5d2-4390-b559-8f5c31577cf9", "Number of Received Frames", "Device Model Parameter"),
        ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES.Label", "c02136b5-917a-4330-ae8c-8d34c3784652", "Number of Received Frames", "Device Model Parameter"),
        NoConstraints]
        public U32DataObject D_H1_RECEIVED_FRAMES;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_CRC_ERRORS" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS.Label", "53e760ff-71e4-4d2b-aed3-3a3798fe3a02", "Number of CRC Errors", "Device Model Parameter"),
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS.Help", "5c823d6c-d790-4db0-a7ff-4d59f1bd971f", "Number of frames with wrong CRC since entering UI-Mode or last reset", "Device Model Parameter"),
        NoConstraints]
        public U32DataObject D_H1_CRC_ERRORS;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_FRAMING_ERRORS" />
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS.Label", "a0568771-a9d1-4df3-903c-8ff3a575f2e6", "Number of Framing Errors", "Device Model Parameter"),
        VirtualDeviceParameter,
        NoConstraints,
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS.Help", "ca984a95-6595-40fc-8005-78ce50c0b1fc", "Number of errors within the Fieldbus Frame since entering UI-Mode or last reset", "Device Model Parameter")]
        public U32DataObject D_H1_FRAMING_ERRORS;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_ERROR_RATE" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Percent),
        ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.D_H1_ERROR_RATE.Help", "64ccb004-251b-41e0-8282-fe334a741774", "Error Rate", "Device Model Parameter D_H1_ERROR_RATE help"),
        ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.D_H1_ERROR_RATE.Label", "407e1216-03be-4671-a3d9-13206a141cf5", "Error Rate", "Device Model Parameter D_H1_ERROR_RATE"),
        NoConstraints,
        ConstantFormatString("{0:0.0}")]
        public DoubleDataObject D_H1_ERROR_RATE;

        /// <summary>
        /// Quality indicator for <see cref="D_H1_ERROR_RATE" />.
        /// </summary>
        [VirtualDeviceParameter,
        NoConstraints,
        ConstantEnumerationDefault(SnapshotQualityEnum.Good)]
        public GenericNonExtendableEnumerationDataObject<SnapshotQualityEnum> D_H1_ERROR_RATE_QUALITY;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_CurrentErrorRating" />
        /// This parameter is an extra formatted twin of <see cref="D_H1_ERROR_RATE" />, hence the ParameterDependency.
        /// </summary>
        [VirtualDeviceParameter,
        ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.CurrentErrorRating.Label", "065fff04-8b91-4e47-9506-78931e60a774", "Error Rating", "Device Model Parameter (percentage formatted value)"),
        ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.CurrentErrorRating.Help", "d059ac11-b7a0-4565-9ead-2deb7b28659a", "Number of defective frames in current history period", "Device Model Parameter (percentage formatted value)"),
        ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{1:0.0 %}", "{1:0 %}" }, new string[] { "D_H1_RECEIVED_FRAMES", "D_H1_CRC_ERRORS", "D_H1_FRAMING_ERRORS"}, Usage = EConstraintDependencyUsage.UseInAllRulesHelpLogic),
        NoConstraints]
        public StringDataObject CurrentErrorRating;

        /// <summary>
        /// Concepttext: <see cref="LKeys.CPT_Snapshot_D_H1_FF_PN_B01" />
        /// </summary>
        [NoConstraints,
        VirtualDeviceParameter,
        DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), "^.^.System.C_FIELDBUS_TYPE"),
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_B01.Help", "fdebece0-46dd-43d6-b762-96b3e40a450f", "Maximum inter channel signal skew", "Device Model Parameter"),
        ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_B01.Label", "d48eccf5-a9b6-4827-ba77-bb95248f1f52", "Maximum inter channel signal skew", "Device Model Parameter")]
        public U32DataObject D_H1_FF_PN_B01;

        /// <summary>
        /// Concepttext: <see cref="LKeys.CPT_Snapshot_SegmentStatistics_D_H1_FF_PN_V_ST" />
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_ST.Label", "f6286b4f-1beb-444f-91a5-1c53f8bb955f", "Slot Time", "Device Model Parameter"),
        DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), "^.^.System.C_FIELDBUS_TYPE"),
        VirtualDeviceParameter,
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_ST.Help", "ad21bbe8-1614-41d6-b19d-9535882c9649", "Slot Time", "Device Model Parameter"),
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Microseconds),
        NoConstraints]
        public U32DataObject D_H1_FF_PN_V_ST;

        /// <summary>
        /// Concepttext: <see cref="LKeys.CPT_Snapshot_SegmentStatistics_D_H1_FF_PN_V_MRD" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MRD.Label", "0bad763d-195b-42a7-8c40-64fb9153dd81", "Maximum Response Delay", "Device Model Parameter"),
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MRD.Help", "066ee981-1770-4528-b0ac-0b2ad2ad74a1", "Maximum Response Delay", "Device Model Parameter"),
        DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), "^.^.System.C_FIELDBUS_TYPE"),
        NoConstraints]
        public U32DataObject D_H1_FF_PN_V_MRD;

        /// <summary>
        /// Concepttext: <see cref="LKeys.CPT_Snapshot_SegmentStatistics_D_H1_FF_PN_V_MID" />
        /// </summary>
        [VirtualDeviceParameter,
        DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), "^.^.System.C_FIELDBUS_TYPE"),
        ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MID.Label", "21a78e6d-3825-4b9c-85dd-6feedb6bf242", "Minimum Inter PDU Delay", "Device Model Parameter"),
        ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MID.Help", "00ec5aae-d42f-48b0-821b-42cf82261bf0", "Minimum Inter PDU Delay", "Device Model Parameter"),
        NoConstraints]
        public U32DataObject D_H1_FF_PN_V_MID;

        #endregion

    }
    #endregion
}

namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment {
    #region H1_COMMUNICATION_ACTIVE_Container
    /// <summary>
    /// level-2-concepttext: <see cref="CPT_Snapshot_H1_COMMUNICATION_ACTIVE" />
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_COMMUNICATION_ACTIVE_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores if the Communication Mode Display was activated (one or more segments displayed).
        /// concepttext: <see cref="CPT_Snapshot_H1_COMMUNICATION_ACTIVE" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp("Briririx.Adm.DeviceModel", "Snapshot.D_H1_COMMUNICATION_ACTIVE.Help", "30458bff-61f1-4afc-8c60-957487323996", "Monitored Bus communication status", "Device Model Parameter"),
        ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_H1_COMMUNICATION_ACTIVE.Label", "e511d180-c5cb-46f2-9ef9-e62aa5519ffe", "Communication Active", "Device Model Parameter"),
        NoConstraints]
        public BooleanDataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;

        /// <summary>
        /// The quality label reuses the measurement's label, so renaming the parameter label
        /// renames the quality entry too.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Hands out the same SnapshotQuality instance as the public field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }
    #endregion

#if SNAPSHOT_SEGMENT_CONTAINERS_SECOND_COPY // repeats of Container/Snapshot/Segment/*_Container.cs and Adm.DeviceModel.cs (built)
    /// <summary>
    /// 0x87 Snapshot activeseg H1_TRUNKALARM
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_TRUNKALARM_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the alarm for the "Monitored Bus L+" terminals of a segment.
        /// concepttext: <see cref="CPT_Snapshot_H1_TRUNKALARM" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp(LKeys.LS_Snapshot_D_H1_TRUNKALARM_Help),
        ConstantLabel(LKeys.LS_Snapshot_D_H1_TRUNKALARM_Label),
        NoConstraints]
        public U8DataObject Actual;

        #region IQualityContainer Member

        /// <summary>
        /// Label comes from the Actual parameter; Actual must be populated before the label is
        /// read.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Returns the public Quality field itself.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x80 Snapshot activeseg H1_U
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_U_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the asynchronous voltages in [mV] for a selected segment. 
        /// concepttext: <see cref="CPT_Snapshot_H1_U" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp( LKeys.LS_Snapshot_D_H1_U_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_U_Label),
        NoConstraints]
        public U16DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Uses Actual's label so the quality entry and the voltage share one text.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x8B Snapshot activeseg H1_NOISE_LEVEL
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_NOISE_LEVEL_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the RMS noise within the communication bandwidth in [mV].
        /// concepttext: <see cref="CPT_Snapshot_H1_NOISE_LEVEL" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Millivolt),
        ConstantHelp( LKeys.LS_Snapshot_D_H1_NOISE_LEVEL_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_NOISE_LEVEL_Label),
        NoConstraints]
        public U16DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the noise level parameter's label.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x81 Snapshot activeseg H1_DC_UNBALANCE
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_DC_UNBALANCE_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// This value indicates the DC symmetric-ness between the signal levels of the positive and the negative bus wire in [mV].
        /// concepttext: <see cref="CPT_Snapshot_H1_DC_UNBALANCE" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Millivolt),
        ConstantHelp( LKeys.LS_Snapshot_D_H1_DC_UNBALANCE_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_DC_UNBALANCE_Label),
        NoConstraints]
        public S8DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the DC unbalance label. Actual is signed, so the value can be
        /// negative.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x81 Snapshot activeseg H1_I
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_I_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the passive current consumption in [mA] of a selected segment.
        /// concepttext: <see cref="CPT_Snapshot_H1_I" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Milliampere),
        ConstantHelp( LKeys.LS_Snapshot_D_H1_I_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_I_Label),
        NoConstraints]
        public U8DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the current parameter's label. Actual is 8-bit, so values run 0 to
        /// 255.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x8C Snapshot activeseg H1_JITTER_LEVEL
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_JITTER_LEVEL_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the time difference of the zero crossing from one sample to the next in [ns].
        /// concepttext: <see cref="CPT_Snapshot_H1_JITTER_LEVEL" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Nanoseconds),
        ConstantHelp( LKeys.LS_Snapshot_D_H1_JITTER_LEVEL_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_JITTER_LEVEL_Label),
        NoConstraints]
        public U8DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the jitter parameter's label. Actual is 8-bit, so values run 0 to
        /// 255.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x8E Snapshot activeseg H1_SIGNAL_LEVEL
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_SIGNAL_LEVEL_MIN_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the minimum signal level in [mV] for multi active devices on the bus.
        /// concepttext: <see cref="CPT_Snapshot_H1_SIGNAL_LEVEL" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantUnit(PrireLin.Services.Units.UnitEnum.Millivolt),
        ConstantHelp( LKeys.LS_Snapshot_D_H1_SIGNAL_LEVEL_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_SIGNAL_LEVEL_Label),
        NoConstraints]
        public U16DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the minimum signal level's label.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// 0x90 Snapshot activeseg H1_SIGNAL_LEVEL2
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    public class H1_SIGNAL_LEVEL_MAX_Container : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IQualityContainer {

        /// <summary>
        /// Stores the maximal signal level in [mV] for multi active devices on the bus.
        /// concepttext: <see cref="CPT_Snapshot_H1_SIGNAL_LEVEL2" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp( LKeys.LS_Snapshot_D_H1_SIGNAL_LEVEL2_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_SIGNAL_LEVEL2_Label),
        NoConstraints]
        public U16DataObject Actual;

        #region IQualityContainer Member

        /// <see cref="IQualityContainer.Quality" />
        public SnapshotQuality Quality;
        /// <summary>
        /// Quality entry takes the maximum signal level's label.
        /// </summary>
        BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label {
            get { return this.Actual.Label.Value; }
        }

        /// <summary>
        /// Same instance as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return this.Quality; } }

        #endregion

    }

    /// <summary>
    /// concepttext: <see cref="LKeys.CPT_Snapshot_DirectlyAttached" />
    /// </summary>
    public class NodeCouplerErrorsContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase {

        /// <summary>
        /// concepttext: <see cref="LKeys.CPT_Snapshot_D_H1_NODECOUPLER_FAULTS" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp( LKeys.LS_Snapshot_D_H1_NODECOUPLER_FAULTS_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_NODECOUPLER_FAULTS_Label),
        NoConstraints]
        public U32DataObject NodeCouplerFaults;
    }

#endif
    /// <summary>
    /// concepttext: <see cref="LKeys.CPT_Snapshot_SurgeProtector" />
    /// </summary>
    public class SurgeProtectorErrorsContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase {

        /// <summary>
        /// concepttext: <see cref="LKeys.CPT_Snapshot_D_H1_SURGEPROTECTOR_FAULTS" />
        /// </summary>
        [VirtualDeviceParameter,
        ConstantHelp( LKeys.LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Help),
        ConstantLabel( LKeys.LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Label),
        NoConstraints]
        public U32DataObject SurgeProtectorFaults;
    }

}
