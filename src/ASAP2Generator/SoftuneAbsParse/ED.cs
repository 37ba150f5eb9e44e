using System;
using GarraLix.IO;


namespace ASAP2Generator.SoftuneAbsParse
{
    //End Address Information File Block
    //This interface contains the start address of the absolute module
    internal class ED : InfoBlock
    {
        private int startAddress;        //16 bit(2 Byte) address information 
                                            //specified by the ORG assembler directive

        public ED(BinaryScanner scanner) : base(scanner)
        {

        }
        #region Public Interface
        /// <summary>
        /// Reads the start address, then skips any further bytes of the record as the base does.
        /// </summary>
        public override bool GetInfo()
        {
            int recordLength = GetRecordLength();
            if (recordLength - 4 > 0)
            {
                GetStartAddress();
                scanner.Index = scanner.Index + recordLength - 4 - 2;
            }
            GetCheckSum();
            return true;
        }

        /// <summary>
        /// Read by GetInfo; stays 0 for a record without the field.
        /// </summary>
        public int StartAddress
        {
            get { return this.startAddress;	}
        }
        #endregion

        #region Private Methods
        private bool GetStartAddress()
        {
            // Two bytes, matching the 16-bit address the field holds.
            startAddress = GetNumber(2);
            return true;
        }
        #endregion
    }
}
