using System;
using System.Collections.Generic;
using System.ComponentModel;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Components
{
    /// <summary>
    /// Binds command controls (buttons, menu items, grids or plain key objects) to command data
    /// objects of the device model. Each control gets a CommandAdapter on its data path; the
    /// executer starts the command through the control manager and tells the control's owner when
    /// the command is shown, enabled or has finished.
    /// </summary>
    public class CommandExecuter : Component, IManageableControl
    {
        private class Binding
        {
            public CommandAdapter Adapter;
            public CommandStateChangedDelegate StateChanged;
            public CommandExecutionFinishedDelegate Finished;
            public bool Started;
        }

        private readonly Dictionary<object, Binding> _bindings = new Dictionary<object, Binding>();
        private IControlManager _controlManager;
        private bool _starting;

        public CommandExecuter()
        {
        }

        public CommandExecuter(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>The adapter of the command bound to the control; null if none is.</summary>
        public CommandAdapter this[object commandControl]
        {
            get
            {
                Binding binding;
                return _bindings.TryGetValue(commandControl, out binding) ? binding.Adapter : null;
            }
        }

        public void Connect(IControlManager controlManager)
        {
            _controlManager = controlManager;
            foreach (Binding binding in _bindings.Values)
            {
                binding.Adapter.Connect(controlManager);
            }
        }

        public void AddCommandExecutionControl(object commandControl, DataPath dataPath)
        {
            AddCommandExecutionControl(commandControl, dataPath, null);
        }

        public void AddCommandExecutionControl(object commandControl, DataPath dataPath, CommandStateChangedDelegate stateChanged)
        {
            Binding binding = new Binding();
            binding.Adapter = new CommandAdapter(dataPath, null);
            binding.StateChanged = stateChanged;
            binding.Adapter.CommandStateChanged += delegate(object sender, CommandStateChangedEventArgs e)
            {
                OnCommandStateChanged(commandControl, binding, e);
            };
            _bindings[commandControl] = binding;
            if (_controlManager != null)
            {
                binding.Adapter.Connect(_controlManager);
            }
        }

        /// <summary>Binds the control as above; propertyChanged hears of the command's label and help.</summary>
        public void AddCommandExecutionControl(object commandControl, DataPath dataPath, CommandStateChangedDelegate stateChanged, CommandPropertyChangedDelegate propertyChanged)
        {
            AddCommandExecutionControl(commandControl, dataPath, stateChanged);
            _bindings[commandControl].Adapter.CommandPropertyChanged += delegate(object sender, BaseSubscriptionValueChangedEventArgs e)
            {
                BrinoLin.BasicDataTypes.LocalizedStringValue value = e.Value as BrinoLin.BasicDataTypes.LocalizedStringValue;
                if (propertyChanged != null && value != null)
                {
                    propertyChanged(commandControl, (BaseSubscriptionID)e.Id, value);
                }
            };
        }

        public void RemoveCommandExecutionControl(object commandControl)
        {
            _bindings.Remove(commandControl);
        }

        /// <summary>Starts the command of the control that raised the event (a Click handler).</summary>
        public void ExecuteControlCommand(object sender, EventArgs e)
        {
            ExecuteControlCommand(sender, (CommandExecutionFinishedDelegate)null);
        }

        public bool ExecuteControlCommand(object commandControl, params string[] arguments)
        {
            return ExecuteControlCommand(commandControl, null, arguments);
        }

        /// <summary>
        /// Starts the control's command with the arguments if it is enabled; finished is called
        /// when it ends. Returns whether the command was started.
        /// </summary>
        public bool ExecuteControlCommand(object commandControl, CommandExecutionFinishedDelegate finished, params string[] arguments)
        {
            Binding binding;
            if (commandControl == null || !_bindings.TryGetValue(commandControl, out binding) || !binding.Adapter.IsEnabled)
            {
                return false;
            }
            binding.Finished = finished;
            binding.Started = true;
            _starting = true;
            try
            {
                binding.Adapter.ExecuteCommand(arguments);
            }
            finally
            {
                _starting = false;
            }
            return true;
        }

        private void OnCommandStateChanged(object commandControl, Binding binding, CommandStateChangedEventArgs e)
        {
            if (binding.StateChanged != null)
            {
                binding.StateChanged(commandControl, e.Visible, e.Enabled);
            }
            ECommandState state = binding.Adapter.CommandState;
            if (binding.Started && (state == ECommandState.Success || state == ECommandState.Error || state == ECommandState.Canceled))
            {
                binding.Started = false;
                CommandExecutionFinishedDelegate finished = binding.Finished;
                binding.Finished = null;
                string[] arguments = binding.Adapter.Arguments;
                // a command that ends while it is started (its port on this thread) ends for the
                // caller once ExecuteControlCommand has returned, as an answer from the port does
                System.Threading.SynchronizationContext gui = System.Threading.SynchronizationContext.Current;
                if (finished != null && _starting && gui != null)
                {
                    gui.Post(delegate { finished(state, arguments); }, null);
                }
                else if (finished != null)
                {
                    finished(state, arguments);
                }
            }
        }
    }
}
