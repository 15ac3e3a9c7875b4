/*
 * Block container that holds an IOParameters sub-container. In Decorate it applies to MODE_BLK the
 * same mask 136u for TARGET, NORMAL and PERMITTED that FBMDOOnlineContainer uses, but it sets no
 * CHANNEL restriction.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [DeviceModelOnlyContainer()]
    [TreenodeCommContext("Area", "DeviceIO_TB_Block")]
    public class TBIOOnlineContainer : ZenraFenBlock
    {
            /// <summary>
            /// Nested container of type TBIOParametersOnlineContainer, declared with no attributes
            /// of its own.
            /// </summary>
            public TBIOParametersOnlineContainer IOParameters;
            public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
            {
                base.Decorate(name, forceInternal, initializationFinished, isSession);

                
                // These are applied after the base decoration, in the same order and with the same
                // mask as in FBMDOOnlineContainer.
                MODE_BLK.TARGET.SetVisibleMask(136u, typeof(EBlockMode));
                MODE_BLK.NORMAL.SetVisibleMask(136u, typeof(EBlockMode));
                MODE_BLK.PERMITTED.Default = 136u;
                MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value(136u);

            }
    }
}
