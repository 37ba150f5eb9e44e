/*
 * Parses a section record from the scanner and records the section's start address in theUN's
 * SegAddressDict. GetInfo reads the fields strictly in record order, since each reader consumes
 * bytes from the shared scanner. The segment mode, shift and field length used for that come from
 * theHD. It then computes the address and appends it under the next free index before reading the
 * checksum.
 */
using System;
using ASAP2Generator.SoftuneAbsParse;
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    internal class SC:InfoBlock
    {
        /// <summary>
        /// Both are supplied by the caller: theHD is only read for field lengths and segment
        /// settings, while theUN has this record's address added to its SegAddressDict.
        /// </summary>
        private HD theHD;
        private UN theUN;

        enum CONTENTSTYPE	
        {
		    CT_Code,		   
		    CT_Data,		   
		    CT_Stack,		  
		    CT_Constant,		  
		    CT_IO,                 
		    CT_Direct,	   
		    CT_DirectConst,	 
		    CT_NotSet	   
        };	
        enum FORMATTYPE{Address_Absolute, Address_Relative};

        private FORMATTYPE formatType;
        /// <summary>
        /// Read only in segmented mode, and otherwise left at its default, which GetSegAddress then
        /// does not use.
        /// </summary>
        private int  segmentAddress;	
        private int  segmentInternalAddress;
        private string sectionName;

        public SC(UN theUN, HD theHD, BinaryScanner scanner):base(scanner)
        {
            this.theHD = theHD;
            this.theUN = theUN;
        }

        public override bool GetInfo()
        {
            // A record length of four or less is treated as having no section body, so only the
            // checksum is read.
            int recordLength = GetRecordLength();
            if (recordLength - 4 > 0)
            {
                // The readers must run in this order because each consumes the next field from the
                // scanner, and && evaluates them left to right.
                if ( ! ( GetFormatType() &&    
                         GetSegmentAddress() && 
                         GetSegmentInternalAddress() &&  
                         GetSectionLength() &&   
                         GetBoundaryAdjustCount() &&   
                         GetSectionAttributes() &&  
                         GetSectionName()
                       )
                   )
                {
                    throw new SoftuneException(string.Format("Fail to Load Section Information!"));
                }
                // Using the current count as the key appends addresses under 0, 1, 2 and so on, in
                // the order section records are parsed.
                int theSeg = theUN.SegAddressDict.Count;
                theUN.SegAddressDict[theSeg] = GetSegAddress();
            }
            // Read in both branches so the scanner always ends past this record's checksum.
            GetCheckSum(); 
            return true;
        }

        private int GetSegAddress()
        {
            // Segment + Internal
            if (theHD.SegmentTypeRecognition == HD.SEGMENTTYPE.SegType_Segment)
            {
                // Example: SegmentShift 4, segment 0x1000 and internal 0x20 give (0x1000 << 4) +
                // 0x20 = 0x10020.
                return (segmentAddress << theHD.SegmentShift) + segmentInternalAddress;
            }
            else
            {
                return segmentInternalAddress; 
            }
           
        }

        private bool GetFormatType()
        {
            // A zero byte means absolute addressing, and any other value means relative.
            byte data = scanner.Get();
            if (data == 0)
            {
                formatType = FORMATTYPE.Address_Absolute;
            }
            else
            {
                formatType = FORMATTYPE.Address_Relative;
            }
            return true;
        }

        private bool GetSegmentAddress()
        {
            if (theHD.SegmentTypeRecognition == HD.SEGMENTTYPE.SegType_Segment)
            {
                // Segment Address Field Length == OMInteraddrFieldLength 
                segmentAddress = GetNumber(theHD.OMInteraddrFieldLength);
            }
            return true;
        }

        private bool GetSegmentInternalAddress()
        {
            // Segment Internal Address Field Length == OMInteraddrFieldLength 
            segmentInternalAddress = GetNumber(theHD.OMInteraddrFieldLength);
            return true;
        }

        private bool GetSectionLength()
        {
            // The section length field is one longer than the address field; its value is read
            // only to move past it and is not kept.
            GetNumber(theHD.OMInteraddrFieldLength + 1);
            return true;
        }

        private bool GetBoundaryAdjustCount()
        {
            // The boundary adjust count is skipped by moving the scanner index forward rather than
            // reading it.
            scanner.Index += theHD.OMInteraddrFieldLength;
            return true;
        }

        private bool GetSectionAttributes()
        {
            // The two attribute bytes are consumed and discarded.
            scanner.Get();
            scanner.Get();
            return true;
        }

        public string SectionName
        {
            get { return sectionName; }
        }

        private bool GetSectionName()
        {
            sectionName = GetString();
            return true;
        }
    }
}
