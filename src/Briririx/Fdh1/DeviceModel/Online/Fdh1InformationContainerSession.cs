using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Online
{
    /// <summary>
    /// Online information container for Fdh1.
    /// </summary>
    [SessionOnlyContainer()]
    public class Fdh1InformationContainerSession : DataObjectContainerBase
    {
        /// <summary>
        /// defines the selected fieldbus type
        /// </summary>
        [NoConstraints()]
        [ConstantEnumerationDefault((int)FieldbusTypeEnum.PA)]
        public GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> C_FIELDBUS_TYPE;

        #region Snapshot

        /// <summary>
        /// Returns the overall quality of the diagnosis
        /// </summary>
        [NoConstraints()]
        [ConstantEnumerationDefault((int)Briririx.DataTypes.Snapshot.SnapshotQualityEnum.Good)]
        public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.Snapshot.SnapshotQualityEnum> OverallQuality;

        /// <summary>
        /// Returns the number of (decoded) E3' messages which reflect states
        /// of concern
        /// </summary>
        [NoConstraints()]
        public U8DataObject ActiveExpertSystemMessages;

        #endregion

        /// <summary>
        /// H1 communication active
        /// </summary>
        [NoConstraints]
        public BooleanDataObject D_H1_COMMUNICATION_ACTIVE;

        /// <summary>
        /// Is controller commissioned?
        /// </summary>
        [NoConstraints]
        public BooleanDataObject C_H1_COMMISSIONED;

        /// <summary>
        /// Inverse of D_H1_COMMUNICATION_ACTIVE.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject InternalMasterEnabled;

        /// <summary>
        /// Indicates if internal Host is in primary mode
        /// </summary>
        [NoConstraints()]
        public BooleanDataObject InternalMasterPrimaryMode;

        /// <summary>
        /// Indicates if changing field device default addresses is allowed
        /// </summary>
        [NoConstraints()]
        public BooleanDataObject ChangeDefaultAddresses;

        /// <summary>
        /// defines the selected power mode
        /// </summary>
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<Fdh1PowerModeEnum> PowerMode;

        /// <summary>
        /// Indicates if Fieldbus type is wrong
        /// </summary>
        [NoConstraints()]
        public BooleanDataObject WrongFieldbusType;

        /// <summary>
        /// Indicates that it is not possible to enable communication due to state of Host
        /// </summary>
        [NoConstraints]
        public BooleanDataObject EnableCommunicationNotPossible;

        #region NORLERIX module information

        /// <summary>
        /// database information
        /// </summary>
        [ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
        [ConstantDeviceFilter(1, typeof(StringPadAndTrimRight), 32)]
        [NoConstraints]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.OnDemand)]
        [DeviceParameterWritable]
        public StringDataObject DATABASE_INFO;

        #endregion
    }
}
