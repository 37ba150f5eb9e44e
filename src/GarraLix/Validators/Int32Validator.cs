using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Globalization;

namespace GarraLix.Validators
{	
	/// <summary>
	/// Int32Validator is a ControlTextValidator derived class designed to check that the associated
	/// Control has Text that represents a valid Int32 value.  Typically used for validating the values
	/// entered into TextBox controls
	/// </summary>
	/// <remarks>
	/// This class will also check the allowable range of the associated Control Text.
	/// </remarks>
	public class Int32Validator : ControlTextValidator
	{
        // Fields ----------------------------------------------------------------------------
        private bool bMultiItems = false;

        /// <summary>
        /// Validate parses only radix 10 or 16; with any other value every non-blank entry is
        /// reported with ErrorMessage.
        /// </summary>
        private int defaultRadix = 10;
        /// <summary>
        /// The defaults span the whole Int32 range, so the range check rejects nothing until
        /// Minimum or Maximum is set.
        /// </summary>
        private int maximum = int.MaxValue;
        private int minimum = int.MinValue;

        // Constructors ----------------------------------------------------------------------
        /// <summary>
        /// Initailizes an Int32Validator for the specified Control and sets the default
        /// error message
        /// </summary>
        /// <param name="control">
        /// The Control to validate
        /// </param>
        /// <param name="errorMessage">
        /// The ErrorMessage to set
        /// </param>
        public Int32Validator(Control control, string errorMessage, bool bMultiItems)
            : base(control, errorMessage)
        {
            this.bMultiItems = bMultiItems;
        }
		
		/// <summary>
		/// Initailizes an Int32Validator for the specified Control and sets the default
		/// error message
		/// </summary>
		/// <param name="control">
		/// The Control to validate
		/// </param>
		/// <param name="errorMessage">
		/// The ErrorMessage to set
		/// </param>
		public Int32Validator(Control control, string errorMessage, int defaultRadix, bool bMultiItems)
			: base(control, errorMessage)
		{
            this.bMultiItems = bMultiItems;
			this.defaultRadix = defaultRadix;
		}

		
		/// <summary>
		/// Initailizes an Int32Validator to validate the specified Control with range specified
		/// by minimum and maximum
		/// </summary>
		/// <param name="control">
		/// The Control to validate
		/// </param>
		/// <param name="errorMessage">
		/// The ErrorMessage to set
		/// </param>
		/// <param name="minimum">
		/// The lower end of the allowable range of values for the Control's Text
		/// </param>
		/// <param name="maximum">
		/// The upper end of the allowable range of values for the Control's Text
		/// </param>
		public Int32Validator(Control control, string errorMessage, int defaultRadix, int minimum, int maximum, bool bMultiItems)
			: base(control, errorMessage)
		{
            this.bMultiItems = bMultiItems;
			this.defaultRadix = defaultRadix;
			this.minimum = minimum;
			this.maximum = maximum;
		}

        // Properties ------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the default radix to use when parsing the Control's text -
        /// 10 by default.  If the value is changed to 16, hexadecimal validation is performed
        /// </summary>
        public int DefaultRadix
        {
            get { return defaultRadix; }
            set { defaultRadix = value; }
        }

        public bool BMultiItems
        {
            get {return bMultiItems;}
            set { bMultiItems = value; }
        }

        /// <summary>
        /// Gets or sets the upper end of the range that the value entered into the Control
        /// should be within
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        /// <summary>
        /// Gets or sets the lower end of the range that the value entered into the Control
        /// should be within
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        /// <summary>
		/// Checks the constraints of the validator - throws a ValidationException if
		/// a constraint fails
		/// </summary>
        public override void Validate() 
        {
            string text = this.Text.Trim();

            // In multi-item mode a blank field passes with no parse or range check; otherwise
            // blank text fails the parse.
            if (bMultiItems && string.IsNullOrEmpty(text))
                return;

            int radix = this.defaultRadix;

            // A 0x or 0X prefix forces hex whatever DefaultRadix is, e.g. "0x1F" gives 31. A sign
            // before the prefix is not recognised.
            if (text.StartsWith("0x") || text.StartsWith("0X")) 
            {
                text = text.Substring(2);
                radix = 16;
            }        
            int value;
            try
            {
                  switch (radix)
                   {
                        case 10:
                            // Uses the current culture: a leading sign is accepted but thousands
                            // separators are not.
                            value = Int32.Parse(text);
                            break;
                        case 16:
                            // Hex text is read as two's complement, so "FFFFFFFF" gives -1 and
                            // values above 7FFFFFFF come out negative before the range check.
                            value = Int32.Parse(text, NumberStyles.HexNumber);
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Unsupported radix value '{0}' - check the value of the " + "DefaultRadix property", radix));
                    }
			    }
			    catch (FormatException)
			    {
				    throw new ValidationException(ErrorMessage);
			    }
			    catch (Exception)
			    {
				    // Overflow, e.g. "2147483648", lands here and is reported exactly like
				    // malformed text.
				    throw new ValidationException(ErrorMessage);
			    }
            // Check the range of the value if needed
            if (value < this.minimum || value > this.maximum) 
            {
                // Bounds are inclusive: with 0..255, 255 passes and 256 fails.
                throw new ValidationException(ErrorMessage);
            }
        }
	}	
}
