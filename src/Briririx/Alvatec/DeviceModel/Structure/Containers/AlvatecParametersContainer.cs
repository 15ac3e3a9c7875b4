/*
 * Lists the device's parameters as public data-object fields that the data-object framework reads
 * through their attributes; the container has no code of its own. Most fields are tagged
 * DeviceParameter with no constraints. CONFIGURATION alone is DeviceParameterWritable, and
 * SummaryAlarmStatus is a VirtualDeviceParameter computed from ALARMS.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using AlleLix;
using PrireLin.DataTypes;
using Briririx.DataTypes;
using Briririx.Services.CommonLibrary;

using Briririx.Alvatec.DeviceModel.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	public class AlvatecParametersContainer : DataObjectContainerBase
	{
		// write parameter
		[NoConstraints]
		[DeviceParameterWritable]
		public AlvatecConfigObject CONFIGURATION;

		// standart parameters
		[DeviceParameter,NoConstraints]
		public U32ArrayDataObject LOCATE_DIAG_GATEWAYS;
		[DeviceParameter,NoConstraints]
		public U16DataObject PROTOCOL_REVISION;
		[DeviceParameter,NoConstraints]
		public U16DataObject PROTOCOL_SUBREVISION;
		[DeviceParameter,NoConstraints]
		public StringDataObject SERVER_NAME;
		[DeviceParameter,NoConstraints]
		public StringDataObject SOFTWARE_REVISION;

		// special functions
		[DeviceParameter,NoConstraints]
		public GenericListDataObject<ModbusResponse> MODBUSCOMMUNICATION;

		/// <summary>
		/// Same object type as CONFIGURATION, but tagged only as a DeviceParameter, not as
		/// writable.
		/// </summary>
		[DeviceParameter,NoConstraints]
		public AlvatecConfigObject SCAN_PORT;
		[DeviceParameter,NoConstraints]
		public U32ArrayDataObject MAX_REQUEST_TIMEOUTS;
		[DeviceParameter,NoConstraints]
		public StringArrayDataObject AVAILABLE_PORTS;

		/// <summary>
		/// The context entry sets RefreshType to DataObjects for this list in the communication
		/// context.
		/// </summary>
		[ConstantContextEntry ("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.DataObjects )] 
		[DeviceParameter,NoConstraints]
		public GenericListDataObject<Alarm> ALARMS;



		[NoConstraints]
		[DeviceParameter]
		public AlvatecNeighboursObject NEIGHBOURS;


		/// <summary>
		/// The Dependency attribute hands ALARMS to SummaryAlarmStatusCalculator as its argument.
		/// That calculator sets this value to the worst NAMUR status across all alarms, or to
		/// status 0 while ALARMS is not source-synchronized. Label and help text come from the
		/// Alvatec.Strings resources.
		/// </summary>
		[VirtualDeviceParameter]
		[Dependency(typeof(Briririx.Alvatec.DeviceModel.Structure.Containers.SummaryAlarmStatusCalculator),EConstraintDependencyUsage.eConstraintIsArgument,"ALARMS")]
		[ConstantLabel("Alvatec.Strings","SummaryStatus.Label","56083fe4-6002-47d0-9a93-e2b1bd3c1327","Summary Alarm Status","ALVATEC summary alarm status parameter")]
		[ConstantHelp("Alvatec.Strings","SummaryStatus.Help","0cfaff91-0d40-4863-894f-635827a7045e","Summary Status of all configured ADM modules","ALVATEC summary alarm status parameter")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> SummaryAlarmStatus;

	}
}
