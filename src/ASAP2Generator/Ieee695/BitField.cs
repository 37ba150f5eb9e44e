using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
    /// <summary>
    /// An IEEE-695 bit-field type. Its base type is first stored as an index and only resolved to a
    /// Type in Link.
    /// </summary>
    public class BitField : Type
    {
        /// <summary>
        /// the pointer to the type where it is based
        /// </summary>
        private Type baseType;
        private int baseTypeIdex;
        /// <summary>
        /// signed or unsigned
        /// </summary>
        private bool signed;
        /// <summary>
        /// the size of the bit field
        /// </summary>
        private int size;

        /// <summary>
        /// offset of bitfield
        /// </summary>
        private int bitOffSet;

        public BitField()
        {
            // -1 means no bit offset has been set.
            bitOffSet = -1;
        }

        internal int BaseTypeIndex
        {
            get { return baseTypeIdex; }
            set { baseTypeIdex = value; }
        }
        public Type BaseType
        {
            get { return baseType; }
            set { baseType = value; }
        }
        public bool Signed
        {
            get { return signed; }
            set { signed = value; }
        }
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        public int BitOffSet
        {
            get { return bitOffSet; }
            set { bitOffSet = value; }
        }

        /// <summary>
        /// Call this only after all types are in the dictionary. BaseType stays null until then.
        /// </summary>
        internal override void Link(Dictionary<int, Type> types)
        {
            baseType = LinkType(baseTypeIdex, types);
        }
    }
}
