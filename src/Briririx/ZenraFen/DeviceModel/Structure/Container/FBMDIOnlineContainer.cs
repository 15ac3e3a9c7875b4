/*
 * Models the MDI function block online with eight writable OUT_D parameters of type
 * FBDMI_OutParameter. It narrows the block's mode and channel choices during decoration.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "DeviceFB_MDI")]
    public class FBMDIOnlineContainer : ZenraFenFunctionBlock
    {

        /// <summary>
        /// OUT_D1 to OUT_D8 are identical apart from the name, and each one is marked writable to
        /// the device.
        /// </summary>
        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D1;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D2;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D3;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D4;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D5;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D6;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D7;

        [DeviceParameterWritable]
        public FBDMI_OutParameter OUT_D8;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base decoration runs first, and the restrictions below are applied after it.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The same value 152 feeds the TARGET and NORMAL masks, the PERMITTED default and its
            // initial U32 value, so change all four together.
            MODE_BLK.TARGET.SetVisibleMask(152, typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask(152, typeof(EBlockMode));
            MODE_BLK.PERMITTED.Default = 152;
            MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value(152);

            // Seven FBChannelEnum items remain visible, in the order listed.
            CHANNEL.SetVisibleItems(new int[] {2,  3, 12, 13, 101, 102, 105 }, typeof(FBChannelEnum));
        }
    }
}
