/*
 * Hooks the start-commissioning command of every segment container under each transducer block to
 * a commissioning sequence on the Commissioning container. Initialize must supply the sequence
 * domain first, because each command run starts a new SequenceContext in that domain and passes
 * the triggering command on. The hooks are attached only after decoration reports that it has
 * finished.
 */
using System.Collections;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [TreenodeCommContext("Area", "Device")]
    [SessionOnlyContainer]
    public class CommissioningWizardSession : MeasurementsSession
    {
#region instances

        public CommissioningContainer Commissioning;
        private string _sequenceDomain;
#endregion

#region Decoration
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession, IDictionary moduleConfig)
        {
            // The handler is subscribed before base.Decorate runs, so it is already in place if
            // base.Decorate raises the finished event.
            initializationFinished.DecorationFinished += new DecorationFinishedDelegate(this.InitializationFinished_DecorationFinished);
            base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);
        }

        private void InitializationFinished_DecorationFinished()
        {
            foreach (TBAdmOnlineSessionContainer tbadmCont in TransducerBlockAdm)
                foreach (TBAdmSegmentOnlineSessionContainer segmentCont in tbadmCont.Segment)
                    segmentCont.StartCommissioning.ExecuteCommandEvent += this.StartCommissioning_ExecuteCommandEvent;
        }
#endregion

#region Initialization
        public override void Initialize(IDictionary initData)
        {
            // The as cast turns a non-string value into null, and the contract check below rejects
            // null before base initialization runs.
            this._sequenceDomain = initData["SequenceDomain"] as string;
            DbC.RequireMemberNotNull(this, this._sequenceDomain);

            base.Initialize(initData);
        }
#endregion

#region Command implementation
        void StartCommissioning_ExecuteCommandEvent(object sender,
                                                   CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(this._sequenceDomain);
            this.Commissioning.Sequence_StartCommissioning(context, e.Command);
        }
#endregion
    }
}
