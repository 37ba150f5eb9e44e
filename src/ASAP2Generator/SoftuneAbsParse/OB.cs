/*
 * Reads one record of type 0x22 from the Softune absolute file. When the record length exceeds 4,
 * it reads a two-byte start address and skips the rest of the record body; the checksum is read in
 * every case.
 */
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class OB : InfoBlock
    {
        #region Fields
        private int startAddress;
        #endregion

        #region ctor
        public OB(BinaryScanner scanner)
            : base(scanner) { }
        #endregion

        #region Method
        public override bool GetInfo()
        {
            int recordLength = GetRecordLength();
            if (recordLength > 4)
            {
                if (GetStartAddress() == false)
                {
                    throw new SoftuneException(string.Format("Fail to Load Symbol Information!"));
                }
                // Moves past the remainder of the record after the start address. For a record
                // length of 10, the index advances by 4.
                scanner.Index += (recordLength - 6);
            }

            GetCheckSum();
            return true;

        }

        private bool GetStartAddress()
        {
            startAddress = GetNumber(2);

            return true;
        }
        #endregion
    }
}
