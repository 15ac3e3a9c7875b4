namespace Briririx.Adm.DeviceModel
{
	using PrireLin;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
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
