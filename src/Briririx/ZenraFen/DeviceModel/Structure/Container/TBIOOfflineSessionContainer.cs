/*
 * A session-only variant of TBIOOfflineContainer that replaces the inherited BlockName with one
 * built from BLOCK_TAG.
 */
using Briririx.DataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
	[SessionOnlyContainer]
	[ProcessClassAttributes]
	public class TBIOOfflineSessionContainer : TBIOOfflineContainer {

		public TBIOOfflineSessionContainer() {
		}

		/// <summary>
		/// The new field hides the base BlockName. Its BlockNameDependency ties it to BLOCK_TAG
		/// with the localized format whose default is "IO ({0})".
		/// </summary>
		[BlockNameDependency("BLOCK_TAG", "Briririx.ZenraFen.DeviceModel.Strings", "TB_IO.BlockName.Format", "f6c7d0cb-e47f-4499-94af-af0eebb9575b", "IO ({0})", "Format specifier for the Block Name of the ResourceBlock")]
		[NoConstraints]
		public new LocalizedStringDataObject BlockName;
	}

}
