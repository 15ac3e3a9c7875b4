/*
 * Builds the entries of a record data size choice list. The default size always comes first, and
 * any further sizes follow in the order given. As a dependency, Calculate reads its single integer
 * argument and replaces the destination enumeration's entries, adding the argument's value as a
 * second entry only when it differs from the default. The explicit interface GetList returns the
 * default alone.
 */
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects {
	public class OsciRecordDataSizeEnumGenerator : ArgumentListeningDependencyBase, IEnumerationListProvider {
		public const int DefaultRecordDataSize = 65536;
		#region PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase Members

		/// <summary>
		/// Calculate casts Arguments[0] to I32DataObject without a null check, so these checks
		/// guard that cast.
		/// </summary>
		public override void PerformDbCChecks() {
			DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
			DbC.Require(this, Arguments[0] is I32DataObject, "Argument has to be a I32DataObject");
		}

		public override void Calculate(object sender) {
			I32DataObject dataObject = Arguments[0] as I32DataObject;
			// The default size is always listed first, so it is not passed again to avoid a
			// duplicate entry.
			if (dataObject.Value != DefaultRecordDataSize) {
				(DataObject as NonExtendableEnumerationDataObject).EnumEntries
					= new EnumerationListValue(GetList(dataObject.Value));
			} else {
				(DataObject as NonExtendableEnumerationDataObject).EnumEntries
					= new EnumerationListValue(GetList());
			}
		}
		#endregion

		#region PrireLin.Frameworks.DataObjects.IEnumerationListProvider Members

		/// <summary>
		/// Entries use the size as both label and value, for example 65536 and 131072 shown as
		/// "65536" and "131072".
		/// </summary>
		public IList<EnumerationListEntry> GetList(params int[] additionalDataSizes) {

			List<EnumerationListEntry> result = new List<EnumerationListEntry>();

			result.Add(new EnumerationListEntry(
				new LocalizedStringValue(new UnlocalizedString("{0}", DefaultRecordDataSize))
				, DefaultRecordDataSize));

			// Values are not deduplicated, so passing 65536 here would list it twice.
			if (additionalDataSizes != null) {
				foreach (int additionalSize in additionalDataSizes) {
					result.Add(new EnumerationListEntry(
						new LocalizedStringValue(new UnlocalizedString("{0}", additionalSize))
						, additionalSize));
				}
			}

			return result;
		}

		IList<EnumerationListEntry> IEnumerationListProvider.GetList() {
			// An empty array yields a one-entry list holding only 65536.
			return GetList(new int[0]);
		}
		#endregion
	}
}
