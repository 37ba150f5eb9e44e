using System;
using System.Collections.Generic;
using System.IO;

namespace ASAP2Generator.COFF
{
    /// <summary>
    /// TI COFF2 file header, 22 bytes. f_flags bit 0x0100 marks a little-endian file.
    /// </summary>
    public class COFF_filehdr
    {
        public UInt16 f_version;
        public UInt16 f_numsections;
        public UInt32 f_timdat;
        public UInt32 f_symptr;
        public UInt32 f_numyms;
        public UInt16 f_opthdr;
        public UInt16 f_flags;
        public UInt16 f_targetid;

        /// <summary>
        /// Reads the fields in file order, little-endian; a big-endian file is swapped afterwards.
        /// </summary>
        public Boolean Load(BinaryReader br)
        {
            try
            {
                this.f_version = br.ReadUInt16();
                this.f_numsections = br.ReadUInt16();
                this.f_timdat = br.ReadUInt32();
                this.f_symptr = br.ReadUInt32();
                this.f_numyms = br.ReadUInt32();
                this.f_opthdr = br.ReadUInt16();
                this.f_flags = br.ReadUInt16();
                this.f_targetid = br.ReadUInt16();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int ClassSize()
        {
            return 22;
        }
    }

    /// <summary>
    /// TI COFF2 section header, 48 bytes. A name whose first four bytes are zero is held in the
    /// string table, at the offset in the next four.
    /// </summary>
    public class COFF_sectionhdr
    {
        public Byte[] s_name;
        public UInt32 s_paddr;
        public UInt32 s_vaddr;
        public UInt32 s_size;
        public UInt32 s_sectionptr;
        public UInt32 s_relptr;
        public UInt32 s_reservedptr;
        public UInt32 s_numrel;
        public UInt32 s_reservedrel;
        public UInt32 s_flag;
        public UInt16 s_reservedflag;
        public UInt16 s_numpage;

        public Boolean Load(BinaryReader br)
        {
            try
            {
                this.s_name = br.ReadBytes(8);
                this.s_paddr = br.ReadUInt32();
                this.s_vaddr = br.ReadUInt32();
                this.s_size = br.ReadUInt32();
                this.s_sectionptr = br.ReadUInt32();
                this.s_relptr = br.ReadUInt32();
                this.s_reservedptr = br.ReadUInt32();
                this.s_numrel = br.ReadUInt32();
                this.s_reservedrel = br.ReadUInt32();
                this.s_flag = br.ReadUInt32();
                this.s_reservedflag = br.ReadUInt16();
                this.s_numpage = br.ReadUInt16();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// A COFF file's header, its section headers keyed by index, its string table (without the
    /// leading size word) and the debug-section buffers, each paired with its size.
    /// </summary>
    public class COFFDefine
    {
        COFF_filehdr coff_Header = new COFF_filehdr();
        Dictionary<int, COFF_sectionhdr> section_Headers = new Dictionary<int, COFF_sectionhdr>();
        uint str_size;
        uint info_size;
        uint abbrev_size;
        byte[] str_buffer;
        byte[] info_buffer;
        byte[] abbrev_buffer;
        public COFF_filehdr Coff_Header { get { return coff_Header; } }
        public Dictionary<int, COFF_sectionhdr> Section_Headers { get { return section_Headers; } }
        public uint Str_size { get { return str_size; } set { str_size = value; } }
        public uint Info_size { get { return info_size; } set { info_size = value; } }
        public uint Abbrev_size { get { return abbrev_size; } set { abbrev_size = value; } }
        public byte[] Str_buffer { get { return str_buffer; } set { str_buffer = value; } }
        public byte[] Info_buffer { get { return info_buffer; } set { info_buffer = value; } }
        public byte[] Abbrev_buffer { get { return abbrev_buffer; } set { abbrev_buffer = value; } }
    }
}
