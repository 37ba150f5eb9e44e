/*
 * Rejects the control's text when it already appears in any of up to three sources: a list of
 * strings, or the keys of a string or object dictionary. Each constructor sets one source, and the
 * properties let callers set or change the others. Validate checks each non-null source in turn
 * and throws ValidationException with the error message at the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarraLix.Validators
{
    public class UniqueValueValidator : ControlTextValidator
    {
        public UniqueValueValidator(Control control, List<string> otherValues, string errorMessage)
            : base(control, errorMessage)
        {
            this.otherListValues = otherValues;
        }

        public UniqueValueValidator(Control control, Dictionary<string, object> otherValues, string errorMessage)
            : base(control, errorMessage)
        {
            this.otherDictionaryObject = otherValues;
        }

        public UniqueValueValidator(Control control, Dictionary<string, string> otherValues, string errorMessage)
            : base(control, errorMessage)
        {
            this.otherDictionaryValues = otherValues;

        }

        private List<string> otherListValues;
        public List<string> OtherListValues
        {
            get
            {
                return otherListValues;
            }
            set
            {
                otherListValues = value;
            }
        }

        private Dictionary<string, string> otherDictionaryValues;
        public Dictionary<string, string> OtherDictionaryValues
        {
            get
            {
                return otherDictionaryValues;
            }
            set
            {
                otherDictionaryValues = value;
            }
        }

        private Dictionary<string, object> otherDictionaryObject;
        public Dictionary<string, object> OtherDictionaryObject
        {
            get
            {
                return otherDictionaryObject;
            }
            set
            {
                otherDictionaryObject = value;
            }
        }

        /// <summary>
        /// Lists are checked against their values and dictionaries only against their keys; with
        /// the list "A", "B", the text "B" throws while "C" passes. Dictionary lookups use whatever
        /// comparer the dictionary was built with.
        /// </summary>
        public override void Validate()
        {
            if (otherListValues != null)
            {
                if (otherListValues.Contains(Text))
                {
                    throw new ValidationException(ErrorMessage);
                }
            }
            if (otherDictionaryValues != null)
            {
                if (otherDictionaryValues.ContainsKey(Text))
                {
                    throw new ValidationException(ErrorMessage);
                }
            }
            if (otherDictionaryObject != null)
            {
                if (otherDictionaryObject.ContainsKey(Text))
                {
                    throw new ValidationException(ErrorMessage);
                }
            }
        }
    }
}
