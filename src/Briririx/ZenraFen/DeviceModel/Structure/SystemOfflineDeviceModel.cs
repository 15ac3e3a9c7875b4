/*
 * Describes the offline system model: one resource block, sixteen ADM transducer blocks, one IO
 * transducer block, a snapshot store and a general container. After base decoration, Decorate
 * gives every block a default tag. SetBlockTagDefault writes each tag's default together with an
 * equal initial value.
 */
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [TreenodeCommContext("Area", "System")]
    public class SystemOfflineDeviceModel : FFOfflineDeviceModelBase
    {
        public ResourceBlockOfflineContainer ResourceBlock;

        [DataObjectContainerArray(16)]
        public TBAdmOfflineContainer[] TransducerBlockAdm; //has to be xdr generated name!

        public TBIOOfflineContainer TransducerBlockIO;

        public SnapshotStoreDeviceModel SnapshotStore;

        public GeneralContainer General;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            SetBlockTagDefault(ResourceBlock.BLOCK_TAG, "RESOURCE");
            SetBlockTagDefault(TransducerBlockIO.BLOCK_TAG, "IO_TB");
            // Tags are one-based, so index 0 becomes ADM_TB_1 and the last of the sixteen becomes
            // ADM_TB_16.
            for (var i = 0; i < TransducerBlockAdm.Length; i++)
                SetBlockTagDefault(TransducerBlockAdm[i].BLOCK_TAG, string.Format("ADM_TB_{0}", i + 1));
        }

        private void SetBlockTagDefault(StringDataObject blockTag, string defaultValue)
        {
            blockTag.Default = defaultValue;
            // Built from the freshly assigned Default so the initial value matches it.
            blockTag.InitialVariantValue = new BrinoLin.BasicDataTypes.StringValue(blockTag.Default);
        }

    }
}
