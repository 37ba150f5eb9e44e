using GarraLix.IO;


namespace ASAP2Generator.SoftuneAbsParse
{
    //Debugger Segmentation Information
    internal class II : InfoBlock
    {
        private int basicInfo;				//bit0: 0 -Big Endian; 1 -Little Endian
											//bit1: 0 -Old HardWare; 1 -New HardWare
        private int debugInfo;				//0(00)-No Debugging Information
											//1(10)-Only Symbols and Address present
											//2(40)-Whole Information present
        private int applicableSegment;		//bit0: Calibration Segment Reference
											//bit1: Query/Preload Segment Reference
        private int language;				//0 -Assembly Language
											//1 -SOFTUNE C Language
											//2 -C++ Language
        private int kCodes_OMF;				//Include Information about whether to use "Kanji codes" 
											//for file names and symbols for OMF
        private int kCodes_OBData;			//Include Information about whether to use "Kanji codes" 
											//for OB data

        public II(BinaryScanner scanner) : base(scanner)
        {

        }
        #region Private Methods
        /// <summary>
        /// Only 2 or 3 pass, so bit1 (new hardware) must be set while either byte order is
        /// accepted. Any other value makes GetInfo throw.
        /// </summary>
        private bool GetBasicInfo()
        {
            basicInfo = scanner.Get();
            if (basicInfo == 2 || basicInfo == 3)
            {
                return true;
            }
            return false;
        }

        private bool GetDebugInfo()
        {
            debugInfo = scanner.Get();
            // Values 0 and 1 throw with their own message, so the caller learns the specific
            // reason. Only 2 passes. Any other value returns false and gets the generic load
            // error.
            switch (debugInfo)
            {
                case 0:
                    throw new SoftuneException(string.Format("This file doesn't include debugging information!"));

                case 1:
                    throw new SoftuneException(string.Format("This file only include symbols and addresses!"));

                case 2:
                    return true;

                default:
                    return false;
            }
        }

        private bool GetApplicableSegment()
        {
            applicableSegment = scanner.Get();
            // At least one segment reference bit must be set. Zero fails, and so does anything
            // above 3.
            if (applicableSegment == 1 || applicableSegment == 2 || applicableSegment == 3)
            {
                return true;
            }
            return false;
        }

        private bool GetLanguage()
        {
            language = scanner.Get();
            return true;
        }

        private bool GetKCodes_OMF()
        {
            kCodes_OMF = scanner.Get();
            return true;
        }

        private bool GetKCodes_OBData()
        {
            kCodes_OBData = scanner.Get();
            return true;
        } 
        #endregion

        #region InfoBlock Members

        /////////////////////////////////////////////////////////////////////////
        //  10  byte                basic info
        //  11  byte                test/debug info
        //  12  byte                applicable segment
        //  13  byte                language
        //  14  byte                K codes OMF (default S-JIS)
        //  15  byte                K codes OBData (default S-JIS)
        /////////////////////////////////////////////////////////////////////////
        public override bool GetInfo()
        {
            int length = GetRecordLength();
            // The six one-byte fields below must account for length minus 4, so only a length of
            // 10 is accepted. Otherwise nothing is read and false is returned.
            if (length - 4 != 6)
            {
                return false;
            }

            // Short-circuit order matches the byte order 10 to 15. The first failing field stops
            // further reads, and then the whole record throws.
            if (!GetBasicInfo() || !GetDebugInfo() || !GetApplicableSegment() || !GetLanguage() || !GetKCodes_OMF() || !GetKCodes_OBData())
            {
                throw new SoftuneException(string.Format("Fail to Load Mounting Specification Information!"));
            }

            // The checksum follows the six fields and is read last, so the scanner ends past the
            // record.
            GetCheckSum();
            return true;
        }
        #endregion
    }
}
