using System;
using System.Reflection;
using System.Windows.Forms;

namespace GarraLix.PropertyBindings
{
	/// <summary>
	/// A PropertyBinding that binds a property (the data source) to a
	/// combobox (or equivalent) control
	/// </summary>
	public class EnumPropertyBinding : PropertyBinding
	{
        // Fields --------------------------------------------------------------
        private PropertyInfo controlSelectedIndexProperty;

        // Constructors --------------------------------------------------------
		/// <summary>
		/// Initailizes an EnumPropertyBinding for the supplied object and property
		/// </summary>
		/// <param name="property">
		/// The property to bind to the Control
		/// </param>
		/// <param name="control">
		/// The control to bind to the Property
		/// </param>
		public EnumPropertyBinding(PropertyInfo property, Control control) 
            : base(property, control) 
        {
            // Ties the enum's numeric value to the control's SelectedIndex, so item i must
            // correspond to enum value i, starting at 0.
            this.InitializeControlSelectedIndexProperty(control);
        }

		/// <summary>
		/// Initailizes an EnumPropertyBinding for the supplied object and property
		/// </summary>
		/// <param name="data">
		/// The object that holds the property
		/// </param>
		/// <param name="propertyName">
		/// The name of the property to bind to the Control
		/// </param>
		/// <param name="control">
		/// The control to bind to the Property
		/// </param>
        public EnumPropertyBinding(object data, string propertyName, Control control)
            : base(data, propertyName, control) 
        {
            this.InitializeControlSelectedIndexProperty(control);
        }

        // Methods --------------------------------------------------------------
        private void InitializeControlSelectedIndexProperty(Control control)
        {
            // Looked up by name so any control exposing SelectedIndex can be bound; a control
            // without it fails here at construction rather than on first Read or Write.
            this.controlSelectedIndexProperty = control.GetType().GetProperty("SelectedIndex");
            if (this.controlSelectedIndexProperty == null) 
            {
                throw new InvalidOperationException(string.Format("The specified control does not contain the required property ({0})", "SelectedIndex"));
            }
        }

        /// <summary>
        /// Sets the property to 0, the first enum value and the first combo item.
        /// </summary>
        public override void Clear() 
        {
            this.SetPropertyValue(0);
        }

        public override void Read() 
        {
            if (this.Enabled) 
            {
                int value = (int)this.controlSelectedIndexProperty.GetValue(this.Control, null);
                // SelectedIndex -1 (no selection) leaves the bound property unchanged.
                if (value >= 0) 
                {
                    this.SetPropertyValue(value);
                }
            }
        }
        
        public override void Write() 
        {
            object value;
            GetPropertyValue(out value);
            // A null property value writes -1, which clears the selection.
            int intValue = (value == null ? -1 : (int)value);
            this.controlSelectedIndexProperty.SetValue(this.Control, intValue, null);
        }
	}
}
