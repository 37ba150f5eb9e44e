/*
 * Holds one abbreviation record: an index, a tag, an offset, a children flag and an ordered list
 * of AbbrevAttribute name/form pairs.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.ELF
{
    public class AbrrevInfo
    {
        private UInt32 index;
        private UInt32 tag;
        private UInt32 offset;
        private Boolean has_children;
        /// <summary>
        /// Starts as an empty list, so attributes can be added without assigning one first; the
        /// setter can replace it with any list, null included.
        /// </summary>
        List<AbbrevAttribute> abbrev_attrs = new List<AbbrevAttribute>();
        public UInt32 Index { get { return index; } set { index = value; } }
        public UInt32 Tag { get { return tag; } set { tag = value; } }
        public UInt32 Offset { get { return offset; } set { offset = value; } }
        public Boolean Has_children { get { return has_children; } set { has_children = value; } }
        public List<AbbrevAttribute> Abbrev_attrs { get { return abbrev_attrs; } set { abbrev_attrs = value; } }
    }
}
