/*
 * Parses a header record from the scanner. After the record length, and only when it exceeds four,
 * it reads module info, CPU info, entry-point info, a case-sensitivity byte, the module name and
 * the CPU name in that fixed order, then the checksum. Most fields are read only to move the
 * scanner past them; the unit count, segment type, address field length, segment shift and byte
 * order are kept and exposed through read-only properties. A value outside its allowed set makes a
 * helper return false, which the grouping method turns into a SoftuneException.
 */
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class HD : InfoBlock
    {
        /// <summary>
        /// Byte-order flag from the header; only a byte of 1 selects Big_Endian.
        /// </summary>
        public enum BYTEENDIAN
        {
            Litter_Endian = 0,
            Big_Endian = 1
        }

        /// <summary>
        /// Only bytes 0 and 1 are accepted for segment type recognition; anything else fails the
        /// header.
        /// </summary>
        public enum SEGMENTTYPE
        {
            SegType_Nonsegment = 0,
            SegType_Segment = 1,
        }

        private string moduleName;
        private int moduleType;
        private int linkMode;
        private int noOfUnit;
        private SEGMENTTYPE segmentTypeRecognition;
        private int omInterAddrFieldLength;
        private int segmentShift;
        /// <summary>
        /// Starts at Litter_Endian, the zero value, and keeps it unless the header byte is 1.
        /// </summary>
        private BYTEENDIAN byteEndian;
        private int bitPolarity;
        private int bitFieldSpec;

        public HD(BinaryScanner scanner) : base(scanner)
        {
        }

        public override bool GetInfo()
        {
            int recorLen = GetRecordLength();
            // With a length of four or less every field read is skipped and only the checksum is
            // consumed.
            if (recorLen > 4)
            {
                // The || chain short-circuits, so the reads run left to right and stop at the
                // first false; this order must match the record's layout, and CPU info must come
                // before entry-point info because the entry address width is read there.
                if (false == GetModuleInfo() ||
                    false == GetCPUInfo() ||
                    false == GetEntryPtInfo() ||
                    false == GetCaseSensibility() ||
                    false == GetModuleName() ||
                    false == GetCPUName())
                    throw new SoftuneException(string.Format("Fail to Load Header Information!"));
            }

            // The checksum is read to move past it, but its value is not checked here, unlike the
            // 0x33 check in DPT.
            GetCheckSum();
            return true;
        }

        private bool GetModuleInfo()
        {
            // Module type must be 0, 1 or 2 and link mode 0, 1 or 255; the date, version,
            // revision, linker name and error level are read and discarded, and the unit count is
            // kept.
            if (false == GetModuleType() ||
                false == GetLinkMode() ||
                false == GetDateCreated() ||
                false == GetNumOfUnits() ||
                false == GetVersion() ||
                false == GetRevision() ||
                false == GetLinkerName() ||
                false == GetLinkerErrorLevel())
                throw new SoftuneException(string.Format("Fail to Load Module Information!"));

            return true;
        }

        private bool GetCPUInfo()
        {
            // Nine single reads in order: address update unit must be 8, segment type 0 or 1, bit
            // polarity 0 or 1 and bit field spec 1 or 2; address field length, segment shift and
            // byte order are kept.
            if (false == GetAddrUpdateUnit() ||
                false == GetSegmentTypeRecognition() ||
                false == GetOMInterAddFieldLength() ||
                false == GetSegInterSpaceSize() ||
                false == GetSegmentSize() ||
                false == GetSegmentShift() ||
                false == GetByteEndian() ||
                false == GetBitPolarity() ||
                false == GetBitFieldSpec())
                throw new SoftuneException(string.Format("Fail to Load CPU Information!"));

            return true;
        }

        private bool GetEntryPtInfo()
        {
            // GetEntryPtFlag returns false only if one of its follow-up reads does, and those
            // always return true.
            if(false == GetEntryPtFlag())
                throw new SoftuneException(string.Format("Fail to Load Entry Point Information!"));
            return true;
        }

        private bool GetCaseSensibility()
        {
            // The case-sensitivity byte is consumed and discarded.
            scanner.Get();
            return true;
        }

        private bool GetModuleName()
        {
            moduleName = GetString();
            return true;
        }

        private bool GetCPUName()
        {
            // The CPU name string is read only to move the scanner past it.
            GetString();
            return true;
        }
        
        private bool GetModuleType()
        {
            moduleType = scanner.Get();
            // Example: a module type byte of 3 returns false, and GetModuleInfo then throws.
            if (moduleType != 0 && moduleType != 1 && moduleType != 2)
                return false;

            return true;
        }

        private bool GetLinkMode()
        {
            linkMode = scanner.Get();
            // 255 is the only accepted link mode besides 0 and 1.
            if (linkMode != 0 && linkMode != 1 && linkMode != 255)
                return false;

            return true;
        }

        private bool GetDateCreated()
        {
            // The creation date is read as a 14-unit block and discarded.
            scanner.Get(14);
            return true;
        }

        public int NoOfUnit
        {
            get { return noOfUnit; }
        }
        private bool GetNumOfUnits()
        {
            // The unit count is a two-byte number decoded by GetNumber(2).
            noOfUnit = GetNumber(2);
            return true;
        }

        private bool GetVersion()
        {
            scanner.Get(2);
            return true;
        }

        private bool GetRevision()
        {
            scanner.Get(2);
            return true;
        }

        private bool GetLinkerName()
        {
            GetString();
            return true;
        }

        private bool GetLinkerErrorLevel()
        {
            scanner.Get();
            return true;
        }

        private bool GetAddrUpdateUnit()
        {
            int byteValue = scanner.Get();
            // Any value other than 8 makes the CPU info fail.
            if (byteValue != 8)
                return false;
            
            return true;
        }

        public SEGMENTTYPE SegmentTypeRecognition
        {
            get { return segmentTypeRecognition; }
        }
        private bool GetSegmentTypeRecognition()
        {
            byte recognition = scanner.Get();
            // 0 maps to SegType_Nonsegment and 1 to SegType_Segment; any other byte leaves the
            // previous value and returns false.
            if (recognition == 0)
            {
                segmentTypeRecognition = SEGMENTTYPE.SegType_Nonsegment;
                return true;
            }
            else if (recognition == 1)
            {
                segmentTypeRecognition = SEGMENTTYPE.SegType_Segment;
                return true;
            }

            return false;
        }

        public int OMInteraddrFieldLength
        {
            get { return omInterAddrFieldLength; }
        }
        private bool GetOMInterAddFieldLength()
        {
            // Kept because GetEntryPt later uses it as the width of the entry address; no range
            // check is applied.
            omInterAddrFieldLength = scanner.Get();
            return true;
        }

        private bool GetSegInterSpaceSize()
        {
            scanner.Get();
            return true;
        }

        private bool GetSegmentSize()
        {
            scanner.Get();
            return true;
        }

        public int SegmentShift
        {
            get { return segmentShift; }
        }
        private bool GetSegmentShift()
        {
            // Segment shift is stored as read, with no range check.
            segmentShift = scanner.Get();
            return true;
        }

        public BYTEENDIAN ByteEndian
        {
            get { return byteEndian; }
        }
        private bool GetByteEndian()
        {
            byte byteEnd = scanner.Get();
            // Any byte other than 1, including 0, leaves byteEndian unchanged and still succeeds.
            if (byteEnd == 1)
                byteEndian = BYTEENDIAN.Big_Endian;

            return true;
        }

        private bool GetBitPolarity()
        {
            bitPolarity = scanner.Get();
            // Example: a polarity byte of 2 returns false and fails the CPU info.
            if (bitPolarity != 0 && bitPolarity != 1)
                return false;
            
            return true;
        }

        private bool GetBitFieldSpec()
        {
            bitFieldSpec = scanner.Get();
            // Only 1 and 2 are accepted; 0 fails the CPU info.
            if (bitFieldSpec != 1 && bitFieldSpec != 2)
                return false;
            
            return true;
        }

        private bool GetEntryPtFlag()
        {
            int entryPtFlag = scanner.Get();
            // A flag of 1 means three more fields follow, unit and section occurrence numbers and
            // the entry address; any other flag value is accepted with nothing further read.
            if (entryPtFlag == 1)
            {
                if (false == GetUnitOccurNo() ||
                    false == GetSectionOccurNo() ||
                    false == GetEntryPt())
                    return false;
            }

            return true;
        }

        private bool GetUnitOccurNo()
        {
            // Moves the scanner's Index forward by two directly instead of reading through Get.
            scanner.Index += 2;
            return true;
        }

        private bool GetSectionOccurNo()
        {
            scanner.Index += 2; 
            return true;
        }

        private bool GetEntryPt()
        {
            // The entry address width comes from the CPU info read earlier; a length of 0 reads
            // nothing, and a length of 3 reads through Get(3).
            if(omInterAddrFieldLength > 0)
                scanner.Get(omInterAddrFieldLength);

            return true;
        }
    }
}
