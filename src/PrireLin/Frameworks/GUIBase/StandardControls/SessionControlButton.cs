using System;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A button that carries out a session action of its GUI when clicked (e.g. Apply commits the
    /// changes, Cancel discards them), before its Click handlers run (after an Apply, once it succeeded). The GUI's control manager
    /// connects it to the session manager; from then on it can be pressed (a designer leaves it
    /// disabled until then).
    /// </summary>
    public class SessionControlButton : AdvancedButton, IManageableControl
    {
        private ISessionManager _sessionManager;

        /// <summary>The session action the button carries out (as the designer code names it).</summary>
        public SessionAction SessionControlType { get; set; }

        /// <summary>The session action the button carries out (the same as SessionControlType).</summary>
        public SessionAction ActionToExecute
        {
            get { return SessionControlType; }
            set { SessionControlType = value; }
        }

        /// <summary>Connects the button to its GUI's session, whose action it can carry out from now on.</summary>
        internal void Connect(ISessionManager sessionManager)
        {
            _sessionManager = sessionManager;
            Enabled = true;
        }

        protected override void OnClick(EventArgs e)
        {
            // an Apply's click handlers (a dialog's OK closes it) run once the changes are applied
            BaseControls.GuiManager guiManager = _sessionManager as BaseControls.GuiManager;
            if (guiManager != null && SessionControlType == SessionAction.Apply)
            {
                guiManager.Commit(delegate(bool success) { if (success) base.OnClick(e); });
                return;
            }
            if (_sessionManager != null && SessionControlType != SessionAction.None)
            {
                _sessionManager.PerformSessionAction(SessionControlType);
            }
            base.OnClick(e);
        }
    }
}
