/*
 * Binds one axis description to a set of editor controls. The base binding holds the
 * characteristic-type combo, and fourteen child bindings each map one control to an
 * AxisDescription property by reflection. Every Read, Write and Validate fans out to all the
 * children with the same data: either one axis object, or an array of them when the base holds an
 * Array of items. Read may create missing axis objects with default values, while Write only
 * touches axis objects already assigned. The xAxis flag decides whether the binding acts when the
 * combo's selected index is 1.
 */
using System ;
using System.Windows.Forms ;
using System.Reflection ;
using System.Collections.Generic ;
using GarraLix.Validators ;
using DevExpress.XtraEditors ;
using GarraLix.PropertyBindings ;

namespace ASAP2Generator
{
	public class AxisGroupBinding : PropertyBinding
	{
		private EnumPropertyBinding		axisTypeBinding ;
		private FixedAxisPointsListPropertyBinding fixedAxisPointsBinding ;
		private StringPropertyBinding	inputQuantityBinding ;
		private StringPropertyBinding	conversionBinding ;
		private Int32PropertyBinding	maxAxisPoinsBinding ;
		private DoublePropertyBinding	lowerLimitBindings ;
		private DoublePropertyBinding	upperLimitBindings ;
		private StringPropertyBinding	axisPointsReferenceBinding ;
		private StringPropertyBinding	fixAxisCalcBinding ;
		private DoublePropertyBinding	extendedLowerLimitBindings ;
		private DoublePropertyBinding	extendedUpperLimitBindings ;
		private StringPropertyBinding	formatBinding ;
		private StringPropertyBinding	depositBind ;
		private BoolPropertyBinding		readonlyBinding ;
		/// <summary>
		/// When the combo's selected index is 1, Read and Validate return early unless this flag is
		/// true. At index 2 the flag has no effect.
		/// </summary>
		bool							xAxis ;

		public AxisGroupBinding	(	object				data,	String				propertyName, ComboBoxEdit		characteristicTypeEdit,
									Control				axisTypeComboBoxEdit,	Control				inputQuantityComboBoxEdit,	Control				conversionComboBoxEdit,
									Control				maxAxisPointsEdit,		Control				lowerLimitEdit,				Control				upperLimitEdit,
									Control				referenceComboBoxEdit,	Control				fixAxisCalcComboBoxEdit,	Control				fixAxisPointMemo,
									Control				extenderLowerLimitEdit,	Control				extenderUpperLimitEdit,		Control				formatEdit,
									Control				depositComboBoxEdit,	Control				xreadonlyCheckBox,			bool				xAxis)
		:	base (data, propertyName, characteristicTypeEdit)
		{
			this.xAxis = xAxis ;
			// The numeric validators get nullable false, while the format and fixed-points
			// validators below pass true.
			bool nullable = false ;

			// Each child binding finds its AxisDescription property by a name string, and
			// GetProperty returns null when no public property has that name. Renaming a property
			// of AxisDescription therefore means changing the matching string here.
			axisTypeBinding					= new EnumPropertyBinding	(typeof(AxisDescription).GetProperty("AxisType"),					axisTypeComboBoxEdit) ;
			inputQuantityBinding			= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("InputQuantity"),				inputQuantityComboBoxEdit) ;
			conversionBinding				= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("Conversion"),					conversionComboBoxEdit) ;
			maxAxisPoinsBinding				= new Int32PropertyBinding	(typeof(AxisDescription).GetProperty("MaxAxisPoints"),				maxAxisPointsEdit,				new Int32Validator	(maxAxisPointsEdit,			"The Max axis points must be a valid number.",					nullable)) ;
			lowerLimitBindings				= new DoublePropertyBinding	(typeof(AxisDescription).GetProperty("LowerLimit"),					lowerLimitEdit,					new DoubleValidator	(lowerLimitEdit,			"The Lower limit must be a valid number.",						nullable)) ;
			upperLimitBindings				= new DoublePropertyBinding	(typeof(AxisDescription).GetProperty("UpperLimit"),					upperLimitEdit,					new DoubleValidator	(upperLimitEdit,			"The Upper limit must be a valid number.",						nullable)) ;
			extendedLowerLimitBindings		= new DoublePropertyBinding	(typeof(AxisDescription).GetProperty("ExtendedLowerLimit"),			extenderLowerLimitEdit,			new DoubleValidator	(extenderLowerLimitEdit,	"The Extended lower limit must be a valid number.",				nullable)) ;
			extendedUpperLimitBindings		= new DoublePropertyBinding	(typeof(AxisDescription).GetProperty("ExtendedUpperLimit"),			extenderUpperLimitEdit,			new DoubleValidator	(extenderUpperLimitEdit,	"The Extended upper limit must be a valid number.",				nullable)) ;
			formatBinding					= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("AxisFormat"),					formatEdit,						new FormatValidator	(formatEdit,				"The Format, if specified, must be in the format %[length].[layout]..",	true)) ;
			axisPointsReferenceBinding		= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("AxisPointsReference"),		referenceComboBoxEdit) ;
			fixAxisCalcBinding				= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("FixAxisCalc"),				fixAxisCalcComboBoxEdit) ;
			depositBind						= new StringPropertyBinding	(typeof(AxisDescription).GetProperty("AxisDeposit"),				depositComboBoxEdit) ;
			readonlyBinding					= new BoolPropertyBinding	(typeof(AxisDescription).GetProperty("AxisReadOnly"),				xreadonlyCheckBox) ;
			// The fixAxisCalc combo is passed both to this binding and to fixAxisCalcBinding. The
			// regex accepts comma-separated decimal numbers with optional sign, fraction and
			// exponent, padded by whitespace: "1, -2.5, 3e2" passes, while "1,,2" or a trailing
			// comma fails.
			fixedAxisPointsBinding			= new FixedAxisPointsListPropertyBinding	(typeof(AxisDescription).GetProperty("FixedAxisPointsList"),				fixAxisPointMemo,			fixAxisCalcComboBoxEdit,		
																						 new RegexValidator(fixAxisPointMemo, "^\\s*[+-]?(\\d*\\.\\d+|\\d+\\.?)([eE][+-]?\\d+)?\\s*(,\\s*[+-]?(\\d*\\.\\d+|\\d+\\.?)([eE][+-]?\\d+)?\\s*)*$",		true, "The Fixe axis calculation parameter must be a list of comma-separated numbers.")) ;
		}

		/// <summary>
		/// Removes the axis description.
		/// </summary>
		public override void Clear()
		{
			// In the single-object case, a later Read at index 1 or 2 finds the null value and
			// builds a fresh default axis object.
			SetPropertyValue(null) ;
		}

		public override void Read()
		{
			// At index 1 or 2 the children are read, creating axis objects where needed. At index
			// 0 nothing is read and the editors keep their contents. Any other index, such as -1,
			// reads only axis objects that already exist.
			switch(GetSelectedIndex())
			{
				case	1 :
				case	2 :	
				{
					if(GetSelectedIndex() == 1 && !xAxis)
						return;

					// With no Array, the binding works on the single object given to the base.
					if(Array == null)
					{
						object property_value ;
						GetPropertyValue(out property_value) ;

						// A missing axis object is replaced by one built with the property type's
						// parameterless constructor and stored back, so Read changes the data.
						// Activator throws if that type has no such constructor.
						if(property_value == null)
						{
							property_value = Activator.CreateInstance(Property.PropertyType) ;
							SetPropertyValue(property_value) ;
						}
						
						ReadChildBindings(property_value) ;
					}
					else
					{
						List<object>	properties_values = new List<object>() ;
						// Creation is repeated per item, so after Read every item holds an axis
						// object, and the children receive one entry per item in Array order.
						for(int i= 0; i < Array.Length; ++i)
						{
							object property_value = Property.GetValue(Array[i], null) ;
							if(property_value == null)
							{
								property_value = Activator.CreateInstance(Property.PropertyType) ;
								Property.SetValue(Array[i], property_value, null) ;
							}

							properties_values.Add(property_value) ;
						}
						
						ReadChildBindings(properties_values.ToArray()) ;
					}
					break ;
				}
				
				case	0 :
					break;
				default:
				{
					// Nothing is created on this path. If no item has an axis object, the editors
					// keep their previous contents.
					object[]	properties_values = GetAssignedPropertyValues() ;
					if(properties_values.Length > 0)
						ReadChildBindings(properties_values) ;
					break ;
				}
			}
		}

		private void ReadChildBindings(object data)
		{
			// Children are filled in a fixed order, axis type first and the fixed-points list
			// last. data is either a single axis object or an object array.
			int axisType = GetAxisType() ;
			axisTypeBinding.Data			= data ;
			axisTypeBinding.Read() ;

				inputQuantityBinding.Data			= data ;
				inputQuantityBinding.Read() ;

				conversionBinding.Data				= data ;
				conversionBinding.Read() ;

				maxAxisPoinsBinding.Data			= data ;
				maxAxisPoinsBinding.Read() ;

				lowerLimitBindings.Data				= data ;
				lowerLimitBindings.Read() ;

				upperLimitBindings.Data				= data ;
				upperLimitBindings.Read() ;

				extendedLowerLimitBindings.Data		= data ;
				extendedLowerLimitBindings.Read() ;

				extendedUpperLimitBindings.Data		= data ;
				extendedUpperLimitBindings.Read() ;

				formatBinding.Data					= data ;
				formatBinding.Read() ;

				axisPointsReferenceBinding.Data		= data ;
				axisPointsReferenceBinding.Read() ;

				fixAxisCalcBinding.Data				= data ;
				fixAxisCalcBinding.Read() ;

				depositBind.Data					= data ;
				depositBind.Read() ;

				readonlyBinding.Data				= data ;
				readonlyBinding.Read() ;

				fixedAxisPointsBinding.Data			= data ;
				fixedAxisPointsBinding.Read() ;
		}

		private int GetSelectedIndex()
		{
			// SelectedIndex is read by reflection, so any base control with a public int
			// SelectedIndex property works. For a control without one, GetProperty returns null
			// and the call throws.
			return (int)base.Control.GetType().GetProperty("SelectedIndex").GetValue(base.Control, null) ;
		}

		public override void Write()
		{
			// Write does not check the combo's index. It writes to whatever axis objects are
			// already assigned and does nothing when none are, for example when the property is
			// null.
			object[] data = GetAssignedPropertyValues() ;
			if(data.Length > 0)
			{
				int axisType = GetAxisType() ;
				axisTypeBinding.Data		= data ;
				axisTypeBinding.Write() ;

					inputQuantityBinding.Data			= data ;
					inputQuantityBinding.Write() ;

					conversionBinding.Data				= data ;
					conversionBinding.Write() ;

					maxAxisPoinsBinding.Data			= data ;
					maxAxisPoinsBinding.Write() ;

					lowerLimitBindings.Data				= data ;
					lowerLimitBindings.Write() ;

					upperLimitBindings.Data				= data ;
					upperLimitBindings.Write() ;

					extendedLowerLimitBindings.Data		= data ;
					extendedLowerLimitBindings.Write() ;

					extendedUpperLimitBindings.Data		= data ;
					extendedUpperLimitBindings.Write() ;

					formatBinding.Data					= data ;
					formatBinding.Write() ;

					axisPointsReferenceBinding.Data		= data ;
					axisPointsReferenceBinding.Write() ;

					fixAxisCalcBinding.Data				= data ;
					fixAxisCalcBinding.Write() ;

					depositBind.Data					= data ;
					depositBind.Write() ;

					readonlyBinding.Data				= data ;
					readonlyBinding.Write() ;

					fixedAxisPointsBinding.Data			= data ;
					fixedAxisPointsBinding.Write() ;
			}
		}

		private object[] GetAssignedPropertyValues()
		{
			// Null axis objects are skipped. With three items where the second has none, the
			// result holds two entries, so its length can be shorter than Array.
			List<object>	properties_values = new List<object>() ;

			if(Array == null)
			{
				object property_value ;
				GetPropertyValue(out property_value) ;

				if(property_value != null)
					properties_values.Add(property_value) ;
			}
			else
			{
				foreach(object data in Array)
				{
					object property_value = Property.GetValue(data, null) ;
					if(property_value != null)
						properties_values.Add(property_value) ;
				}
			}

			return(properties_values.ToArray()) ;
		}

		public override void Validate()
		{
			// The base validation always runs first. The children are then validated for any index
			// other than 0, including -1, except index 1 when xAxis is false.
			base.Validate() ;

			if(GetSelectedIndex() != 0)
			{
				if(GetSelectedIndex() == 1 && !xAxis)
					return;

					axisTypeBinding.Validate() ;
					inputQuantityBinding.Validate() ;
					conversionBinding.Validate() ;
					maxAxisPoinsBinding.Validate() ;
					lowerLimitBindings.Validate() ;
					upperLimitBindings.Validate() ;
					axisPointsReferenceBinding.Validate() ;
					fixAxisCalcBinding.Validate() ;
					extendedLowerLimitBindings.Validate() ;
					extendedUpperLimitBindings.Validate() ;
					formatBinding.Validate() ;
					depositBind.Validate() ;
					readonlyBinding.Validate() ;
					fixedAxisPointsBinding.Validate() ;
			}
		}

		private int GetAxisType()
		{
			// This needs the axis-type control to be a ComboBoxEdit. For any other control the
			// as-cast yields null and reading SelectedIndex throws.
			return (axisTypeBinding.Control as ComboBoxEdit).SelectedIndex ;
		}
	}
}
