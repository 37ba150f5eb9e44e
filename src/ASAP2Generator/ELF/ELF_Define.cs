/*
 * Describes the 32-bit ELF file header and section header layouts and reads them field by field
 * from a BinaryReader. Each Load method reports success as a bool instead of throwing. ELF_IDENT
 * supplies the offsets into e_ident and the values expected at them. CElfFile gathers a parsed
 * header, section headers keyed by an int, and six size/buffer pairs, and can be seeded from a
 * COFFDefine. ByteOrder keeps one process-wide byte-order flag and offers in-place byte swaps for
 * 16- and 32-bit values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace ASAP2Generator.ELF
{
    /// <summary>
    /// Byte offsets into the 16-byte e_ident array (EI_*) and the values expected there. For
    /// example, e_ident[EI_MAG0..EI_MAG3] holds 0x7F, 'E', 'L', 'F', and e_ident[EI_DATA] is
    /// ELFDATALSB or ELFDATAMSB. The fields are static but not readonly, so any code can change
    /// them.
    /// </summary>
    public class ELF_IDENT
    {
        public static byte EI_MAG0 = 0;
        public static byte EI_MAG1 = 1;
        public static byte EI_MAG2 = 2;
        public static byte EI_MAG3 = 3;
        public static byte EI_CLASS = 4;
        public static byte EI_DATA = 5;
        public static byte EI_VERSION = 6;
        public static byte EI_OSABI = 7;
        public static byte EI_ABIVERSION = 8;

        public static byte ELFMAG0 = 0x7F;
        public static byte ELFMAG1 = 69;  // 'E' 
        public static byte ELFMAG2 = 76;  // 'L' 
        public static byte ELFMAG3 = 70;  // 'F' 

        public static byte ELFCLASS32 = 1;
        public static byte ELFCLASS64 = 2;

        public static byte ELFDATALSB = 1;  //LSB order         
        public static byte ELFDATAMSB = 2;  //MSB order 

        public static byte ELFOSABI_LINUX = 3;
        public static byte EV_CURRENT = 1;

    }

    /// <summary>
    /// In-memory copy of the 52-byte ELF32 file header. The fields are declared in file order so
    /// Load can read them one after another.
    /// </summary>
    public class Elf32_Ehdr
    {
        [
        MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] e_ident;
        public UInt16 e_type;
        public UInt16 e_machine;
        public UInt32 e_version;
        public UInt32 e_entry;
        public UInt32 e_phoff;
        public UInt32 e_shoff;
        public UInt32 e_flags;
        public UInt16 e_ehsize;
        public UInt16 e_phentsize;
        public UInt16 e_phnum;
        public UInt16 e_shentsize;
        public UInt16 e_shnum;
        public UInt16 e_shstrndx;

        /// <summary>
        /// Reads the header from the reader's current position and advances it by 52 bytes on
        /// success. BinaryReader decodes multi-byte values as little-endian whatever
        /// e_ident[EI_DATA] says. Any exception, such as an early end of stream, is swallowed and
        /// yields false, and fields read before the failure keep their new values.
        /// </summary>
        public Boolean Load(BinaryReader br)
        {
            try
            {
                this.e_ident = br.ReadBytes(16);  // 16 = delskr. z EI_MAG0 do EI_PAD  - vsechny hodnoty 
                this.e_type = br.ReadUInt16();
                this.e_machine = br.ReadUInt16();
                this.e_version = br.ReadUInt32();
                this.e_entry = br.ReadUInt32();
                this.e_phoff = br.ReadUInt32();
                this.e_shoff = br.ReadUInt32();
                this.e_flags = br.ReadUInt32();
                this.e_ehsize = br.ReadUInt16();
                this.e_phentsize = br.ReadUInt16();
                this.e_phnum = br.ReadUInt16();
                this.e_shentsize = br.ReadUInt16();
                this.e_shnum = br.ReadUInt16();
                this.e_shstrndx = br.ReadUInt16();

                return true;
            }
            catch
            {
                return false;
            }
        }

    }


    /// <summary>
    /// One ELF32 section header entry: ten 32-bit fields, 40 bytes, in file order.
    /// </summary>
    public class Elf32_Shdr
    {
        public UInt32 sh_name;
        public UInt32 sh_type;
        public UInt32 sh_flags;
        public UInt32 sh_addr;
        public UInt32 sh_offset;
        public UInt32 sh_size;
        public UInt32 sh_link;
        public UInt32 sh_info;
        public UInt32 sh_addralign;
        public UInt32 sh_entsize;

        /// <summary>
        /// Reads 40 bytes from the current position in declaration order. Like Elf32_Ehdr.Load, it
        /// returns false on any exception and keeps whatever fields were already read.
        /// </summary>
        public Boolean Load(BinaryReader br)
        {
            try
            {
                this.sh_name = br.ReadUInt32();
                this.sh_type = br.ReadUInt32();
                this.sh_flags = br.ReadUInt32();
                this.sh_addr = br.ReadUInt32();
                this.sh_offset = br.ReadUInt32();
                this.sh_size = br.ReadUInt32();
                this.sh_link = br.ReadUInt32();
                this.sh_info = br.ReadUInt32();
                this.sh_addralign = br.ReadUInt32();
                this.sh_entsize = br.ReadUInt32();

                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Holds one parsed file: the header, section headers by integer key, and six byte buffers.
    /// Each buffer is paired with a size field that is set separately, so this class does not tie a
    /// size to its buffer's length.
    /// </summary>
    public class CElfFile
    {
        Elf32_Ehdr elf_Header = new Elf32_Ehdr();
        Dictionary<int, Elf32_Shdr> section_Headers = new Dictionary<int, Elf32_Shdr>();

        uint info_size;
        uint abbrev_size;
        uint dbgstr_size;
        uint line_size;
        uint loc_size;
        uint str_size;
        byte[] info_buffer;
        byte[] abbrev_buffer;
        byte[] dbgstr_buffer;
        byte[] line_buffer;
        byte[] loc_buffer;
        byte[] str_buffer;

        public CElfFile()
        {
        }

        /// <summary>
        /// Copies only the abbrev and info buffers and sizes from the COFF data, so the other four
        /// pairs stay null and 0. A null argument leaves an unread header and an empty section
        /// dictionary, as the parameterless constructor does.
        /// </summary>
        public CElfFile(ASAP2Generator.COFF.COFFDefine coffInfo)
        {
            if ( coffInfo == null )
            {
                return;
            }

            this.Abbrev_buffer = coffInfo.Abbrev_buffer;
            this.abbrev_size = coffInfo.Abbrev_size;
            this.info_buffer = coffInfo.Info_buffer;
            this.info_size = coffInfo.Info_size;
        }

        public Elf32_Ehdr Elf_Header
        {
            get { return elf_Header; }
            set { elf_Header = value; }
        }

        public Dictionary<int, Elf32_Shdr> Section_Headers
        {
            get { return section_Headers; }
            set { section_Headers = value; }
        }

        public uint Info_size
        {
            get { return info_size; }
            set { info_size = value; }
        }

        public uint Abbrev_size
        {
            get { return abbrev_size; }
            set { abbrev_size = value; }
        }

        public uint Dbgstr_size
        {
            get { return dbgstr_size; }
            set { dbgstr_size = value; }
        }

        public uint Line_size
        {
            get { return line_size; }
            set { line_size = value; }
        }

        public uint Loc_size
        {
            get { return loc_size; }
            set { loc_size = value; }
        }

        public uint Str_size
        {
            get { return str_size; }
            set { str_size = value; }
        }

        public byte[] Info_buffer
        {
            get { return info_buffer; }
            set { info_buffer = value; }
        }

        public byte[] Abbrev_buffer
        {
            get { return abbrev_buffer; }
            set { abbrev_buffer = value; }
        }

        public byte[] Dbgstr_buffer
        {
            get { return dbgstr_buffer; }
            set { dbgstr_buffer = value; }
        }

        public byte[] Line_buffer
        {
            get { return line_buffer; }
            set { line_buffer = value; }
        }

        public byte[] Loc_buffer
        {
            get { return loc_buffer; }
            set { loc_buffer = value; }
        }

        public byte[] Str_buffer
        {
            get { return str_buffer; }
            set { str_buffer = value; }
        }

    }

    /// <summary>
    /// Process-wide byte-order setting plus helpers that reverse the bytes of 16- and 32-bit
    /// values.
    /// </summary>
    public class ByteOrder
    {

        /// <summary>
        /// Shared by every caller through the static LsbOrder property; true means least
        /// significant byte first. The setter's early return on an unchanged value has the same
        /// effect as assigning it.
        /// </summary>
        static bool lsbOrder = true; //LittleEndian

        public static bool LsbOrder
        {
            get 
            {
                return lsbOrder;
            }

            set
            {
                if (lsbOrder == value)
                {
                    return;
                }

                lsbOrder = value;
            }
        }
        /// <summary>
        /// Reverses the two bytes in place, e.g. 0x1234 becomes 0x3412. The result is the same on
        /// any host because GetBytes and ToUInt16 use the same host order, and swapping twice
        /// restores the value.
        /// </summary>
        public static void SWAP2(ref ushort wordValue)
        {
            byte[] buf = BitConverter.GetBytes(wordValue);
            byte tmp = 0;

            tmp = buf[0];
            buf[0] = buf[1];
            buf[1] = tmp;

            wordValue = BitConverter.ToUInt16(buf,0);
        }

        /// <summary>
        /// Reverses all four bytes in place by exchanging bytes 0 and 3, then 1 and 2, e.g.
        /// 0x11223344 becomes 0x44332211.
        /// </summary>
        public static void SWAP4(ref uint longValue)
        {
            byte[] buf = BitConverter.GetBytes(longValue);
            byte tmp = 0;

            tmp = buf[0];
            buf[0] = buf[3];
            buf[3] = tmp;
            
            tmp = buf[1];
            buf[1] = buf[2];
            buf[2] = tmp;

            longValue = BitConverter.ToUInt32(buf, 0);
        }
    } 
}
