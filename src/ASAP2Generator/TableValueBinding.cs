/*
 * Binds an array of VerbalConversionTable objects to a grid of Input/Output string rows. Write
 * shows the shared values when every table holds the same set, and an empty grid otherwise; Read
 * turns the grid rows back into values and replaces each table's list with them; Validate checks
 * each row's format, duplicate inputs and overlapping input ranges. An input is a single number or
 * a comma-separated pair, parsed by VerbalConversionTableForm.GenInputPair. Clear is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using GarraLix.Validators;
using System.Data;
using GarraLix.PropertyBindings;
using DevExpress.XtraEditors;


namespace ASAP2Generator
{
    class TableValueBinding : PropertyBinding
    {
        public TableValueBinding(object data, string propertyName, GridControl gridControl) : base(data, propertyName, gridControl) { }

        public override void Clear() { throw new NotSupportedException(); }

        public override void Read()
        {
            // Reads from the DataView that Write set as the grid's data source; the rows are in
            // its underlying table.
            System.Data.DataView dv = ((GridControl)Control).DataSource as System.Data.DataView;
            DataTable dt = dv.Table;
            // With several tables, an empty grid leaves their rows as they are, as empty text does
            // in the other bindings.
            if (dt.Rows.Count == 0 && Array.Length > 1) return;
            // Every table gets the same rows: its list is cleared and rebuilt from the grid, and
            // rows whose input GenInputPair rejects are dropped without notice.
            foreach (var VConvTbl in (Data as VerbalConversionTable[]))
            {
                VConvTbl.Values.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    string strInput = row["Input"].ToString();
                    int iIn1, iIn2;
                    if (VerbalConversionTableForm.GenInputPair(strInput, out iIn1, out iIn2))
                    {
                        VConvTbl.Values.Add(new VerbalConversionTableValue(iIn1, iIn2, (string)row["Output"]));
                    }
                }
            }
        }

        public override void Write()
        {
            // Data must be an array of VerbalConversionTable; any other type is rejected before
            // the grid is touched.
            VerbalConversionTable[] vConvTblArray = Data as VerbalConversionTable[];
            if (vConvTblArray == null)
                throw new InvalidOperationException("Expecting data to be convertible to array of VerbalConversionTable");

            List<VerbalConversionTableValue> valueList = GetData(vConvTblArray);
            ((GridControl)Control).DataSource = CreateDataView(valueList);
        }

        /// <summary>
        /// Returns the first table's live list only when every other table holds an equal set of
        /// values; one mismatch yields null, which CreateDataView turns into an empty grid with
        /// both columns.
        /// </summary>
        private List<VerbalConversionTableValue> GetData(VerbalConversionTable[] array)
        {
            for (int i = 1; i < array.Length; i++)
                if (!Compare(array[0].Values, array[i].Values))
                    return null;

            return array[0].Values;
        }

        /// <summary>
        /// Builds a fresh two-column string table; a value whose two inputs are equal shows as one
        /// number, otherwise as the pair. Example: Input 3 and Input2 7 give "3,7"; Input 5 and
        /// Input2 5 give "5".
        /// </summary>
        private static DataView CreateDataView(List<VerbalConversionTableValue> list)
        {
            DataTable dt = new DataTable();
            DataColumn column;
            column = new DataColumn("Input",
                System.Type.GetType("System.String"));
            dt.Columns.Add(column);
            column = new DataColumn("Output",
                System.Type.GetType("System.String"));
            dt.Columns.Add(column);
            if (list != null)
            {
                foreach (var item in list)
                {
                    DataRow aRow;
                    aRow = dt.NewRow();
                    aRow["Input"] = item.Input != item.Input2 ? item.Input.ToString() + "," + item.Input2.ToString() : item.Input.ToString();
                    aRow["Output"] = item.Output;
                    dt.Rows.Add(aRow);
                }

            }
            return new DataView(dt);
        }

        /// <summary>
        /// Order does not matter because both lists are compared as sorted copies; counts must
        /// match and each pair must agree on Input, Input2 and Output, so [(1,1,"A"),(2,2,"B")]
        /// equals the same two values in reverse order.
        /// </summary>
        private static bool Compare(List<VerbalConversionTableValue> data1, List<VerbalConversionTableValue> data2)
        {
            if (data1.Count != data2.Count) return false;
            List<VerbalConversionTableValue> list1 = Sort(data1);
            List<VerbalConversionTableValue> list2 = Sort(data2);
            for (int i = 0; i < data1.Count; i++)
                if (CompareValue(list1[i], list2[i]) != 0 || list1[i].Output != list2[i].Output)
                    return false;

            return true;
        }

        /// <summary>
        /// Orders by Input, then Input2, and returns zero only when both inputs match, so Output
        /// plays no part. Example: (2,5) against (2,3) gives 2, which puts (2,3) first.
        /// </summary>
        private static int CompareValue(VerbalConversionTableValue x, VerbalConversionTableValue y)
        {
            if (x.Input == y.Input) return x.Input2 - y.Input2;
            else return x.Input - y.Input;
        }

        /// <summary>
        /// Sorts a copy, so the caller's list, which may be a table's live Values, keeps its order.
        /// </summary>
        private static List<VerbalConversionTableValue> Sort(List<VerbalConversionTableValue> data)
        {
            List<VerbalConversionTableValue> list = new List<VerbalConversionTableValue>();
            list.AddRange(data);
            list.Sort(CompareValue);
            return list;
        }

        /// <summary>
        /// Walks ranges sorted by start and keeps the highest end seen; int.MaxValue marks that no
        /// range has been seen yet. A range that starts below that end overlaps: (1,5) then (3,8)
        /// throws for "3,8", while (1,5) then (5,8) passes because 5 is not below 5.
        /// </summary>
        private void CheckInputPair(List<VerbalConversionTableValue> sortedVConvTblVals)
        {
            int inputPairMaxValue = int.MaxValue;
            string inputVal;
            foreach (var vConvTblVal in sortedVConvTblVals)
            {
                if (inputPairMaxValue == Int32.MaxValue)
                {
                    inputPairMaxValue = vConvTblVal.Input2;
                    continue;
                }

                if (vConvTblVal.Input < inputPairMaxValue)
                {
                    inputVal = vConvTblVal.Input != vConvTblVal.Input2 ? vConvTblVal.Input.ToString() + "," + vConvTblVal.Input2.ToString() : vConvTblVal.Input.ToString();
                    throw new ValidationException("The Input Values '" + inputVal + "' overlapped with other values.");
                }
                else if (inputPairMaxValue < vConvTblVal.Input2)
                    inputPairMaxValue = vConvTblVal.Input2;
            }               
            
        }

        public override void Validate()
        {
            // The base check runs first; after it each row is checked in grid order and the first
            // problem throws.
            base.Validate();
            // The grid's Tag must hold the CheckEdit that selects numerical conversion; when it is
            // checked, every Output must convert to a number.
            bool isNumericalConv = (((GridControl)Control).Tag as CheckEdit).Checked;
            System.Data.DataView dv = ((GridControl)Control).DataSource as System.Data.DataView;
            DataTable dt = dv.Table;
            List<VerbalConversionTableValue> allList = new List<VerbalConversionTableValue>();

            foreach (DataRow dr in dt.Rows)
            {
                object inputObj = dr["Input"];
                // A null or spaces-only Input is rejected before parsing; Trim(' ') removes spaces
                // only, not tabs.
                if (inputObj == null || inputObj.ToString().Trim(' ') == "") 
                    throw new ValidationException(string.Format("The Input Values Can't  Be Empty."));                

                string strInput = dr["Input"].ToString();
                int iIn1, iIn2;
                if (!VerbalConversionTableForm.GenInputPair(strInput, out iIn1, out iIn2))
                        throw new ValidationException(string.Format("Wrong Format for The Input Value '{0}'.", strInput));


                object obj = dr["Output"];
                if (obj == null || obj.ToString().Trim(' ') == "") 
                        throw new ValidationException(string.Format("The Output Values Can't  Be Empty."));
                if (isNumericalConv)
                {
                    try
                    {
                        // Used only as a test, with the result discarded and the current culture
                        // applied; any exception it raises becomes a ValidationException.
                        Convert.ToDouble(obj);
                    }
                    catch (Exception)
                    {
                        throw new ValidationException(string.Format("The Output Values Must be an Numerical when the conversion type is not TAB_VERB."));
                    }
                }
                var val = new VerbalConversionTableValue(iIn1, iIn2, obj.ToString());
                // Only the inputs are compared, so two "4" rows clash even with different outputs,
                // and so do two "1,3" rows; each new row is checked against all earlier ones.
                foreach (var item in allList)
                {
                    if (CompareValue(item, val) == 0)
                        throw new ValidationException(string.Format("There Are More Than One Input value '{0}'.", strInput));
                }

                allList.Add(val);
            }

            // Overlap is checked only after every row has passed, on a sorted copy.
            CheckInputPair(Sort(allList));
        }
    }
}
