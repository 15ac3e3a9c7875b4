/*
 * Holds the online device model, built from resource, transducer and function block containers
 * plus ADM-compatible and UI mode containers, and links block parameters back to resource block
 * parameters during decoration. Decorate first runs the base decoration and then adjusts three
 * flags on MODBUS_ADDRESS. It then creates four splitters, each bound to one resource block
 * parameter and to a set of blocks. Each splitter is a single instance subscribed to a parameter
 * on every block in its set. GetFunctionBlocks and GetTransducerBlocks supply the fixed block
 * lists used by two of these splitters.
 */
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.DataTypes;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using AdmCompatibleConatiner = Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner;
using UIMode = Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    /// <summary>
    /// Defines an class that contains the device model for a flow meter which is communicating according to
    /// the Foundation Fieldbus standard.
    /// </summary>
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "System")]
    public class SystemOnlineDeviceModel : FFOnlineDeviceModelBase
    {
        public DgwOscilloscopeContainer Oscilloscope;

        /// <summary>
        /// Note: Implementation of MODBUS is nonstandard in FF environment.
        /// It is removed from the stack. It is added here only to make protocol identification possible when MODBUS is
        /// active.
        /// </summary>
        [NoConstraints]
        [ConstantU8Default(1)]
        public U8DataObject MODBUS_ADDRESS;

        public ResourceBlockOnlineContainer ResourceBlock;
        public TBIOOnlineContainer TransducerBlockIO;

        /// <summary>
        /// Sixteen entries. GetTransducerBlocks names indices 0 to 15 one by one, so a change to
        /// this count needs a matching change there.
        /// </summary>
        [DataObjectContainerArray(16)]
        public TBAdmOnlineContainer[] TransducerBlockAdm;

        /// <summary>
        /// Four entries, matched by the indices 0 to 3 written out in GetFunctionBlocks.
        /// </summary>
        [DataObjectContainerArray(4)]
        public FBMDIOnlineContainer[] FunctionBlockMDI;

        public FBMDOOnlineContainer FunctionBlockMDO;
        public FBMAIOnlineContainer FunctionBlockMAI;
        public FBDIOnlineContainer FunctionBlockDI;

        [DeviceParameter, NoConstraints]
        public U16ArrayDataObject OD_TEMP;
      


        // The following containers are ADM compatible, and are registered with the AI (=FIT)
        public AdmCompatibleConatiner.ManagementContainer Management;
        public AdmCompatibleConatiner.GeneralContainer General;
        public AdmCompatibleConatiner.DeviceIdentificationContainer DeviceIdentification;


        public UIMode.UIModeOnlineContainer UiMode;

        [DeviceParameter]
        [NoConstraints]
        public U16DataObject D_ST_REV;


        /// <summary>
        /// Returns a new array of seven blocks in fixed order: the four MDI blocks by index, then
        /// DI, MAI and MDO. FBInfoSplitter in Decorate receives this array.
        /// </summary>
        public ZenraFenFunctionBlock[] GetFunctionBlocks()
        {
            return new ZenraFenFunctionBlock[]
                       {
                           FunctionBlockMDI[0],
                           FunctionBlockMDI[1],
                           FunctionBlockMDI[2],
                           FunctionBlockMDI[3],
                           FunctionBlockDI,
                           FunctionBlockMAI,
                           FunctionBlockMDO
                       };
        }

        /// <summary>
        /// Returns seventeen blocks: the sixteen ADM transducer blocks in index order, then the IO
        /// transducer block, which is the only entry not taken from the array. TBInfoSplitter
        /// receives this order.
        /// </summary>
        public ZenraFenBlock[] GetTransducerBlocks()
        {
            return new ZenraFenBlock[]
                       {
                           TransducerBlockAdm[0],
                           TransducerBlockAdm[1],
                           TransducerBlockAdm[2],
                           TransducerBlockAdm[3],
                           TransducerBlockAdm[4],
                           TransducerBlockAdm[5],
                           TransducerBlockAdm[6],
                           TransducerBlockAdm[7],
                           TransducerBlockAdm[8],
                           TransducerBlockAdm[9],
                           TransducerBlockAdm[10],
                           TransducerBlockAdm[11],
                           TransducerBlockAdm[12],
                           TransducerBlockAdm[13],
                           TransducerBlockAdm[14],
                           TransducerBlockAdm[15],
                           TransducerBlockIO
                       };
        }


        public override void Decorate(string name, bool forceInternal,
                                      DecorationFinishedHandler initializationFinished,
                                      bool isSession)
        {
            // The base decoration runs before any of the flag changes and subscriptions below.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // These settings apply only to MODBUS_ADDRESS and are made after the base call, so
            // they are the values it holds when Decorate returns.
            MODBUS_ADDRESS.FreezeBeforeWrite = false;
            MODBUS_ADDRESS.BypassSessionManagement = true;
            MODBUS_ADDRESS.NoRevert = true;

            // One splitter for ADM_XD_STATUS receives all sixteen ADM blocks and is subscribed to
            // XD_STATUS on each of them, so a change in any of those blocks reaches the same
            // instance.
            var xd = new AdmXdStatusSplitter(ResourceBlock.DgwResourceBlockParameters.ADM_XD_STATUS, TransducerBlockAdm);
            foreach (TBAdmOnlineContainer adm in TransducerBlockAdm)
                adm.System.XD_STATUS.AddListeningSubscriberFireUpdate(xd);

            // Subscribed to RB_H1_MODE on every segment of every ADM block, so the number of
            // subscriptions is the total segment count across the sixteen blocks.
            var smode = new AdmSegmentModeSplitter(ResourceBlock.DgwResourceBlockParameters.SEGMENT_MODE_INFO,
                                                   TransducerBlockAdm);
            foreach (TBAdmOnlineContainer adm in TransducerBlockAdm)
            {
                foreach (TBAdmSegmentOnlineContainer segment in adm.Segment)
                    segment.RB_H1_MODE.AddListeningSubscriberFireUpdate(smode);
            }

            // Each of the seven function blocks subscribes the same FB_INFO splitter twice, once
            // through RB_MODE_BLK and once through RB_BLOCK_ERR.
            ZenraFenFunctionBlock[] fbs = GetFunctionBlocks();
            var fbinfo = new FBInfoSplitter(ResourceBlock.DgwResourceBlockParameters.FB_INFO, fbs);
            foreach (ZenraFenFunctionBlock fb in fbs)
            {
                fb.RB_MODE_BLK.AddListeningSubscriberFireUpdate(fbinfo);
                fb.RB_BLOCK_ERR.AddListeningSubscriberFireUpdate(fbinfo);
            }

            // The seventeen transducer blocks, the IO block among them, subscribe only through
            // RB_MODE_BLK.
            ZenraFenBlock[] blocks = GetTransducerBlocks();
            var tbinfo = new TBInfoSplitter(ResourceBlock.DgwResourceBlockParameters.TB_INFO, blocks);
            foreach (ZenraFenBlock tb in blocks)
                tb.RB_MODE_BLK.AddListeningSubscriberFireUpdate(tbinfo);
        }

        #region Nested type: DgwOscilloscopeContainer

        /// <summary>
        /// The empty subclass exists only to carry this attribute, with the value true, onto the
        /// Oscilloscope field.
        /// </summary>
        [TreenodeContextEntry("IgnoreImplicitCommunication", (object) true)]
        public class DgwOscilloscopeContainer : OscilloscopeContainer
        {
        }

        #endregion
    }
}
