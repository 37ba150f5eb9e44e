/*
 * Reads a debug-unit info block: the record length decides whether a unit occurrence number
 * follows, and the checksum is read after it.
 */
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// debug Unit
    /// </summary>
    class DUN : InfoBlock
    {
        private int unitOccurrenceNo;

        public DUN(BinaryScanner scanner) : base(scanner) { }

        public override bool GetInfo()
        {
            int length = GetRecordLength();
            //check recordlength for deciding whether any more information is presented in DUN infoblock
            if (length > 4)
            {
                if (!GetUnitOccurrenceNo())
                {
                    throw new SoftuneException(
                        string.Format("Fail to Load Debugging Unit Information!"));
                }
            }
            GetCheckSum();
            return true;
        }

        public int UnitOccurrenceNo
        {
            get { return unitOccurrenceNo; }
        }

        private bool GetUnitOccurrenceNo()
        {
            // Stored so that UnitOccurrenceNo can return it after GetInfo.
            unitOccurrenceNo = GetNumber(2);
            return true;
        }
    }
}
