using System.Collections.Generic;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel
{
    // The ST_REV comparison of StaticMainPort, in a file of its own so that it builds while the rest
    // of the main port (StaticMainPort.cs) waits on the ADM device model; AlvatecPort's main port uses it.
    public partial class StaticMainPort
    {
        /// <summary>
        /// Each key is an ST_REV value read from the device and each value is the revision stored
        /// at the last upload or download. If every device value is 0, the result is "no data
        /// available". Otherwise any mismatch gives OnlineDifferentFromDevice, and all matching
        /// gives ReadWriteSuccessful. An empty table returns OfflineNoDeviceDataAvailable.
        /// </summary>
        public static DeviceModelStaticMainPortBase.EDeviceDataState IsDeviceDataChangedInternal(Dictionary<U16DataObject, U16DataObject> stRevTable)
        {
            bool anyStRevRead = true;
            bool anyStRevChanged = false;

            foreach (KeyValuePair<U16DataObject, U16DataObject> couple in stRevTable)
            {
                // One nonzero device revision is enough to count the table as read.
                if (couple.Key.Value != 0) anyStRevRead = false;
                if (couple.Key.Value != couple.Value.Value) anyStRevChanged = true;
            }

            if (anyStRevRead)
                return DeviceModelStaticMainPortBase.EDeviceDataState.OfflineNoDeviceDataAvailable; // 2				
            else if (anyStRevChanged)
                return DeviceModelStaticMainPortBase.EDeviceDataState.OnlineDifferentFromDevice;  // 1
            else
                return DeviceModelStaticMainPortBase.EDeviceDataState.ReadWriteSuccessful;      //0
        }
    }
}
