/*
 * Holds management data for the device: a process-class fieldbus type and the device-reported
 * fieldbus type, a writable history period, the last history index and the device's current time.
 * The class-level context entry tells the framework to ignore implicit communication for this
 * container.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services;
using PrireLin.Services.Application.Communication;
using PrireLin.Services.Units;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using Briririx.Adm.DeviceModel;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner
{
	#region Management

    [TreenodeContextEntry(TreenodeContextEntryAttribute.AvailableContextNames.IgnoreImplicitCommunication, true)]
	public class ManagementContainer : DataObjectContainerBase
	{
		#region Process Class Parameters
        [ProcessClassAttributes]
        public C_FIELDBUS_TYPE C_FIELDBUS_TYPE;

        /// <summary>
        /// The device sends a 16-bit value, which U16ToI32 widens for the enumeration. The
        /// enumeration default is 1.
        /// </summary>
        [DeviceParameter]
        [ConstantEnumerationDefault(1)]
        [ConstantDeviceFilter(typeof(U16ToI32))]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> D_FIELDBUS_TYPE;

        /// <summary>
        /// This is the only writable parameter here. Its choices come from HistoryPeriodEnum, it
        /// defaults to 1440, and its value goes through the same U16ToI32 filter.
        /// </summary>
        [DeviceParameterWritable]
        [DynamicEnumerationEnum(typeof(HistoryPeriodEnumList.HistoryPeriodEnum))]
        [ConstantEnumerationDefault(1440)]
        [ConstantDeviceFilter(typeof(U16ToI32))]
        [NoConstraints]
        public EnumerationDataObject C_HISTORY_PERIOD;

        [DeviceParameter]
        [NoConstraints]
        public U16DataObject D_LAST_HISTORY_INDEX;

        /// <summary>
        /// Actual time of device
        /// </summary>
        [DeviceParameter]
        [NoConstraints]
        public U32DataObject D_ACTUAL_TIME;
		#endregion
	}
	#endregion Management
}
