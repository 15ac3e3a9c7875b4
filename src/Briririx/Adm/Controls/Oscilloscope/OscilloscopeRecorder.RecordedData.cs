using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Controls.Oscilloscope
{
    public partial class OscilloscopeRecorder
    {
        /// <summary>
        /// Recording.RecordedData holds the bytes received so far (the device model republishes the
        /// whole prefix on each pass): they become the current recording's samples and
        /// RecordDataUpdated reports the count. Once every byte of the recording is in, the data
        /// observer is switched off and CheckCompleted reads the final recording data.
        /// </summary>
        private void RecordedDataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData updatedSubscription in e.Updates)
            {
                DbC.Require(this, updatedSubscription.ClientReference == (int)SubscriptionId.RecordedData, "Unexpected/unknown client reference for this observer update method.");
                ByteArrayValue recordedBytes = updatedSubscription.Value as ByteArrayValue;
                if (currentRecordingData == null || recordedBytes == null || recordedBytes.Value == null)
                {
                    continue;
                }
                currentRecordingData.SetData(recordedBytes.Value);
                bytesTransfered = recordedBytes.Value.Length;

                if (RecordDataUpdated != null)
                {
                    RecordDataUpdated(this, new RecordDataUpdatedEventArgs(bytesTransfered, currentRecordingData.Size));
                }

                if (bytesTransfered >= currentRecordingData.Size)
                {
                    recordedDataObserver.Enabled = false;
                    CheckCompleted();
                }
            }
        }
    }
}
