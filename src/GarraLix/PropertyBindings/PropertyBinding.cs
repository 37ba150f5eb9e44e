/*
 * Base for bindings between a control and one property of a data object, or of each object in an
 * array. Setting Data also sets array when the data is an object[], and the helpers below then act
 * on every element instead of on the single object. Subclasses supply Read, Write and Clear, and
 * Validate runs the attached validators only while the binding is enabled.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using GarraLix.Validators;
using System.Collections.ObjectModel;

namespace GarraLix.PropertyBindings
{
    public abstract class PropertyBinding : IPropertyBinding
    {
        /// <summary>
        /// Non-null exactly when Data is an object[]; the Data setter keeps it in step.
        /// </summary>
        private object[] array;
        private Control control;
        private object data;
        private bool enabled = true;
        private PropertyInfo property;
        private Collection<IValidator> validators = new Collection<IValidator>();

        public abstract void Clear();

        public PropertyBinding(PropertyInfo property, Control control)
        {
            this.property = property;
            this.control = control;
        }

        /// <summary>
        /// Assigning through the Data setter sets array first, so for an array the property is
        /// resolved from the runtime type of the first element, and the array needs at least one
        /// element.
        /// </summary>
        public PropertyBinding(object data, string propertyName, Control control)
        {
            Data = data;
            this.control = control;
            if (this.array != null)
            {
                property = this.array[0].GetType().GetProperty(propertyName);
            }
            else
            {
                property = data.GetType().GetProperty(propertyName);
            }
        }

        public object[] Array
        {
            get
            {
                return array;
            }
        }

        public Control Control
        {
            get
            {
                return control;
            }
            set
            {
                control = value;
            }
        }

        public object Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                array = data as object[];
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
                // Changing Enabled also enables or disables the bound control when there is one.
                if (control != null)
                {
                    control.Enabled = enabled;
                }
            }
        }

        public PropertyInfo Property
        {
            get
            {
                return property;
            }
            set
            {
                property = value;
            }
        }

        public Collection<IValidator> Validators
        {
            get
            {
                return validators;
            }
        }

        public abstract void Read();

        public virtual void Validate()
        {
            if (enabled)
            {
                foreach (IValidator validator in validators)
                {
                    validator.Validate();
                }
            }
        }

        public abstract void Write();

        /// <summary>
        /// For an array, returns the shared value and true, or null and false as soon as any
        /// element differs; values 1, 1, 2 give null and false. Comparison uses Object.Equals, so
        /// equal boxed values count as equal.
        /// </summary>
        protected virtual bool GetPropertyValue(out object value)
        {
            if (array == null)
            {
                value = this.property.GetValue(this.data, null);
            }
            else
            {
                value = this.property.GetValue(this.array[0], null);
                for (int i = 1; i < array.Length; i++)
                {
                    if (!Object.Equals(value, property.GetValue(array[i], null)))
                    {
                        value = null;
                        return false;
                    }
                }
            }
            return true;
        }

        protected void SetPropertyValue(object value)
        {
            if (array == null)
            {
                property.SetValue(data, value, null);
            }
            else
            {
                for (int i = 0; i < array.Length; i++)
                {
                    property.SetValue(array[i], value, null);
                }
            }
        }

        /// <summary>
        /// Lists the values of up to the first ten elements, separated by commas, and appends ",
        /// ..." when there are more; twelve elements give ten values followed by the marker. Null
        /// or empty values appear as two double quotes.
        /// </summary>
        protected virtual string GetAbstract()
        {
            if (array == null)
            {
                throw new InvalidOperationException("Data is not an array");
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Math.Min(10, array.Length); i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                // A null value is shown like an empty string.
                object abstractValue = this.property.GetValue(array[i], null);
                string abstractString = abstractValue == null ? null : abstractValue.ToString();
                
                if (string.IsNullOrEmpty(abstractString))
                {
                    abstractString = "\"\"";
                }
                sb.Append(abstractString);
            }

            if (array.Length > 10)
            {
                sb.Append(", ...");
            }

            return sb.ToString();
        }
    }
}
