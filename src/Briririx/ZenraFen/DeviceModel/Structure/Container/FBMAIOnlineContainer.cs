/*
 * Models the MAI function block online with eight writable OUT_ parameters of one type. It narrows
 * the block's mode and channel choices during decoration.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "DeviceFB_MAI")]
    public class FBMAIOnlineContainer : ZenraFenFunctionBlock
    {
 
        /// <summary>
        /// OUT_1 to OUT_8 are identical apart from the name, and each one is marked writable to the
        /// device.
        /// </summary>
        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_1;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_2;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_3;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_4;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_5;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_6;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_7;

        [DeviceParameterWritable]
        public FBMAI_OutParameter OUT_8;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base decoration runs first, and the restrictions below are applied after it.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The same value 152 feeds the TARGET and NORMAL masks, the PERMITTED default and its
            // initial U32 value, so change all four together to keep them consistent.
            MODE_BLK.TARGET.SetVisibleMask(152, typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask(152, typeof(EBlockMode));
            MODE_BLK.PERMITTED.Default = 152;
            MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value(152);

            // Only one FBChannelEnum item is left visible for CHANNEL.
            CHANNEL.SetVisibleItems(new int[] { 103 }, typeof(FBChannelEnum));
        }
    }
}
