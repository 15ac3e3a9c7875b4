/*
 * Event data holding one navigation level, set once in the constructor and read back through a
 * getter-only property.
 */
using System;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
    public class NavigationLevelChangedArgs : EventArgs
    {
        private ZenraFenNavigationLevel navigationLevel;
        public NavigationLevelChangedArgs(ZenraFenNavigationLevel navigationLevel)
        {
            this.navigationLevel = navigationLevel;
        }

        public ZenraFenNavigationLevel NavigationLevel
        {
            get { return navigationLevel; }
        }
    }
}
