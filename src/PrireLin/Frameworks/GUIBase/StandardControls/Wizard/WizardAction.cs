using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// One button of a wizard page (Back, Next, Cancel, Close, Restart): whether it can be
    /// pressed, and what pressing it does with the session (e.g. start the command at
    /// CommandDataPath, or close the session).
    /// </summary>
    public class WizardAction : VirtualWizardAction
    {
        private BooleanSetting _enabled;

        /// <summary>DISABLED, False or Invisible: the button cannot be pressed (a change shows on the wizard's button at once).</summary>
        public BooleanSetting Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (EnabledChanged != null)
                {
                    EnabledChanged(this, System.EventArgs.Empty);
                }
            }
        }

        internal event System.EventHandler EnabledChanged;

        public bool IsEnabled
        {
            get { return Enabled != BooleanSetting.False && Enabled != BooleanSetting.DISABLED && Enabled != BooleanSetting.Invisible; }
        }
    }
}
