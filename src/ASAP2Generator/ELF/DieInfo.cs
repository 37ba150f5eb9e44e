/*
 * Decodes one DWARF debugging information entry from raw debug info bytes and builds the program's
 * type descriptions from it. LoadDieInformation reads the attributes in the order the abbreviation
 * gives, decoding each by its form and advancing a byte cursor. Each value is stored as an
 * unsigned, signed, string or block attribute. The getters then look attributes up by code through
 * Find and GetValue and key every result by the entry's offset. The methods that walk children
 * depend on the parent, first child and sibling links, which are set from outside this class.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.ELF
{
    /// <summary>
    /// One debugging information entry: its tag, its decoded attributes and its links in the
    /// entry tree. Offset is counted from the start of the debug info, and references to other
    /// entries are turned into such offsets, so they serve as type indices.
    /// </summary>
    public class DieInfo
    {
        private uint offset;
        private uint index;
        private uint tag;
        private bool has_children;
        /// <summary>
        /// Holds 4 until LoadDieInformation copies the compile unit's address size; GetAddress
        /// reads operands of this width.
        /// </summary>
        private uint addrSize = 4;
        private DieInfo parentDie;
        private DieInfo firstChildDie;
        private DieInfo siblingDie;
        private List<Attribute> attributes = new List<Attribute>();
        public uint Offset { get { return offset; } set { offset = value; } }
        public uint Index { get { return index; } set { index = value; } }
        public uint Tag { get { return tag; } set { tag = value; } }
        public bool Has_children { get { return has_children; } set { has_children = value; } }
        public DieInfo ParentDie { get { return parentDie; } set { parentDie = value; } }
        public DieInfo FirstChildDie { get { return firstChildDie; } set { firstChildDie = value; } }
        public DieInfo SiblingDie { get { return siblingDie; } set { siblingDie = value; } }
        public List<Attribute> Attributes { get { return attributes; } }

        /// <summary>
        /// Reads the attribute values that the abbreviation lists, starting at info[start];
        /// processed gets the bytes read. dbgstr may be null, and then strp strings stay null.
        /// </summary>
        public void LoadDieInformation(byte[] info, uint start, byte[] dbgstr, uint dbgstrSize, ref uint processed, AbrrevInfo abbrev, CompileUnit cu)
        {
            // off is the cursor. Every case advances it by the bytes it consumed, and processed =
            // off - start tells the caller where the next entry starts. For example, data1
            // followed by udata bytes 85 01 consumes 1 + 2, so processed is 3.
            uint off = start;
            uint len = 0;
            tag = abbrev.Tag;
            has_children = abbrev.Has_children;
            addrSize = cu.CuHeader.AddrSize;
            foreach (AbbrevAttribute spec in abbrev.Abbrev_attrs)
            {
                Attribute a = new Attribute();
                a.Name = spec.Name;
                // Unsigned is the default; the cases for signed, string and block forms override
                // it.
                a.TypeAttr = dwarf_attribut_type.AT_UNSND_TYPE;
                // Fixed-width forms only set size, and one read after the switch consumes them.
                // Forms that read themselves leave size at 0.
                uint size = 0;
                switch (spec.Form)
                {
                    case 0x01: size = cu.CuHeader.AddrSize; break;               //addr
                    case 0x0b: case 0x0c: case 0x11: size = 1; break;             //data1, flag, ref1
                    case 0x05: case 0x12: size = 2; break;                        //data2, ref2
                    case 0x06: case 0x13: size = 4; break;                        //data4, ref4
                    case 0x07: case 0x14: size = 8; break;                        //data8, ref8
                    case 0x17: size = cu.CuHeader.OffsetSize; break;              //sec_offset
                    // flag_present takes no bytes in the entry, so off does not move and the value
                    // is 1.
                    case 0x19: a.UnsndAttr = 1; break;                            //flag_present
                    case 0x0d:                                                    //sdata
                        a.TypeAttr = dwarf_attribut_type.AT_SND_TYPE;
                        a.SndAttr = DwarfReadFunction.read_signed_leb128(info, off, ref len);
                        off += len;
                        break;
                    case 0x0f: case 0x15:                                         //udata, ref_udata
                        a.UnsndAttr = DwarfReadFunction.read_unsigned_leb128(info, off, ref len);
                        off += len;
                        break;
                    case 0x08:                                                    //string
                        a.TypeAttr = dwarf_attribut_type.AT_STR_TYPE;
                        a.StrAttr = DwarfReadFunction.read_string(info, off, ref len);
                        off += len;
                        break;
                    case 0x0e:                                                    //strp
                        a.TypeAttr = dwarf_attribut_type.AT_STR_TYPE;
                        // Reads an offset of OffsetSize bytes into the string section. off
                        // advances by that width even when the string itself is not loaded.
                        uint strOff = (uint)ReadUnsigned(info, off, cu.CuHeader.OffsetSize);
                        off += cu.CuHeader.OffsetSize;
                        // len is not added to off here, because the string lives in dbgstr and not
                        // in info.
                        if (dbgstr != null && strOff < dbgstrSize)
                        {
                            a.StrAttr = DwarfReadFunction.read_string(dbgstr, strOff, ref len);
                        }
                        break;
                    case 0x0a: case 0x03: case 0x04: case 0x09: case 0x18:        //block1, block2, block4, block, exprloc
                        uint blkSize;
                        // The block1, block2 and block4 forms carry a 1, 2 or 4 byte length
                        // prefix, while block and exprloc carry a ULEB128 length. For example,
                        // block1 bytes 02 91 7c give blkSize 2, and the entry uses 3 bytes in all.
                        if (spec.Form == 0x0a || spec.Form == 0x03 || spec.Form == 0x04)
                        {
                            len = spec.Form == 0x0a ? 1u : spec.Form == 0x03 ? 2u : 4u;
                            blkSize = (uint)ReadUnsigned(info, off, len);
                        }
                        else
                        {
                            blkSize = DwarfReadFunction.read_unsigned_leb128(info, off, ref len);
                        }
                        off += len;
                        a.TypeAttr = dwarf_attribut_type.AT_BLK_TYPE;
                        a.BlkAttr = new byte[blkSize];
                        Array.Copy(info, off, a.BlkAttr, 0, blkSize);
                        off += blkSize;
                        break;
                    default:
                        // An unknown form has no known size, so the rest of the entry cannot be
                        // located and decoding stops here.
                        throw new Exception(string.Format("Unsupported DWARF form 0x{0:x} in the entry at offset {1}", spec.Form, offset));
                }
                if (size > 0)
                {
                    a.UnsndAttr = ReadUnsigned(info, off, size);
                    off += size;
                }
                // Per the case comments, 0x11 to 0x15 are ref1, ref2, ref4, ref8 and ref_udata.
                // For example, a ref4 value 0x2a in a unit at offset 0x1000 becomes 0x102a, which
                // matches the Offset of the target entry.
                if (spec.Form >= 0x11 && spec.Form <= 0x15)
                {
                    a.UnsndAttr += cu.OffSet;//引用相对于编译单元
                }
                attributes.Add(a);
            }
            processed = off - start;
        }

        private static ulong ReadUnsigned(byte[] buf, uint off, uint size)
        {
            // Any size other than 1, 2 or 4 reads 8 bytes.
            switch (size)
            {
                case 1: return DwarfReadFunction.get_unsigned_8(buf, off);
                case 2: return DwarfReadFunction.get_unsigned_16(buf, off);
                case 4: return DwarfReadFunction.get_unsigned_32(buf, off);
                default: return DwarfReadFunction.get_unsigned_64(buf, off);
            }
        }

        /// <summary>
        /// The address of a location expression that is a single DW_OP_addr, else 0.
        /// </summary>
        public uint GetAddress(byte[] block)
        {
            // The length test makes sure the whole address operand is present after the opcode
            // byte. Longer expressions pass too, and only the first operand is read.
            if (block.Length < 1 + addrSize || block[0] != 0x03)
            {
                return 0;
            }
            return (uint)ReadUnsigned(block, 1, addrSize);
        }

        private Attribute Find(uint name)
        {
            // Returns the first attribute with a matching code, or null when the entry has none.
            foreach (Attribute a in attributes)
            {
                if (a.Name == name)
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// A constant attribute's value; a block holding DW_OP_plus_uconst gives its operand.
        /// </summary>
        private long GetValue(uint name, long defaultValue)
        {
            Attribute a = Find(name);
            uint len = 0;
            if (a == null) return defaultValue;
            if (a.TypeAttr == dwarf_attribut_type.AT_UNSND_TYPE) return (long)a.UnsndAttr;
            if (a.TypeAttr == dwarf_attribut_type.AT_SND_TYPE) return a.SndAttr;
            // The Length > 1 test makes sure an operand follows the opcode byte. For example, the
            // block 23 10 gives 16. String attributes, and other blocks, give defaultValue.
            if (a.TypeAttr == dwarf_attribut_type.AT_BLK_TYPE && a.BlkAttr.Length > 1 && a.BlkAttr[0] == 0x23)
                return DwarfReadFunction.read_unsigned_leb128(a.BlkAttr, 1, ref len);
            return defaultValue;
        }

        private string GetName()
        {
            // Returns null when the entry has no attribute 3.
            Attribute a = Find(3);
            return a == null ? null : a.StrAttr;
        }

        private IEnumerable<DieInfo> Children(dwarf_tag childTag)
        {
            // Visits only direct children by following sibling links from firstChildDie. The
            // sequence is lazy, so the links must be in place when it is enumerated.
            for (DieInfo die = firstChildDie; die != null; die = die.SiblingDie)
            {
                if (die.Tag == (uint)childTag)
                {
                    yield return die;
                }
            }
        }

        public BaseType GetBaseType()
        {
            BaseType baseType = new BaseType();
            baseType.Index = offset;
            baseType.Encodeing = (uint)GetValue(0x3e, 0);
            // Without attribute 0x0d the bit size is 8 times attribute 0x0b; for example, 4 gives
            // 32.
            baseType.BitSize = (uint)GetValue(0x0d, GetValue(0x0b, 0) * 8);
            return baseType;
        }

        public ELFArray GetELFArray()
        {
            ELFArray array = new ELFArray();
            array.Index = offset;
            array.TypeIndex = (uint)GetValue(0x49, 0);
            foreach (DieInfo subrange in Children(dwarf_tag.DW_TAG_subrange_type))
            {
                // Without attribute 0x2f the bound is attribute 0x37 minus 1, so 10 gives 9; when
                // both are missing it is -1. Subranges are added in child order, one per
                // dimension.
                array.UpperBound.Add((int)subrange.GetValue(0x2f, subrange.GetValue(0x37, 0) - 1));
            }
            // An array entry with no subrange children gives null.
            return array.UpperBound.Count > 0 ? array : null;
        }

        public ELfAggregate GetELFAggregate(bool isUnion)
        {
            ELfAggregate aggregate = new ELfAggregate();
            aggregate.Index = offset;
            aggregate.AggregateType = isUnion ? 1u : 0u;
            aggregate.Size = (uint)GetValue(0x0b, 0);
            foreach (DieInfo die in Children(dwarf_tag.DW_TAG_member))
            {
                ElfAggregateMember member = new ElfAggregateMember();
                member.Name = die.GetName();
                member.TypeIndex = (uint)die.GetValue(0x49, 0);
                // When this attribute is a plus_uconst block, GetValue returns its operand.
                member.Offset = (uint)die.GetValue(0x38, 0);
                member.BitSize = (uint)die.GetValue(0x0d, 0);
                if (die.Find(0x6b) != null)//data_bit_offset
                {
                    // For example, bits = 37 gives Offset 4 and BitOffSset 5.
                    long bits = die.GetValue(0x6b, 0);
                    member.Offset = (uint)(bits / 8);
                    member.BitOffSset = (uint)(bits % 8);
                }
                else if (die.Find(0x0c) != null)//bit_offset: from the storage unit's high bit
                {
                    // For example, a 4 byte unit with bit_offset 3 and BitSize 5 gives 32 - 3 - 5
                    // = 24. Offset keeps the value read above.
                    member.BitOffSset = (uint)(die.GetValue(0x0b, 0) * 8 - die.GetValue(0x0c, 0) - member.BitSize);
                }
                aggregate.Members.Add(member);
            }
            return aggregate;
        }

        public ELFEnumration GetELFEnumration()
        {
            ELFEnumration enumration = new ELFEnumration();
            enumration.Index = offset;
            enumration.Name = GetName();
            enumration.ByteSize = (uint)GetValue(0x0b, 0);
            foreach (DieInfo die in Children(dwarf_tag.DW_TAG_enumerator))
            {
                ELFEnumConstant constant = new ELFEnumConstant();
                constant.Name = die.GetName();
                // Constants are added in child order; the value is cast from long to int.
                constant.Value = (int)die.GetValue(0x1c, 0);
                enumration.EnumConstants.Add(constant);
            }
            return enumration;
        }

        public ELFTypeName GetELFTypeName()
        {
            ELFTypeName typeName = new ELFTypeName();
            typeName.Index = offset;
            typeName.Name = GetName();
            // Because references were rebased in LoadDieInformation, this is the referenced
            // entry's Offset; it is 0 when the attribute is absent.
            typeName.UnderlyingTypeIndex = (uint)GetValue(0x49, 0);
            return typeName;
        }

        public ELFConst GetELFConst()
        {
            ELFConst constType = new ELFConst();
            constType.index = offset;
            constType.UnderlyingTypeIndex = (uint)GetValue(0x49, 0);
            return constType;
        }

        public TIFarType GetTIFarType()
        {
            TIFarType farType = new TIFarType();
            farType.index = offset;
            farType.UnderlyingTypeIndex = (uint)GetValue(0x49, 0);
            return farType;
        }
    }
}
