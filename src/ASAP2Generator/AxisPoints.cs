using System;

namespace ASAP2Generator
{
    /// <summary>
    /// Defines an AXIS_PTS: the axis points that curves and maps share. Besides the calibration
    /// settings it names the input quantity and the maximum number of points.
    /// </summary>
    [Serializable]
    public class AxisPoints : Calibration
    {
        private string inputQuantity;
        private int maxAxisPoints;

        /// <summary>
        /// Empty name and symbol with UBYTE data, like a new characteristic.
        /// </summary>
        public AxisPoints()
            : base("", "", DataType.UBYTE)
        {
        }

        public AxisPoints(string name, string symbol, DataType dataType, int maxAxisPoints, int baseAddress, int individualOffsetAddress, int globalOffsetAddress)
            : base(name, symbol, dataType, baseAddress, individualOffsetAddress, globalOffsetAddress)
        {
            this.maxAxisPoints = maxAxisPoints;
        }

        public string InputQuantity
        {
            get { return inputQuantity; }
            set { inputQuantity = value; }
        }

        public int MaxAxisPoints
        {
            get { return maxAxisPoints; }
            set { maxAxisPoints = value; }
        }
    }
}
