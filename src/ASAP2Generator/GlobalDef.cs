/*
 * Defines bit flags that record the problems found in a project item, and the record-layout
 * element for a FUNCTION_VALUES entry with its data type, index mode and address type. The flags
 * are meant to be combined with OR into one int and tested with AND.
 */
using System;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Every non-zero value is a distinct power of two, so one int can carry several problems, for
    /// example NAME_ERROR | FORMAT_NULL = 2 + 4096 = 4098. The fields are static but neither const
    /// nor readonly, so an assignment anywhere changes the value for every user.
    /// </summary>
    public class ProjectItemState
    {
        /// <summary>
        /// NONE and ITEM_OK are both 0. A state with no bits set is OK, and masking with either
        /// constant always tests false.
        /// </summary>
        public  static int NONE = 0;
        public  static int ITEM_OK = 0;
        public  static int NAME_DUPLIATION = 1;
        public  static int NAME_ERROR = 2;
        public  static int CONVERSION_NULL=4;
        public  static int CONVERSION_IVALID=8;
        public  static int DEPOSIT_NULL=16;
        public  static int DEPOSIT_IVALID=32;
        public  static int LAYOUT_NULL_FUNCAXISX=64;
        public  static int CONVERSIONTABLE_NORECORD=128;
        public  static int TABLECOEFFICIENTS_ABC_ZERO=256;
        public  static int TABLECOEFFICIENTS_DEF_ZERO=512;
        public  static int TABLE_FORMULA_NULL=1024;
        public  static int TABLE_CONVERSIONTYPE_ERROR=2048;
        public  static int FORMAT_NULL=4096;
        public  static int REFMEASREMENT_NOT_EXISTED=8192;
        public  static int REFMEASREMENT_DUPLICATION=16384;
        public  static int REFCHARACTERISTIC_NOT_EXISTED=32768;
        public  static int REFCHARACTERISTIC_DUPLICATION=65536;
        public  static int SUBGROUP_NOT_EXISTED=131072;
        public  static int SUBGROUP_DUPLICATION = 262144;
        public  static int SUBGROUP_NOT_INCLUDED=524288;
        public  static int SUBGROUP_INCLUDED_TWICE=1048576;
        public  static int CHARACTAXIS_CONVERSION_NULL=2097152;
        public  static int CHARACTAXIS_CONVERSION_NOTEXIST = 4194304;
        public  static int DEPOSIT_TYPE_IVALID = 8388608;
        public  static int XAXIS_REF_AXISPOINT_NOTEXIST = 16777216;
        /// <summary>
        /// This is 2^26 and FORMAT_INV_NULL below is 2^25, so the values stay distinct even though
        /// they are not listed in numeric order.
        /// </summary>
        public  static int YAXIS_REF_AXISPOINT_NOTEXIST = 67108864;
        public  static int FORMAT_INV_NULL=33554432;
    }


    /// <summary>
    /// FUNCTION_VALUES element to hold the function's values.
    /// </summary>
    [Serializable]
    public class FunctionValuesRecordLayoutElement : RecordLayoutElement
    {
        #region - Fields

        private DataType dataType;
        private IndexMode indexMode;
        private AddressType addressType;

        #endregion

        #region - Properties

        public DataType DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        public IndexMode IndexMode
        {
            get { return this.indexMode; }
            set { this.indexMode = value; }
        }

        public AddressType AddressType
        {
            get { return this.addressType; }
            set { this.addressType = value; }
        }

        #endregion

    }

}
