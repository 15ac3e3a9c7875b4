using BrinoLin.Frameworks.Base.TypeAndAttribute.TypeConverter;
using BrinoLin.Frameworks.Base.TypeAndAttribute.Multiplicity;
using BrinoLin.Frameworks.Dependency.Types.DirectAccess;
using BrinoLin.Frameworks.Dependency.Types.DirectAccess.Attribute;
using BrinoLin.Frameworks.Dependency.Types.RecordOrder.Attribute;
using BrinoLin.Frameworks.Dependency.Types.RecordOrder;
using BrinoLin.Infrastructure.DataTypes;
using BrinoLin.Infrastructure.TypeAndAttribute.TypeConverter;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.CommunicationHandling;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.CommDTM;
using PrireLin.Frameworks.Parameterset;
using PrireLin.Frameworks.DataObjects.TransformationHelper;
using PrireLin.Frameworks.DataObjects.TransformationHelper.Converterfunctions;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.Converterfunctions;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.ValueAdapterEnumeration;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.ValueAdapterComplex2UnsignedInteger;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.UniversalConverter;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.OfflineDataObjectNavigation;
using PrireLin.Frameworks.DataObjects.OfflineDataObjectNavigation.ListOfFunctions;
using PrireLin.Frameworks.Multiplicity;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Framework.LocalizedDataObject;
using PrireLin.Frameworks.DateObjects.DefaultTrees;
using PrireLin.Infrastructure.UnitConverter;

using Briririx.Adm.DeviceModel.CommDtm.CpmsDtmOnly;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects.TransformationHelper;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.UniversalConverter.DerivedUnitCalculation;
using BrinoLin.Infrastructure.UnitConverter;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.UniversalConverter.SuppressionSelectiveX2Indexed;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.UniversalConverter.SuppressionSelectiveX2Selective;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
	/// <summary>
	/// Exists only in the session, never in the stored dataset.
	/// </summary>
	[SessionOnlyContainer]
	[ProcessClassAttributes]
	public class TBIOOfflineSessionContainer : TBIOOfflineContainer {

		/// <summary>
		/// No setup here; the fields are filled when the framework decorates the container.
		/// </summary>
		public TBIOOfflineSessionContainer() {
		}

		/// <summary>
		/// Hides the inherited block name and builds it from BLOCK_TAG using the format "IO ({0})",
		/// e.g. tag "TB1" gives "IO (TB1)".
		/// </summary>
		[BlockNameDependency("BLOCK_TAG", "Briririx.ZenraFen.DeviceModel.Strings", "TB_IO.BlockName.Format", "f6c7d0cb-e47f-4499-94af-af0eebb9575b", "IO ({0})", "Format specifier for the Block Name of the ResourceBlock")]
		[NoConstraints]
		public new LocalizedStringDataObject BlockName;
	}

}
