/*
 * Extends TBAdmSystemOnlineContainerBase with two session sub-containers from the AdmSystem
 * namespace, U_PWR_PRI and U_PWR_SEC. Unlike its sibling containers it has no SessionOnlyContainer
 * attribute, and it adds no methods.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	using System.Xml.Serialization;

	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.DesignByContract;


	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;

	using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem;


	public class TBAdmSystemOnlineSessionContainer : TBAdmSystemOnlineContainerBase
	{
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem.U_PWR_PRI_SessionContainer U_PWR_PRI;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem.U_PWR_SEC_SessionContainer U_PWR_SEC;
	}
}
