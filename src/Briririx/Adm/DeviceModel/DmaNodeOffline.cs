/*
 * Offline node model that hands a node's address record, signal-level limits and alarm
 * configuration to its DmaNodeConfigured base through overridden accessors. Decorate gathers the
 * address record and five signal-level limit and hysteresis objects into one array, and the two
 * alarm configs into another. The get-methods return those same arrays. IsConfigured and Address
 * read and write the CONFIGURED and ADDRESS fields of General.Address, the record written as the
 * C_NODE_ADDRESS device parameter.
 */
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Services;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
namespace Briririx.Adm.DeviceModel
{
	public class DmaNodeOffline : DmaNodeConfigured
	{
		public NodeGeneralOfflineContainer General;
		public NodeMeasuredDataOfflineContainer MeasuredData;

		private IDataObjectBase[] _nodeConfigObjects;

		private IDataObjectBase[] _nodeAlarmConfigObjects;

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Built after base.Decorate from General and MeasuredData, so those members must be
			// set by then. Until Decorate runs, both getters return null.
			_nodeConfigObjects = new IDataObjectBase[]
			{
				this.General.Address,
				this.MeasuredData.SIGNAL_LEVEL.WarningLowLimit,
				this.MeasuredData.SIGNAL_LEVEL.WarningHighLimit,
				this.MeasuredData.SIGNAL_LEVEL.AlarmLowLimit,
				this.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit,
				this.MeasuredData.SIGNAL_LEVEL.Hysteresis
			};
			_nodeAlarmConfigObjects = new IDataObjectBase[]
			{
				this.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig,
				this.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig
			};
		}

		/// <summary>
		/// Returns the same array instance on every call, so changing an element changes it for
		/// every caller.
		/// </summary>
		public override IDataObjectBase[] GetConfigObjects()
			=> _nodeConfigObjects;

		public override IDataObjectBase[] GetAlarmConfigObjects()
			=> _nodeAlarmConfigObjects;
		
		public override ConfiguredNodeAddressRecordDataObject GetAddressObject ()
		{
			return General.Address;
		}

		/// <summary>
		/// Reads and writes the flag that RecordDeviceValue packs into bit 8 of C_NODE_ADDRESS.
		/// </summary>
		public override bool IsConfigured
		{
			get
			{
				return General.Address.CONFIGURED.Value;
			}
			set
			{
				General.Address.CONFIGURED.Value = value;
			}
		}
		
		public override byte Address
		{
			get
			{
				return General.Address.ADDRESS.Value;
			}
			set
			{
				General.Address.ADDRESS.Value = value;
			}
		}
	}

	public class NodeGeneralOfflineContainer : DataObjectContainerBase
	{
		/// <summary>
		/// Written as one 16-bit value that combines the address byte and the configured flag.
		/// </summary>
		[DeviceParameterWritable("C_NODE_ADDRESS")]
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.CLICK_UPDATE)]
		public ConfiguredNodeAddressRecordDataObject Address;
	}

	public class NodeMeasuredDataOfflineContainer : DataObjectContainerBase
	{
		public DmaNodeOffline_SIGNAL_LEVEL SIGNAL_LEVEL;
		/// <summary>
		/// COUPLER is in neither config array built by Decorate.
		/// </summary>
		public DmaNodeOffline_COUPLER COUPLER;
	}

	public class DmaNodeOffline_SIGNAL_LEVEL : DmaNodeConfigured_SIGNAL_LEVEL
	{
		/// <summary>
		/// Applicability depends on ^.^.IsListEntryValid, and the value is written to device
		/// parameter AC_NODE_SIGNAL_LEVEL_HIGH with click-update refresh.
		/// </summary>
		[NodeItemApplicable("^.^.IsListEntryValid")]
		[DeviceParameterWritable("AC_NODE_SIGNAL_LEVEL_HIGH")]
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.CLICK_UPDATE)]
		[ProcessClassAttributes]
		public ParameterTemplates.Node.SIGNAL_LEVEL.AlarmHighConfigOffline AlarmHighConfig;

		[NodeItemApplicable("^.^.IsListEntryValid")]
		[DeviceParameterWritable("AC_NODE_SIGNAL_LEVEL_LOW")]
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.CLICK_UPDATE)]
		[ProcessClassAttributes]
		public ParameterTemplates.Node.SIGNAL_LEVEL.AlarmLowConfigOffline AlarmLowConfig;
	}
}
