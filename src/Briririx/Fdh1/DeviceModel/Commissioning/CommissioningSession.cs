/*
 * Online session that adds a commissioning container and a snapshot topology; activation runs the
 * base session, then the commissioning container, then shows the third measure-position entry.
 */
using System.Xml.Serialization;
using PrireLin.Frameworks.DataObjects;
using Debugger = System.Diagnostics.Debugger;

// ReSharper disable CheckNamespace

namespace Briririx.Fdh1.DeviceModel.Commissioning
{
	public class CommissioningSession : Online.Fdh1SystemOnlineSession
	{
		public Structure.Fdh1SnapshotTopology SnapshotTopology;

		public CommissioningContainer Commissioning;

		public override void Activate(StaticMainPort mainPort)
		{
			base.Activate(mainPort);
			// Runs only after base activation and passes this session to the container.
			Commissioning.Activate(mainPort, this);
			((EnumerationDataObjectBase)SnapshotTopology.MeasurePosition).EnumEntries[2].Visible = true;
		}
		protected override bool OsciLicenseLockEnabled=> false;
	}

}
