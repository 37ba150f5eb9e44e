/*
 * Holds one DWARF compile unit: CompileUnitHeader keeps the parsed header fields, and CompileUnit
 * keeps the unit's DIEs and abbreviations keyed by offset, plus the unit's own start offset. Both
 * query methods look up the unit's root DIE at OffSet + 11. They then read its attributes or walk
 * its children through the ParentDie, FirstChildDie and SiblingDie links. DieInfos must therefore
 * be filled and linked before either method is called. GetModuleName returns a bare file name, and
 * GetVariableInformation collects named, located variables with their addresses and type
 * references.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.ELF
{
    public class CompileUnitHeader
    {
        private ulong length;//目标文件长度
        private ushort version;
        private uint abbrevOffset; //将被调用的abbrevs的永久偏移量
        private byte addrSize;  //目标地址长度,cpu一个字长
        /// <summary>
        /// A 32-bit DWARF unit uses 4-byte section offsets, so 4 is the value until a caller sets
        /// another.
        /// </summary>
        private byte offsetSize = 4;//dwarf32类型，为4字节

        public ulong Length
        {
            get { return length; }
            set { length = value; }
        }
        public ushort Version
        {
            get { return version; }
            set { version = value; }
        }
        public uint AbbrevOffset
        {
            get { return abbrevOffset; }
            set { abbrevOffset = value; }
        }

        public byte AddrSize
        {
            get { return addrSize; }
            set { addrSize = value; }
        }
        public byte OffsetSize
        {
            get { return offsetSize; }
            set { offsetSize = value; }
        }
    }

    public class CompileUnit
    {
        private CompileUnitHeader cuHeader = new CompileUnitHeader();
        /// <summary>
        /// Keyed in the same offset numbering as OffSet, since the root DIE is looked up at OffSet
        /// + 11.
        /// </summary>
        private Dictionary<uint, DieInfo> dieInfos = new Dictionary<uint, DieInfo>();
        private Dictionary<uint, AbrrevInfo> debug_Abbrevs = new Dictionary<uint, AbrrevInfo>();
        /// <summary>
        /// Start of this unit's header. Every root-DIE lookup adds 11 to it.
        /// </summary>
        private uint offSet;
        public uint OffSet
        {
            get { return offSet; }
            set { offSet = value; }
        }
        public CompileUnitHeader CuHeader
        {
            get { return cuHeader; }
            set { cuHeader = value; }
        }

        public Dictionary<uint, DieInfo> DieInfos
        {
            get { return dieInfos; }
            set { dieInfos = value; }
        }
        public Dictionary<uint, AbrrevInfo> Debug_Abbrevs
        {
            get { return debug_Abbrevs; }
            set { debug_Abbrevs = value; }
        }
        //去掉路径，只保留文件名
        private string StripPath(string strToStrip)
        {
            // Returns only the last path component. Null input gives null.
            if (strToStrip == null)
            {
                return null;
            }
            // Backslashes become slashes first, so Windows and Unix paths are handled alike.
            // "C:\src\app\main.c" loses one leading part per pass until "main.c" is left, and a
            // path ending in a separator yields an empty string.
            string strtemp = strToStrip.Replace('\\', '/');
            if (!string.IsNullOrEmpty(strtemp))
            {
                int len = strtemp.IndexOf("/");
                while (len != -1)
                {
                    strtemp = strtemp.Substring(len + 1, strtemp.Length - len - 1);

                    len = strtemp.IndexOf("/");
                }
            }
            return strtemp;
        }
        //获取模块的名字
        public string GetModuleName()
        {
            // Returns null when no root DIE is stored at OffSet + 11 or when its tag is not 17.
            DieInfo dieInfo = null;
            string name = null;
            // With 4-byte offsets, the header's length, version, abbreviation offset and address
            // size take 4 + 2 + 4 + 1 = 11 bytes. The unit's first DIE therefore sits 11 bytes
            // past OffSet.
            if (DieInfos.ContainsKey(11 + offSet))
            {
                dieInfo = DieInfos[11 + offSet];
                if (dieInfo.Tag != 17)
                {
                    return null;
                }
                // Attribute 3 wins as soon as it is met. Attribute 27 is kept only as a fallback,
                // and a later 27 overwrites an earlier one.
                foreach (Attribute a in dieInfo.Attributes)
                {
                    if (a.Name == 3)
                    {
                        return StripPath(a.StrAttr);
                    }
                    else if (a.Name == 27)
                    {
                        name = StripPath(a.StrAttr);
                    }

                }

            }

            return name;
        }
        /// <summary>
        /// 获取模块中存储的变量信息
        /// </summary>
        /// <returns></returns>
        public List<ElfVariableInfo> GetVariableInformation()
        {
            // The indexer throws KeyNotFoundException when no DIE is stored at OffSet + 11,
            // whereas GetModuleName checks first. A root with no children yields null rather than
            // an empty list.
            ElfVariableInfo variableInfo = null;
            DieInfo dieInfo= dieInfos[11 + offSet].FirstChildDie;
            if (dieInfo == null)
            {
                return null;
            }
            List<ElfVariableInfo> vars = new List<ElfVariableInfo>();
            while (dieInfo != null)
            {
                variableInfo = new ElfVariableInfo();
                // The DIE offset serves as the variable's number. An info object is made for every
                // DIE visited, but only tag-52 DIEs with a location attribute reach the list.
                variableInfo.VariableNumber = dieInfo.Offset;
                if (dieInfo.Tag == 52)
                {
                    bool hasLocAttribute = false;
                    foreach (Attribute a in dieInfo.Attributes)
                    {
                        if (a.Name == 3 && !string.IsNullOrEmpty(a.StrAttr))//变量名字属性
                        {
                            variableInfo.Name = a.StrAttr;
                        }
                        else if (a.Name == 2)//变量地址属性
                        {
                            if(a.BlkAttr!=null)
                            {
                                // A location attribute without a block still counts and gives
                                // address 0.
                                variableInfo.Address = dieInfo.GetAddress(a.BlkAttr);
                            }
                            else
                            {
                                variableInfo.Address = 0;
                            }
                            hasLocAttribute = true;
                        }
                        else if (a.Name == 73)//类型定义
                        {
                            // The type reference may arrive in unsigned or signed form. Both are
                            // cast to uint, and any other form gives index 0.
                            if (a.TypeAttr == dwarf_attribut_type.AT_UNSND_TYPE)
                            {
                                variableInfo.TypeIndex =(uint) a.UnsndAttr;
                            }
                            else if (a.TypeAttr == dwarf_attribut_type.AT_SND_TYPE)
                            {
                                variableInfo.TypeIndex = (uint)a.SndAttr;
                            }
                            else
                            {
                                variableInfo.TypeIndex = 0;
                            }
                        }

                    }
                    if (hasLocAttribute)
                    {
                        vars.Add(variableInfo);
                    }

                }
                // The parent is read before moving on, because the sibling link is null at the end
                // of a level.
                DieInfo parentDie = dieInfo.ParentDie;
                dieInfo = dieInfo.SiblingDie;
                if (dieInfo == null)
                {
                    dieInfo = parentDie.FirstChildDie.FirstChildDie;
                }

            }
            return vars;
        }
    }
}
