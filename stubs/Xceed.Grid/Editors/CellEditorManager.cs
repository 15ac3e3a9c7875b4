// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Editors.CellEditorManager), which cannot be
// had here: what edits a cell's value with a control made from its TemplateControl. ActivateControl
// gives the control the cell's look and value; DeactivateControl writes the control's value back into
// the cell. The value is read from and written to the control's property named at construction.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    public class CellEditorManager
    {
        private readonly PropertyInfo _property;
        private Control _singleInstance;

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

        protected virtual CreateControlMode CreateControlMode
        {
            get { return CreateControlMode.SingleInstance; }
        }

        /// <summary>The control that edits the cell, showing the cell's value.</summary>
        public Control ActivateControl(Cell cell)
        {
            Control control;
            if (CreateControlMode == CreateControlMode.Template)
                control = CreateControl();
            else
                control = _singleInstance ?? (_singleInstance = CreateControl());
            SetControlAppearanceCore(control, cell);
            SetControlValueCore(control, cell);
            ActivateControlCore(control, cell);
            return control;
        }

        /// <summary>Ends the edit: the control's value (as the cell's value type where it has one) goes into the cell.</summary>
        public void DeactivateControl(Control control, Cell cell)
        {
            Type type = cell.Value == null ? typeof(object) : cell.Value.GetType();
            object value = GetControlValueCore(control, cell, type);
            DeactivateControlCore(control, cell);
            cell.Value = value;
        }

        /// <summary>A control to edit a cell with; the template itself unless a subclass copies it.</summary>
        protected virtual Control CreateControl()
        {
            return TemplateControl;
        }

        protected virtual void SetControlAppearanceCore(Control control, Cell cell)
        {
            if (cell.Font != null) control.Font = cell.Font;
            if (!cell.ForeColor.IsEmpty) control.ForeColor = cell.ForeColor;
            if (!cell.BackColor.IsEmpty) control.BackColor = cell.BackColor;
        }

        protected virtual void SetControlValueCore(Control control, Cell cell)
        {
            object value = cell.Value;
            if (_property.PropertyType == typeof(string))
                value = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            _property.SetValue(control, value, null);
        }

        protected virtual void ActivateControlCore(Control control, Cell cell)
        {
            control.Visible = true;
        }

        protected virtual object GetControlValueCore(Control control, Cell cell, Type returnDataType)
        {
            object value = _property.GetValue(control, null);
            if (value == null || returnDataType == typeof(object) || returnDataType.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, returnDataType, CultureInfo.CurrentCulture);
        }

        protected virtual void DeactivateControlCore(Control control, Cell cell)
        {
        }
    }
}
