/*
 * Binds a double property to a control's text: Write shows the current value through Format, Read
 * parses the text through Parse and stores it, and Clear stores 0.0. Subclasses can change the
 * text form by overriding Format and Parse.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GarraLix.Validators;

namespace GarraLix.PropertyBindings
{
    public class DoublePropertyBinding : PropertyBinding
    {
        public DoublePropertyBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control)
        { }

        public DoublePropertyBinding(PropertyInfo property, Control control, IValidator validator)
            : base(property, control)
        {
            if (validator != null) this.Validators.Add(validator);
        }

        public DoublePropertyBinding(object data, string propertyName, Control control, IValidator validator)
            : base(data, propertyName, control)
        {
            if (validator != null) this.Validators.Add(validator);
        }

        public override void Clear()
        {
            this.SetPropertyValue(0.0);
        }

        protected virtual string Format(double? value)
        {
            return value.ToString();
        }

        protected virtual double Parse(string text)
        {
            // double.Parse uses the current culture and throws FormatException on empty or
            // non-numeric text.
            return double.Parse(text);
        }

        public override void Read()
        {
            if (this.Enabled)
            {
                // When the Array has more than one element and the text is empty, Read returns
                // without storing anything, leaving the existing values as they are.
                if (this.Array != null && this.Array.Length > 1 && string.IsNullOrEmpty(Control.Text)) return;
                 
                SetPropertyValue(Parse(Control.Text));
            }
        }

        public override void Write()
        {
            object value;
            this.GetPropertyValue(out value);
            // A null value casts to an empty double? and formats as an empty string.
            Control.Text = Format((double?)value);
        }
    }
}
