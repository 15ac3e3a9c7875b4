/*
 * Error codes of an oscilloscope recording, 0 to 5, each with a detail text for the user
 * interface. None (0) means no error and is the default of any field of this type.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public enum OsciRecordingError : int 
    {
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.None.Text", "742ac5ee-ce05-463c-9fdb-4d0afa264adf", "None", "Detailed state shown in user interface.")]
      None = 0x0,

      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.ErrorUiMode.Text", "af1d04d5-983d-46f9-a799-8b7f51ee0965", "Unable to set the segment focus to desired segment.", "Detailed state shown in user interface.")]
      ErrorUiMode = 0x1,

      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.ErrorTriggerTimeout.Text", "f952e0d8-492f-43dc-9706-81ca07e71a63", "No trigger event caught within the adjusted timespan.", "Detailed state shown in user interface.")]
      ErrorTriggerTimeout = 0x2,

      /// <summary>
      /// The key of ErrorCommunication ends in ErrorConnectionBreak.Text. Keys are literal strings,
      /// not derived from member names, so renaming a member leaves its key as written.
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.ErrorConnectionBreak.Text", "e4f7b139-c811-44ce-a76d-e78d93541bdf", "Recording canceled because of a communication error (possibly the connection is broken).", "Detailed state shown in user interface.")]
      ErrorCommunication = 0x3,

      /// <summary>
      /// By its text, ErrorRecordingCanceled (4) is the user's own cancel, kept apart from a
      /// trigger timeout (2) and a communication error (3).
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.ErrorRecordingCanceled.Text", "60ed18dd-6a2f-4630-b04c-b4422331ae11", "Recording canceled by user.", "Detailed state shown in user interface.")]
      ErrorRecordingCanceled = 0x4,

      [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.ErrorStatus.ErrorCouldNotStart.Text", "45a84b77-962c-446c-b226-da3fd737a4eb", "Oscillocope recording could not be started (possibly the ADM is busy and reserved by an other task).", "Detailed state shown in user interface.")]
      ErrorCouldNotStart = 0x5  
    }
}
