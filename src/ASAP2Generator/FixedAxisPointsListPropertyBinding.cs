/*
 * Binds a List<double> property of one object, or of several selected objects, to a text control
 * that shows the numbers as one comma-separated line. Write reads the property through
 * GetPropertyValue and records whether the selected objects disagree. Read and Validate use that
 * record so that a blank control over differing lists leaves those lists untouched. Validate also
 * demands exactly three numbers when the companion control names one of two FixAxisPointsCalc
 * modes. Write has to run before Read or Validate so that the record matches the current
 * selection.
 */
using System;
using System.Collections.Generic;

using System.Text;
using GarraLix.Validators;
using System.Reflection;
using System.Windows.Forms;
using GarraLix.PropertyBindings;
using  GarraLix;

namespace ASAP2Generator
{
    internal class FixedAxisPointsListPropertyBinding : PropertyBinding
    {
        /// <summary>
        /// True after Write when the selected objects hold different lists, which is why the
        /// control was left blank.
        /// </summary>
        bool writeValuesDiffer;
        /// <summary>
        /// Control whose text names the FixAxisPointsCalc mode; Validate compares that text with
        /// the mode names.
        /// </summary>
        private Control fixAxisCalcControl;
        public FixedAxisPointsListPropertyBinding(PropertyInfo property, Control control, Control fixAxisCalcControl, IValidator validator)
            : base(property, control)
        {
            this.fixAxisCalcControl = fixAxisCalcControl;
            if (validator != null)
            {
                this.Validators.Add(validator);
            }
        }

        protected override bool GetPropertyValue(out object value)
        {
            // Array is null for a single object. Otherwise each element is compared with the
            // first, and the first mismatch, e.g. [1, 2] against [1, 3], gives false with a null
            // value.
            if (Array == null)
            {
                value = Property.GetValue(Data, null);
            }
            else
            {
                List<double> initialValue = Property.GetValue(Array[0], null) as List<double>;
                for (int i = 1; i < Array.Length; i++)
                {
                    List<double> thisValue = Property.GetValue(Array[i], null) as List<double>;
                    if (!Equals(thisValue, initialValue))
                    {
                        value = null;
                        return false;
                    }
                }

                value = initialValue;

            }
            return true;
        }

        public override void Clear()
        {
            // Clearing stores an empty list, not null.
            SetPropertyValue(new List<double>());
        }

        public override void Validate()
        {
            base.Validate();
            // A disabled control skips the check entirely, and so does a blank one over differing
            // lists, which Read leaves as they are.
            if (Control.Enabled && !(writeValuesDiffer && string.IsNullOrEmpty(Control.Text.Trim())))
            {
                string s = Control.Text.Trim();
                if (string.IsNullOrEmpty(s))
                {
                    Control.Focus();

                    throw new ValidationException("The fix axis points can not be empty");
                }

                StringLexer lexer = new StringLexer(s);
                List<double> list = lexer.GetDoubleList();
                // Only these two modes need exactly three numbers; a null list from the lexer
                // fails this check as well, and every other mode accepts any count.
                if (fixAxisCalcControl.Text == FixAxisPointsCalc.FIX_AXIS_PAR.ToString() || fixAxisCalcControl.Text == FixAxisPointsCalc.FIX_AXIS_PAR_DIST.ToString())
                {
                    if (list == null || list.Count != 3)
                    {

                        Control.Focus();

                        throw new ValidationException("The fix axis points must have 3 numbers");
                    }
                }
            }
        }

        public override void Read()
        {
            if (Enabled)
            {
                string s = Control.Text.Trim();
                if (string.IsNullOrEmpty(s))
                {
                    // A blank control over differing lists means nothing was typed, so the
                    // differing values are kept instead of being cleared.
                    if (!writeValuesDiffer)
                    {
                        Clear();
                    }
                }
                else
                {
                    StringLexer lexer = new StringLexer(s);
                    SetPropertyValue(lexer.GetDoubleList());
                }
            }
        }


        public override void Write()
        {
            object value;
            writeValuesDiffer = !GetPropertyValue(out value);
            // Differing lists give a null value and so a blank control.
            Control.Text = (value == null) ? null : Format(value as List<double>);
        }

        /// <summary>
        /// Lists are equal when they are the same reference, both nulls included, or when both are
        /// non-null with the same count and equal elements in order; a single null is unequal.
        /// </summary>
        private bool Equals(List<double> list1, List<double> list2)
        {
            if (list1 == list2)
                return true;

            if (list1 == null || list2 == null || list1.Count != list2.Count)
                return false;

            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                    return false;
            }

            return true;
        }

        private string Format(List<double> list)
        {
            StringBuilder builder = new StringBuilder();
            foreach (double value in list)
            {
                if (builder.Length > 0)
                    builder.Append(", ");
                // Each value is formatted with a dot, as StringLexer reads it back, e.g. [1, 2.5,
                // 4] gives "1, 2.5, 4".
                builder.Append(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return builder.ToString();
        }
    }
}
