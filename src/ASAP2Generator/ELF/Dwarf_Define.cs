using System;

namespace ASAP2Generator.ELF
{
    /// <summary>
    /// How an attribute value is held: unsigned (constants, flags, addresses and references, the
    /// latter made relative to the debug info start), signed, string or block.
    /// </summary>
    public enum dwarf_attribut_type
    {
        AT_UNSND_TYPE,
        AT_SND_TYPE,
        AT_STR_TYPE,
        AT_BLK_TYPE
    }

    /// <summary>
    /// DWARF tag codes, with TI's far and near type tags.
    /// </summary>
    public enum dwarf_tag
    {
        DW_TAG_array_type = 0x01,
        DW_TAG_enumeration_type = 0x04,
        DW_TAG_member = 0x0d,
        DW_TAG_structure_type = 0x13,
        DW_TAG_typedef = 0x16,
        DW_TAG_union_type = 0x17,
        DW_TAG_subrange_type = 0x21,
        DW_TAG_base_type = 0x24,
        DW_TAG_const_type = 0x26,
        DW_TAG_enumerator = 0x28,
        DW_TAG_volatile_type = 0x35,
        DW_TAG_TI_FARTYPE = 0x4081,
        DW_TAG_TI_NEARTYPE = 0x4082
    }

    /// <summary>
    /// DWARF base type encodings.
    /// </summary>
    public enum dwarf_encoding_type
    {
        DW_ATE_float = 0x04,
        DW_ATE_signed = 0x05,
        DW_ATE_signed_char = 0x06,
        DW_ATE_unsigned = 0x07,
        DW_ATE_unsigned_char = 0x08
    }

    /// <summary>
    /// One decoded attribute of a DIE: its name code and its value, held as TypeAttr says.
    /// </summary>
    public class Attribute
    {
        private UInt32 name;
        private dwarf_attribut_type typeAttr;
        private ulong unsndAttr;
        private long sndAttr;
        private string strAttr;
        private byte[] blkAttr;
        public UInt32 Name { get { return name; } set { name = value; } }
        public dwarf_attribut_type TypeAttr { get { return typeAttr; } set { typeAttr = value; } }
        public ulong UnsndAttr { get { return unsndAttr; } set { unsndAttr = value; } }
        public long SndAttr { get { return sndAttr; } set { sndAttr = value; } }
        public string StrAttr { get { return strAttr; } set { strAttr = value; } }
        public byte[] BlkAttr { get { return blkAttr; } set { blkAttr = value; } }
    }

    /// <summary>
    /// A base type: its DW_ATE encoding and its size in bits.
    /// </summary>
    public class BaseType
    {
        private uint index;
        private uint encodeing;
        private uint bitSize;
        public uint Index { get { return index; } set { index = value; } }
        public uint Encodeing { get { return encodeing; } set { encodeing = value; } }
        public uint BitSize { get { return bitSize; } set { bitSize = value; } }
    }

    /// <summary>
    /// An array type: its element type and the upper bound of each dimension, outermost first.
    /// </summary>
    public class ELFArray
    {
        private uint index;
        private uint typeIndex;
        private System.Collections.Generic.List<int> upperBound = new System.Collections.Generic.List<int>();
        public uint Index { get { return index; } set { index = value; } }
        public uint TypeIndex { get { return typeIndex; } set { typeIndex = value; } }
        public System.Collections.Generic.List<int> UpperBound { get { return upperBound; } }
    }

    /// <summary>
    /// A structure (AggregateType 0) or union (1) with its byte size and members.
    /// </summary>
    public class ELfAggregate
    {
        private uint index;
        private uint aggregateType;
        private uint size;
        private System.Collections.Generic.List<ElfAggregateMember> members = new System.Collections.Generic.List<ElfAggregateMember>();
        public uint Index { get { return index; } set { index = value; } }
        public uint AggregateType { get { return aggregateType; } set { aggregateType = value; } }
        public uint Size { get { return size; } set { size = value; } }
        public System.Collections.Generic.List<ElfAggregateMember> Members { get { return members; } }
    }

    /// <summary>
    /// A member at byte Offset; a bit field also has BitSize and BitOffSset, its lowest bit
    /// counted from the byte at Offset.
    /// </summary>
    public class ElfAggregateMember
    {
        private string name;
        private uint typeIndex;
        private uint offset;
        private uint bitOffSset;
        private uint bitSize;
        public string Name { get { return name; } set { name = value; } }
        public uint TypeIndex { get { return typeIndex; } set { typeIndex = value; } }
        public uint Offset { get { return offset; } set { offset = value; } }
        public uint BitOffSset { get { return bitOffSset; } set { bitOffSset = value; } }
        public uint BitSize { get { return bitSize; } set { bitSize = value; } }
    }
}
