/*
 * Describes one record layout by name, description, key name and an integer State, plus optional
 * function-value and X-axis-point elements. Summary turns whichever elements are present into one
 * line of text built from their positions.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    [Serializable]
    public class RecordLayout
    {
        private string name;
        private string description;
        private string keyName;
        private int state = 0;
        private FunctionValuesRecordLayoutElement functionValues;
        private AxisPointsXyzRecordLayoutElement axisPointsX;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string KeyName
        {
            get { return keyName; }
            set { keyName = value; }
        }
        public int State
        {
            get { return state; }
            set { state = value; }
        }
        /// <summary>
        /// Rebuilt on every read from the two elements, and the separator is added only when
        /// FNC_VALUES was already written. With positions 1 and 2 it yields "FNC_VALUES=1,
        /// AXIS_PTS_X=2"; with only the axis element it yields "AXIS_PTS_X=2"; with neither it
        /// yields an empty string.
        /// </summary>
        public string Summary
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (functionValues != null)
                {
                    sb.AppendFormat("FNC_VALUES={0}", functionValues.Position);
                }
                if (axisPointsX != null)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.AppendFormat("AXIS_PTS_X={0}", axisPointsX.Position);
                }
                return sb.ToString();
            }
        }
        public FunctionValuesRecordLayoutElement FunctionValues
        {
            get { return functionValues; }
            set { functionValues = value; }
        }
        public AxisPointsXyzRecordLayoutElement AxisPointsX
        {
            get { return axisPointsX; }
            set { axisPointsX = value; }
        }
    }
}
