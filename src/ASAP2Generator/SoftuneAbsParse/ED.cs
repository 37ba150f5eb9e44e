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
        /// Stays 0 until GetStartAddress has read the field.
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
