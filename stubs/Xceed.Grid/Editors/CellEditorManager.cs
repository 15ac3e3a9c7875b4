// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Editors.CellEditorManager), which cannot be
// had here: what edits a cell's value with a copy of its TemplateControl; the value is read from and
// written to the control's property named at construction ("Text" by default).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    public class CellEditorManager
    {
        private readonly PropertyInfo _property;

        public CellEditorManager(Control templateControl, string propertyName, bool inPlace, bool handleActivationClick)
        {
            if (templateControl == null) throw new ArgumentNullException("templateControl");
            TemplateControl = templateControl;
            InPlace = inPlace;
            HandleActivationClick = handleActivationClick;
            _property = templateControl.GetType().GetProperty(propertyName ?? "Text");
            if (_property == null) throw new ArgumentException("The template control has no property " + propertyName, "propertyName");
        }

        public Control TemplateControl { get; private set; }
        public bool InPlace { get; private set; }
        public bool HandleActivationClick { get; private set; }

        /// <summary>A control to edit a cell with; the template itself unless a subclass copies it.</summary>
        protected virtual Control CreateControl()
        {
            return TemplateControl;
        }

        /// <summary>An editing control showing the value.</summary>
        public Control BeginEdit(object value)
        {
            Control control = CreateControl();
            SetControlValue(control, value);
            return control;
        }

        /// <summary>The value the control holds now, converted to the type wanted (when not null).</summary>
        public object EndEdit(Control control, Type valueType)
        {
            object value = GetControlValue(control);
            if (value == null || valueType == null || valueType.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, valueType, System.Globalization.CultureInfo.CurrentCulture);
        }

        protected virtual object GetControlValue(Control control)
        {
            return _property.GetValue(control, null);
        }

        protected virtual void SetControlValue(Control control, object value)
        {
            if (_property.PropertyType == typeof(string))
                value = value == null ? string.Empty : value.ToString();
            _property.SetValue(control, value, null);
        }
    }
}
