using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Components
{
    /// <summary>
    /// Ties controls (task items, link labels) to functions of the GUI's DTM: each control is
    /// enabled while its function is (a function the DTM does not have disables it), and
    /// ExecuteFunction asks the host to run the control's function.
    /// </summary>
    public class DtmFunctionController : Component, IManagedComponent, IManageableControl
    {
        private readonly Dictionary<Control, string> _functions = new Dictionary<Control, string>();
        private IInteractionManager _interactionManager;
        private IInformationManager _informationManager;

        public DtmFunctionController()
        {
        }

        public DtmFunctionController(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Ties the control to the DTM's function of that internal name.</summary>
        public void AddFunctionControl(Control control, string functionName)
        {
            _functions[control] = functionName;
            if (_informationManager != null)
            {
                UpdateControl(control, _informationManager.GetDtmFunction(functionName));
            }
        }

        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            _interactionManager = interactionManager;
            _informationManager = informationManager;
            _informationManager.DtmFunctionChanged += InformationManagerDtmFunctionChanged;
            foreach (KeyValuePair<Control, string> function in _functions)
            {
                UpdateControl(function.Key, _informationManager.GetDtmFunction(function.Value));
            }
        }

        public void Release(ReleaseReason reason)
        {
            if (_informationManager != null)
            {
                _informationManager.DtmFunctionChanged -= InformationManagerDtmFunctionChanged;
            }
            _informationManager = null;
            _interactionManager = null;
        }

        /// <summary>Runs the function tied to the control (nothing for a control tied to none).</summary>
        public void ExecuteFunction(Control control, params string[] arguments)
        {
            string functionName;
            if (control != null && _interactionManager != null && _functions.TryGetValue(control, out functionName))
            {
                _interactionManager.InvokeDtmFunction(functionName, arguments);
            }
        }

        private void InformationManagerDtmFunctionChanged(object sender, DtmFunctionChangedEventArgs e)
        {
            foreach (KeyValuePair<Control, string> function in _functions)
            {
                if (function.Value == e.Function.InternalName)
                {
                    UpdateControl(function.Key, e.Function);
                }
            }
        }

        private static void UpdateControl(Control control, FunctionDescriptor function)
        {
            control.Enabled = function != null && function.Enabled;
        }
    }
}
