/*
 * Carries the new DeviceLevel to handlers of a device-level change in a public field that the
 * constructor fills.
 */
using System;
using System.Windows.Forms;

namespace Briririx.Adm.Controls.DeviceNavigation
{
    public class DeviceLevelChangedEventArgs : EventArgs
    {
        #region Instance Properties

        /// <summary>
        /// specifies the device level
        /// </summary>
        public DeviceLevel DeviceLevel;

        #endregion

        public DeviceLevelChangedEventArgs(DeviceLevel deviceLevel)
        {
            this.DeviceLevel = deviceLevel;
        }
    }
}
