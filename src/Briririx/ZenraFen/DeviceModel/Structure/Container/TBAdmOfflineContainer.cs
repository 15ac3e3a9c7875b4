/*
 * Models an ADM transducer block offline, holding one System container and four Segment
 * containers, and narrows its block modes during decoration. After the base block is decorated,
 * Decorate shows only Auto and OOS in the TARGET and NORMAL modes. It also permits Auto|OOS by
 * default, makes Auto the normal default, and copies each default into the matching initial
 * variant value.
 */
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [TreenodeCommContext("Area", "DeviceAdmTransducerBlock")]
    [ApplyTo("BLOCK_TAG", typeof(DynamicAttributeAttribute), "Default")]
    public class TBAdmOfflineContainer : FFOfflineBlock
    {
        public TBAdmSystemOfflineContainer System;
        [DataObjectContainerArray(4)]
        public TBAdmSegmentOfflineContainer[] Segment;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            MODE_BLK.TARGET.SetVisibleMask((uint)EBlockMode.Auto | (uint)EBlockMode.OOS
                , typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask((uint)EBlockMode.Auto | (uint)EBlockMode.OOS
                , typeof(EBlockMode));
            MODE_BLK.PERMITTED.Default = (uint)EBlockMode.Auto | (uint)EBlockMode.OOS;
            // Built from Default after Default is set, so the initial value and the default hold
            // the same Auto|OOS mask.
            MODE_BLK.PERMITTED.InitialVariantValue
                = new BrinoLin.BasicDataTypes.U32Value(MODE_BLK.PERMITTED.Default);
            MODE_BLK.NORMAL.Default = (uint)EBlockMode.Auto;
            MODE_BLK.NORMAL.InitialVariantValue
                = new BrinoLin.BasicDataTypes.U32Value(MODE_BLK.NORMAL.Default);
        }
    }
}
