/*
 * Reads one section element header record from a binary scanner. GetInfo first checks the record
 * length, then reads three two-byte numbers in a fixed order: the unit, section and source-file
 * occurrence numbers. It then reads the checksum. The values are exposed through read-only
 * properties and are meaningful only after GetInfo has returned true.
 */
using System;
using GarraLix.IO;

using ASAP2Generator.Ieee695;

namespace ASAP2Generator.SoftuneAbsParse
{
    class SH : InfoBlock
    {
        private Int32 unitOccurrenceNo;
        private Int32 sectionOccurrenceNo;
        private Int32 sourceFileOccurrenceNo;

        public SH(BinaryScanner scanner)
            : base(scanner)
        {

        }

        public override bool GetInfo()
        {
            Int32 RecordLength = GetRecordLength();


            // After subtracting 4, the length must be exactly the 6 bytes of the three 2-byte
            // fields. A length of 10 passes, while 12 returns false before any field is read, so
            // the caller can reject the record.
            if (RecordLength - 4 != 6)
            {
                return false;
            }

            // The fields are read in this order because each GetNumber call takes the next bytes
            // from the scanner.
            if (!GetUnitOccurrenceNo() ||
                 !GetSectionOccurrenceNo() ||
            !GetSourceFileOccurrenceNo())
            {
                throw new SoftuneException(String.Format("Fail to Load Section Element Header Information!"));
            }
            GetCheckSum();

            return true;
        }

        public Int32 UnitOccurrenceNo { get { return unitOccurrenceNo; } }

        private bool GetUnitOccurrenceNo()
        {
            unitOccurrenceNo = GetNumber(2);

            return true;
        }

        public Int32 SectionOccurrenceNo { get { return sectionOccurrenceNo; } }

        private bool GetSectionOccurrenceNo()
        {
            sectionOccurrenceNo = GetNumber(2);

            return true;
        }

        public Int32 SourceFileOccurrenceNo { get { return sourceFileOccurrenceNo; } }
        private bool GetSourceFileOccurrenceNo()
        {
            sourceFileOccurrenceNo = GetNumber(2);

            return true;
        }
    }
}
