/*
 * Holds one calibration entry as a subclass of Item, adding three settable values: a
 * calibration-access string, a deposit string and a maximum difference. Each constructor only
 * forwards its arguments to the Item constructor with the same parameters and adds no logic of its
 * own.
 */
using System;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    [Serializable]
    public class Calibration : Item
    {
        private string deposit;
        private double maxDiff;

        private string calibrationAccess;

        /// <summary>
        /// The parameterless constructor leaves the added fields at their defaults, so
        /// CalibrationAccess and Deposit read null and MaxDiff reads 0.0 until they are set.
        /// </summary>
        public Calibration()
        {
        }
        public Calibration(string name, string symbol, DataType dataType, Int32 address)
            : base(name, symbol, dataType, address)
        {
        }

        public Calibration(string name, string symbol, DataType dataType)
            : base(name, symbol, dataType)
        {
        }

        /// <summary>
        /// Forwards the address as three separate parts, a base, an individual offset and a global
        /// offset, for Item to keep.
        /// </summary>
        public Calibration(string name, string symbol, DataType dataType, Int32 baseAddress, Int32 individualOffsetAddress, Int32 globalOffsetAddress)
            : base(name, symbol, dataType, baseAddress, individualOffsetAddress, globalOffsetAddress)
        {
        }

        public string CalibrationAccess
        {
            get { return calibrationAccess; }
            set { calibrationAccess = value; }
        }

        public string Deposit
        {
            get { return deposit; }
            set { deposit = value; }
        }

        public double MaxDiff
        {
            get { return maxDiff; }
            set { maxDiff = value; }

        }

    }
}
