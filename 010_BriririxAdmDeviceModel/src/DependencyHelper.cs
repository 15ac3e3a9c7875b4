namespace Briririx.Adm.DeviceModel
{
	using PrireLin;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using PrireLin.Frameworks.DataObjects.Access;
	using PrireLin.Frameworks.DeviceApplicationModuleBuilder.DataObjects.RulesAndDependencies.PrireLin;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies.DibP;
	using PrireLin.Frameworks.DataObjects.Container;
	using PrireLin.Frameworks.DataObjects.Framework.RulesAndDependencies;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies.DibP.DMA;
	using PrireLin.Frameworks.DataObjects.Framework.Aggregate;
	using Briririx.Adm.DeviceModel.BaseObjects;
	using Briririx.Adm.DeviceModel.DataObjects;
	using BrinoLin.BasicDataTypes;
	using Briririx.DataTypes;

	/// <summary>Adm device specific helper methods for dependency rules or constraints.</summary>
	public class DependencyHelper
	{
		/// <summary></summary>
		public DependencyHelper()
		{ }
	}
}
