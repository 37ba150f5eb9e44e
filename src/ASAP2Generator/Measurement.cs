/*
 * An Item that adds accuracy, bit mask, resolution and group number. The parameterless
 * constructor, which XmlSerializer can use, builds an item with an empty name and symbol typed as
 * UBYTE, so its limits start at 0 to 255. InGroup is left out of XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace ASAP2Generator 
{
    [Serializable]
    public class Measurement : Item
    {
        private double accuracy;
		private int bitMask;
		private int resolution;
		private int inGroup;

        public Measurement()
            : base("", "", DataType.UBYTE)
        {
        }

        public Measurement(string name, string symbol, DataType dataType) 
            : base(name, symbol, dataType)
        {
        }

        public Measurement(string name, string symbol, DataType dataType, int baseAddress, int individualOffsetAddress, int globalOffsetAddress)
            : base(name, symbol, dataType, baseAddress, individualOffsetAddress, globalOffsetAddress)
        {
        }

        public double Accuracy 
        {
			get 
            {
				return accuracy;
			}
			set 
            {
				accuracy = value;
			}
		}

		public int BitMask 
        {
			get 
            {
				return bitMask;
			}
			set 
            {
				bitMask=value;
			}
		}

		public int Resolution 
        {
			get 
            {
				return resolution;
			}
			set 
            {
				resolution=value;
			}
		}

        /// <summary>
        /// XmlIgnore keeps InGroup out of XML output, so after deserialization it is 0.
        /// </summary>
        [XmlIgnore]
		public int InGroup 
		{
			get 
            {
				return inGroup;
			}
			set 
            {
				inGroup=value;
			}
		}
    }
}
