/*
 * Models an ASAP2 calibration characteristic: a value, a curve or a map, with an optional bit mask
 * and a group number. The constructors build default axis descriptions from the type they are
 * given. A CURVE gets an X axis and a MAP gets X and Y axes, each FIX_AXIS with FIX_AXIS_PAR and
 * with extended limits read from the characteristic's own LowerLimit and UpperLimit. Other types
 * get no axes. The full constructor also sizes each axis and fills its fixed-axis parameter list.
 * The properties only store and return their fields.
 */
using System.Collections.Generic;

namespace ASAP2Generator {
	/// <summary>
	/// Defines a CHARACTERISTIC such as a parameter, function or map.
	/// </summary>
	/// <remarks>
	/// The CHARACTERISTIC block defines several parameters such as:
	///  the type of the characteristic
	///  the reference to the description of the register layout
	///  the maximum variation
	///  a reference to the compuTabRef or the compuMeth
	///  a range
	///  a bit mask (e.g. a better name would be Field Bit Position Mask）, caris32 can process this　hexadecimal number directly.
	/// Since BitMask filed is just meaningful for value type, so it also defined in Characteristic class.
	/// </remarks>
	[System.Serializable]
	public class Characteristic : Calibration {
		#region - Fields -

		/// <summary>
		/// Set by the constructors, which decide from it which axis descriptions to create.
		/// Assigning Type later leaves both axis descriptions as they are.
		/// </summary>
		private CharacteristicType type;
		/// <summary>
		/// Stays 0 unless set through BitMask, since no constructor assigns it.
		/// </summary>
		private int bitMask;
		/// <summary>
		/// Created by the constructors only for CURVE and MAP. It is null for every other type and
		/// after the parameterless constructor.
		/// </summary>
		private AxisDescription xaxisDescription;
		/// <summary>
		/// Created only for MAP, so a CURVE has a null Y axis.
		/// </summary>
		private AxisDescription yaxisDescription;
		/// <summary>
		/// Not written by XmlSerializer because InGroup is marked XmlIgnore, so after reading back
		/// from XML it is 0.
		/// </summary>
		private int inGroup;

		#endregion

		#region - Constructor -

		/// <summary>
		/// Used when no arguments are given, as XmlSerializer needs a public parameterless
		/// constructor. It leaves Type at the enum's default value and both axes null, with an
		/// empty name and symbol and UBYTE data.
		/// </summary>
		public Characteristic() : base("", "", DataType.UBYTE) {

		}

		/// <summary>
		/// Fills only each axis's extended limits, from the characteristic's LowerLimit and
		/// UpperLimit as the base constructor left them. The axes' own LowerLimit and UpperLimit
		/// stay unset, unlike in the named constructors.
		/// </summary>
		public Characteristic(CharacteristicType type) : base("", "", DataType.UBYTE) {
			this.type = type;
			if(type == CharacteristicType.CURVE) {

				this.xaxisDescription = new AxisDescription();
                this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.xaxisDescription.ExtendedLowerLimit = LowerLimit;
                this.xaxisDescription.ExtendedUpperLimit = UpperLimit;
            }
            else if (type == CharacteristicType.MAP)
            {
                this.xaxisDescription = new AxisDescription();
                this.yaxisDescription = new AxisDescription();
                this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.yaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.yaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.xaxisDescription.ExtendedLowerLimit = LowerLimit;
                this.xaxisDescription.ExtendedUpperLimit = UpperLimit;
                this.yaxisDescription.ExtendedLowerLimit = LowerLimit;
                this.yaxisDescription.ExtendedUpperLimit = UpperLimit;
			}
		}

		/// <summary>
		/// Same axis setup as the type-only constructor, but this one also copies the
		/// characteristic's limits into each axis's LowerLimit and UpperLimit.
		/// </summary>
		public Characteristic(string name, string symbol, CharacteristicType type, DataType dataType) : base(name, symbol, dataType) {
			this.type = type;
			if(type == CharacteristicType.CURVE) {
				this.xaxisDescription = new AxisDescription();
				this.xaxisDescription.LowerLimit = LowerLimit;
				this.xaxisDescription.UpperLimit = UpperLimit;
                this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.xaxisDescription.ExtendedLowerLimit = LowerLimit;
                this.xaxisDescription.ExtendedUpperLimit = UpperLimit;
            }
            else if (type == CharacteristicType.MAP)
            {
                this.xaxisDescription = new AxisDescription();
                this.yaxisDescription = new AxisDescription();
                this.xaxisDescription.LowerLimit = LowerLimit;
                this.xaxisDescription.UpperLimit = UpperLimit;
                this.yaxisDescription.LowerLimit = LowerLimit;
                this.yaxisDescription.UpperLimit = UpperLimit;
                xaxisDescription.ExtendedLowerLimit = LowerLimit;
                xaxisDescription.ExtendedUpperLimit = UpperLimit;
                yaxisDescription.ExtendedLowerLimit = LowerLimit;
                yaxisDescription.ExtendedUpperLimit = UpperLimit;
                this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.yaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.yaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
            }
		}

		/// <summary>
		/// Adds the axis size. For a CURVE with xIndex 8, XAxisDescription.MaxAxisPoints is 8 and
		/// FixedAxisPointsList is [0, 1, 8]. yIndex is read only for MAP. The address and the two
		/// offsets go to the base class.
		/// </summary>
		public Characteristic(string name, string symbol, CharacteristicType type, DataType dataType, int baseAddress, int individualOffset, int globalOffset, int xIndex, int yIndex) : base(name, symbol, dataType, baseAddress, individualOffset, globalOffset) {
			this.type = type;
			if(type == CharacteristicType.CURVE) {
				this.xaxisDescription = new AxisDescription();
				this.xaxisDescription.MaxAxisPoints = xIndex;
				this.xaxisDescription.LowerLimit = LowerLimit;
				this.xaxisDescription.UpperLimit = UpperLimit;
				this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
				this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
				this.xaxisDescription.ExtendedLowerLimit = LowerLimit;
				this.xaxisDescription.ExtendedUpperLimit = UpperLimit;
				// The three values follow the order that ASAP2's FIX_AXIS_PAR keyword takes:
				// offset, shift and number of axis points.
				this.xaxisDescription.FixedAxisPointsList = new List<double>();
				this.xaxisDescription.FixedAxisPointsList.Add(0);
				this.xaxisDescription.FixedAxisPointsList.Add(1);
				this.xaxisDescription.FixedAxisPointsList.Add(xIndex);

            }
            else if (type == CharacteristicType.MAP)
            {
                // Each axis is sized by its own index. For example, xIndex 4 and yIndex 6 give
                // MaxAxisPoints 4 and 6 and lists [0, 1, 4] and [0, 1, 6].
                this.xaxisDescription = new AxisDescription();
                this.yaxisDescription = new AxisDescription();
                this.xaxisDescription.MaxAxisPoints = xIndex;
                this.yaxisDescription.MaxAxisPoints = yIndex;


                this.xaxisDescription.LowerLimit = LowerLimit;
                this.xaxisDescription.UpperLimit = UpperLimit;
                this.yaxisDescription.LowerLimit = LowerLimit;
                this.yaxisDescription.UpperLimit = UpperLimit;
                this.xaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.xaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                this.yaxisDescription.AxisType = AxisType.FIX_AXIS;
                this.yaxisDescription.FixAxisCalc = "FIX_AXIS_PAR";
                xaxisDescription.ExtendedLowerLimit = LowerLimit;
                xaxisDescription.ExtendedUpperLimit = UpperLimit;
                yaxisDescription.ExtendedLowerLimit = LowerLimit;
                yaxisDescription.ExtendedUpperLimit = UpperLimit;
                xaxisDescription.FixedAxisPointsList = new List<double>();
                xaxisDescription.FixedAxisPointsList.Add(0);
                xaxisDescription.FixedAxisPointsList.Add(1);
                xaxisDescription.FixedAxisPointsList.Add(xIndex);
                yaxisDescription.FixedAxisPointsList = new List<double>();
                yaxisDescription.FixedAxisPointsList.Add(0);
                yaxisDescription.FixedAxisPointsList.Add(1);
                yaxisDescription.FixedAxisPointsList.Add(yIndex);

            }
            

    }

		#endregion

		#region - Properties -

		/// <summary>
		/// Assigning a new type does not create or clear axis descriptions, so switching to MAP
		/// leaves YAxisDescription as it was.
		/// </summary>
		public CharacteristicType Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		public int BitMask {
			get {
				return bitMask;
			}
			set {
				bitMask = value;
			}
		}

		public AxisDescription XAxisDescription {
			get {
				return xaxisDescription;
			}
			set {
				xaxisDescription = value;
			}
		}

		public AxisDescription YAxisDescription {
			get {
				return yaxisDescription;
			}
			set {
				yaxisDescription = value;
			}
		}

		/// <summary>
		/// Excluded from XML serialization, so the group number is lost on save and load.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int InGroup {
			get {
				return inGroup;
			}
			set {
				inGroup = value;
			}
		}

		#endregion

	
	}
}
