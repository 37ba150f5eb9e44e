/*
 * Reads one array-dimension record from a Softune absolute file and turns it into a chain of
 * CArray types. GetInfo reads the record length and, for records longer than 4, a size field and
 * the dimension list, then the checksum. The finished array replaces the current type held by the
 * DSY record, so later symbol handling sees the array type.
 */
using System;
using ASAP2Generator.Ieee695;
using GarraLix.IO;
namespace ASAP2Generator.SoftuneAbsParse
{
    class DAR:InfoBlock
    {
        private Ieee695.Module curModule;
        private HD theHD;
        private DSY theDSY;
        private int dimensionVaule;
        private int maxValue;
        private int minValue;

        public DAR(Ieee695.Module curModule, HD theHD, DSY theDSY, BinaryScanner scanner)
            : base(scanner)
        { 
            this.theHD = theHD;
            this.theDSY = theDSY;
            this.curModule = curModule;
        }

        /// <summary>
        /// A record of length 4 or less carries no dimension data, and only the checksum is read.
        /// </summary>
        public override bool GetInfo()
        {
            int recordLength = GetRecordLength();
            if (recordLength > 4)
            {
                if (!GetSize() || !GetDimensionValue())
                    throw new SoftuneException(string.Format("Fail to Load Symbol Information!"));
            }
            GetCheckSum();
            return true;
        }
        private bool GetSize()
        {
            // The size field is one byte wider than the address fields; its value is read only to
            // move past it.
            GetNumber(theHD.OMInteraddrFieldLength + 1);
            return true;
        }
        /// <summary>
        /// Reads a dimension count, then a maximum and a minimum bound for each dimension, chaining
        /// each new CArray under the previous one with HighBound set to the maximum. The innermost
        /// level takes its element type from DSY, or from the module's type table when DSY supplies
        /// only an index. Example: two dimensions with maxima 2 and 3 give an outer array with
        /// HighBound 2 whose component is an array with HighBound 3.
        /// </summary>
        private bool GetDimensionValue()
        {
            dimensionVaule = scanner.Get();

            Ieee695.CArray arrayType = null;
            Ieee695.CArray firstArray=null;
            while(dimensionVaule -- != 0)
            {
                GetMaximumValue();
                // The minimum is read to keep the scanner aligned; only the maximum sets
                // HighBound.
                GetMinimumValue();
                Ieee695.CArray curArray  =new Ieee695.CArray();
                curArray.HighBound = maxValue;
                if (arrayType!=null )
                {
                    arrayType.ComponentType = curArray;
                    // Intermediate levels are linked by object, so their index is set to 0.
                    arrayType.ComponentTypeIndex = 0;
                }
                if (firstArray == null)
                    firstArray = curArray;
                arrayType = curArray;
            }
            if (arrayType != null)
            {
                Ieee695.Type pType;
                int typeIndex;
                theDSY.GetTypeAndTypeIndex(out pType,out typeIndex  );
                arrayType.ComponentTypeIndex = typeIndex;
                if (pType != null)
                {
                    arrayType.ComponentType = pType;
                }
                //if gets Type related type index
                else
                {
                    if (curModule.Types.ContainsKey(typeIndex))
                        arrayType.ComponentType = curModule.Types[arrayType.ComponentTypeIndex ];
                }
            }
            // With a dimension count of 0 no array is built, and DSY receives null.
            theDSY.SetTypeAndTypeIndex(firstArray, 0);
            return true;
        }
        private bool GetMaximumValue()
        {
            maxValue = GetNumber(theHD.OMInteraddrFieldLength );
            return true;
        }
        private bool GetMinimumValue()
        {
            minValue = GetNumber(theHD.OMInteraddrFieldLength);
            return true;
        }
    }
}
