/*
 * Moves a string property between a control's Text and the bound data, which may be several
 * objects at once. Write fills the control and stores the negated result of GetPropertyValue in
 * writeValuesDiffer. Validate reads that flag, so Write should run before Validate.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GarraLix.Validators;

namespace GarraLix.PropertyBindings {
	/// <summary>
	/// bind a string property and using general Property Binding
	/// operation methods
	/// </summary>
	public class StringPropertyBinding : PropertyBinding {
		private bool editMultiple = true;
		/// <summary>
		/// Set only by Write, from GetPropertyValue returning false; read by Validate.
		/// </summary>
		private bool writeValuesDiffer = false;

		#region constructors
		public StringPropertyBinding(PropertyInfo property, Control control) : base(property, control) { }
		public StringPropertyBinding(PropertyInfo property, Control control, IValidator validator) : base(property, control) {
			if(validator != null) this.Validators.Add(validator);
		}
		public StringPropertyBinding(object data, string propertyName, Control control) : this(data, propertyName, control, true, null) { }
		public StringPropertyBinding(object data, string propertyName, Control control, bool editMultiple) : this(data, propertyName, control, editMultiple, null) { }
		public StringPropertyBinding(object data, string propertyName, Control control, bool editMultiple, IValidator validator) : base(data, propertyName, control) {
			this.editMultiple = editMultiple;
			if(validator != null) this.Validators.Add(validator);
		}
		#endregion

		#region properties
		public bool EditMultiple {
			get { return editMultiple; }
			set { editMultiple = value; }
		}
		#endregion

		/// <summary>
		/// sets the property to null
		/// </summary>
		public override void Clear() {
			this.SetPropertyValue(null);
		}

		/// <summary>
		/// reads the property value from the control
		/// </summary>
		public override void Read() {
			if(!this.Enabled) return;

			string val = Control.Text;
			object[] arr = this.Data as Object[];
			// Copies the text to the property for single data, or for an array when editMultiple
			// is on and the text is non-empty, so an empty box leaves several objects' values
			// untouched.
			if(arr == null || arr.Length == 1 || (editMultiple && !(val == null || val == "")))
				this.SetPropertyValue(val);
		}

		/// <summary>
		/// displays the property value in the control
		/// </summary>
		public override void Write() {
			string text = null;
			string display = null;
			
			if(this.Array == null || this.Array.Length == 1 || editMultiple) {
				this.writeValuesDiffer = !this.GetPropertyValue(out object val);
				text = val as string;
			}else if(this.Array != null && this.Array.Length > 1 && !this.editMultiple){
				// Several objects without editMultiple show GetAbstract's text read-only;
				// disabling the binding makes later Read calls return early.
				text = GetAbstract();
				this.Control.Enabled = false;
				this.Enabled = false;
			} else {
				text = null;
			}
			if(!string.IsNullOrEmpty(text)) {
				int j = 0;
				// Text with no "\n" is shown as is, even if it contains "\r".
				if(text.IndexOf("\n") == -1)
					display = text;
				else {
					display = null;
					// Each "\n" becomes Environment.NewLine and each "\r" is dropped, so "a\r\nb"
					// displays as "a", a newline, then "b".
					while(j < text.Length) {
						if(text.Substring(j, 1) == "\n")
							display += Environment.NewLine;
						else if(text.Substring(j, 1) != "\r")
							display += text.Substring(j, 1);
						j++;
					}
				}
			}
			Control.Text = display;
		}

		/// <summary>
		/// runs all validations if the control is not in 
		/// mutlivalue assignment mode
		/// </summary>
		public override void Validate() {
			// For several objects in editMultiple mode, validation is skipped only when the box is
			// empty and writeValuesDiffer is set.
			if(this.Array == null || this.Array.Length == 1 || (editMultiple && (!string.IsNullOrEmpty(this.Control.Text) || !this.writeValuesDiffer)))
				base.Validate();
		}
	}
}
