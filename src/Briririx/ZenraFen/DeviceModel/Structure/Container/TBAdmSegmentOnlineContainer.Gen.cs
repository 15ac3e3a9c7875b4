/*
 * Wires segment alarm states to their subscribers and splits combined device byte records into
 * per-block data objects. When a non-session segment container is decorated, each of its alarm and
 * warning state objects gets one shared SegmentAlarmsSubscriber, and H1_SEGMENT_ALARMS gets a
 * SegmentSubscriber. RecordSplitter is a reference-counted subscriber. The first refresh request
 * subscribes it to its source byte array. It cuts every synchronized update of that array into
 * records written to its target objects. The last withdrawal unsubscribes it and clears the
 * targets' synchronized flags. The four splitters differ in record layout and targets.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    using PrireLin.Frameworks.DataObjects;
    
    
    ///  <summary>
    ///  TB ADM Segment Container
    ///  </summary>
    [PrireLin.Frameworks.DataObjects.DeviceModelOnlyContainerAttribute()]
    [PrireLin.Frameworks.DataObjects.TreenodeCommContextAttribute("Area", "Segment")]
    public class TBAdmSegmentOnlineContainer : TBAdmSegmentOnlineContainerBase {
        
        /// Segment measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_U_OnlineContainer H1_U;
        
        /// Segment measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_I_OnlineContainer H1_I;
        
        /// Segment measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_DC_UNBALANCE_OnlineContainer H1_DC_UNBALANCE;
        
        /// Segment measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_SIGNAL_LEVEL_MIN_OnlineContainer H1_SIGNAL_LEVEL_MIN;
        
        /// Segment measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_SIGNAL_LEVEL_MAX_OnlineContainer H1_SIGNAL_LEVEL_MAX;
        
        /// Segments measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_NOISE_LEVEL_OnlineContainer H1_NOISE_LEVEL;
        
        /// Segments measurement
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_JITTER_LEVEL_OnlineContainer H1_JITTER_LEVEL;

        /// <summary>
        /// Base decoration runs first. The subscriber wiring below is skipped for session
        /// instances, so only non-session containers get alarm subscribers.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession) {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            if (isSession == false) {
                // 21 state objects: all four alarm and warning states for H1_U and
                // H1_DC_UNBALANCE, only the warning states for H1_I, only the low states for
                // H1_SIGNAL_LEVEL_MIN, and only the high states for the maximum signal, noise and
                // jitter levels. The last three are this container's out-of-service flags.
                PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] alarmOutPubs= new PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[]{
                        H1_U.AlarmHighState, 
                        H1_U.AlarmLowState,
                        H1_U.WarningHighState,
                        H1_U.WarningLowState,
                        H1_I.WarningHighState,
                        H1_I.WarningLowState,
                        H1_DC_UNBALANCE.AlarmHighState,
                        H1_DC_UNBALANCE.AlarmLowState,
                        H1_DC_UNBALANCE.WarningHighState,
                        H1_DC_UNBALANCE.WarningLowState,
                        H1_SIGNAL_LEVEL_MIN.AlarmLowState,
                        H1_SIGNAL_LEVEL_MIN.WarningLowState,
                        H1_SIGNAL_LEVEL_MAX.AlarmHighState,
                        H1_SIGNAL_LEVEL_MAX.WarningHighState,
                        H1_NOISE_LEVEL.AlarmHighState,
                        H1_NOISE_LEVEL.WarningHighState,
                        H1_JITTER_LEVEL.AlarmHighState,
                        H1_JITTER_LEVEL.WarningHighState,
                        this.PS_A_OOS,
                        this.PS_B_OOS,
                        this.TRUNK_ALARM_OOS};
                
                // One subscriber instance serves all 21 objects; it receives the container and the
                // full array at construction.
                SegmentAlarmsSubscriber alarmSubscriber = new SegmentAlarmsSubscriber(this, alarmOutPubs);
                foreach (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase alarmPub in alarmOutPubs) {
                    alarmPub.AddListeningSubscriberFireUpdate(alarmSubscriber);
                }
                
                //Subscriber for H1_SEGMENT_ALARMS 
                this.H1_SEGMENT_ALARMS.AddListeningSubscriber(new SegmentSubscriber());
            }
        }
    }
    
    /// <summary>
    /// Base for subscribers that fill a set of target data objects from one combined byte-array
    /// object. ChangedIndication tells that array apart from other senders, and treats calls from
    /// any other sender as usage requests.
    /// </summary>
    public abstract class RecordSplitter : PrireLin.Frameworks.DataObjects.Framework.ISyncSubscriber
    {
        /// <summary>
        /// Outstanding refresh requests: incremented on RefreshDesired and decremented on
        /// NoRefreshDesired from senders other than the byte array.
        /// </summary>
        private uint _refreshCount;
        private readonly ByteArrayDataObject _byteArray;
        
        protected RecordSplitter(ByteArrayDataObject byteArray)
        {
            _byteArray = byteArray;
        }

        /// <summary>
        /// Example: two users request a refresh, so the count goes to 1, which subscribes to the
        /// array, and then to 2, which changes nothing. Both withdraw, so it goes to 1 and then 0,
        /// which unsubscribes and clears the targets. A reason from another sender with neither
        /// flag set does nothing.
        /// </summary>
        public void ChangedIndication(object sender, PrireLin.Frameworks.DataObjects.Framework.IPublishingReasons reason, object argument)            
        {
            if (sender == _byteArray)
            {
                // An unsynchronized array is not split, so the targets keep whatever they held
                // before.
                if (_byteArray.IsSourceSynchronized == false) return; //Record is NOT decodable
                SplitByteArray(_byteArray);
            }
            else if (reason.RefreshDesired)
            {
                _refreshCount++;
                if (_refreshCount == 1) //use subscribers only on first usage
                {
                    // Only the 0-to-1 transition subscribes, so the splitter is registered on the
                    // array once however many users request a refresh.
                    _byteArray.AddUsingSubscriberFireUpdate(this);
                }
            }
            else if (reason.NoRefreshDesired)
            {
                _refreshCount--;
                if (_refreshCount == 0)
                {
                    // Only the 1-to-0 transition unsubscribes, and then every target is marked as
                    // not source-synchronized.
                    _byteArray.RemoveUsingSubscriber(this); //Last usage
                    RemoveSourceSynchronized();
                }
            }
        }

        /// <summary>
        /// Marks every target as no longer synchronized with the device.
        /// </summary>
        protected abstract void RemoveSourceSynchronized();
        /// <summary>
        /// Cuts the synchronized array into per-target values and writes them to the targets.
        /// </summary>
        protected abstract void SplitByteArray(ByteArrayDataObject byteArray);
    }
    
    /// <summary>
    /// Splits one array of consecutive XDStatusRecord records, one per ADM block in array order,
    /// into each block's System.XD_STATUS.
    /// </summary>
    public class AdmXdStatusSplitter : RecordSplitter
    {
        private readonly TBAdmOnlineContainer[] _admContainer;
        
        public AdmXdStatusSplitter(ByteArrayDataObject byteArray, TBAdmOnlineContainer[] admContainer) : base(byteArray)
        {
            _admContainer = admContainer;
        }

        protected override void RemoveSourceSynchronized()
        {
            for (int i = 0; i < _admContainer.Length; i++)
            {
                _admContainer[i].System.XD_STATUS.RecordIsSourceSynchronized = false; //just to be sure
            }
        }

        protected override void SplitByteArray(ByteArrayDataObject byteArray)
        {
            uint recordSize = DataObjects.XDStatusRecord.RecordSize;
            // The array must hold at least one record per block, and bytes beyond that are not
            // read. Example: with 3 blocks and record size R, 3R bytes are required and block i
            // gets bytes i*R to i*R+R-1.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArray.Value.Length >= _admContainer.Length * recordSize, "Wrong byte size received.");
            
            BrinoLin.BasicDataTypes.ByteArrayValue byteArrayValue = (BrinoLin.BasicDataTypes.ByteArrayValue) byteArray.DeviceValue;
            for (int i=0; i<_admContainer.Length; i++)
            {
                _admContainer[i].System.XD_STATUS.DeviceValue = new BrinoLin.BasicDataTypes.ByteArrayValue(byteArrayValue.GetRangeL(i * (int)recordSize, (int)recordSize));
            }
        }
    }
    
    /// <summary>
    /// Splits one mode byte per segment into each segment's RB_H1_MODE. It walks the blocks in
    /// array order and each block's segments in order.
    /// </summary>
    public class AdmSegmentModeSplitter : RecordSplitter
    {
        private readonly TBAdmOnlineContainer[] _admContainer;
        
        public AdmSegmentModeSplitter(ByteArrayDataObject byteArray, TBAdmOnlineContainer[] admContainer) : base(byteArray)
        {
            _admContainer = admContainer;
        }

        protected override void RemoveSourceSynchronized()
        {
            foreach (TBAdmOnlineContainer adm in _admContainer)
            {
                foreach (TBAdmSegmentOnlineContainer segment in adm.Segment)
                { 
                    segment.RB_H1_MODE.IsSourceSynchronized = false; //just to be sure
                }
            }
        }

        protected override void SplitByteArray(ByteArrayDataObject byteArray)
        {
            // Four bytes per block, matching the four-element Segment array declared on
            // TBAdmOnlineContainer.
            int byteCount = _admContainer.Length * 4;
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArray.Value.Length >= byteCount, "Wrong byte size received.");

            BrinoLin.BasicDataTypes.ByteArrayValue byteArrayValue = (BrinoLin.BasicDataTypes.ByteArrayValue) byteArray.DeviceValue;
            byte[] modes = byteArrayValue.Value;
            // The index runs on across blocks, so segment j of block i reads byte i*4+j when each
            // block has four segments. For example, block 1 segment 2 reads byte 6.
            uint index = 0;
            
            for (int i=0; i<_admContainer.Length; i++)
            {
                for(int j=0; j<_admContainer[i].Segment.Length; j++)
                {
                    _admContainer[i].Segment[j].RB_H1_MODE.DeviceValue = new BrinoLin.BasicDataTypes.U8Value(modes[index++]);
                }
            }
        }
    }
    
    /// <summary>
    /// Splits a two-section block information array across N function blocks. The first section is
    /// header byte 1, then a count byte equal to N times the mode record size M, then N mode
    /// records for RB_MODE_BLK. The second section starts right after it with header byte 2, then a
    /// count byte of N*2, then N two-byte error words for RB_BLOCK_ERR.
    /// </summary>
    public class FBInfoSplitter : RecordSplitter
    {
        private readonly ZenraFenFunctionBlock[] _fbContainer;
        
        public FBInfoSplitter(ByteArrayDataObject byteArray, ZenraFenFunctionBlock[] fbContainer) : base(byteArray)
        {
            _fbContainer = fbContainer;
        }

        protected override void RemoveSourceSynchronized()
        {
            for (int i = 0; i < _fbContainer.Length; i++)
            {
                _fbContainer[i].RB_BLOCK_ERR.IsSourceSynchronized = false; //just to be sure
                _fbContainer[i].RB_MODE_BLK.RecordIsSourceSynchronized = false; //just to be sure
            }
        }

        protected override void SplitByteArray(ByteArrayDataObject byteArray)
        {
            //Split combined byte stream
            BrinoLin.BasicDataTypes.ByteArrayValue fbByteArray = (BrinoLin.BasicDataTypes.ByteArrayValue) byteArray.DeviceValue;
            uint recordSizeMode = DataObjects.BlockInfoModeBlockRecord.RecordSize;
            // The mode section is the first N*M+2 bytes: the two header bytes followed by the
            // records.
            BrinoLin.BasicDataTypes.ByteArrayValue modeByteArray = new BrinoLin.BasicDataTypes.ByteArrayValue(fbByteArray.GetRangeL(0, _fbContainer.Length * (int)recordSizeMode + 2));

            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, modeByteArray.Value[0] == 1, "Received wrong header of the FB_INFO");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, modeByteArray.Value[1] == _fbContainer.Length * (int)recordSizeMode, "Received wrong element count");
            
            // i is declared outside the loops because both sections' loops reuse it.
            int i;
            for (i=0; i<_fbContainer.Length; i++)
            {
                // Record i starts after the two header bytes, at offset i*M+2.
                _fbContainer[i].RB_MODE_BLK.DeviceValue = new BrinoLin.BasicDataTypes.ByteArrayValue(modeByteArray.GetRangeL(i * (int)recordSizeMode + 2, (int)recordSizeMode));
            }
            
            //containing the error word
            BrinoLin.BasicDataTypes.ByteArrayValue errorByteArray = new BrinoLin.BasicDataTypes.ByteArrayValue(fbByteArray.GetRangeL(modeByteArray.Length, _fbContainer.Length*2 + 2));

            // The error section begins at offset N*M+2, right after the mode section, and is N*2+2
            // bytes long. Example: with N=3 it holds header 2, count 6 and six data bytes, and
            // block 1's word comes from its bytes 4 and 5.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, errorByteArray.Value[0] == 2, "Received wrong header of the FB_INFO");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, errorByteArray.Value[1] == _fbContainer.Length * 2, "Received wrong element count");
            
            for (i=0; i<_fbContainer.Length; i++)
            {
                byte[] allBytes = errorByteArray.GetRangeL(i*2 + 2, 2);
                // BitShifter.MakeWord combines the two bytes, in their received order, into the
                // 16-bit error word.
                _fbContainer[i].RB_BLOCK_ERR.DeviceValue = new BrinoLin.BasicDataTypes.U16Value(PrireLin.Infrastructure.Helper.BitShifter.MakeWord(allBytes[0], allBytes[1]));
            }
        }
    }
    
    /// <summary>
    /// Uses the same mode section as FBInfoSplitter (header 1, count N*M, then N mode records) and
    /// writes each record to its block's RB_MODE_BLK. Nothing after the mode section is read.
    /// </summary>
    public class TBInfoSplitter : RecordSplitter
    {
        private readonly ZenraFenBlock[] _tbContainer;
        
        public TBInfoSplitter(ByteArrayDataObject byteArray, ZenraFenBlock[] tbContainer) : base(byteArray)
        {
            _tbContainer = tbContainer;
        }

        protected override void RemoveSourceSynchronized()
        {
            for (int i = 0; i < _tbContainer.Length; i++)
            {
                _tbContainer[i].RB_MODE_BLK.RecordIsSourceSynchronized = false; //just to be sure
            }
        }

        protected override void SplitByteArray(ByteArrayDataObject byteArray)
        {
            //Split combined byte stream
            BrinoLin.BasicDataTypes.ByteArrayValue fbByteArray = (BrinoLin.BasicDataTypes.ByteArrayValue) byteArray.DeviceValue;
            uint recordSizeMode = DataObjects.BlockInfoModeBlockRecord.RecordSize;
            BrinoLin.BasicDataTypes.ByteArrayValue modeByteArray = new BrinoLin.BasicDataTypes.ByteArrayValue(fbByteArray.GetRangeL(0, _tbContainer.Length * (int)recordSizeMode + 2));

            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, modeByteArray.Value[0] == 1, "Received wrong header of the FB_INFO");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, modeByteArray.Value[1] == _tbContainer.Length * (int)recordSizeMode, "Received wrong element count");
            
            for (int i=0; i<_tbContainer.Length; i++)
            {
                _tbContainer[i].RB_MODE_BLK.DeviceValue = new BrinoLin.BasicDataTypes.ByteArrayValue(modeByteArray.GetRangeL(i * (int)recordSizeMode + 2, (int)recordSizeMode));
            }
        }        
    }
}
