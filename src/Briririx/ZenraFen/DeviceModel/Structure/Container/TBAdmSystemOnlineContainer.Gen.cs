namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    using PrireLin.Frameworks.DataObjects;
    
    
    ///  <summary>
    ///  TB ADM System Container
    ///  </summary>
    public class TBAdmSystemOnlineContainer : TBAdmSystemOnlineContainerBase {
        
        /// voltage of primary power suppl
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem.U_PWR_PRI_Container U_PWR_PRI;
        
        /// voltage of secondary power suppl
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem.U_PWR_SEC_Container U_PWR_SEC;
    }
}
