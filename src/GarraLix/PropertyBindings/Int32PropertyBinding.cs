/*
 * Binds int properties to a control's text, with a subclass that shows and accepts hexadecimal.
 * Write formats the bound value, Read parses the text back and stores it, and Clear stores 0. When
 * the Array holds more than one element and EditMultiple is false, Write shows a short summary
 * instead and disables both the control and the binding, so later Read calls store nothing.
 * HexInt32PropertyBinding changes only Format, Parse and the summary.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using GarraLix.Validators;

namespace GarraLix.PropertyBindings
{
    public class Int32PropertyBinding : PropertyBinding
    {
        /// <summary>
        /// Defaults to true, so only the constructors taking editMultiple or the EditMultiple
        /// setter turn summary mode on.
        /// </summary>
        private bool editMultiple = true;
        public Int32PropertyBinding(PropertyInfo property, Control control)
            : base(property, control)
        { }

        public Int32PropertyBinding(PropertyInfo property, Control control, IValidator validator)
            : base(property, control)
        {
            if (validator != null) this.Validators.Add(validator);
        }

        public Int32PropertyBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control)
        { }

        public Int32PropertyBinding(object data, string propertyName, Control control, IValidator validator)
            : base(data, propertyName, control)
        {
            if (validator != null) this.Validators.Add(validator);
        }
        public Int32PropertyBinding(object data, string propertyName, Control control,bool editMultiple, IValidator validator)
            : base(data, propertyName, control)
        {
            this.editMultiple = editMultiple;
            if (validator != null) this.Validators.Add(validator);
        }

        public bool EditMultiple
        {
            get
            {
                return this.editMultiple;
            }
            set
            {
                this.editMultiple = value;
            }
        }

        public override void Clear()
        {
            this.SetPropertyValue(0);
        }

        protected virtual string Format(int? value)
        {
            return value.ToString();
        }

        protected virtual int Parse(string text)
        {
            return int.Parse(text);
        }

        public override void Read()
        {
            if (this.Enabled)
            {
                // An empty box over several elements means leave them unchanged; otherwise
                // int.Parse throws FormatException on empty or non-numeric text.
                if (this.Array!=null && this.Array.Length > 1 && string.IsNullOrEmpty(this.Control.Text)) return;
                SetPropertyValue(Parse(Control.Text));
            }
        }

        public override void Write()
        {
            string text;
            // Covers no Array, a single element, or EditMultiple on; the value is unboxed as int?,
            // so a null property gives text from Format(null).
            if (this.Array==null||this.Array.Length == 1 || editMultiple)
            {
                object value;
                this.GetPropertyValue(out value);
                text = Format((int?)value);
            }
            else if(this.Array!=null && this.Array.Length > 1 && !editMultiple)
            {
                text=GetAbstract();
                // Disabling the binding makes Read return at once, so the summary text is never
                // parsed back into the property.
                this.Control.Enabled = false;
                this.Enabled = false;
            }
            else
            {
                text = null;
            }
            Control.Text = text;
        }
    }

    /// <summary>
    /// Binding for an Int32 property that displays 
    /// numbers in hexadecimal format (i.e. 0xFFFF)
    /// </summary>
    public class HexInt32PropertyBinding : Int32PropertyBinding
    {
        public HexInt32PropertyBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control)
        { }

        public HexInt32PropertyBinding(object data, string propertyName, Control control, bool hexadecimalInput)
            : base(data, propertyName, control)
        { }

        public HexInt32PropertyBinding(object data, string propertyName, Control control, bool editMultiple, IValidator validator)
            : base(data, propertyName, control, editMultiple, validator)
        { }

        /// <summary>
        /// Always eight upper-case hex digits: 255 becomes 0x000000FF and -1 becomes 0xFFFFFFFF; a
        /// null value gives null.
        /// </summary>
        protected override string Format(int? value)
        {
            if (value.HasValue)
                return string.Format("0x{0:X8}", value.Value);
            else
                return null;
        }

        protected override int Parse(string text)
        {
            if (text != null) text = text.Trim();
            if (string.IsNullOrEmpty(text)) throw new FormatException(
                string.Format("Invalid numeric format"));

            // A 0x or 0X prefix selects hexadecimal, where eight digits fill all of the int's
            // bits, so 0xFFFFFFFF reads back as -1; text without the prefix is parsed as decimal.
            if (text.StartsWith("0x") || text.StartsWith("0X"))
                return int.Parse(text.Substring(2), NumberStyles.HexNumber);
            else
                return int.Parse(text);
        }
        protected override string GetAbstract()
        {
            if (this.Array == null)
                throw new InvalidOperationException("Data is not an array");

            StringBuilder sb = new StringBuilder();
            // Lists at most the first ten element values, each read through Property and formatted
            // as hex, joined by commas; with 12 elements the text is ten values followed by ",
            // ...".
            for (int i = 0; i < Math.Min(10, this.Array.Length); i++)
            {
                if (sb.Length > 0) sb.Append(", ");
                string text = Format((int)this.Property.GetValue(this.Array[i], null));
                if (string.IsNullOrEmpty(text)) text = "\"\"";
                sb.Append(text);
            }

            if (this.Array.Length > 10) sb.Append(", ...");
            return sb.ToString();
        }
    }
}
