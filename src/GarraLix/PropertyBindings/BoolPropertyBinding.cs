using System;
using System.Reflection;
using System.Windows.Forms;

namespace GarraLix.PropertyBindings
{
    /// <summary>
    /// Represents a property binding between a Boolean property and a control with a
    /// Checked property.
    /// </summary>
    internal class BoolPropertyBinding : PropertyBinding
    {
        private PropertyInfo controlCheckedProperty;              // The property of the bound control that holds the value.

        /// <summary>
        /// Initializes a new instance of the BoolPropertyBinding class.
        /// </summary>
        /// <param name="property">The property of the bound control that holds the value.</param>
        /// <param name="control">The control from which values are copied.</param>
        public BoolPropertyBinding(PropertyInfo property, Control control)
            : base(property, control)
        {
            InitializeControlCheckedProperty(control);
        }

        /// <summary>
        /// Initializes a new instance of the BoolPropertyBinding class.
        /// </summary>
        /// <param name="data">The data item on which the property to bind is located.</param>
        /// <param name="propertyName">The name of the property on the bound data item that holds the value.</param>
        /// <param name="control">The control to bind to.</param>
        public BoolPropertyBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control)
        {
            InitializeControlCheckedProperty(control);
        }

        /// <summary>
        /// Initializes the control Checked property information.
        /// </summary>
        /// <param name="control">The control to bind to.</param>
        private void InitializeControlCheckedProperty(Control control)
        {
            // Checked is found by reflection, so any control with a Checked property works; others
            // fail here at construction.
            this.controlCheckedProperty = control.GetType().GetProperty("Checked");
            if (this.controlCheckedProperty == null)
            {
                throw new InvalidOperationException(string.Format("The specified control does not contain the required property ({0})", "Checked"));
            }
        }

        /// <summary>
        /// Clears the value.
        /// </summary>
        public override void Clear()
        {
            // Clearing stores false, the same value a null shows as in Write.
            SetPropertyValue(false);
        }

        /// <summary>
        /// Reads the control value and writes it to the property.
        /// </summary>
        public override void Read()
        {
            // A disabled binding leaves the property untouched.
            if (this.Enabled)
            {
                bool checked_ = (bool)controlCheckedProperty.GetValue(this.Control, null);
                SetPropertyValue(checked_);
            }
        }

        /// <summary>
        /// Reads the property value and writes it to the control.
        /// </summary>
        public override void Write()
        {
            object checked_;
            GetPropertyValue(out checked_);
            // A null value while Array has more than one element disables the control and the
            // binding, so later Read calls write nothing back.
            if (checked_ == null && this.Array != null && this.Array.Length > 1)
            {
                Control.Enabled = false;
                Enabled = false;
            }
            else
            {
                // Otherwise null is shown as unchecked.
                bool value = (checked_ != null) ? (bool)checked_ : false;
                controlCheckedProperty.SetValue(this.Control, value, null);
            }
        }
    }
}
