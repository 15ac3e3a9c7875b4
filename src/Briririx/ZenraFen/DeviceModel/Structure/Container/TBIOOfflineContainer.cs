/*
 * Declares an offline FF block that carries one IOParameters container and restricts its block
 * modes to Auto and OOS. Decorate first lets the base block decorate itself, then limits the
 * visible TARGET and NORMAL mode bits to Auto and OOS. It sets PERMITTED to Auto|OOS and NORMAL to
 * Auto, and mirrors both defaults into their initial variant values.
 */
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// This container represents the IO transducer block (IO_TB).
    /// </summary>
    [TreenodeCommContext("Area", "DeviceIO_TB_Block")]
    [ApplyTo("BLOCK_TAG", typeof(DynamicAttributeAttribute), "Default")]
    public class TBIOOfflineContainer : FFOfflineBlock
    {
        public TBIOParametersOfflineContainer IOParameters;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            MODE_BLK.TARGET.SetVisibleMask((uint)EBlockMode.Auto | (uint)EBlockMode.OOS
                , typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask((uint)EBlockMode.Auto | (uint)EBlockMode.OOS
                , typeof(EBlockMode));
            MODE_BLK.PERMITTED.Default = (uint)EBlockMode.Auto | (uint)EBlockMode.OOS;
            MODE_BLK.PERMITTED.InitialVariantValue
                = new BrinoLin.BasicDataTypes.U32Value(MODE_BLK.PERMITTED.Default);
            MODE_BLK.NORMAL.Default = (uint)EBlockMode.Auto;
            // Derived from the Default assigned just above, so NORMAL's initial value is Auto as
            // well.
            MODE_BLK.NORMAL.InitialVariantValue
                = new BrinoLin.BasicDataTypes.U32Value(MODE_BLK.NORMAL.Default);
        }
    }
}
