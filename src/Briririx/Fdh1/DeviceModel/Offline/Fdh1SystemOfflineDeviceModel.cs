/*
 * Describes the offline model of an Fdh1 system as public fields. Four containers hold
 * communication information, management data, snapshot topology and segment limits. They are
 * followed by string, enumeration and snapshot data objects, all marked NoConstraints.
 */
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Fdh1.DeviceModel.Structure;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes.Fdh1;
using PrireLin;

namespace Briririx.Fdh1.DeviceModel.Offline
{
	public class Fdh1SystemOfflineDeviceModel : OfflineDeviceModelBase
	{
				public Fdh1CommunicationInformationContainer CommInformation;
				public ManagementOfflineContainer Management;
				public Fdh1SnapshotTopology SnapshotTopology;
				public SegmentLimitsContainer Limits;
				
				#region DataObjects
						
						[NoConstraints]
						public StringDataObject Description;

						[NoConstraints]
						public StringDataObject Tag;

						[NoConstraints][ConstantEnumerationDefault(0)]
						public GenericNonExtendableEnumerationDataObject<CommissioningTypeEnum> CommissioningType;

						/// <summary>
						/// From here on, every data object also carries DAWritable, which
						/// Description, Tag and CommissioningType lack.
						/// </summary>
						[NoConstraints][DAWritable]
						public GenericValueDataObject<Fdh1BaseSnapshotValue> BaseSnapshot;

						[NoConstraints][DAWritable]
						public StringDataObject SegmentCheckerProject;
						
						[NoConstraints][DAWritable]
						public StringDataObject LatestCommissioningLabel;

						[NoConstraints][DAWritable]
						public StringDataObject LatestCommissioning;

						#endregion
	}
}
