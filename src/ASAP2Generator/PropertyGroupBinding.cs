/*
 * Binds a control that exposes a CheckState property to a property whose value is itself an object
 * edited by child bindings. Read copies the control's state into the data: Checked makes sure
 * every host has a value and passes those values to each child, while Unchecked sets the property
 * to null. Write goes the other way, deriving the check state from how many hosts have a value and
 * refreshing the children only when all of them do. The control's property is found by reflection,
 * so any control type with a CheckState property works.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraLix.PropertyBindings;
using System.Windows.Forms;
using System.Reflection;

namespace ASAP2Generator
{
    public class PropertyGroupBinding : PropertyBinding
    {
        public PropertyGroupBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control)
        {
        }

        /// <summary>
        /// Child bindings; their Data is replaced with the group's values on each Checked Read and
        /// each complete Write.
        /// </summary>
        List<IPropertyBinding> propertyBindings = new List<IPropertyBinding>();
        public List<IPropertyBinding> PropertyBindings
        {
            get
            {
                return propertyBindings;
            }
        }

        /// <summary>
        /// Nothing to reset here, and the child bindings are not cleared.
        /// </summary>
        public override void Clear()
        {
        }

        public override void Read()
        {
            // An Indeterminate state leaves the data and the children untouched; only Checked and
            // Unchecked act.
            CheckState state = (CheckState)GetControlCheckStateProperty().GetValue(Control, null);
            if (state == CheckState.Checked)
            {
                List<object> list = new List<object>();
                if (Array == null)
                {
                    object value;
                    this.GetPropertyValue(out value);
                    if (value == null)
                    {
                        // A missing value is created with Activator.CreateInstance, which needs a
                        // public parameterless constructor on the property type. It is stored back
                        // on the host, so the children edit an object the host holds.
                        value = Activator.CreateInstance(Property.PropertyType);
                        this.SetPropertyValue(value);
                    }
                    list.Add(value);
                }
                else
                {
                    foreach (object host in Array)
                    {
                        object value = Property.GetValue(host, null);
                        if (value == null)
                        {
                            value = Activator.CreateInstance(Property.PropertyType);
                            Property.SetValue(host, value, null);
                        }
                        list.Add(value);
                    }
                }

                object[] objects = list.ToArray();
                foreach (IPropertyBinding binding in propertyBindings)
                {
                    // Children always get an object array, even for a single host, so they work in
                    // array mode.
                    binding.Data = objects;
                    binding.Read();
                }
            }
            else if (state == CheckState.Unchecked)
            {
                // Clears the property on the single object or on every array element.
                SetPropertyValue(null);
            }
        }

        public override void Write()
        {
            object[] values = this.GetAssignedPropertyValues();
            // For example, three hosts with two non-null values give Indeterminate, and three
            // non-null values give Checked.
            int count = Array == null ? 1 : Array.Length;
            CheckState state;
            if (values.Length == 0)
            {
                state = CheckState.Unchecked;
            }
            else if (values.Length == count)
            {
                state = CheckState.Checked;
            }
            else
            {
                state = CheckState.Indeterminate;
            }
            this.GetControlCheckStateProperty().SetValue(Control, state, null);
            // Children are refreshed only when every host has a value, since their Data must cover
            // all the hosts.
            if (values.Length == count)
            {
                foreach (IPropertyBinding binding in propertyBindings)
                {
                    binding.Data = values;
                    binding.Write();
                }
            }
        }

        /// <summary>
        /// Collects the non-null property values from the single object or from each element, so
        /// the length counts the hosts that have a value.
        /// </summary>
        private object[] GetAssignedPropertyValues()
        {
            List<object> objects = new List<object>();
            if (Array == null)
            {
                object value;
                this.GetPropertyValue(out value);
                if (value != null)
                {
                    objects.Add(value);
                }
            }
            else
            {
                foreach (object host in Array)
                {
                    object value = Property.GetValue(host, null);
                    if (value != null)
                    {
                        objects.Add(value);
                    }
                }
            }

            return objects.ToArray();
        }

        /// <summary>
        /// Looks up CheckState by name via reflection on every call; a control without that
        /// property makes the call throw InvalidOperationException.
        /// </summary>
        private PropertyInfo GetControlCheckStateProperty()
        {
            const string PropertyName = "CheckState";
            PropertyInfo property = Control.GetType().GetProperty(PropertyName);
            if (property == null)
            {
                throw new InvalidOperationException(string.Format("The specified control does not contain the required property ({0})", PropertyName));
            }

            return property;
        }

        /// <summary>
        /// Runs this binding's own validators first, then the children's only while Checked, so the
        /// contents of an unchecked group are not validated.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            CheckState state = (CheckState)GetControlCheckStateProperty().GetValue(Control, null);
            if (state == CheckState.Checked)
            {
                foreach (IPropertyBinding binding in this.propertyBindings)
                {
                    binding.Validate();
                }
            }
        }
    }
}
