/*
 * Groups one ADM transducer block's online data into a system container, four segment containers
 * and a commissioning container, marked as device-model-only and bound to the
 * "DeviceAdmTransducerBlock" communication context.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    using PrireLin.Frameworks.DataObjects;
    
    
    ///  <summary>
    ///  Transducer Block ADM DeviceModel Online
    ///  </summary>
    [PrireLin.Frameworks.DataObjects.DeviceModelOnlyContainerAttribute()]
    [PrireLin.Frameworks.DataObjects.TreenodeCommContextAttribute("Area", "DeviceAdmTransducerBlock")]
    public class TBAdmOnlineContainer : ZenraFenBlock {
        
        /// <summary>
        /// AdmXdStatusSplitter writes each block's XD_STATUS record into this member.
        /// </summary>
        public TBAdmSystemOnlineContainer System;
        
        /// <summary>
        /// Segment parameters
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DataObjectContainerArrayAttribute(4)]
        public TBAdmSegmentOnlineContainer[] Segment;
        
        /// <summary>
        /// Commissioning parameter
        /// </summary>
        public TbAdmCommissioningOnlineContainer Commissioning;
    }
}
