/*
 * Holds the settings of an ASAP2 COMPU_METHOD: name, long identifier, conversion type, unit,
 * display format, forward and inverse formula text, a conversion-table reference and six
 * rational-function coefficients. Every property only stores and returns its field. Summary is the
 * one derived value, built from the coefficients when the type is RAT_FUNC.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace ASAP2Generator {
	/// <summary>
	/// Conversion tables in ASAP2 represent the easiest way to modify the mapping from a physical value to an internal value or vice versa. The meaning of the physical values is given in the COMPU_METHOD.
	/// </summary>
	[Serializable]
	public class ConversionMethod {
		#region - Fields -

		private string _name;
		private string _longIdentifier;
		private ConversionType _conversionType;
		private string _unit;
		private string _formula;
		private string _formula_Inv;
		private string _conversionTable;
		private double _coefficientA;
		private double _coefficientB;
		private double _coefficientC;
		private double _coefficientD;
		private double _coefficientE;
		private double _coefficientF;
		private int _state;
		/// <summary>
		/// The display format a new instance starts with, and its only field with a non-default
		/// initial value.
		/// </summary>
		private string format="%0.6";

		#endregion

		#region - Properties -

		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		public string LongIdentifier {
			get {
				return _longIdentifier;
			}
			set {
				_longIdentifier = value;
			}
		}

		public ConversionType ConversionType {
			get {
				return _conversionType;
			}
			set {
				_conversionType = value;
			}
		}

		public string Format {
			get {
				return format;
			}
			set {
				format = value;
			}
		}

		public string Unit {
			get {
				return _unit;
			}
			set {
				_unit = value;
			}
		}

		public string Formula {
			get {
				return _formula;
			}
			set {
				_formula = value;
			}
		}

		public string Formula_Inv {
			get {
				return _formula_Inv;
			}
			set {
				_formula_Inv = value;
			}
		}

		public string ConversionTable {
			get {
				return _conversionTable;
			}
			set {
				_conversionTable = value;
			}
		}

		public double CoefficientA {
			get {
				return _coefficientA;
			}
			set {
				_coefficientA = value;
			}
		}

		public double CoefficientB {
			get {
				return _coefficientB;
			}
			set {
				_coefficientB = value;
			}
		}

		public double CoefficientC {
			get {
				return _coefficientC;
			}
			set {
				_coefficientC = value;
			}
		}

		public double CoefficientD {
			get {
				return _coefficientD;
			}
			set {
				_coefficientD = value;
			}
		}

		public double CoefficientE {
			get {
				return _coefficientE;
			}
			set {
				_coefficientE = value;
			}
		}

		public double CoefficientF {
			get {
				return _coefficientF;
			}
			set {
				_coefficientF = value;
			}
		}

		public int State {
			get {
				return _state;
			}
			set {
				_state = value;
			}
		}
		//将CoefficientA、B、C、D、E、F，将6个系数值拼成一个字符串
        public string Summary
        {
            get
            {
                // Only RAT_FUNC uses the coefficients, so every other conversion type yields null
                // rather than a string. With A=0, B=1, C=0, D=0, E=0 and F=1, the result is
                // "CoeffA=0, CoeffB=1, CoeffC=0, CoeffD=0, CoeffE=0, CoeffF=1".
                if (this.ConversionType == ConversionType.RAT_FUNC)
                {
                    StringBuilder str= new StringBuilder();
                    // AppendFormat uses the current culture, so 0.5 can appear as "0,5" where the
                    // decimal separator is a comma.
                    str.AppendFormat("CoeffA={0}",  CoefficientA);
                    str.Append(", ");
                    str.AppendFormat("CoeffB={0}", CoefficientB);
                    str.Append(", ");
                    str.AppendFormat("CoeffC={0}", CoefficientC);
                    str.Append(", ");
                    str.AppendFormat("CoeffD={0}", CoefficientD);
                    str.Append(", ");
                    str.AppendFormat("CoeffE={0}", CoefficientE);
                    str.Append(", ");
                    str.AppendFormat("CoeffF={0}", CoefficientF);
                    return str.ToString();
                }
              
                    return null;
                

            }
        }
	

	
		#endregion

	}
}
