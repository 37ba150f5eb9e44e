/*
 * Holds the settings of one calibration axis as a serializable set of values: its axis type, input
 * quantity, conversion, point count, normal and extended limits, fixed points, format, deposit
 * mode and read-only flag. Every property reads or writes its private field directly, with no
 * checks and no side effects. Callers must therefore keep the values consistent themselves, for
 * example a lower limit not above the upper limit, or a point count that matches any fixed point
 * list. Because the class is marked Serializable, binary serialization captures exactly these
 * private fields.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator
{
    /// <summary>
    /// 坐标数据结构体.
    /// </summary>
    [Serializable]
    public class AxisDescription
    {
        /// <summary>
        /// 坐标轴类型.
        /// </summary>
        private AxisType axisType;

        /// <summary>
        /// 输入量.
        /// </summary>
        private string inputQuantity;

        /// <summary>
        /// 转换公式.
        /// </summary>
        private string conversion;

        /// <summary>
        /// 最大坐标轴数目.
        /// </summary>
        private int maxAxisPoints;

        /// <summary>
        /// 下限.
        /// </summary>
        private double lowerLimit;

        /// <summary>
        /// 上限.
        /// </summary>
        private double upperLimit;

        /// <summary>
        /// 坐标点引用.
        /// </summary>
        private string axisPointsReference;

        /// <summary>
        /// 固定坐标轴计算.
        /// </summary>
        private string fixAxisCalc;

        /// <summary>
        /// 准确度下限.
        /// </summary>
        private double extendedLowerLimit;

        /// <summary>
        /// 准确度上限.
        /// </summary>
        private double extendedUpperLimit;

        /// <summary>
        /// 数值格式.
        /// </summary>
        private string axisFormat;

        /// <summary>
        /// 地址保存方式.
        /// </summary>
        private string axisDeposit;

        /// <summary>
        /// 是否只读.
        /// </summary>
        private bool axisReadOnly;

        /// <summary>
        /// 固定坐标点.
        /// </summary>
        private List<double> fixedAxisPointsList;

        /// <summary>
        /// 坐标变量.
        /// </summary>
        private string axisPoints;

        /// <summary>
        /// 坐标轴类型.
        /// </summary>
        public AxisType AxisType 
        {
            // Returns whatever the setter stored; a fresh instance reports the enum value zero,
            // since nothing here initializes the field.
            get 
            {
                return axisType;
            }
            set 
            {
                axisType = value;
            }
        }

        /// <summary>
        /// 输入量.
        /// </summary>
        public string InputQuantity
        {
            // Stays null until assigned, because no constructor or initializer sets it.
            get
            {
                return inputQuantity;
            }
            set
            {
                inputQuantity = value;
            }
        }

        /// <summary>
        /// 转换公式.
        /// </summary>
        public string Conversion
        {
            // Stored as a plain string; nothing here checks its content or whether it is empty.
            get
            {
                return conversion;
            }
            set
            {
                conversion = value;
            }
        }

        /// <summary>
        /// 最大坐标轴数目.
        /// </summary>
        public int MaxAxisPoints
        {
            // A fresh instance holds 0, and the setter accepts any int, including negatives or a
            // count that differs from the length of FixedAxisPointsList.
            get
            {
                return maxAxisPoints;
            }
            set
            {
                maxAxisPoints = value;
            }
        }

        /// <summary>
        /// 下限.
        /// </summary>
        public double LowerLimit
        {
            // Defaults to 0.0; the setter takes any double, including NaN or a value above
            // UpperLimit.
            get
            {
                return lowerLimit;
            }
            set
            {
                lowerLimit = value;
            }
        }
        /// <summary>
        /// 上限.
        /// </summary>
        public double UpperLimit
        {
            // Independent of LowerLimit; the two are never compared or swapped here, so an
            // inverted pair is kept as given.
            get
            {
                return upperLimit;
            }
            set
            {
                upperLimit = value;
            }
        }

        /// <summary>
        /// 坐标点引用.
        /// </summary>
        public string AxisPointsReference
        {
            // Stays null until assigned.
            get
            {
                return axisPointsReference;
            }
            set
            {
                axisPointsReference = value;
            }
        }

        /// <summary>
        /// 固定坐标轴计算.
        /// </summary>
        public string FixAxisCalc
        {
            get
            {
                return fixAxisCalc;
            }
            set
            {
                fixAxisCalc = value;
            }
        }

        /// <summary>
        /// 准确度下限.
        /// </summary>
        public double ExtendedLowerLimit
        {
            // Kept apart from LowerLimit and UpperLimit and never derived from them, so a new axis
            // has both extended limits at 0.0 whatever the normal limits are.
            get
            {
                return extendedLowerLimit;
            }
            set
            {
                extendedLowerLimit = value;
            }
        }

        /// <summary>
        /// 准确度上限.
        /// </summary>
        public double ExtendedUpperLimit
        {
            get
            {
                return extendedUpperLimit;
            }
            set
            {
                extendedUpperLimit = value;
            }
        }

        /// <summary>
        /// 数值格式.
        /// </summary>
        public string AxisFormat
        {
            get
            {
                return axisFormat;
            }
            set
            {
                axisFormat = value;
            }
        }

        /// <summary>
        /// 地址保存方式.
        /// </summary>
        public string AxisDeposit
        {
            get
            {
                return axisDeposit;
            }
            set
            {
                axisDeposit = value;
            }
        }

        /// <summary>
        /// 是否只读.
        /// </summary>
        public bool AxisReadOnly
        {
            // A fresh instance is not read-only (false) until this is set.
            get
            {
                return axisReadOnly;
            }
            set
            {
                axisReadOnly = value;
            }
        }

        /// <summary>
        /// 固定坐标点.
        /// </summary>
        public List<double> FixedAxisPointsList
        {
            // Returns the stored list itself, so a caller that adds or removes points changes this
            // axis directly; it is null until a list is assigned, so guard before iterating.
            get
            {
                return fixedAxisPointsList;
            }
            // Keeps the caller's list reference rather than a copy, so later edits through that
            // reference also show up here.
            set
            {
                fixedAxisPointsList = value;
            }
        }

        /// <summary>
        /// 坐标变量.
        /// </summary>
        public string AxisPoints
        {
            get
            {
                return axisPoints;
            }
            // Stored as given with no link to AxisPointsReference; either, both or neither may be
            // set.
            set
            {
                axisPoints = value;
            }
        }
    }
}
